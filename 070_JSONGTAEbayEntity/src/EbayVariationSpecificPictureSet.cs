/*
 * Maps one variation-specific value to its pictures, held both as picture objects and as a URL
 * string.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 属性值对应的图片（URL为图片表SeqID的逗号列表）
    /// </summary>
    public class EbayVariationSpecificPictureSet
    {
        public string VariationSpecificValue { get; set; }

        public EbayPictures[] Picture { get; set; }

        public string URL { get; set; }
    }
}
