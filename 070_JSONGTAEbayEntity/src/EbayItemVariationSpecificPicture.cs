/*
 * Groups variation pictures under one attribute name and holds the picture sets for that name in
 * VariationSpecificPictureSet.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 多属性的图片组（按属性名）
    /// </summary>
    public class EbayItemVariationSpecificPicture
    {
        public int SeqID { get; set; }

        public string VariationSpecificName { get; set; }

        public EbayVariationSpecificPictureSet[] VariationSpecificPictureSet { get; set; }
    }
}
