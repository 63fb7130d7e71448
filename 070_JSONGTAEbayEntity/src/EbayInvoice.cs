/*
 * Groups one buyer's orders and packages under a single invoice and derives two summary states
 * from its packages. The constructor starts with an empty address and empty order and package
 * arrays, so a new instance has zero packages rather than null. ShippingStatus and HasLogistics
 * change only when RefreshShippingStatus or HandLogisticsState runs, so callers re-run them after
 * packages change. Each package's own RefreshShippingStatus should run first, since this class
 * reads the package ShippingStatus values.
 */
using System;
using System.Linq;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 发货单：一个买家的订单和包裹
    /// </summary>
    public class EbayInvoice
    {
        public EbayInvoice()
        {
            Address = new EbayAddress();
            ContainOrders = new EbayOrder[0];
            ContainPackage = new EbayPackage[0];
        }

        public long SeqID { get; set; }

        public EbayAddress Address { get; private set; }

        public string Currency { get; set; }

        public EbayOrderLoaclStatusCode LocalStatus { get; set; }

        public MarkCollection Marks { get; set; }

        public string LocalRemark { get; set; }

        public DateTime UpdateTime { get; set; }

        public EbayOrder[] ContainOrders { get; set; }

        public EbayPackage[] ContainPackage { get; set; }

        public EbayPackageUploadStatus ShippingStatus { get; private set; }

        public bool HasLogistics { get; private set; }

        /// <summary>
        /// 按包裹状态重算发货单状态：全部包裹上传成功为成功，有失败为失败，否则未上传
        /// </summary>
        public void RefreshShippingStatus()
        {
            // Example: packages Uploaded, Uploaded and UploadFailed fail this test and reach the
            // Any branch, which gives UploadFailed. Zero packages skip both branches and give
            // NotUpload.
            if (ContainPackage != null && ContainPackage.Length > 0 && ContainPackage.All(p => p.ShippingStatus == EbayPackageUploadStatus.Uploaded))
            {
                ShippingStatus = EbayPackageUploadStatus.Uploaded;
            }
            else if (ContainPackage != null && ContainPackage.Any(p => p.ShippingStatus == EbayPackageUploadStatus.UploadFailed))
            {
                ShippingStatus = EbayPackageUploadStatus.UploadFailed;
            }
            else
            {
                ShippingStatus = EbayPackageUploadStatus.NotUpload;
            }
        }

        /// <summary>
        /// 每个包裹都有发货方式和跟踪号时，发货单才算已设置物流
        /// </summary>
        public void HandLogisticsState()
        {
            // Example: if one of two packages has a tracking number but a whitespace-only
            // ShippingType, the result is false. Zero packages also give false.
            HasLogistics = ContainPackage != null && ContainPackage.Length > 0
                && ContainPackage.All(p => !string.IsNullOrWhiteSpace(p.ShippingType) && !string.IsNullOrWhiteSpace(p.TrackingNumber));
        }
    }
}
