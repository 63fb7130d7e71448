namespace JSON.GTA.API.Contract.DAL
{
    /// <summary>
    /// 站内信、订单留言数据访问
    /// </summary>
    public interface IMessageDAL
    {
    }
}
