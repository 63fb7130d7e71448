/*
 * Contract for the order management store, grouped into orders, order products, packages, buyers
 * and archives. Every member except SaveBuyerInfo and GetCountrEnName takes the shop as a
 * parameter instead of holding it. Reads that return whole AliOrder objects also take arrays of
 * member marks and logistics ways from the caller. Most writes report their outcome as a bool.
 */
using System;
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 管理系统订单（订单、产品、包裹、买家、归档）数据访问
    /// </summary>
    public interface IMSOrderDAL
    {
        #region 订单

        bool AddOrder(OnlineShop currentShop, AliOrder order);

        bool Exist(OnlineShop currentShop, long orderId);

        AliOrder GetOrder(OnlineShop currentShop, MemberMark[] marks, MemberAliLogisticsWay[] logisticsWays, long orderId);

        IList<AliOrder> GetOrderList(OnlineShop currentShop, MemberMark[] marks, MemberAliLogisticsWay[] logisticsWays, DateTime lastLoadOrderDate);

        /// <summary>
        /// This overload differs from the one above by taking a nullable date and an
        /// isArchiveEndOrder flag; the one above takes a date that must be given.
        /// </summary>
        IList<AliOrder> GetOrderList(OnlineShop currentShop, MemberMark[] marks, MemberAliLogisticsWay[] logisticsWays, DateTime? lastLoadOrderDate, bool isArchiveEndOrder);

        /// <summary>
        /// Returns an array, unlike the other GetOrderList overloads, and selects orders by
        /// buyerLoginId instead of by date.
        /// </summary>
        AliOrder[] GetOrderList(OnlineShop currentShop, MemberMark[] marks, MemberAliLogisticsWay[] logisticsWays, string buyerLoginId);

        IList<AliOrder> GetFinishAndSendOffOrderList(OnlineShop currentShop, MemberMark[] marks, MemberAliLogisticsWay[] logisticsWays, DateTime orderBiginDate);

        DateTime GetLastTimeLoadOrderDate(OnlineShop currentShop);

        int GetAllOrderCount(OnlineShop currentShop);

        /// <summary>
        /// Can return null, whereas GetLastTimeLoadOrderDate always returns a DateTime.
        /// </summary>
        DateTime? GetMaxGmtModified(OnlineShop currentShop);

        void SetOrderInfo(OnlineShop currentShop, AliOrder aliOrder, MemberMark[] markArray);

        bool UpdateBasisOrder(OnlineShop currentShop, AliOrder order);

        bool UpdateOrder(OnlineShop currentShop, AliOrder order);

        /// <summary>
        /// Takes the parent order and every order merged into it in one call, so all of them can be
        /// written together.
        /// </summary>
        bool UpdateOrderForMerger(OnlineShop currentShop, AliOrder parentOrder, AliOrder[] mergerOrderList);

        bool UpdateOrderForSplit(OnlineShop currentShop, AliOrder parentOrder);

        bool UpdateOrderOnlineState(OnlineShop currentShop, long orderId, AliOrderState aliOrderState);

        /// <summary>
        /// Same state change as UpdateOrderOnlineState, but addressed by id instead of orderId.
        /// </summary>
        bool UpdateOrderOnlineStateById(OnlineShop currentShop, long id, AliOrderState aliOrderState);

        bool UpdateOrderPreferredChannel(OnlineShop currentShop, AliOrder order);

        /// <summary>
        /// Takes both the total message count and the read count, so the unread number is count
        /// minus readCount.
        /// </summary>
        bool UpdateOrderMsgCount(OnlineShop currentShop, long orderId, int count, int readCount);

        void UpdateOrderTradeInfo(OnlineShop currentShop, SmtBuyer[] buyers);

        void UpdateContact(OnlineShop currentShop, AliOrder value, String ContactName, String DetailAddress, String DetailAddress1, String City, String Province, String Country, String CountryCode, String Mobile, String PhoneCountry, String PhoneArea, String PhoneNumber, String Fax, String ZIP);

        void UpdateLocalRemark(OnlineShop currentShop, AliOrder order, string value);

        Boolean SaveOrderRemark(OnlineShop shop, Int64 orderId, String remark);

        /// <summary>
        /// Marks come as a map from each id to its full list of marks.
        /// </summary>
        bool SetMark(OnlineShop currentShop, Dictionary<long, IList<MemberMark>> dic);

        bool SetLocalState(OnlineShop currentShop, IEnumerable<AliOrder> orders, AliOrderLocalState localState);

        /// <summary>
        /// Single-order overload of SetLocalState; the parameter is named orders but holds one
        /// AliOrder.
        /// </summary>
        bool SetLocalState(OnlineShop currentShop, AliOrder orders, AliOrderLocalState localState);

        bool ShiftDelete(OnlineShop currentShop, AliOrder order);

        /// <summary>
        /// With GetDeleteOrderRecord and DeleteOrderRecord, this keeps a per-shop list of order
        /// ids: add one id, read all ids as an array, remove one id.
        /// </summary>
        Boolean SaveDeleteOrderRecord(OnlineShop shop, Int64 orderId);

        long[] GetDeleteOrderRecord(OnlineShop shop);

        Boolean DeleteOrderRecord(OnlineShop shop, Int64 orderId);

        string GetCountrEnName(string countryCode);

        #endregion

        #region 订单产品

        int AddOrderProduct(OnlineShop currentShop, AliOrder addedOrder, OrderPacketInfo destpkinfo, AliOrderProduct oproduct);

        /// <summary>
        /// Packet changes come in three parts: a list of packets to add, and packet-to-product maps
        /// for removals and for updates.
        /// </summary>
        bool UpdateOrderProduct(OnlineShop currentShop, AliOrder order, AliOrderProduct orderProduct, IList<OrderPacketInfo> addedPackets, Dictionary<OrderPacketInfo, PacketOrderProduct> removePackets, Dictionary<OrderPacketInfo, PacketOrderProduct> updatePackets);

        bool RemoveProduct(OnlineShop currentShop, AliOrder destOrder, AliOrderProduct orderProduct, IList<OrderPacketInfo> removedPackets, IList<OrderPacketInfo> updatePackets);

        bool UpdateOrderProductWeight(OnlineShop currentShop, AliOrderProduct orderProduct, double weight);

        bool UpdateOrderProductForSku(OnlineShop currentShop, int orderProductSqlId, string skuString);

        bool UpdateProductStoreCode(OnlineShop currentShop, int productID, string storeCode);

        bool UpdateProductUnitCost(OnlineShop currentShop, AliOrderProduct orderProduct);

        bool UpdateProductSoureUrl(OnlineShop currentShop, AliOrderProduct pop, string sourceUrl);

        AliProductRefrence GetProductRefrenceByProductId(OnlineShop currentShop, long childOrderID);

        #endregion

        #region 包裹

        bool SplitPacket(OnlineShop currentShop, OrderPacketInfo fromPacketInfo, OrderPacketInfo newPacketInfo);

        bool DeletePacket(OnlineShop currentShop, long PacketID);

        /// <summary>
        /// Bulk overload of DeletePacket that takes an array of packet ids.
        /// </summary>
        bool DeletePacket(OnlineShop currentShop, long[] PacketID);

        /// <summary>
        /// Deletes the given packets and adds one new OrderPacketInfo in the same call.
        /// </summary>
        bool DeletePacketAndAddNewOrderPacket(OnlineShop currentShop, long[] PacketID, OrderPacketInfo opi);

        bool UpdatePackageInfo(OnlineShop currentShop, OrderPacketInfo package);

        /// <summary>
        /// Field-by-field overload of UpdatePackageInfo; weight and freight may be null, while
        /// declareValue must be given.
        /// </summary>
        bool UpdatePackageInfo(OnlineShop currentShop, long packageId, string packageCode, string trackingNumber, string logisticsCompany, string logisticsWayDisplayName, string logisticsWayServiceName, string logisticsMemo, string trackingWebsite, double? weight, double? freight, double declareValue, string postAccountId, string postAccountName, string postAccountAddress, string returnPostOffice, string drpError);

        bool UpdatePackageWeight(OnlineShop currentShop, long packageId, string packageCode, double? weight);

        bool UpdatePackageLogisticsDeliveryTime(OnlineShop currentShop, long packageId, DateTime deliveryTime);

        /// <summary>
        /// The optional arguments default to 0, -1 and an empty string, so callers that only change
        /// isSubmit can leave them out.
        /// </summary>
        bool UpdatePackageIsSubmit(OnlineShop currentShop, OrderPacketInfo pkinfo, bool isSubmit, int logisticsCommany = 0, long accountSeqId = -1, String logisticsWay = "");

        bool UpdatePackageDeliveryCount(OnlineShop currentShop, long packageId, int deliveryCount, String message);

        bool UpdateSubmitSuccessOrders(OnlineShop currentShop, OrderPacketInfo pkinfo);

        bool UpdateOrderPacketErrorMessage(OnlineShop currentShop, OrderPacketInfo orderPacketInfo);

        bool SetOutOfStockNum(OnlineShop currentShop, PacketOrderProduct pop, Int32 Num);

        #endregion

        #region 买家

        void SaveBuyerInfo(BuyerPersonInfo personInfo);

        void UpdateBuyer(OnlineShop currentShop, BuyerPersonInfo buyer);

        BuyerPersonInfo GetBuyer(OnlineShop currentShop, string loginId);

        IList<BuyerPersonInfo> GetAllBuyerPersonInfo(OnlineShop currentShop);

        bool UpdateBuyerMsgCount(OnlineShop currentShop, string buyerId, int count, int readCount);

        bool UpdateBuyerBlackListCount(OnlineShop currentShop, string buyerId, int reportTotalCount);

        bool SetBuyerGroup(OnlineShop currentShop, string buyerId, long buyerGroupId);

        #endregion

        #region 归档

        /// <summary>
        /// params lets callers pass one order or several without building an array.
        /// </summary>
        bool AddOrderArchive(OnlineShop currentShop, params AliOrder[] models);

        /// <summary>
        /// Paged read: pageIndex and pageSize pick the page, and total returns the full match count
        /// through out.
        /// </summary>
        List<AliOrder> GetOrderArchive(OnlineShop currentShop, AliOrderArchiveSeach searchModel, int pageIndex, int pageSize, out int total);

        bool DeleteOrderArchive(OnlineShop currentShop, params AliOrder[] orders);

        #endregion
    }
}
