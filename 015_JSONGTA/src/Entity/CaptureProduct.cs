/*
 * Plain data holders for product data captured from a web platform: identity, title, category
 * properties, priced SKU combinations, images, packaging, bulk-sale settings and a capture time
 * window. CaptureProduct is the aggregate. captureTime, ProductProperty, SkuPriceProperty,
 * SkuProperty and FilterProperty are the pieces it holds in fields and arrays. Product is a
 * smaller summary with title, image, price, time and URL. None of the properties validate or
 * convert anything. Unset strings and arrays read as null, and unset numbers read as zero.
 */
using System;
using System.Web;
using JSON.GTA.Entity;

namespace JSON.GTA.Entity
{
    //抓取产品类
    public class CaptureProduct
    {
        /// <summary>
        /// Which platform the product came from. It is copied into captureTime as well, so a time
        /// record can be read without its product.
        /// </summary>
        private CapturePlatformType _captureUrlType;//获取的网站类型
        private string _urlSouce;//产品地址
        private int _productLocalId;//产品编号
        private string _productID;//阿里产品编号
        private string _subject;//标题名称
        private long _cagegoryId;//类目ID
        private string _cagegoryName;//类目名称
        /// <summary>
        /// Category attributes of the product, each an id/name pair with a value id/name pair.
        /// </summary>
        private ProductProperty[] _cagegoryProperty;//类目属性
        /// <summary>
        /// One entry per sellable SKU combination. Each entry lists the attribute values that make
        /// up the combination, plus its own price and store code.
        /// </summary>
        private SkuPriceProperty[] _priceSkuList;//产品SKU属性价格
        private string _productDeteil;//产品详情
        private string[] _deteilImage;//详情图片
        private string _keyword;//关键词信息
        private string _productmorekeyword1;//更多关键词信息
        private string _productmorekeyword2;//更多关键词信息2
        private string[] _productimg;//产品图片
        private string _productUnit;//产品计价单位
        private string[] _productGroup;//产品组
        /// <summary>
        /// Stored as int rather than bool, so any integer is accepted. What counts as "yes" is
        /// decided wherever this value is read. The same holds for _isBulk.
        /// </summary>
        private int _isPackSale;//是否打包出售
        private int _packSaleCount;//打包销售个数
        private double _packageLength;//包装门面单位M
        private double _packageWidth;//包装门面单位M
        private double _packageHeigth;//包装门面单位M
        private double _productWeight;//产品重量单位KG
        private int _isBulk;//是否批发出售
        private int _bulkMinQuautity;//批发起批量
        private double _bulkDisCount;//批发折扣
        private double _productPrice;//产品的销售价格
        /// <summary>
        /// Holds a reference to a separate captureTime object, which carries the first and last
        /// capture times.
        /// </summary>
        private captureTime _captureDeta;//时间
        /// <summary>
        /// Attribute name/value pairs used to pick out SKUs; nothing in this class applies them.
        /// </summary>
        private FilterProperty[] _filterSkuPropertys; //过滤SKU信息


