/*
 * Defines five sets of spreadsheet columns, one enum per sheet kind: products, disputes (Issue),
 * order packages, order products and product stock. Each member pairs a numeric value with an
 * ExportColumn attribute that carries the cell type (ExcelColumnType) and the header Title. Some
 * sets add options: IsShow, IsSelected, ChildObj, Tooltip, Width, Height, Format, WrapText and the
 * IsAli, IsDH, IsWish and IsEbay platform flags. The enums hold no logic of their own, so the
 * value and the attribute are all the data a member carries.
 */
using System;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Excel
{
    /// <summary>
    /// 产品Excel列
    /// </summary>
    public enum ProductExcelColumn
    {
        /// <summary>
        /// Image and Images are two columns: Image is typed Image under the product-picture title,
        /// while Images is a String column for the picture path text.
        /// </summary>
        [ExportColumn(ExcelColumnType.Image, Title = "产品图片")]
        Image = 1,
        [ExportColumn(ExcelColumnType.String, Title = "图片路径")]
        Images = 2,
        /// <summary>
        /// ID and Guid are the only two product columns with IsShow set to "Collapsed" and
        /// IsSelected true, and both titles mark them as not editable.
        /// </summary>
        [ExportColumn(ExcelColumnType.Int, Title = "本地序号(不可修改)", IsShow = "Collapsed", IsSelected = true)]
        ID = 3,
        [ExportColumn(ExcelColumnType.String, Title = "标题")]
        Subject = 4,
        /// <summary>
        /// IsTaobao is typed String although its title asks a yes/no question, while IsPackSell is
        /// the one Boolean column in this set.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "是否为淘宝代销")]
        IsTaobao = 5,
        [ExportColumn(ExcelColumnType.String, Title = "品牌")]
        Brand = 6,
        [ExportColumn(ExcelColumnType.String, Title = "类目")]
        CategoryName = 7,
        /// <summary>
        /// CategoryId is an Int column, kept apart from the String CategoryName just above it.
        /// </summary>
        [ExportColumn(ExcelColumnType.Int, Title = "产品分类")]
        CategoryId = 8,
        [ExportColumn(ExcelColumnType.String, Title = "产品分组")]
        GroupIds = 9,
        /// <summary>
        /// ProductId is the online ID, an Int column separate from the local serial number ID
        /// (value 3).
        /// </summary>
        [ExportColumn(ExcelColumnType.Int, Title = "线上ID")]
        ProductId = 10,
        /// <summary>
        /// MaxPrice, the retail price, is typed String rather than Numeric, and so is its
        /// per-variant counterpart Property_Price.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "零售价")]
        MaxPrice = 11,
        [ExportColumn(ExcelColumnType.String, Title = "是否批发销售")]
        IsBulk = 12,
        /// <summary>
        /// IpmSkuStock is the product-level stock, and Property_IpmSkuStock (540) is the same
        /// figure per price property.
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "库存")]
        IpmSkuStock = 13,
        [ExportColumn(ExcelColumnType.String, Title = "线上状态")]
        OnlineState = 14,
        [ExportColumn(ExcelColumnType.String, Title = "本地状态")]
        LocalState = 15,
        /// <summary>
        /// The member is named CurrentShop while its Title is the freight-template label.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "运费模板")]
        CurrentShop = 16,
        [ExportColumn(ExcelColumnType.String, Title = "来源")]
        SourceList = 17,
        /// <summary>
        /// UpdateTime and WsOfflineDate are the only DataTime columns in this set; GmtCreate,
        /// though a time, is String.
        /// </summary>
        [ExportColumn(ExcelColumnType.DataTime, Title = "修改时间")]
        UpdateTime = 18,
        [ExportColumn(ExcelColumnType.DataTime, Title = "下架时间")]
        WsOfflineDate = 19,
        [ExportColumn(ExcelColumnType.String, Title = "商家编码")]
        SkuCode = 20,
        /// <summary>
        /// TotalPv, OrderCnt, ExpCnt, ClickScjByrCnt and ClickGwcByrCnt are the five Numeric 30-day
        /// statistics columns.
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "30天浏览量")]
        TotalPv = 21,
        [ExportColumn(ExcelColumnType.Numeric, Title = "30天销售量")]
        OrderCnt = 22,
        [ExportColumn(ExcelColumnType.Numeric, Title = "30天曝光量")]
        ExpCnt = 23,
        [ExportColumn(ExcelColumnType.Numeric, Title = "30天加收藏夹人数")]
        ClickScjByrCnt = 24,
        [ExportColumn(ExcelColumnType.Numeric, Title = "30天加购物车人数")]
        ClickGwcByrCnt = 25,
        [ExportColumn(ExcelColumnType.String, Title = "诊断结果")]
        DiagnosisName = 26,
        [ExportColumn(ExcelColumnType.String, Title = "计量单位")]
        UnitID = 27,
        [ExportColumn(ExcelColumnType.String, Title = "下架原因")]
        OfflineReason = 28,
        /// <summary>
        /// EffectivityDay is the online validity period and WsValidNum the plain validity period,
        /// both Numeric.
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "线上有效期")]
        EffectivityDay = 29,
        [ExportColumn(ExcelColumnType.Numeric, Title = "有效期")]
        WsValidNum = 30,
        [ExportColumn(ExcelColumnType.Int, Title = "发货期")]
        DeliveryTime = 31,
        /// <summary>
        /// GrossWeight is Numeric in kilograms, while the packed weight AddWeight is a String
        /// column.
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "重量（kg）")]
        GrossWeight = 32,
        /// <summary>
        /// Values jump from 32 to 39 here, so no member uses 33 to 38.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "系统属性")]
        PropertyList = 39,
        [ExportColumn(ExcelColumnType.String, Title = "自定义属性")]
        CustomPropertyList = 40,
        /// <summary>
        /// IsPackSell is typed Boolean, unlike the other yes/no columns in this enum, which are
        /// String.
        /// </summary>
        [ExportColumn(ExcelColumnType.Boolean, Title = "是否自定义计重")]
        IsPackSell = 41,
        [ExportColumn(ExcelColumnType.String, Title = "销售方式")]
        SellingPattern = 42,
        /// <summary>
        /// BulkOrder (minimum quantity) and BulkDiscount (discount percentage) are both Int columns
        /// next to the String IsBulk flag.
        /// </summary>
        [ExportColumn(ExcelColumnType.Int, Title = "批发最小数量")]
        BulkOrder = 43,
        [ExportColumn(ExcelColumnType.Int, Title = "批发优惠百分比")]
        BulkDiscount = 44,
        [ExportColumn(ExcelColumnType.String, Title = "服务模板")]
        PromiseTemplateID = 45,
        [ExportColumn(ExcelColumnType.String, Title = "产品包装后的重量")]
        AddWeight = 46,
        /// <summary>
        /// PackageLength, PackageWidth and PackageHeight take the consecutive values 47 to 49 and
        /// are all Int.
        /// </summary>
        [ExportColumn(ExcelColumnType.Int, Title = "产品包装尺寸(长)")]
        PackageLength = 47,
        [ExportColumn(ExcelColumnType.Int, Title = "产品包装尺寸(宽)")]
        PackageWidth = 48,
        [ExportColumn(ExcelColumnType.Int, Title = "产品包装尺寸(高)")]
        PackageHeight = 49,

        /// <summary>
        /// Value 50 is not used, so the numbering resumes at 51.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "区域调价")]
        NationalQuoteConfiguration = 51,
        [ExportColumn(ExcelColumnType.String, Title = "自定义信息")]
        ProductRefrence = 52,
        /// <summary>
        /// GmtCreate holds 53 and is typed String, not DataTime like UpdateTime.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "发布时间")]
        GmtCreate = 53,
        /// <summary>
        /// LotNum (54) is the highest product-level value below the price-property block that
        /// starts at 530.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "打包数量")]
        LotNum = 54,

        /// <summary>
        /// All seven price-property members, 530 through 590, carry ChildObj = ChildType.Product,
        /// and no other member in this file sets ChildObj.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "价格属性", ChildObj = ChildType.Product)]
        PriceProperty = 530,//为了可以和一个价格属性里的多个属性进行区分，这里第一个属性的值要设置成530而不是53
        /// <summary>
        /// PricePropertyID is a price-property child column, so it takes the ten-times value 580
        /// like the others. Its title marks it as not editable.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "价格属性ID(不可修改)", ChildObj = ChildType.Product)]
        PricePropertyID = 580,


        /// <summary>
        /// The further price-property columns step by ten: 540, 550, 560, 570, then 590, with 580
        /// taken by PricePropertyID. They stay clear of the product-level values below 600.
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "价格属性-库存", ChildObj = ChildType.Product)]
        Property_IpmSkuStock = 540,
        /// <summary>
        /// Enum.GetValues lists members by value, not by declaration order, so PricePropertyID
        /// (580) comes after Property_Image (570) even though it is declared before
        /// Property_IpmSkuStock.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "价格属性-价格", ChildObj = ChildType.Product)]
        Property_Price = 550,
        /// <summary>
        /// Property_Sku is the per-price-property merchant code, matching SkuCode (20) at product
        /// level.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "价格属性-商家编码", ChildObj = ChildType.Product)]
        Property_Sku = 560,
        /// <summary>
        /// Property_Image (Image type) and Property_Images (String path) repeat the Image and
        /// Images pair (1 and 2) for each price property.
        /// </summary>
        [ExportColumn(ExcelColumnType.Image, Title = "价格属性-图片", ChildObj = ChildType.Product)]
        Property_Image = 570,
        /// <summary>
        /// Property_Images (590) is the last member of the price-property block, which takes 530,
        /// 540, 550, 560, 570, 580 and 590.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "价格属性-图片路径", ChildObj = ChildType.Product)]
        Property_Images = 590,


        /// <summary>
        /// Guid (600) is the highest value in the enum and, like ID, is collapsed and preselected;
        /// its title marks it as a read-only identifier.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "标识(不可修改)", IsShow = "Collapsed", IsSelected = true)]
        Guid = 600
    }

    /// <summary>
    /// Issue导出的列
    /// </summary>
    public enum IssueExcelColumn
    {
        /// <summary>
        /// Values step by ten from 10 to 240, then 260 to 320, so 250 is unused.
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "纠纷编号")]
        IssueID = 10,
        [ExportColumn(ExcelColumnType.String, Title = "店铺名称")]
        Nickname = 20,
        /// <summary>
        /// OrderID is Numeric here, while the order ID columns in ExportOrderPackageFields and
        /// ExportOrderProductFields are String.
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "订单号")]
        OrderID = 30,
        [ExportColumn(ExcelColumnType.String, Title = "纠纷状态")]
        IssueStatus = 40,
        [ExportColumn(ExcelColumnType.String, Title = "纠纷原因(中文)")]
        ReasonChinese = 50,
        [ExportColumn(ExcelColumnType.String, Title = "纠纷原因(英文)")]
        ReasonEnglish = 60,
        /// <summary>
        /// GmtCreate and GmtModified are DataTime, and so is SendGoodsTime, but ExpiredDate is
        /// String.
        /// </summary>
        [ExportColumn(ExcelColumnType.DataTime, Title = "创建时间")]
        GmtCreate = 70,
        [ExportColumn(ExcelColumnType.DataTime, Title = "修改时间")]
        GmtModified = 80,
        [ExportColumn(ExcelColumnType.String, Title = "买家名称")]
        BuyerName = 90,
        [ExportColumn(ExcelColumnType.String, Title = "买家手机")]
        BuyerMobile = 100,
        [ExportColumn(ExcelColumnType.String, Title = "买家电话")]
        BuyerPhone = 110,
        [ExportColumn(ExcelColumnType.String, Title = "国家")]
        CountryName = 120,
        /// <summary>
        /// ProductImageURI is the only Image-typed column among the dispute columns.
        /// </summary>
        [ExportColumn(ExcelColumnType.Image, Title = "产品图片")]
        ProductImageURI = 130,
        [ExportColumn(ExcelColumnType.String, Title = "产品名称")]
        ProductName = 140,
        /// <summary>
        /// ProductAmount (unit price) and LimitRefundAmount (refund amount) are Numeric, while
        /// ProductQuantity is Int.
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "产品单价")]
        ProductAmount = 150,
        [ExportColumn(ExcelColumnType.Int, Title = "数量")]
        ProductQuantity = 160,
        [ExportColumn(ExcelColumnType.String, Title = "属性")]
        SkuProperties = 170,
        [ExportColumn(ExcelColumnType.Numeric, Title = "退款金额")]
        LimitRefundAmount = 180,
        [ExportColumn(ExcelColumnType.String, Title = "负责人")]
        ProductSellerOperator = 190,
        /// <summary>
        /// The buyer, seller and platform solution lists are three separate String columns at 200,
        /// 210 and 220.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "买家纠纷方案")]
        BuyerSolutionList = 200,
        [ExportColumn(ExcelColumnType.String, Title = "卖家纠纷方案")]
        SellerSolutionList = 210,
        [ExportColumn(ExcelColumnType.String, Title = "平台纠纷方案")]
        PlatformSolutionList = 220,
        [ExportColumn(ExcelColumnType.DataTime, Title = "发货时间")]
        SendGoodsTime = 230,
        [ExportColumn(ExcelColumnType.String, Title = "物流方式")]
        LogisticsType = 240,
        [ExportColumn(ExcelColumnType.String, Title = "商家编码")]
        SkuCode = 260,
        [ExportColumn(ExcelColumnType.String, Title = "运单号")]
        TrackNumber = 270,
        [ExportColumn(ExcelColumnType.String, Title = "订单过期时间")]
        ExpiredDate = 280,
        [ExportColumn(ExcelColumnType.String, Title = "售后宝纠纷")]
        AfterSaleWarranty = 290,
        [ExportColumn(ExcelColumnType.String, Title = "退货物流")]
        BuyerReturnLogisticsCompany = 300,
        [ExportColumn(ExcelColumnType.String, Title = "退货运单号")]
        BuyerReturnLogisticsLpNo = 310,
        /// <summary>
        /// ReceiptCountry is the recipient's country, a separate column from CountryName (120).
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "收件人国家")]
        ReceiptCountry = 320
    }

    /// <summary>
    /// 导出成本包裹的字段
    /// </summary>
    public enum ExportOrderPackageFields
    {
        /// <summary>
        /// Each package column carries a Tooltip with a sample value, and the IsAli, IsDH, IsWish
        /// and IsEbay flags each member sets show the platforms it belongs to; the first four set
        /// all four flags.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单号", Tooltip = "示例：849******1594", Width = 150, IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        OrderId = 10,
        [ExportColumn(ExcelColumnType.String, Title = "包裹号", Tooltip = "示例：849******1594", Width = 150, IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        PackageCode = 20,
        [ExportColumn(ExcelColumnType.String, Title = "运单号", Tooltip = "示例：LM152***514CN", Width = 150, IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        TrackingNumber = 30,
        /// <summary>
        /// Format "0.00" is a two-decimal number format, so 2.2 renders as 2.20 and 1.226 as 1.23.
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "包裹重量", Tooltip = "示例：2.22", Format = "0.00", IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        PackageWeight = 40,
        /// <summary>
        /// PackageValue sets only IsAli.
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "报关价", Tooltip = "示例：1.22", Format = "0.00", IsAli = true)]
        PackageValue = 50,
        [ExportColumn(ExcelColumnType.Numeric, Title = "实际运费", Tooltip = "示例：1.11", Format = "0.00", IsAli = true, IsWish = true)]
        Freight = 60,
        [ExportColumn(ExcelColumnType.Numeric, Title = "订单金额", Tooltip = "示例：6.66", Format = "0.00", IsAli = true, IsWish = true)]
        OrderPayAmount = 70,
        [ExportColumn(ExcelColumnType.String, Title = "买家所选物流", Tooltip = "示例：标准-中国邮政挂号小包", IsAli = true, IsEbay = true)]
        BuyerSelectLogistics = 80,
        /// <summary>
        /// PreferredChannelName also sets only IsAli.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "优选物流", Tooltip = "示例：标准-中国邮政挂号小包", IsAli = true)]
        PreferredChannelName = 90,
        [ExportColumn(ExcelColumnType.String, Title = "实际发货物流", Tooltip = "示例：标准-中国邮政挂号小包", IsAli = true, IsDH = true, IsWish = true)]
        RealSendLogistics = 100,
        [ExportColumn(ExcelColumnType.String, Title = "发货备注", Tooltip = "示例：请使用xxx快递", IsDH = true, IsWish = true)]
        ShippingRemark = 110,
        [ExportColumn(ExcelColumnType.String, Title = "物流公司", Tooltip = "示例：中国邮政", IsDH = true, IsEbay = true)]
        LogisticsCompany = 120,
        /// <summary>
        /// ShippingStatus sets only IsEbay.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "发货状态", Tooltip = "示例：已发货", IsEbay = true)]
        ShippingStatus = 130
    }

    /// <summary>
    /// 导出成本产品的字段
    /// </summary>
    public enum ExportOrderProductFields
    {
        /// <summary>
        /// ChildId is typed Int and sets only IsAli, while OrderId just below is String and sets
        /// all four platform flags.
        /// </summary>
        [ExportColumn(ExcelColumnType.Int, Title = "子订单号", Tooltip = "示例：849******1594", Width = 150, IsAli = true)]
        ChildId = 10,
        [ExportColumn(ExcelColumnType.String, Title = "订单号", Tooltip = "示例：849******1594", Width = 150, IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        OrderId = 20,
        [ExportColumn(ExcelColumnType.String, Title = "产品Id", Tooltip = "示例：328*****118", Width = 120, IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        ProductId = 30,
        /// <summary>
        /// Image_50 and Image_200 are the only columns in this file that set Height, and each sets
        /// Width and Height to its thumbnail size: 50 by 50 and 200 by 200.
        /// </summary>
        [ExportColumn(ExcelColumnType.Image, Title = "图片-50", Tooltip = "示例：产品缩略图（50*50）", Width = 50, Height = 50, IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        Image_50 = 40,
        [ExportColumn(ExcelColumnType.Image, Title = "图片-200", Tooltip = "示例：产品缩略图（200*200）", Width = 200, Height = 200, IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        Image_200 = 50,
        /// <summary>
        /// ImageUri holds the image link as String text, beside the two Image-typed thumbnail
        /// columns.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "图片链接", Tooltip = "http://g04.a.alicdn.com/kf/UTB88vVZXpfJXKJkSamHq6zLyVXaZ.jpg_50x50.jpg", IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        ImageUri = 60,
        [ExportColumn(ExcelColumnType.String, Title = "标题", Tooltip = "示例：2018 New Arrival None Men Children Character Summer Arm Warmers1", IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        Subject = 70,
        [ExportColumn(ExcelColumnType.Numeric, Title = "单价", Tooltip = "示例：4.99", Format = "0.00", IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        UnitPrice = 80,
        /// <summary>
        /// QtdAndUnit, Unit and LotQtd set only IsAli and IsDH, while Qtd sets all four platform
        /// flags.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "数量与单位", Tooltip = "示例：1 price/1 lot(12)", IsAli = true, IsDH = true)]
        QtdAndUnit = 90,
        [ExportColumn(ExcelColumnType.Int, Title = "数量", Tooltip = "示例：1", IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        Qtd = 100,
        [ExportColumn(ExcelColumnType.String, Title = "单位", Tooltip = "示例：price/lot(12)", IsAli = true, IsDH = true)]
        Unit = 110,
        [ExportColumn(ExcelColumnType.Int, Title = "每包数量", Tooltip = "示例：12", IsAli = true, IsDH = true)]
        LotQtd = 120,
        [ExportColumn(ExcelColumnType.String, Title = "商家编码", Tooltip = "示例：A***-R-S", IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        Sku = 130,
        /// <summary>
        /// Properties is the only column in this file with WrapText = true, and its tooltip sample
        /// puts one property per line after \r\n breaks; it sets no IsEbay flag.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "属性", Tooltip = "示例：\r\nColor:Red\r\nSize:S", WrapText = true, IsAli = true, IsDH = true, IsWish = true)]
        Properties = 140,
        [ExportColumn(ExcelColumnType.String, Title = "买家所选物流", Tooltip = "示例：标准 - 中国邮政挂号小包", IsAli = true, IsDH = true)]
        BuyerShippingWay = 150,
        [ExportColumn(ExcelColumnType.String, Title = "备注", Tooltip = "示例：Shipped as soon as possible", IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        Remark = 160,
        /// <summary>
        /// OrderPayAmount here is titled as the order total and, like the declared weight and
        /// value, uses the two-decimal Format.
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "订单总额", Tooltip = "示例：2.22", Format = "0.00", IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        OrderPayAmount = 170,
        [ExportColumn(ExcelColumnType.String, Title = "中文品名", Tooltip = "示例：印章", IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        DeclareNameCN = 180,
        [ExportColumn(ExcelColumnType.String, Title = "英文品名", Tooltip = "示例：Jewelry Findings & Components", IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        DeclareNameEN = 190,
        [ExportColumn(ExcelColumnType.Numeric, Title = "报关重量", Tooltip = "示例：0.25", Format = "0.00", IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        DeclaredWeight = 200,
        [ExportColumn(ExcelColumnType.Numeric, Title = "报关单价", Tooltip = "示例：2.22", Format = "0.00", IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        DeclaredValue = 210,
        [ExportColumn(ExcelColumnType.String, Title = "产品简要", Tooltip = "示例：衣服", IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        InventoryName = 220,
        /// <summary>
        /// InventoryPositions (230) is the highest value in this enum.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "库存产品仓位", Tooltip = "示例：南方仓位", IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        InventoryPositions = 230
    }

    /// <summary>
    /// 导出产品库存的字段
    /// </summary>
    public enum ExportProdcutStocckFieids
    {
        /// <summary>
        /// All six stock columns set IsSelected = true and take the contiguous values 1 to 6;
        /// ProductId is String here but Int in ProductExcelColumn.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "ID", IsSelected = true)]
        ProductId = 1,
        [ExportColumn(ExcelColumnType.String, Title = "标题", IsSelected = true)]
        Subject = 2,
        [ExportColumn(ExcelColumnType.String, Title = "价格属性", IsSelected = true)]
        DisplaySkuProperty = 3,
        /// <summary>
        /// Price is Numeric here, whereas the retail price MaxPrice in ProductExcelColumn is
        /// String.
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "零售价", IsSelected = true)]
        Price = 4,
        [ExportColumn(ExcelColumnType.String, Title = "商家编码", IsSelected = true)]
        SkuCode = 5,
        /// <summary>
        /// SourceIpmSkuStock is typed String, while the stock columns in ProductExcelColumn are
        /// Numeric.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "线上库存", IsSelected = true)]
        SourceIpmSkuStock = 6
    }
}
