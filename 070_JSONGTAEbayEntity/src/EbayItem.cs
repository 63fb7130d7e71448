/*
 * Represents one purchased line within an eBay order, tied to its order through the constructor
 * and optionally to a package. Most members are plain values. The only behavior is a round trip of
 * the four customs declaration fields through a JSON string: GetDeclareJson writes them, and
 * SetDeclare reads the same shape back.
 */
using System;
using Newtonsoft.Json;

namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 订单中的交易物品
    /// </summary>
    public class EbayItem
    {
        /// <summary>
        /// OwnerOrder can be set only here, so an item's link to its order is fixed when the item
        /// is built. Nothing checks it against OrderID.
        /// </summary>
        public EbayItem(EbayOrder ownerOrder)
        {
            OwnerOrder = ownerOrder;
        }

        public EbayOrder OwnerOrder { get; private set; }

        public string OrderID { get; set; }

        /// <summary>
        /// Package is assigned separately and is null until something sets it, so code that reads
        /// it must allow for an item not yet packed.
        /// </summary>
        public EbayPackage Package { get; set; }

        public string OrderLineItemID { get; set; }

        public string TransactionID { get; set; }

        public string ItemID { get; set; }

        public string Title { get; set; }

        public string SKU { get; set; }

        public string ISBN { get; set; }

        public string PictureURL { get; set; }

        public string ViewItemURL { get; set; }

        public string CategoryName { get; set; }

        public string CategoryNameCN { get; set; }

        public int QuantityPurchased { get; set; }

        public int AvailableQuantity { get; set; }

        public int LotSize { get; set; }

        public double TransactionPrice { get; set; }

        public double TotalPrice { get; set; }

        public double CurrentPrice { get; set; }

        public double BuyItNowPrice { get; set; }

        public double StartPrice { get; set; }

        public double BuyerGuaranteePrice { get; set; }

        public double ItemDiscountAmount { get; set; }

        public double ChippingDiscountAmount { get; set; }

        public double FinalValueFee { get; set; }

        public double RefundAmount { get; set; }

        public double Taxes { get; set; }

        public double ShippingServiceCost { get; set; }

        public string ShippingServiceSelected { get; set; }

        public EbayCurrencyCodeType Currency { get; set; }

        public EbayBuyerPaymentMethodCodeType PaymentMethodUsed { get; set; }

        public EbayPaidStatusCodeType BuyerPaidStatus { get; set; }

        public EbayPaidStatusCodeType SellerPaidStatus { get; set; }

        public EbayPaymentTransactionStatusCodeType RefundStatus { get; set; }

        public EbayTransactionPlatformCodeType Platform { get; set; }

        public EbaySiteCodeType TransactionSiteID { get; set; }

        public EbaySiteCodeType Site { get; set; }

        public bool AutoPay { get; set; }

        public string BuyerEmail { get; set; }

        public string PayPalEmailAddress { get; set; }

        public string CampaignDisplayName { get; set; }

        public DateTime? InvoiceSentTime { get; set; }

        public DateTime? PaidTime { get; set; }

        public EbayItemAttr[] Variation { get; set; }

        public double Weight { get; set; }

        public string WeightUnit { get; set; }

        public string Specification { get; set; }

        public int SellingManagerSalesRecordNumber { get; set; }

        public string DeclareTradeName { get; set; }

        public string DeclareTradeNameCN { get; set; }

        /// <summary>
        /// The declared price and weight are nullable. An unset value therefore goes through the
        /// JSON round trip as null instead of turning into zero.
        /// </summary>
        public double? DeclarePrice { get; set; }

        public double? DeclareWeight { get; set; }

        /// <summary>
        /// 申报信息的JSON字符串
        /// </summary>
        public string GetDeclareJson()
        {
            // The property names of the anonymous object become the JSON keys, for example
            // {"DeclareTradeName":"x","DeclareTradeNameCN":"y","DeclarePrice":1.5,"DeclareWeight":null}.
            // SetDeclare spells out the same four names in its template, so a renamed declare
            // property has to be renamed there too, or restoring will fail.
            return JsonConvert.SerializeObject(new { DeclareTradeName, DeclareTradeNameCN, DeclarePrice, DeclareWeight });
        }

        /// <summary>
        /// 从GetDeclareJson返回的字符串设置申报信息
        /// </summary>
        public void SetDeclare(string json)
        {
            // The template object is used only for its type: its property names and types set the
            // JSON shape that is expected.
            var declare = JsonConvert.DeserializeAnonymousType(json, new { DeclareTradeName = "", DeclareTradeNameCN = "", DeclarePrice = (double?)null, DeclareWeight = (double?)null });
            // If parsing gives null, as it does for the JSON text null, all four declaration
            // fields keep their current values.
            if (declare == null)
            {
                return;
            }
            // All four fields are assigned from the parsed object together, with no check on each
            // field, so whatever the parser produced for each key replaces the old value.
            DeclareTradeName = declare.DeclareTradeName;
            DeclareTradeNameCN = declare.DeclareTradeNameCN;
            DeclarePrice = declare.DeclarePrice;
            DeclareWeight = declare.DeclareWeight;
        }
    }
}
