/*
 * Finds a trade order by id and queries one buyer's account level, with neither member taking a
 * shop argument.
 */
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// 交易API
    /// </summary>
    public interface ITradeAPI : IMustHaveShopInfo
    {
        TradeOrder FindOrderById(long orderId);

        /// <summary>
        /// 查询等级
        /// </summary>
        string QueryAccountLevel(string buyerLoginId);
    }
}
