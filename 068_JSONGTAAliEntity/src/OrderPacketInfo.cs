/*
 * Holds one package of an order: its products, tracking and post-account data, and a group of
 * online shipping settings saved together as one JSON string. The package keeps a reference to its
 * order and reads the order's ID through it. GetPackageLogisticsJsonString writes the settings and
 * SetPackageForJsonString reads them back by the same keys, so the two must be changed together.
 */
using System;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity.Warehouse;
using JSON.GTA.Logistics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 订单的一个包裹（运单）
    /// </summary>
    public class OrderPacketInfo
    {
        /// <summary>
        /// The product list starts as an empty array rather than null, so a new package can be
        /// enumerated at once; ShipOrder can only be set here.
        /// </summary>
        public OrderPacketInfo(AliOrder order)
        {
            this.ShipOrder = order;
            this.PacketOrderProductList = new PacketOrderProduct[0];
        }

        /// <summary>
        /// 包裹所属的订单
        /// </summary>
        public AliOrder ShipOrder { get; private set; }

        /// <summary>
        /// 所属订单的本地ID
        /// </summary>
        public long ShipOrderSeqId
        {
            // Read from the order on every call, so it follows later changes to the order's ID,
            // and throws NullReferenceException if the package was built with a null order.
            get { return this.ShipOrder.ID; }
        }

        /// <summary>
        /// 本地包裹ID
        /// </summary>
        public long PackageID { get; set; }

        public string PackageCode { get; set; }

        /// <summary>
        /// 包裹中的产品
        /// </summary>
        public PacketOrderProduct[] PacketOrderProductList { get; set; }

        public MemberAliLogisticsWay Logistics { get; set; }

        public string ThirdpartyLogistics { get; set; }

        public DateTime? GoodsSendTime { get; set; }

        public string TrackingNumber { get; set; }

        public string TrackingWebsite { get; set; }

        public string ReceiveStatus { get; set; }

        public DateTime? GmtReceived { get; set; }

        public string Memo { get; set; }

        public string ErrorMessage { get; set; }

        public string DRPErrorMessage { get; set; }

        public string SubmitSuccessOrders { get; set; }

        public bool IsSubmit { get; set; }

        public double? Weight { get; set; }

        public double? Freight { get; set; }

        public double DeclareValue { get; set; }

        public string PostAccountId { get; set; }

        public string PostAccountName { get; set; }

        public string PostAccountAddress { get; set; }

        public string ReturnPostOffice { get; set; }

        public int? DeliveryCount { get; set; }

        public LogisticsCompany LogisticsCompany { get; set; }

        public string LogisticsChannel { get; set; }

        public long? LogisticsClientAccountId { get; set; }

        public DateTime? LogisticsOnlineDeliveryTime { get; set; }

        #region 线上发货设置（保存为 LogisticsJson）

        public string PreferredChannel { get; set; }

        public double EstimateFreight { get; set; }

        public string DomesticTrackingNo { get; set; }

        public long DomesticLogisticsCompanyId { get; set; }

        public string DomesticLogisticsCompany { get; set; }

        public WarehouseOrder.UndeliverableDecision IsRefund { get; set; }

        public bool? IsPickup { get; set; }

        public bool? IsContainsBattery { get; set; }

        public bool? IsBreakable { get; set; }

        public bool? IsAneroidMarkup { get; set; }

        public bool? IsOnlyBattery { get; set; }

        public long SenderAddress { get; set; }

        public long PickUpAddress { get; set; }

        public long RefundAddress { get; set; }

        /// <summary>
        /// 线上发货设置的JSON
        /// </summary>
        public string GetPackageLogisticsJsonString()
        {
            // The anonymous object's property names become the JSON keys, e.g.
            // {"PreferredChannel":..., "EstimateFreight":12.5, ...}; renaming one of these
            // properties changes its key, and JSON written earlier would then read back that field
            // as its default.
            return JsonConvert.SerializeObject(new
            {
                this.PreferredChannel,
                this.EstimateFreight,
                this.DomesticTrackingNo,
                this.DomesticLogisticsCompanyId,
                this.DomesticLogisticsCompany,
                this.IsRefund,
                this.IsPickup,
                this.IsContainsBattery,
                this.IsBreakable,
                this.IsAneroidMarkup,
                this.IsOnlyBattery,
                this.SenderAddress,
                this.PickUpAddress,
                this.RefundAddress
            });
        }

        /// <summary>
        /// 从 GetPackageLogisticsJsonString 的JSON还原线上发货设置
        /// </summary>
        public void SetPackageForJsonString(string json)
        {
            // Throws if json is not a valid JSON object. A missing or null key leaves string and
            // bool? settings null and sets numbers to 0, e.g. {"EstimateFreight":null} gives
            // EstimateFreight 0.
            JObject logistics = JObject.Parse(json);
            this.PreferredChannel = (string)logistics["PreferredChannel"];
            this.EstimateFreight = (double?)logistics["EstimateFreight"] ?? 0;
            this.DomesticTrackingNo = (string)logistics["DomesticTrackingNo"];
            this.DomesticLogisticsCompanyId = (long?)logistics["DomesticLogisticsCompanyId"] ?? 0;
            this.DomesticLogisticsCompany = (string)logistics["DomesticLogisticsCompany"];
            // IsRefund is read as a byte and cast to the enum; a missing value gives the enum
            // member with value 0.
            this.IsRefund = (WarehouseOrder.UndeliverableDecision)((byte?)logistics["IsRefund"] ?? 0);
            this.IsPickup = (bool?)logistics["IsPickup"];
            this.IsContainsBattery = (bool?)logistics["IsContainsBattery"];
            this.IsBreakable = (bool?)logistics["IsBreakable"];
            this.IsAneroidMarkup = (bool?)logistics["IsAneroidMarkup"];
            this.IsOnlyBattery = (bool?)logistics["IsOnlyBattery"];
            this.SenderAddress = (long?)logistics["SenderAddress"] ?? 0;
            this.PickUpAddress = (long?)logistics["PickUpAddress"] ?? 0;
            this.RefundAddress = (long?)logistics["RefundAddress"] ?? 0;
        }

        #endregion
    }
}
