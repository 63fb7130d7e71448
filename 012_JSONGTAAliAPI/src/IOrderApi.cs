/*
 * Declares order-side calls where every member except SelectedLogistics takes the shop as an
 * explicit first argument, because this interface does not extend IMustHaveShopInfo. The paged
 * list calls return the page count through an out parameter, which a caller can use to bound later
 * currentPage requests.
 */
using System;
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// 订单API
    /// </summary>
    public interface IOrderApi
    {
        bool ExtendsBuyerAcceptGoodsTime(OnlineShop currentShop, long orderId, int day);

        AliOrder GetOrderByOrderId(OnlineShop currentShop, long orderId);

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="totalPage">返回总页数</param>
        /// <param name="currentPage">当前页</param>
        AliOrder[] GetOrderList(OnlineShop currentShop, AliOrderState? state, out int totalPage,
                                                int currentPage);


        /// <summary>
        /// Optional values default to page 1, no date bounds and every extra loading switch off. A
        /// call through this interface takes its defaults from the interface, so changing a default
        /// here changes callers even if an implementation declares different ones.
        /// </summary>
        AliOrder[] GetOrders(OnlineShop currentShop, long[] orderIds, AliOrderState? state, out int totalPage,
            int currentPage = 1, DateTime? start = null, DateTime? end = null, bool isLoadProduct = false,
            bool isSyncMsgCount = false, bool isHighSpeed = false);

        /// <summary>
        /// 获取全部好评中差评列表
        /// </summary>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">分页数量</param>
        /// <param name="pageCount">返回页码</param>
        long[] GetSellerEvaluationOrderList(OnlineShop currentShop,int pageIndex, int pageSize, out int pageCount);

        EvaluationOrder GetEvaluationOrder(OnlineShop currentShop, long orderId, bool isMsgOrderCount,
                                           bool isMsgCenterCount);

        /// <summary>
        /// Because of params, a caller can pass several buyer ids or none at all; passing none
        /// gives an empty array, not null.
        /// </summary>
        string[] QueryAccountLevel(OnlineShop currentShop, params string[] buyerId);

        AliProduct QueryProductInfo(OnlineShop currentShop,long productId);

        /// <summary>
        /// 卖家留评
        /// </summary>
        bool SaveSellerFeedback(OnlineShop currentShop, long orderId, int score, string feedbackContent);

        /// <summary>
        /// 评估订单的物流方式
        /// </summary>
        void SelectedLogistics(AliOrder order, List<QuickTemplateInfo> filters, List<FreightDetail> freights, bool isBatch= true);
    }
}
