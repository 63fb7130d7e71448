using System;
using System.Collections.ObjectModel;
using JSON.GTA.Ebay.Entity;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;

namespace JSON.GTA.Ebay.DAL
{
    /// <summary>
    /// Ebay 图片数据访问接口
    /// </summary>
    public interface IEbayImageDAL
    {

        /// <summary>
        /// 保存Ebay刊登图片
        /// </summary>
        bool SaveImage(EbayPictures pictures);
 
        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="seqID">seqID</param>
        /// <returns></returns>
        void DeleteImage(int seqID);
 
        /// <summary>
        /// 通过图片地址获取eBayPictures
        /// </summary>
        /// <param name="imageUrl">图片地址</param>
        /// <returns></returns>
        EbayPictures GetPictures(string imageUrl);

        /// <summary>
        /// 通过主键获取ebay图片集合
        /// </summary>
        /// <param name="ids">使用英文逗号分割主键</param>
        /// <returns></returns>
        EbayPictures[] GetImagesByID(string ids);
    }
}

namespace JSON.GTA.Ebay.DAL
{
    /// <summary>
    /// Order数据接口
    /// </summary>
    public interface IEbayOrderDAL
    {
        /// <summary>
        /// Loads the invoices that match the given marks.
        /// </summary>
        EbayInvoice[] GetEbayInvoce(MemberMark[] marks);

        /// <summary>
        /// 保存ebay发票到本地数据库
        /// </summary>
        /// <param name="item"></param>
        void Insert(EbayInvoice item);

        /// <summary>
        /// 更新发票
        /// </summary>
        /// <param name="oldInvocie"></param>
        /// <param name="newInvoice"></param>
        void UpdateInvoice(EbayInvoice oldInvocie, EbayInvoice newInvoice);

        /// <summary>
        /// 如果有，更新发票的订单，没有则增加
        /// </summary>
        /// <param name="invoiceSeqId"></param>
        /// <param name="order"></param>
        void UpdateOrder(long invoiceSeqId, EbayOrder order);

        /// <summary>
        /// 更细发票时间
        /// </summary>
        /// <param name="invoiceSeqId"></param>
        DateTime UpdateInvoiceTime(long invoiceSeqId);

        /// <summary>
        /// Takes both the new and the old invoice arrays so it can tell what has changed between
        /// them.
        /// </summary>
        void SaveInvoices(EbayInvoice[] newInvoice, EbayInvoice[] oldInvoice);

        /// <summary>
        /// 删除发票、订单、订单交易
        /// </summary>
        /// <param name="invoice"></param>
        void DeleteInvoice(EbayInvoice invoice);
        /// <summary>
        /// Array overload of the single-invoice delete above.
        /// </summary>
        void DeleteInvoice(EbayInvoice[] invocie);

        /// <summary>
        /// 更新发票地址
        /// </summary>
        /// <param name="invoice"></param>
        /// <param name="address"></param>
        DateTime UpdateAddress(EbayInvoice invoice, EbayAddress address);

        /// <summary>
        /// 更新发票物流信息
        /// </summary>
        /// <param name="invoiceSeqID"></param>
        /// <param name="packageID"></param>
        /// <param name="shippingType"></param>
        /// <param name="shippingCarrierUsed"></param>
        /// <param name="localRemark"></param>
        /// <param name="shippingRemark"></param>
        /// <param name="grossWeight"></param>
        /// <param name="trackingNumber"></param>
        DateTime UpdateShippingBasicInfo(long invoiceSeqID, string packageID, string shippingType, string shippingCarrierUsed, string localRemark, string shippingRemark, double? grossWeight, string trackingNumber, double ShippingServiceCost, double tradePrice, bool? isUpload = null, string uploadErrorMessage = null);

        /// <summary>
        /// 保存包裹
        /// </summary>
        /// <param name="invoiceSeqID"></param>
        /// <param name="addPackage"></param>
        /// <param name="removePackage"></param>
        DateTime SavePackage(long invoiceSeqID, EbayPackage[] addPackage, EbayPackage[] removePackage);

        /// <summary>
        /// 修改订单备注
        /// </summary>
        /// <param name="invoiceSeqID"></param>
        /// <param name="marks"></param>
        DateTime UpdateMark(long invoiceSeqID, MarkCollection marks);

        /// <summary>
        /// Single-invoice form; it returns the update time, while the array form returns nothing.
        /// </summary>
        DateTime SetLocalStatus(long invoiceSeqId, EbayOrderLoaclStatusCode localStatus);

        void SetLocalStatus(EbayInvoice[] invoice, EbayOrderLoaclStatusCode localStatus);

        /// <summary>
        /// 更新发票
        /// </summary>
        /// <param name="item"></param>
        void UpdateItem(EbayItem item, EbayInvoice invoice);

        /// <summary>
        /// 更新包裹中的产品
        /// </summary>
        /// <param name="pactageProduct"></param>
        /// <param name="package"></param>
        void UpdatePackageProduct(ReadOnlyCollection<EbayPackageProduct> pactageProduct, EbayPackage package);
        /// <summary>
        /// Like UpdateShippingBasicInfo but takes the invoice object and adds the logistics company
        /// and the account and return-post-office fields.
        /// </summary>
        DateTime UpdatePackageInfo(EbayInvoice invoice,string packageID, string shippingType, string shippingCarrierUsed, string localRemark, string shippingRemark, double? grossWeight, string trackingNumber, double ShippingServiceCost, string logisticsCompany, string AccountId, string AccountName, string AccountAddress, string ReturnPostOffice);

        EbayShippingDetails[] GetShippingDetails();

        /// <summary>
        /// Stores the address taken from PayPal against an order ID.
        /// </summary>
        void SavePaypalAddress(EbayAddress address, string orderID);

        /// <summary>
        /// 保存服务
        /// </summary>
        /// <param name="shipping"></param>
        void SaveShipping(EbayShippingDetails[] shipping);

        /// <summary>
        /// 删除服务
        /// </summary>
        /// <param name="ship"></param>
        void DeteleShipping(EbayShippingDetails ship);

        void UpdateLocalRemark(EbayInvoice invoice, string value);

        PaypalEmailInfo[] GetPaypalEmail();

        void SavePaypalEmail(PaypalEmailInfo paypal);

        void UpdatePaypalEmail(PaypalEmailInfo paypal);

        /// <summary>
        /// Removes a PayPal e-mail entry by its sequence ID.
        /// </summary>
        void DeletePaypalEmail(int seqID);


        /// <summary>
        /// 更新审核次数
        /// </summary>
        /// <param name="packageId"></param>
        /// <param name="deliveryCount"></param>
        /// <returns></returns>
        bool UpdatePackageDeliveryCount(string packageId, int deliveryCount, string message);
    }
}