        /// <summary>
        /// Each property below passes straight through to its backing field. Arrays are handed out
        /// and stored by reference, so changes to a returned array are seen by the product.
        /// </summary>
        public CapturePlatformType CaptureUrlType
        {
            get { return _captureUrlType; }
            set { _captureUrlType = value; }
        }
        /// <summary>
        /// CaptureUrl is backed by _urlSouce; the property and field names differ.
        /// </summary>
        public string CaptureUrl
        {
            get { return _urlSouce; }
            set { _urlSouce = value; }
        }
        public int ProductLocalId
        {
            get { return _productLocalId; }
            set { _productLocalId = value; }
        }
        public string ProductID
        {
            get { return _productID; }
            set { _productID = value; }
        }
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }
        /// <summary>
        /// CategoryId is a long, matching the backing field, while ProductLocalId is an int.
        /// </summary>
        public long CategoryId
        {
            get { return _cagegoryId; }
            set { _cagegoryId = value; }
        }
        public string CategoryName
        {
            get { return _cagegoryName; }
            set { _cagegoryName = value; }
        }
        public ProductProperty[] CagegoryProperty
        {
            get { return _cagegoryProperty; }
            set { _cagegoryProperty = value; }
        }
        public SkuPriceProperty[] PriceSkuList
        {
            get { return _priceSkuList; }
            set { _priceSkuList = value; }
        }
        public string ProductDeteil
        {
            get { return _productDeteil; }
            set { _productDeteil = value; }
        }
        public string[] DeteilImage
        {
            get { return _deteilImage; }
            set { _deteilImage = value; }

        }
        public string Keyword
        {
            get { return _keyword; }
            set { _keyword = value; }
        }
        public string Productmorekeyword1
        {
            get { return _productmorekeyword1; }
            set { _productmorekeyword1 = value; }
        }
        public string Productmorekeyword2
        {
            get { return _productmorekeyword2; }
            set { _productmorekeyword2 = value; }
        }
        public string[] ProductImg
        {
            get { return _productimg; }
            set { _productimg = value; }
        }
        public string ProductUnit
        {
            get { return _productUnit; }
            set { _productUnit = value; }
        }
        public string[] ProductGroup
        {
            get { return _productGroup; }
            set { _productGroup = value; }

        }
        public int IsPackSale
        {
            get { return _isPackSale; }
            set { _isPackSale = value; }
        }
        public int PackSaleCount
        {
            get { return _packSaleCount; }
            set { _packSaleCount = value; }
        }
        public double PackageLength
        {
            get { return _packageLength; }
            set { _packageLength = value; }
        }
        public double PackageWidth
        {
            get { return _packageWidth; }
            set { _packageWidth = value; }
        }
        public double PackageHeigth
        {
            get { return _packageHeigth; }
            set { _packageHeigth = value; }
        }
        public double ProductWeight
        {
            get { return _productWeight; }
            set { _productWeight = value; }
        }
        public int IsBulk
        {
            get { return _isBulk; }
            set { _isBulk = value; }
        }
        public int BulkMinQuautity
        {
            get { return _bulkMinQuautity; }
            set { _bulkMinQuautity = value; }
        }
        public double BulkDisCount
        {
            get { return _bulkDisCount; }
            set { _bulkDisCount = value; }
        }
        public double ProductPrice
        {
            get { return _productPrice; }
            set { _productPrice = value; }
        }
        /// <summary>
        /// Exposes the captureTime object; null until one is assigned.
        /// </summary>
        public captureTime CaptureTimeDeta
        {
            get { return _captureDeta; }
            set { _captureDeta = value; }
        }
        public FilterProperty[] FilterSkuPropertys
        {
            get { return _filterSkuPropertys; }
            set { _filterSkuPropertys = value; }

        }
    }
    #region 抓取时间段类
    /// <summary>
    /// Time window of one capture for one product. It repeats the product's local id, platform and
    /// URL. DateTime fields left unset hold DateTime.MinValue.
    /// </summary>
    public class captureTime
    {
        private int _productLocalId;
        private CapturePlatformType _captureUrlType;
        private string _urlSource;
        private DateTime _firstTimeCapture;
        private DateTime _endTimeCapture;

        public int ProductLocalId
        {
            get { return _productLocalId; }
            set { _productLocalId = value; }
        }
        public CapturePlatformType CaptureUrlType
        {
            get { return _captureUrlType; }
            set { _captureUrlType = value; }
        }
        public string CaptureUri
        {
            get { return _urlSource; }
            set { _urlSource = value; }
        }
        public DateTime FirstTimeCapture
        {
            get { return _firstTimeCapture; }
            set { _firstTimeCapture = value; }
        }
        public DateTime EndTimeCapture
        {
            get { return _endTimeCapture; }
            set { _endTimeCapture = value; }
        }

    }
    #endregion
    #region 属性类
    /// <summary>
    /// Both ids are nullable, so a property can be recorded by name and value alone when the
    /// platform gives no numeric ids.
    /// </summary>
    public class ProductProperty
    {
        public long? PropertyId { get; set; }
        public string PropertyName { get; set; }
        public long? PropertyValueId { get; set; }
        public string PropertyValueName { get; set; }
    }
    #endregion
    #region 产品价格SKU属性类
    /// <summary>
    /// Price of a single SKU. SkuPropertyList holds the attribute values that together identify it.
    /// </summary>
    public class SkuPriceProperty
    {
        public SkuProperty[] SkuPropertyList { get; set; }
        public string StoreCode { get; set; }
        public double Price { get; set; }
    }
    #endregion
    #region SKU单个属性类
    /// <summary>
    /// One attribute value inside a SKU combination. AttrValueImage holds an optional image for
    /// that value.
    /// </summary>
    public class SkuProperty
    {
        public long AttrId { get; set; }
        public string AttrName { get; set; }
        public long AttrValueId { get; set; }
        public string AttrValueName { get; set; }
        public string AttrValueImage { get; set; }

    }
    #endregion
    #region 过滤属性
    /// <summary>
    /// Name and value pair used as a filter on SKU attributes.
    /// </summary>
    public class FilterProperty
    {
        public string AttrName { get; set; }
        public string AttrValue { get; set; }
    }
    #endregion
    #region 主页的抓取产品类
    /// <summary>
    /// Summary record for a captured product: title, one image, price, capture time and source URL.
    /// </summary>
    public class Product
    {
        private string _subject;//标题
        private string _productImage;//图片
        private double _productPrice;//价格
        private DateTime _productTime;//抓取时间
        private string _productUrl;
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }
        public string ProductImage
        {
            get { return _productImage; }
            set { _productImage = value; }
        }
        public double ProductPrice
        {
            get { return _productPrice; }
            set { _productPrice = value; }
        }
        public DateTime ProductTime
        {
            get { return _productTime; }
            set { _productTime = value; }
        }
        public string ProductUrl
        {
            get { return _productUrl; }
            set { _productUrl = value; }
        }
    }
    #endregion
}
