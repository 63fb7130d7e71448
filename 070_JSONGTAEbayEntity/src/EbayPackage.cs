/*
 * Represents one package within an invoice, holding tracking, carrier, account and customs data
 * and the products packed in it. RefreshShippingStatus derives the package's upload state from its
 * products, and EbayInvoice.RefreshShippingStatus reads that state, so packages need refreshing
 * before their invoice. OwnerInvoice is a settable link that is not tied to the invoice's
 * ContainPackage array.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 发货单下的包裹
    /// </summary>
    public class EbayPackage
    {
        public EbayInvoice OwnerInvoice { get; set; }

        public string PackageId { get; set; }

        public string TrackingNumber { get; set; }

        public string ShippingType { get; set; }

        public string ShippingCarrierUsed { get; set; }

        public string LogisticsCompany { get; set; }

        public string ShippingRemark { get; set; }

        public string LocalShippingRemark { get; set; }

        public double? GrossWeight { get; set; }

        public double ShippingServiceCost { get; set; }

        /// <summary>
        /// IsAlreadyUpload is independent of ShippingStatus: RefreshShippingStatus neither reads
        /// nor sets it.
        /// </summary>
        public bool IsAlreadyUpload { get; set; }

        public string UploadErrorMessage { get; set; }

        public string AccountID { get; set; }

        public string AccountName { get; set; }

        public string AccountAddress { get; set; }

        public string ReturnPostOffice { get; set; }

        public double TradePrice { get; set; }

        public string TradeName { get; set; }

        public string TradeNameCN { get; set; }

        public ReadOnlyCollection<EbayPackageProduct> PackageProduct { get; set; }

        public EbayPackageUploadStatus ShippingStatus { get; private set; }

        /// <summary>
        /// 按包裹产品的状态重算包裹状态：全部上传成功为成功，有失败为失败，否则未上传
        /// </summary>
        public void RefreshShippingStatus()
        {
            // Example: products Uploaded and NotUpload fail the all-uploaded test and include no
            // failure, so the result is NotUpload. A null or empty PackageProduct also gives
            // NotUpload.
            if (PackageProduct != null && PackageProduct.Count > 0 && PackageProduct.All(p => p.ShippingStatus == EbayPackageUploadStatus.Uploaded))
            {
                ShippingStatus = EbayPackageUploadStatus.Uploaded;
            }
            else if (PackageProduct != null && PackageProduct.Any(p => p.ShippingStatus == EbayPackageUploadStatus.UploadFailed))
            {
                ShippingStatus = EbayPackageUploadStatus.UploadFailed;
            }
            else
            {
                ShippingStatus = EbayPackageUploadStatus.NotUpload;
            }
        }
    }
}
