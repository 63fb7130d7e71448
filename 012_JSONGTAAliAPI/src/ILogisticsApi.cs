/*
 * Declares the logistics operations that LogisticsApi implements: shipment notices, carrier and
 * online service lookups, seller address retrieval, warehouse order creation, logistics detail and
 * tracking queries, and label printing. Every call except CreateWarehouseOrder takes the shop
 * explicitly, and in LogisticsApi the warehouse order carries its own shop.
 */
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;
using JSON.GTA.Entity.Warehouse;

namespace JSON.GTA.Ali.API
{
    public interface ILogisticsApi
    {
        long CreateWarehouseOrder(WarehouseOrder warehouseOrder, ref string outOrderId);

        WarehouseAddressInfo GetLogisticsSellerAddresses(OnlineShop currentShop);

        IList<OnlineLogisticsService> GetOnlineLogisticsServiceListByOrderId(OnlineShop currentShop, long orderId, double? goodsWeight, int? goodsLength, int? goodsWidth, int? goodsHeight);

        /// <summary>
        /// The params array lets callers list tracking numbers inline; LogisticsApi rejects more
        /// than 200 of them.
        /// </summary>
        byte[] GetPrintInfos(OnlineShop shopInfo, params string[] trackingNumberList);

        LogisticsInfo[] QueryLogisticsOrderDetail(OnlineShop currentShop, long tradeOrderId);

        LogisticsTrackingResult[] QueryTrackingResult(OnlineShop currentShop, string serviceName, string logisticsNo, string countryCode, long orderId);

        List<WlbDomesticLogistics> QureyWlbDomesticLogisticsCompany(OnlineShop currentShop);

        bool SellerShipment(OnlineShop currentShop, long orderId, string serviceName, string logisticsNo, SendType sendType, string description, string trackingWebsite = null);
    }
}
