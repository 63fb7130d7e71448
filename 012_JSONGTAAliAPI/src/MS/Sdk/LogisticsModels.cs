/*
 * Request and result shapes for shipping: declaring or changing a seller shipment, creating an
 * online logistics order, querying providers, shop addresses and order logistics, and fetching
 * label print data. The types carry no behavior and link only by nesting or inheritance.
 * CreateOrderInfo embeds four AddressInfo values and an array of ProductCustom, and
 * CreateWarehouseOrderResult extends ResultModel. A print request wraps its ids three levels deep,
 * through GetPrintInfos, IPrintInfos and WarehouseOrderQueryDtos.
 */
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace MS.Sdk
{
    /// <summary>
    /// 卖家声明发货
    /// </summary>
    public class SellerDelivery
    {
        public string OrderId { get; set; }

        public string ServiceName { get; set; }

        public string LogisticsNo { get; set; }

        /// <summary>
        /// SendType is a non-nullable enum, so when it is never assigned it holds Agent, the zero
        /// member, rather than being absent.
        /// </summary>
        public SellerShipMentFotTopEnum SendType { get; set; }

        public string Description { get; set; }

        public string TrackingWebsite { get; set; }
    }

    /// <summary>
    /// 修改声明发货
    /// </summary>
    public class UpdateSellerDelivery : SellerDelivery
    {
    }

    public enum SellerShipMentFotTopEnum
    {
        Agent,
        ViaAliOnline,
        XdCainiao
    }

    /// <summary>
    /// 创建线上发货物流订单
    /// </summary>
    public class CreateOrderInfo
    {
        public string OrderId { get; set; }

        public string TradeOrderFrom { get; set; }

        public string WarehouseCarrierService { get; set; }

        public string LogisticsCompanyId { get; set; }

        public string LogisticsCompany { get; set; }

        public string DomesticTrackingNo { get; set; }

        public int PackageNum { get; set; }

        public bool IsEub { get; set; }

        public bool IsExpressLogisticsService { get; set; }

        public bool IsPackup { get; set; }

        /// <summary>
        /// Not nullable: left unset it is RETURN, the first member, so a caller that wants REPLACE
        /// has to set it.
        /// </summary>
        public UndeliverableDecisionEnum UndeliverableDecision { get; set; }

        /// <summary>
        /// The same AddressInfo type fills all four address roles here, and any member not assigned
        /// in a given role stays null.
        /// </summary>
        public AddressInfo ReceiverAddress { get; set; }

        public AddressInfo SenderAddress { get; set; }

        public AddressInfo PackupAddress { get; set; }

        public AddressInfo RefundAddress { get; set; }

        public ProductCustom[] ProductInfos { get; set; }
    }

    public enum UndeliverableDecisionEnum
    {
        RETURN,
        REPLACE
    }

    public class CreateWarehouseOrderResult : ResultModel
    {
        /// <summary>
        /// Read together with the inherited Data flag and the error fields from ResultModel.
        /// </summary>
        public string LogisticsOrderId { get; set; }
    }

    /// <summary>
    /// 物流服务查询：按订单（带尺寸重量）试算，或不按订单列出国内物流公司
    /// </summary>
    public class QueryLogisticsProvider
    {
        public bool GetByOrders { get; set; }

        public string OrderNo { get; set; }

        /// <summary>
        /// Weight is a decimal, but Length, Width and Height are ints, while ProductSimpleInfo
        /// keeps the same dimensions as decimals; copying them here needs a conversion, and an
        /// explicit (int) cast truncates 12.5 to 12.
        /// </summary>
        public decimal Weight { get; set; }

        public int Length { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }
    }

    public class LogisticsProviders
    {
        public string CompanyId { get; set; }

        public string CompanyCode { get; set; }

        public string ServiceName { get; set; }

        public string DisplayName { get; set; }

        public bool RequireTrackingSite { get; set; }

        /// <summary>
        /// An enum here, whereas LogisticsDetail.LogisticsType is a plain string; left unset it is
        /// THIRD_SERVICE.
        /// </summary>
        public LogisticsProviderTypeEnum LogisticsType { get; set; }

        public string TrialResult { get; set; }

        public string LogisticsTimeLiness { get; set; }

        public string DeliveryAddress { get; set; }

        public string LogisticsCompany { get; set; }

        public bool ExpressLogisticsService { get; set; }
    }

    public enum LogisticsProviderTypeEnum
    {
        THIRD_SERVICE,
        ONLINE_SERVICE
    }

    /// <summary>
    /// Its members differ from AddressInfo: it has Address and AddrType, where AddressInfo has
    /// Street, Address2, Zip, CountryCode, PhoneCountry and PhoneArea. Filling one type from the
    /// other therefore needs a field-by-field mapping.
    /// </summary>
    public class ShopAddressInfo
    {
        public string AddressId { get; set; }

        /// <summary>
        /// Defaults to SENDER, the zero member, when not set.
        /// </summary>
        public ShopAddressTypeEnum AddrType { get; set; }

        public string ContactPerson { get; set; }

        public string Country { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string County { get; set; }

        public string Address { get; set; }

        public string DetailAddress { get; set; }

        public string PostCode { get; set; }

        public string MobileNo { get; set; }

        public string PhoneNumber { get; set; }

        public string Fax { get; set; }

        public string Email { get; set; }

        public string Trademanage { get; set; }
    }

    public enum ShopAddressTypeEnum
    {
        SENDER,
        BACK,
        RETURN
    }

    public class QueryLogisticsDetail
    {
        public string OrderNo { get; set; }
    }

    /// <summary>
    /// 线上发货物流订单
    /// </summary>
    public class LogisticsDetail
    {
        public string TradeOrderId { get; set; }

        public string LogisticsOrderId { get; set; }

        public string OutOrderCode { get; set; }

        public string ChannelCode { get; set; }

        public string LogisticsType { get; set; }

        public string LogisticsNum { get; set; }

        public string LogisticsStatus { get; set; }

        public LogisticsFeeInfo LogisticsFee { get; set; }
    }

    public class LogisticsFeeInfo
    {
        /// <summary>
        /// Nullable, so a missing fee stays null instead of reading as 0.
        /// </summary>
        public decimal? Aamount { get; set; }
    }

    public class GetFieldInfoForPrint
    {
        public string LogisticsId { get; set; }
    }

    public class FieldInfoForPrint
    {
        public string TradeOrderId { get; set; }

        /// <summary>
        /// Nullable: null means no value was given, which is not the same as false.
        /// </summary>
        public bool? PrintPresorting { get; set; }

        public string PresortingCode { get; set; }

        public string ZoningCode { get; set; }
    }

    /// <summary>
    /// 批量打印面单
    /// </summary>
    public class GetPrintInfos
    {
        /// <summary>
        /// The requested ids sit at queryOrder.OrderQuery[i].LogisticsId, so a caller has to build
        /// all three objects to pass even one id.
        /// </summary>
        public IPrintInfos queryOrder { get; set; }
    }

    public class IPrintInfos
    {
        public List<WarehouseOrderQueryDtos> OrderQuery { get; set; }
    }

    public class WarehouseOrderQueryDtos
    {
        public string LogisticsId { get; set; }
    }

    public class PrintInfosResult
    {
        /// <summary>
        /// 面单文件（base64）
        /// </summary>
        public string Body { get; set; }
    }
}
