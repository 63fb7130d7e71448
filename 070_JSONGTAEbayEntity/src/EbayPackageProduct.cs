/*
 * Pairs an eBay item with the package that holds it, plus the packed quantity and this line's own
 * upload status and message.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 包裹中的物品及数量
    /// </summary>
    public class EbayPackageProduct
    {
        public EbayPackageProduct(EbayPackage package, EbayItem ebayItem)
        {
            // Package and item can only be set here; afterwards they are read-only.
            Package = package;
            EbayItem = ebayItem;
        }

        public EbayPackage Package { get; private set; }

        public EbayItem EbayItem { get; private set; }

        public int Quantity { get; set; }

        public EbayPackageUploadStatus ShippingStatus { get; set; }

        public string Message { get; set; }
    }
}
