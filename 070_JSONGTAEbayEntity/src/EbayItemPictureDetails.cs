/*
 * Collects a listing's picture settings: stored picture objects, external picture addresses, and
 * gallery and display options, all set independently.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 物品图片设置（URL为图片表SeqID的逗号列表）
    /// </summary>
    public class EbayItemPictureDetails
    {
        public EbayPictures[] Picture { get; set; }

        public string URL { get; set; }

        /// <summary>
        /// ExternalPictureURL is an array, unlike the single URL string, and is null until
        /// assigned.
        /// </summary>
        public string[] ExternalPictureURL { get; set; }

        public EbayListingEnhancementDurationCode GalleryDuration { get; set; }

        public string GalleryErrorInfo { get; set; }

        public string GalleryStatus { get; set; }

        public EbayGalleryTypeCode GalleryType { get; set; }

        public string GalleryURL { get; set; }

        public EbayPhotoDisplayCode PhotoDisplay { get; set; }

        public string PictureSource { get; set; }
    }
}
