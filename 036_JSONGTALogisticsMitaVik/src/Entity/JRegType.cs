namespace JSON.GTA.Logistics.MitaVik.Entity
{
    /// <summary>
    /// 保险类型；提交时按名称判断，投保发送 insuraned=1，否则发送 0
    /// </summary>
    public enum JRegType
    {
        /// <summary>
        /// 不投保
        /// </summary>
        不投保 = 0,
        /// <summary>
        /// 投保
        /// </summary>
        投保 = 1
    }
}
