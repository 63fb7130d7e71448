/*
 * Flat summary of a listing for the product list. It combines local identifiers, online listing
 * data, prices, quantities and both local and online status.
 */
using System;

namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 产品列表显示用的基本信息
    /// </summary>
    public class EbayProductBasicInfo
    {
        public int SeqID { get; set; }

        public string ItemID { get; set; }

        public string Title { get; set; }

        public string Sku { get; set; }

        public string MergeSku { get; set; }

        public string Site { get; set; }

        public string Currency { get; set; }

        public EbayListingTypeCode ListingType { get; set; }

        public int Quantity { get; set; }

        public int QuantityAvailable { get; set; }

        public double StartPrice { get; set; }

        public double HighPrice { get; set; }

        public double BuyItNowPrice { get; set; }

        /// <summary>
        /// Start and end times are nullable, so either can be absent, unlike UpdateTime, which is a
        /// plain DateTime.
        /// </summary>
        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }

        public ProductLocalStatus LocalStatus { get; set; }

        public ProductOnLineStatus ListingStatus { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// All picture URLs are carried in this single string rather than an array.
        /// </summary>
        public string PicturesUrl { get; set; }

        public DateTime UpdateTime { get; set; }
    }
}
