using JSON.GTA.API.Contract.DAL;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 站内信、订单留言数据访问
    /// </summary>
    public class MessageDAL : IMessageDAL
    {
    }
}
