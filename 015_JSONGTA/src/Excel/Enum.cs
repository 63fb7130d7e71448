/*
 * Defines the enums that describe spreadsheet export. ExportOrderFields and
 * ExportCaiNiaoTrackFieids are the column catalogues: each member carries an ExportColumn
 * attribute whose first argument is an ExcelColumnType. Its named arguments give the header Title,
 * a sample Tooltip and, where set, Width, Height, Format, WrapText, IsSelected, the platform flags
 * and a ChildObj taken from ChildType. ChildType and ExcelColumnType are the vocabulary those
 * attributes draw on. ExportDataSource lists table styles as a byte with Display names. Nothing
 * here executes; all meaning rides on the enum values and the attribute arguments.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace JSON.GTA.Excel
{
    /// <summary>
    /// 导出字段所属的子对象
    /// </summary>
    public enum ChildType
    {
        /// <summary>
        /// None is the value 0, so an unset ChildType variable holds None by the language default.
        /// No ExportOrderFields member names None explicitly; the order-level members numbered 10
        /// to 370 simply leave ChildObj out, and if ExportColumn keeps ChildObj as a plain
        /// ChildType, that omission yields None. Their values below 1000 also keep them apart from
        /// the child-object ranges.
        /// </summary>
        [Display(Name = "无")]
        None = 0,

        /// <summary>
        /// OrderProduct marks a column that belongs to each product line of an order. Every
        /// ExportOrderFields member that sets it has a value from 1010 to 1210, so the thousands
        /// digit equals this value; for example, 1130 / 1000 = 1 for OrderProductProperties. Those
        /// titles all start with the prefix 订单产品 - , which matches the Display name given here.
        /// </summary>
        [Display(Name = "订单产品")]
        OrderProduct = 1,

        /// <summary>
        /// OrderPackage marks a column that belongs to each package of an order. The
        /// ExportOrderFields members that set it run from 2010 to 2100, again with the thousands
        /// digit equal to this value; for example, 2030 / 1000 = 2 for OrderPackageWeight. Their
        /// titles share the prefix 订单包裹 - . A new package column that keeps both the 20xx range and
        /// this ChildObj setting stays grouped with its siblings.
        /// </summary>
        [Display(Name = "订单包裹")]
        OrderPackage = 2,

        /// <summary>
        /// Product = 3 is not set as ChildObj by any member of ExportOrderFields or
        /// ExportCaiNiaoTrackFieids, so no 3xxx block of field values exists for it. Columns added
        /// for it would follow the existing pattern by taking values from 3000 upward. Its Display
        /// name is 产品, the same text shown by ExportDataSource.Product.
        /// </summary>
        [Display(Name = "产品")]
        Product = 3
    }

    /// <summary>
    /// excel单元格的数据类型
    /// </summary>
    public enum ExcelColumnType
    {
        /// <summary>
        /// String is 0, so it is the value of an unset ExcelColumnType. It is the declared type of
        /// most columns, including identifiers such as OrderId, ContactZip and TrackingNumber, and
        /// every text column such as names, addresses and remarks.
        /// </summary>
        String = 0,

        /// <summary>
        /// Int is the declared type of ProductTotalQuantity, OrderProductQtd and
        /// OrderProductLotQtd, and also of OrderProductChildId, whose sample is a long masked id.
        /// None of the Int columns carries a Format argument, unlike most of the Numeric money
        /// columns.
        /// </summary>
        Int = 1,

        /// <summary>
        /// Numeric covers decimal amounts and weights and is usually paired with an Excel number
        /// format. With "0.00", 2.5 shows as 2.50 and 1.234 as 1.23. OrderPackageWeight uses
        /// "0.000", which shows 2.22 as 2.220. DeclaredValue, DeclaredWeight and the day counts in
        /// ExportCaiNiaoTrackFieids are Numeric with no Format, so the attribute gives their cells
        /// no explicit number format.
        /// </summary>
        Numeric = 2,

        /// <summary>
        /// DataTime is the declared type of GmtCreate, GmtPayment and SendGoodsTime. Their tooltips
        /// show samples in year-month-day hour:minute form, and the SendGoodsTime sample also
        /// includes seconds. None of these members sets a Format, so the attribute itself supplies
        /// no date format for these cells.
        /// </summary>
        DataTime = 3,

        /// <summary>
        /// Boolean is not the declared type of any member in ExportOrderFields or
        /// ExportCaiNiaoTrackFieids. Every ExcelColumnType member has an explicit value, so the
        /// numbers 0 to 5 stay fixed if members are reordered, which matters wherever the numeric
        /// value is stored or compared.
        /// </summary>
        Boolean = 4,

        /// <summary>
        /// Image columns carry a picture rather than text. OrderProductImage_50 and
        /// OrderProductImage_200 both use it, with Width and Height set equal (50 by 50 and 200 by
        /// 200) to match the thumbnail sizes in their tooltips. Both are OrderProduct children, so
        /// each picture belongs to an order product line. OrderProductImageUri gives the picture's
        /// link as a String column instead.
        /// </summary>
        Image = 5
    }

    /// <summary>
    /// 可配置的excel表格字段
    /// </summary>
    public enum ExportOrderFields
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单号", Tooltip = "示例：849******1594", Width = 150, IsAli = true, IsDH = true, IsWish = true,IsEbay=true)]
        OrderId = 10,

        /// <summary>
        /// 买家Id
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "买家Id", Tooltip = "示例：ru107*****24", Width = 120, IsAli = true)]
        BuyerLoginId = 20,

        /// <summary>
        /// 买家昵称
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "买家昵称", Tooltip = "示例：An**ey Mik***lov", IsAli = true)]
        BuyerName = 30,

        /// <summary>
        /// 买家国家简称
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "买家国家简称", Tooltip = "示例：RU", Width = 80, IsAli = true)]
        BuyerCountry = 40,

        /// <summary>
        /// 买家国家(中文)
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "买家国家(中文)", Tooltip = "示例：俄罗斯", IsAli = true)]
        BuyerCountryCn = 50,

        /// <summary>
        /// 买家国家(英文)
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "买家国家(英文)", Tooltip = "示例：Russian Federation", IsAli = true)]
        BuyerCountryEn = 60,

        /// <summary>
        /// 买家邮箱
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "买家邮箱", Tooltip = "示例：an******@gmail.com", IsAli = true)]
        BuyerEmail = 70,

        /// <summary>
        /// 下单时间
        /// </summary>
        [ExportColumn(ExcelColumnType.DataTime, Title = "下单时间", Tooltip = "示例：2016-01-30 12:55", IsAli = true, IsDH = true, IsWish = true, IsEbay=true)]
        GmtCreate = 80,

        /// <summary>
        /// 结束时间
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "结束时间", Tooltip = "示例：2016-01-30 12:55", IsAli = true)]
        GmtTradeEnd = 81,

        /// <summary>
        /// 付款时间
        /// </summary>
        [ExportColumn(ExcelColumnType.DataTime, Title = "付款时间", Tooltip = "示例：2016-01-30 12:55", IsAli = true, IsDH = true, IsEbay=true)]
        GmtPayment = 90,

        /// <summary>
        /// 发货时间
        /// </summary>
        [ExportColumn(ExcelColumnType.DataTime, Title = "发货时间", Tooltip = "示例：2017-10-01 00:00:00", IsAli = true, IsDH = true, IsWish=true, IsEbay=true)]
        SendGoodsTime = 100,

        /// <summary>
        /// 店铺名
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "店铺名", Tooltip = "示例：速卖通店铺", Width = 150, IsAli = true, IsWish=true)]
        ShopName = 110,

        /// <summary>
        /// 状态
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单线上状态", Tooltip = "示例：等待发货", Width = 100, IsAli = true, IsDH = true, IsWish=true)]
        OrderState = 120,

        /// <summary>
        /// 订单总额
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "订单总额", Tooltip = "示例：2.22", Format = "0.00", Width = 100, IsAli = true, IsDH = true, IsWish = true, IsEbay=true)]
        OrderTotalAmount = 130,

        /// <summary>
        /// 订单总重量
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "订单总重量", Tooltip = "示例：0.22", Format = "0.00", Width = 100, IsAli = true, IsDH = true, IsWish=true, IsEbay=true)]
        OrderTotalWeight = 140,

        /// <summary>
        /// 运费
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "运费", Tooltip = "示例：2.22", Format = "0.00", Width = 100, IsAli = true, IsWish = true, IsEbay=true)]
        ShippingCost = 150,

        /// <summary>
        /// 产品总金额
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "产品总金额", Tooltip = "示例：10.22", Format = "0.00", Width = 100, IsAli = true, IsEbay=true)]
        ProductTotalAmount = 160,

        /// <summary>
        /// 订单产品总数量
        /// </summary>
        [ExportColumn(ExcelColumnType.Int, Title = "产品总数量", Tooltip = "示例：2", Width = 100, IsAli = true, IsDH = true, IsWish=true, IsEbay=true)]
        ProductTotalQuantity = 170,

        /// <summary>
        /// 报关总价
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "报关总价", Tooltip = "示例：2.00", Width = 100, IsAli = true, IsDH = true, IsEbay=true)]
        DeclaredValue = 180,

        /// <summary>
        /// 报关总重量
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "报关总重量", Tooltip = "示例：0.10", Width = 100, IsAli = true, IsDH = true, IsEbay=true)]
        DeclaredWeight = 190,

        /// <summary>
        /// 收件人姓名
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "收件人名称", Tooltip = "示例：Ivan Petrov", Width = 150, IsAli = true, IsDH = true, IsWish = true, IsEbay=true)]
        ContactName = 210,

        /// <summary>
        /// 收件人地址
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "收件人地址", Tooltip = "示例：地址", Width = 200, Height = 100, IsAli = true, IsDH = true, IsWish = true, IsEbay = true)]
        ContactAddress2 = 211,

        /// <summary>
        /// 订单地址
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "收件人地址(城市 省 国家)", Tooltip = "示例：地址 城市 省 国家", Width = 200, Height = 100, IsAli = true, IsWish = true, IsEbay = true)]
        ContactAddress = 220,

        /// <summary>
        /// 订单国家(英文)
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "收件人国家(英文)", Tooltip = "示例：Russian Federation", Width = 200, IsAli = true, IsDH = true, IsWish=true, IsEbay=true)]
        ContactCountry = 230,

        /// <summary>
        /// 订单国家(中文)
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "收件人国家(中文)", Tooltip = "示例：Russian Federation", Width = 200, IsAli = true, IsWish=true)]
        ContactCountryCN = 232,

        /// <summary>
        /// 订单国家简码
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "收件人国家简码", Tooltip = "示例：RU", Width = 100, IsAli = true, IsDH = false, IsWish = true)]
        ContactCountryCode = 240,

        /// <summary>
        /// 订单省份
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "收件人省", Tooltip = "示例：Altay Republic", Width = 100, IsAli = true, IsDH = true, IsWish=true, IsEbay=true)]
        ContactProvince = 250,

        /// <summary>
        /// 订单城市
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "收件人城市", Tooltip = "示例：Choysky rayon", Width = 100, IsAli = true, IsDH = true, IsWish=true, IsEbay=true)]
        ContactCity = 260,

        /// <summary>
        /// 订单邮编
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "收件人邮编", Tooltip = "示例：123456", Width = 100, IsAli = true, IsDH = true, IsWish=true, IsEbay=true)]
        ContactZip = 270,

        /// <summary>
        /// 订单联系电话
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "收件人电话", Tooltip = "示例：130-0000-0000", IsAli = true, IsDH = true, IsWish=true, IsEbay=true)]
        ContactTel = 280,

        /// <summary>
        /// 订单移动电话
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "收件人手机", Tooltip = "示例：13000000000", IsAli = true)]
        ContactPhone = 290,

        /// <summary>
        /// 收件人手机/电话
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "收件人手机/电话", Tooltip = "示例：13000000000/130-0000-0000", IsAli = true)]
        ContactPhoneAndTel = 300,

        /// <summary>
        /// 物流单号
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "运单号", Tooltip = "示例：LM152***514CN", IsAli = true, IsWish=true)]
        TrackingNumber = 310,

        /// <summary>
        /// 订单线上物流
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "实际发货物流", Tooltip = "示例：标准-中国邮政挂号小包", IsAli = true, IsWish = true)]
        RealSendLogistics = 320,

        /// <summary>
        /// BuyerSelectLogistics is the order-level column for the buyer-selected logistics. It
        /// shares its sample with RealSendLogistics at 320 but has different platform flags: IsAli,
        /// IsDH and IsEbay here, versus IsAli and IsWish there. ChildObj is not set, so it belongs
        /// to the order row. Its per-product and per-package counterparts are
        /// OrderProductBuyerShippingWay (1140) and OrderPackageBuyerSelectLogistics (2060). Its
        /// value 330 places it between 320 and LocalkRemark at 340.
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "买家选择物流", Tooltip = "示例：标准-中国邮政挂号小包", IsAli = true, IsDH = true, IsEbay = true)]
        BuyerSelectLogistics = 330,

        /// <summary>
        /// 订单本地备注
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "本地备注", Tooltip = "示例：Smirnova 114301012021360*1 piece", IsAli = true, IsWish = true, IsEbay = true)]
        LocalkRemark = 340,

        /// <summary>
        /// 快递费
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "包裹总运费", Tooltip = "示例：2.22", Format = "0.00", Width = 100, IsAli = true)]
        PackageTotalFreight = 350,

        /// <summary>
        /// 采购价
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "产品成本", Tooltip = "示例：1.22", Format = "0.00", Width = 100, IsAli = true)]
        UnitCost = 360,

        /// <summary>
        /// 备注
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "后台备注", Tooltip = "示例：颜色：红色", Width = 100, IsAli = true)]
        Memo = 370,

        /// <summary>
        /// 子订单号
        /// </summary>
        [ExportColumn(ExcelColumnType.Int, Title = "订单产品 - 子订单号", Tooltip = "示例：849******1594", Width = 150, ChildObj = ChildType.OrderProduct, IsAli = true)]
        OrderProductChildId = 1010,

        /// <summary>
        /// 产品号
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单产品 - 产品Id", Tooltip = "示例：328*****118", Width = 120, ChildObj = ChildType.OrderProduct, IsAli = true, IsWish=true)]
        OrderProductId = 1020,

        /// <summary>
        /// 产品缩略图（50）
        /// </summary>
        [ExportColumn(ExcelColumnType.Image, Title = "订单产品 - 图片-50", Tooltip = "示例：产品缩略图（50*50）", Width = 50, Height = 50, ChildObj = ChildType.OrderProduct, IsAli = true, IsWish=true)]
        OrderProductImage_50 = 1030,

        /// <summary>
        /// 产品缩略图（200）
        /// </summary>
        [ExportColumn(ExcelColumnType.Image, Title = "订单产品 - 图片-200", Tooltip = "示例：产品缩略图（200*200）", Width = 200, Height = 200, ChildObj = ChildType.OrderProduct, IsAli = true, IsWish=true)]
        OrderProductImage_200 = 1040,

        /// <summary>
        /// 产品图片链接
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单产品 - 图片链接", Tooltip = "http://g04.a.alicdn.com/kf/UTB88vVZXpfJXKJkSamHq6zLyVXaZ.jpg_50x50.jpg", ChildObj = ChildType.OrderProduct, IsAli = true, IsWish = true, IsEbay = true)]
        OrderProductImageUri = 1050,

        /// <summary>
        /// 产品标题
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单产品 - 标题", Tooltip = "示例：2018 New Arrival None Men Children Character Summer Arm Warmers1", ChildObj = ChildType.OrderProduct, IsAli = true, IsWish=true)]
        OrderProductSubject = 1060,

        /// <summary>
        /// 单价
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "订单产品 - 单价", Tooltip = "示例：4.99", Format = "0.00", ChildObj = ChildType.OrderProduct, IsAli = true, IsWish=true)]
        OrderProductUnitPrice = 1070,

        /// <summary>
        /// 数量与单位
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单产品 - 数量与单位", Tooltip = "示例：1 price/1 lot(12)", ChildObj = ChildType.OrderProduct, IsAli = true)]
        OrderProductQtdAndUnit = 1080,

        /// <summary>
        /// 产品数量
        /// </summary>
        [ExportColumn(ExcelColumnType.Int, Title = "订单产品 - 数量", Tooltip = "示例：1", ChildObj = ChildType.OrderProduct, IsAli = true, IsWish=true)]
        OrderProductQtd = 1090,

        /// <summary>
        /// 产品单位
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单产品 - 单位", Tooltip = "示例：price/lot(12)", ChildObj = ChildType.OrderProduct, IsAli = true)]
        OrderProductUnit = 1100,

        /// <summary>
        /// 产品单位的数量
        /// </summary>
        [ExportColumn(ExcelColumnType.Int, Title = "订单产品 - 每包数量", Tooltip = "示例：12", ChildObj = ChildType.OrderProduct, IsAli = true)]
        OrderProductLotQtd = 1110,

        /// <summary>
        /// 商家编码
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单产品 - 商家编码", Tooltip = "示例：A***-R-S", ChildObj = ChildType.OrderProduct, IsAli = true, IsWish=true)]
        OrderProductSku = 1120,

        /// <summary>
        /// 属性
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单产品 - 属性", Tooltip = "示例：\r\nColor:Red\r\nSize:S", WrapText = true, ChildObj = ChildType.OrderProduct, IsAli = true, IsWish=true)]
        OrderProductProperties = 1130,

        /// <summary>
        /// 产品物流
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单产品 - 买家所选物流", Tooltip = "示例：标准 - 中国邮政挂号小包", ChildObj = ChildType.OrderProduct, IsAli = true)]
        OrderProductBuyerShippingWay = 1140,

        /// <summary>
        /// 商品备注
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单产品 - 备注", Tooltip = "示例：Shipped as soon as possible", ChildObj = ChildType.OrderProduct, IsAli = true, IsWish=true)]
        OrderProductRemark = 1150,

        /// <summary>
        /// 报关中文品名
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单产品 - 中文品名", Tooltip = "示例：印章", ChildObj = ChildType.OrderProduct, IsAli = true, IsWish=true)]
        OrderProductDeclareNameCN = 1160,

        /// <summary>
        /// 报关英文品名
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单产品 - 英文品名", Tooltip = "示例：Jewelry Findings & Components", ChildObj = ChildType.OrderProduct, IsAli = true, IsWish=true)]
        OrderProductDeclareNameEN = 1170,

        /// <summary>
        /// 产品报关重量
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "订单产品 - 报关重量", Tooltip = "示例：0.25", Format = "0.00", ChildObj = ChildType.OrderProduct, IsAli = true, IsWish=true)]
        OrderProductDeclaredWeight = 1180,

        /// <summary>
        /// 产品报关单价
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "订单产品 - 报关单价", Tooltip = "示例：2.22", Format = "0.00", ChildObj = ChildType.OrderProduct, IsAli = true, IsWish=true)]
        OrderProductDeclaredValue = 1190,

        /// <summary>
        /// 产品简要
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单产品 - 产品简要", Tooltip = "示例：衣服", ChildObj = ChildType.OrderProduct, IsAli = true, IsWish=true)]
        OrderProductInventoryName = 1200,

        /// <summary>
        /// 库存仓位
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单产品 - 库存产品仓位", Tooltip = "示例：南方仓位", ChildObj = ChildType.OrderProduct, IsAli = true, IsWish=true)]
        OrderProductInventoryPositions = 1210,

        /// <summary>
        /// 包裹号
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单包裹 - 包裹号", Tooltip = "示例：849******1594", Width = 150, ChildObj = ChildType.OrderPackage, IsAli = true, IsWish=true)]
        OrderPackageCode = 2010,

        /// <summary>
        /// 物流单号
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单包裹 - 运单号", Tooltip = "示例：LM152***514CN", ChildObj = ChildType.OrderPackage, Width = 150, IsAli = true, IsWish=true)]
        OrderPackageTrackingNum = 2020,

        /// <summary>
        /// 包裹重量
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "订单包裹 - 包裹重量", Tooltip = "示例：2.22", Format = "0.000", ChildObj = ChildType.OrderPackage, IsAli = true, IsWish=true)]
        OrderPackageWeight = 2030,

        /// <summary>
        /// 包裹报关价
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "订单包裹 - 报关价", Tooltip = "示例：1.22", Format = "0.00", ChildObj = ChildType.OrderPackage, IsAli = true)]
        OrderPackageValue = 2040,

        /// <summary>
        /// 物流实际费用
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "订单包裹 - 实际运费", Tooltip = "示例：1.11", Format = "0.00", ChildObj = ChildType.OrderPackage, IsAli = true, IsWish=true)]
        OrderPackageFreight = 2050,

        /// <summary>
        /// 包裹物流方式
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单包裹 - 买家所选物流", Tooltip = "示例：标准-中国邮政挂号小包", ChildObj = ChildType.OrderPackage, IsAli = true)]
        OrderPackageBuyerSelectLogistics = 2060,

        /// <summary>
        /// 包裹备注
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单包裹 - 包裹备注", Tooltip = "示例：请使用xxx快递", ChildObj = ChildType.OrderPackage, IsAli = true, IsWish=true)]
        OrderPackageMemo = 2070,

        /// <summary>
        /// 物流公司
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单包裹 - 物流公司", Tooltip = "示例：中国邮政", ChildObj = ChildType.OrderPackage, IsAli = true)]
        OrderPackageLogisticsCompany = 2080,

        /// <summary>
        /// 包裹收货状态
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单包裹 - 包裹状态", Tooltip = "示例：已妥投", ChildObj = ChildType.OrderPackage, IsAli = true)]
        OrderPackageReceiveStatus = 2090,

        /// <summary>
        /// 包裹实际物流方式
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "订单包裹 - 物流方式", Tooltip = "示例：标准-中国邮政挂号小包", ChildObj = ChildType.OrderPackage, IsWish = true)]
        OrderPackageRealSendLogistics = 2100
    }

    /// <summary>
    /// 物流追踪字段
    /// </summary>
    public enum ExportCaiNiaoTrackFieids
    {
        /// <summary>
        /// 包裹号
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "包裹号", IsSelected = true)]
        PackageCode = 1,

        /// <summary>
        /// 物流单号
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "追踪号", IsSelected = true)]
        TrackingNumber = 2,

        /// <summary>
        /// 物流方式
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "物流方式", IsSelected = true)]
        Logistics = 3,

        /// <summary>
        /// 发货
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "发货天数", IsSelected = true)]
        ShippedDays = 4,

        /// <summary>
        /// 到期
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "到期天数", IsSelected = true)]
        ExpiredDays = 5,

        /// <summary>
        /// 状态
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "状态", IsSelected = true)]
        Status = 6,

        /// <summary>
        /// 事件
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "事件", IsSelected = true)]
        LatestEvent = 7,

        /// <summary>
        /// 最后事件距今
        /// </summary>
        [ExportColumn(ExcelColumnType.Numeric, Title = "最后事件距今(天)", IsSelected = true)]
        ApartDay = 8,

        /// <summary>
        /// 目的国
        /// </summary>
        [ExportColumn(ExcelColumnType.String, Title = "目的国", IsSelected = true)]
        DestCountry = 9
    }

    /// <summary>
    /// 导出订单表格样式
    /// </summary>
    public enum ExportDataSource:byte
    {
        /// <summary>
        /// 默认通用
        /// </summary>
        [Display(Name = "默认通用")]
        Default = 0,

        /// <summary>
        /// 订单
        /// </summary>
        [Display(Name = "订单")]
        Order,

        /// <summary>
        /// 订单包裹
        /// </summary>
        [Display(Name = "订单包裹")]
        OrderPackage,

        /// <summary>
        /// 订单产品
        /// </summary>
        [Display(Name = "订单产品")]
        OrderProduct,

        /// <summary>
        /// 库存产品
        /// </summary>
        [Display(Name = "库存产品")]
        Invoice,

        /// <summary>
        /// 产品
        /// </summary>
        [Display(Name = "产品")]
        Product
    }
}
