namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 地址所属方（按名称存取）
    /// </summary>
    public enum AddressOwnerCode
    {
    }

    /// <summary>
    /// 国家代码（按数字或名称存取）
    /// </summary>
    public enum EbayCountryCodeType
    {
    }

    /// <summary>
    /// 发货单的本地状态（按字节存取）
    /// </summary>
    public enum EbayOrderLoaclStatusCode
    {
    }

    /// <summary>
    /// 结账状态
    /// </summary>
    public enum EbayCompleteStatusCodeType
    {
    }

    /// <summary>
    /// 付款状态
    /// </summary>
    public enum EbayPaymentStatusCodeType
    {
    }

    /// <summary>
    /// 订单状态
    /// </summary>
    public enum EbayOrderStatusCodeType
    {
    }

    /// <summary>
    /// 支付交易状态（退款状态）
    /// </summary>
    public enum EbayPaymentTransactionStatusCodeType
    {
    }

    /// <summary>
    /// 买家/卖家付款状态
    /// </summary>
    public enum EbayPaidStatusCodeType
    {
    }

    /// <summary>
    /// 买家付款方式
    /// </summary>
    public enum EbayBuyerPaymentMethodCodeType
    {
    }

    /// <summary>
    /// 交易平台
    /// </summary>
    public enum EbayTransactionPlatformCodeType
    {
    }

    /// <summary>
    /// eBay站点（按数字或名称存取）
    /// </summary>
    public enum EbaySiteCodeType
    {
    }

    /// <summary>
    /// 币种（按数字或名称存取）
    /// </summary>
    public enum EbayCurrencyCodeType
    {
    }

    /// <summary>
    /// 退款来源（按名称存取）
    /// </summary>
    public enum RefundSourceTypeCode
    {
    }

    /// <summary>
    /// 交易参考类型（按名称存取）
    /// </summary>
    public enum TransactionReferenceCode
    {
    }

    /// <summary>
    /// 产品本地状态（按字节存取）
    /// </summary>
    public enum ProductLocalStatus
    {
    }

    /// <summary>
    /// 产品在线状态（按名称存取）
    /// </summary>
    public enum ProductOnLineStatus
    {
    }

    /// <summary>
    /// 刊登类型（按名称存取）
    /// </summary>
    public enum EbayListingTypeCode
    {
        Chinese,
        FixedPriceItem
    }

    /// <summary>
    /// 刊登增强功能
    /// </summary>
    public enum EbayListingEnhancementsCode
    {
    }

    /// <summary>
    /// Skype联系方式
    /// </summary>
    public enum EbaySkypeContactOptionCode
    {
    }

    /// <summary>
    /// 统计周期
    /// </summary>
    public enum EbayPeriodCode
    {
    }

    /// <summary>
    /// 计数器样式
    /// </summary>
    public enum EbayHitCounterCodeType
    {
    }

    /// <summary>
    /// 可售数量提示
    /// </summary>
    public enum EbayQuantityAvailableHintCode
    {
    }

    /// <summary>
    /// 上传结果
    /// </summary>
    public enum UploadMessageType
    {
    }

    /// <summary>
    /// 保险选项
    /// </summary>
    public enum InsuranceOptionCodeType
    {
    }

    /// <summary>
    /// 度量单位制
    /// </summary>
    public enum EbayMeasurementSystemCode
    {
    }

    /// <summary>
    /// 运费计算方式
    /// </summary>
    public enum EbayShippingTypeCode
    {
    }

    /// <summary>
    /// 橱窗展示时长
    /// </summary>
    public enum EbayListingEnhancementDurationCode
    {
    }

    /// <summary>
    /// 橱窗图片类型
    /// </summary>
    public enum EbayGalleryTypeCode
    {
    }

    /// <summary>
    /// 图片展示方式
    /// </summary>
    public enum EbayPhotoDisplayCode
    {
    }

    /// <summary>
    /// 最低广告价展示方式
    /// </summary>
    public enum EbayMinimumAdvertisedPriceExposureCodeType
    {
    }

    /// <summary>
    /// 包裹产品上传（标记发货）状态（按字节存取）
    /// </summary>
    public enum EbayPackageUploadStatus : byte
    {
        /// <summary>
        /// 未上传
        /// </summary>
        NotUpload = 0,
        /// <summary>
        /// 上传成功
        /// </summary>
        Uploaded = 1,
        /// <summary>
        /// 上传失败
        /// </summary>
        UploadFailed = 2
    }
}
