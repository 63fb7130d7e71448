/*
 * Immutable snapshot of the shipping data for one package of a warehouse order. It covers
 * international and inland tracking and carrier details, seller contact, battery and aneroid
 * flags, channel and LP numbers, declared products, fee and trade order, presorting and zoning
 * codes, three address ids, the pick-up choice and the undeliverable decision. Every value arrives
 * through the one constructor, and the private setters keep it fixed afterwards.
 */
using JSON.GTA.Entity.Warehouse;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 线上发货（仓库订单）的发货信息
    /// </summary>
    public class AliOnlineDelivery
    {
        /// <summary>
        /// Takes 25 values in the same order as the properties below and stores each one as given,
        /// with no checks. Adjacent parameters of the same type, such as the three address ids,
        /// still compile if swapped, so call sites must follow this order exactly.
        /// </summary>
        public AliOnlineDelivery(long packerId, long warehouseOrderId, string intlTrackingNumber, string intlShippingWayId,
            string intlShippingWayName, string intlWarehouse, string inlandTrackingNumber, string inlandShippingWay,
            string seller, string sellerPhone, bool hasBattery, bool hasAneroidMarkup, string channelCode, string lPNumber,
            DeclareProduct[] declareProducts, double? logisticsFee, long? tradeOrderId, bool printPresorting,
            string presortingCode, string zoningCode, long sendAddressId, long pickAddressId, long refundAddressId,
            bool isPickUp, WarehouseOrder.UndeliverableDecision isRefund)
        {
            this.PackerId = packerId;
            this.WarehouseOrderId = warehouseOrderId;
            this.IntlTrackingNumber = intlTrackingNumber;
            this.IntlShippingWayId = intlShippingWayId;
            this.IntlShippingWayName = intlShippingWayName;
            this.IntlWarehouse = intlWarehouse;
            this.InlandTrackingNumber = inlandTrackingNumber;
            this.InlandShippingWay = inlandShippingWay;
            this.Seller = seller;
            this.SellerPhone = sellerPhone;
            this.HasBattery = hasBattery;
            this.HasAneroidMarkup = hasAneroidMarkup;
            this.ChannelCode = channelCode;
            this.LPNumber = lPNumber;
            this.DeclareProducts = declareProducts;
            this.LogisticsFee = logisticsFee;
            this.TradeOrderId = tradeOrderId;
            this.PrintPresorting = printPresorting;
            this.PresortingCode = presortingCode;
            this.ZoningCode = zoningCode;
            this.SendAddressId = sendAddressId;
            this.PickAddressId = pickAddressId;
            this.RefundAddressId = refundAddressId;
            this.IsPickUp = isPickUp;
            this.IsRefund = isRefund;
        }

        /// <summary>
        /// 包裹ID
        /// </summary>
        public long PackerId { get; private set; }

        public long WarehouseOrderId { get; private set; }

        public string IntlTrackingNumber { get; private set; }

        public string IntlShippingWayId { get; private set; }

        public string IntlShippingWayName { get; private set; }

        public string IntlWarehouse { get; private set; }

        public string InlandTrackingNumber { get; private set; }

        public string InlandShippingWay { get; private set; }

        public string Seller { get; private set; }

        public string SellerPhone { get; private set; }

        public bool HasBattery { get; private set; }

        public bool HasAneroidMarkup { get; private set; }

        public string ChannelCode { get; private set; }

        public string LPNumber { get; private set; }

        /// <summary>
        /// Holds the very array the caller passed, not a copy, so later changes to its elements
        /// show through here even though the property cannot be reassigned from outside.
        /// </summary>
        public DeclareProduct[] DeclareProducts { get; private set; }

        /// <summary>
        /// LogisticsFee and TradeOrderId are nullable, so null stays distinct from a value of 0.
        /// </summary>
        public double? LogisticsFee { get; private set; }

        public long? TradeOrderId { get; private set; }

        public bool PrintPresorting { get; private set; }

        public string PresortingCode { get; private set; }

        public string ZoningCode { get; private set; }

        public long SendAddressId { get; private set; }

        public long PickAddressId { get; private set; }

        public long RefundAddressId { get; private set; }

        public bool IsPickUp { get; private set; }

        /// <summary>
        /// Typed as WarehouseOrder.UndeliverableDecision rather than bool, so it carries one of
        /// that enum's choices.
        /// </summary>
        public WarehouseOrder.UndeliverableDecision IsRefund { get; private set; }
    }
}
