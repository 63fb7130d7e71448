/*
 * Holds everything about one eBay listing in a single object: codes, site and category, listing
 * type and timing, quantities, prices, buyer rules, shipping, returns, pictures, variations and
 * local upload state. The shop is fixed by the constructor. Every other member is a plain settable
 * value or a reference to a nested settings object. Nested arrays and objects are not created
 * here, so ItemSpecifics, Variation, PictureDetails, ShippingDetails and the others are null until
 * something assigns them.
 */
using System;
using JSON.GTA.Entity;

namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 刊登产品的全部信息
    /// </summary>
    public class EbayItemBusinessProduct
    {
        /// <summary>
        /// The shop reference is captured once. CurrentShop has a private setter, and nothing in
        /// the class reassigns it.
        /// </summary>
        public EbayItemBusinessProduct(OnlineShop currentShop)
        {
            CurrentShop = currentShop;
        }

        public OnlineShop CurrentShop { get; private set; }

        public int ProLoadSeqID { get; set; }

        public string ItemName { get; set; }

        public string ItemID { get; set; }

        public string Title { get; set; }

        public string SubTitle { get; set; }

        public string SellerProvidedTitle { get; set; }

        public string SKU { get; set; }

        public string UUID { get; set; }

        public string EAN { get; set; }

        public string ISBN { get; set; }

        public string UPC { get; set; }

        public string Description { get; set; }

        public string Currency { get; set; }

        /// <summary>
        /// Site is an enum and SiteID is a separate int. Nothing here keeps the two in step, so
        /// both need setting when the site changes.
        /// </summary>
        public EbaySiteCodeType Site { get; set; }

        public int SiteID { get; set; }

        public string Country { get; set; }

        public string Location { get; set; }

        public string PostalCode { get; set; }

        /// <summary>
        /// The primary and secondary category IDs are strings, while the two store category IDs
        /// below are long.
        /// </summary>
        public string PrimaryCategoryId { get; set; }

        public string PrimaryCategoryName { get; set; }

        public string SecondaryCategoryID { get; set; }

        public string SecondaryCategoryName { get; set; }

        /// <summary>
        /// StoreCategoryID and StoreCategory2ID are long, the same type as
        /// CustomCategory.CategoryID, so a store category node's ID can be assigned here directly.
        /// </summary>
        public long StoreCategoryID { get; set; }

        public long StoreCategory2ID { get; set; }

        public int ConditionID { get; set; }

        public string ConditionDisplayName { get; set; }

        public string ConditionDescription { get; set; }

        /// <summary>
        /// EbayListingTypeCode has only Chinese and FixedPriceItem. A new instance reads Chinese
        /// because Chinese is the zero member.
        /// </summary>
        public EbayListingTypeCode ListingType { get; set; }

        public string ListingDuration { get; set; }

        public EbayListingEnhancementsCode[] ListingEnhancement { get; set; }

        /// <summary>
        /// Start, end and schedule times are nullable, so an unset time is null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }

        public DateTime? ScheduleTime { get; set; }

        /// <summary>
        /// TimeLeft is kept as text, and nothing here parses it into a duration.
        /// </summary>
        public string TimeLeft { get; set; }

        public string ViewItemURL { get; set; }

        /// <summary>
        /// Quantity, QuantityAvailable and QuantitySold are independent ints. Nothing here derives
        /// one from the others, so each has to be set on its own.
        /// </summary>
        public int Quantity { get; set; }

        public int QuantityAvailable { get; set; }

        public EbayQuantityAvailableHintCode QuantityAvailableHint { get; set; }

        public int QuantitySold { get; set; }

        public int QuantitySoldByPickupInStore { get; set; }

        public int MinimumRemnantSet { get; set; }

        public int MaximumQuantity { get; set; }

        public int LotSize { get; set; }

        public double StartPrice { get; set; }

        public double BuyItNowPrice { get; set; }

        public double ReservePrice { get; set; }

        public double CeilingPrice { get; set; }

        public double FloorPrice { get; set; }

        public double CurrentPrice { get; set; }

        public double ConvertedCurrentPrice { get; set; }

        public double MinimumToBid { get; set; }

        public double BidIncrement { get; set; }

        public double BestOfferAutoAcceptPrice { get; set; }

        public double MinimumBestOfferPrice { get; set; }

        public bool BestOfferEnabled { get; set; }

        public double PromotionalOriginalPrice { get; set; }

        /// <summary>
        /// The promotion times are nullable, unlike the promotional price, which reads zero until
        /// set.
        /// </summary>
        public DateTime? PromotionalStartTime { get; set; }

        public DateTime? PromotionalEndTime { get; set; }

        public double FinalValueFee { get; set; }

        public double TotalFee { get; set; }

        public int BidCount { get; set; }

        public long BidderCount { get; set; }

        public string HighBidder { get; set; }

        public int LeadCount { get; set; }

        public int WatchCount { get; set; }

        public int HitCount { get; set; }

        public EbayHitCounterCodeType HitCounter { get; set; }

        public bool ReserveMet { get; set; }

        public bool SecondChanceEligible { get; set; }

        public bool SoldAsBin { get; set; }

        public bool AdminEnded { get; set; }

        public bool TopRatedListing { get; set; }

        public bool AutoPay { get; set; }

        /// <summary>
        /// PaymentMethods is a plain string array and is null until assigned.
        /// </summary>
        public string[] PaymentMethods { get; set; }

        public string PayPalEmailAddress { get; set; }

        public bool LinkedPayPalAccount { get; set; }

        public bool IntegratedMerchantCreditCardEnabled { get; set; }

        public int DaysToFullPayment { get; set; }

        public bool DisableBuyerRequirements { get; set; }

        public int MaximumBuyerPolicyViolationsCount { get; set; }

        public EbayPeriodCode MaximumBuyerPolicyViolationsPeriod { get; set; }

        public int MaximumItemCount { get; set; }

        public int MaximumItemMinimumFeedbackScore { get; set; }

        public int MaximumUnpaidItemStrikesInfoCount { get; set; }

        public EbayPeriodCode MaximumUnpaidItemStrikesInfoPeriod { get; set; }

        public int MinimumFeedbackScore { get; set; }

        public bool ShipToRegistrationCountry { get; set; }

        public int VerifiedMinimumFeedbackScore { get; set; }

        public bool VerifiedUser { get; set; }

        public bool ZeroFeedbackScore { get; set; }

        public int DispatchTimeMax { get; set; }

        public bool GetItFast { get; set; }

        public string[] ShipToLocations { get; set; }

        public bool PrivateListing { get; set; }

        public string PrivateNotes { get; set; }

        public string SellerVacationNote { get; set; }

        public bool OutOfStockControl { get; set; }

        public bool ReviseStatus { get; set; }

        public bool UpdateReturnPolicy { get; set; }

        public bool SkypeEnabled { get; set; }

        public string SkypeID { get; set; }

        /// <summary>
        /// SkypeContactOption is an array, so a listing can hold several contact options at once.
        /// </summary>
        public EbaySkypeContactOptionCode[] SkypeContactOption { get; set; }

        public string TaxCategory { get; set; }

        public bool UseTaxTable { get; set; }

        public bool UseRecommendedProduct { get; set; }

        /// <summary>
        /// ItemSpecifics and VariationSpecificsSet both use EbayItemAttr, whose Value array lets
        /// one name carry several values, for example one Color entry that lists every color
        /// offered.
        /// </summary>
        public EbayItemAttr[] ItemSpecifics { get; set; }

        public EbayItemAttr[] VariationSpecificsSet { get; set; }

        /// <summary>
        /// Each EbayItemVariation carries its own SKU and Quantity, so a listing with variations
        /// holds stock for each variation as well as the top-level Quantity.
        /// </summary>
        public EbayItemVariation[] Variation { get; set; }

        public EbayItemVariationSpecificPicture[] VariationSpecificPicture { get; set; }

        public EbayItemPictureDetails PictureDetails { get; set; }

        public EbayItemReturnPolicyDetails ReturnPolicy { get; set; }

        public EbayItemPackageDetails ShippingPackageDetails { get; set; }

        public EbayItemShippingDetails ShippingDetails { get; set; }

        /// <summary>
        /// The members from here to the end record local processing state rather than listing
        /// content. LocalUpdateTime is not nullable, so it reads DateTime.MinValue until set.
        /// </summary>
        public UploadMessageType UploadMessage { get; set; }

        public ProductLocalStatus LocalStatus { get; set; }

        public ProductOnLineStatus ListingStatus { get; set; }

        public string ErrorMessage { get; set; }

        public DateTime LocalUpdateTime { get; set; }
    }
}
