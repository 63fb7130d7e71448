namespace JSON.GTA.API.Contract.DAL
{
    /// <summary>
    /// 买家信誉等级数据访问
    /// </summary>
    public interface IAliBuyerLevelDAL
    {
        /// <summary>
        /// 获取买家信誉等级；不存在或已过期时为空
        /// </summary>
        string GetBuyerLevel(string buyerCn);

        /// <summary>
        /// 插入或更新买家信誉等级
        /// </summary>
        bool SaveOrReplate(string buyerCn, string level);
    }
}
