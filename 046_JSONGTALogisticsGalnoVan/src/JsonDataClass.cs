/*
 * Request shapes for the sales-order service: a one-field query wrapper that is generic over its
 * value type, a new-sales-order body with receiver, address, warehouse and channel fields, and the
 * line items that body carries. The types only hold data, and each constructor copies its
 * arguments into the properties of the same name. The property names are lower-case, and a
 * name-based JSON serializer writes them unchanged as keys, so renaming one changes the request.
 */
using System.Collections.Generic;

namespace JSON.GTA.Logistics.GalnoVan
{
    /// <summary>
    /// 查询订单的请求：逗号分隔的销售订单号
    /// </summary>
    public class f<T>
    {
        /// <summary>
        /// T has no constraint, so the wrapper can carry a prepared string of numbers or any other
        /// value as salerOrderIds.
        /// </summary>
        public f(T salerOrderIds)
        {
            this.salerOrderIds = salerOrderIds;
        }

        public T salerOrderIds { get; set; }
    }

    /// <summary>
    /// 新增销售订单的请求（order/addSmSalerOrder）
    /// </summary>
    public class JsonDataClass3
    {
        /// <summary>
        /// All 22 arguments are positional and 21 of them are strings, so swapping two string
        /// arguments still compiles. Freight is the only number.
        /// </summary>
        public JsonDataClass3(string custVoucherId, string sellModel, string storeNumber, string receiver, string contact, string mobile, string postCode,
            string area, string address, string country, string province, string city, string district, double freight,
            string salesTime, string remark, string warehouseId, string warehouseName, string orderSource, string payType, string shipChnlSeller, string mailNo)
        {
            this.custVoucherId = custVoucherId;
            this.sellModel = sellModel;
            this.storeNumber = storeNumber;
            this.receiver = receiver;
            this.contact = contact;
            this.mobile = mobile;
            this.postCode = postCode;
            this.area = area;
            this.address = address;
            this.country = country;
            this.province = province;
            this.city = city;
            this.district = district;
            this.freight = freight;
            // salesTime is stored as text, so the caller must produce the format noted on the
            // property.
            this.salesTime = salesTime;
            this.remark = remark;
            this.warehouseId = warehouseId;
            this.warehouseName = warehouseName;
            this.orderSource = orderSource;
            this.payType = payType;
            this.shipChnlSeller = shipChnlSeller;
            this.mailNo = mailNo;
            // items starts as an empty list rather than null, so line items can be added right
            // after construction.
            this.items = new List<JsonDataClass4>();
        }

        /// <summary>
        /// 客户单号
        /// </summary>
        public string custVoucherId { get; set; }

        /// <summary>
        /// 销售模式
        /// </summary>
        public string sellModel { get; set; }

        /// <summary>
        /// 店铺编号
        /// </summary>
        public string storeNumber { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        public string receiver { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public string contact { get; set; }

        public string mobile { get; set; }

        public string postCode { get; set; }

        /// <summary>
        /// 国家、省和城市
        /// </summary>
        public string area { get; set; }

        public string address { get; set; }

        public string country { get; set; }

        public string province { get; set; }

        public string city { get; set; }

        public string district { get; set; }

        /// <summary>
        /// 运费
        /// </summary>
        public double freight { get; set; }

        /// <summary>
        /// 销售时间（yyyy-MM-dd HH:mm:ss）
        /// </summary>
        public string salesTime { get; set; }

        public string remark { get; set; }

        public string warehouseId { get; set; }

        public string warehouseName { get; set; }

        /// <summary>
        /// 订单来源
        /// </summary>
        public string orderSource { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public string payType { get; set; }

        /// <summary>
        /// 发货渠道
        /// </summary>
        public string shipChnlSeller { get; set; }

        /// <summary>
        /// 原跟踪号
        /// </summary>
        public string mailNo { get; set; }

        /// <summary>
        /// 商品
        /// </summary>
        public List<JsonDataClass4> items { get; set; }
    }

    /// <summary>
    /// 销售订单的商品
    /// </summary>
    public class JsonDataClass4
    {
        /// <summary>
        /// price is a double and quantity an int. Nothing here checks ranges, so zero or negative
        /// values are passed through unchanged.
        /// </summary>
        public JsonDataClass4(string skuCode, double price, int quantity, string category, string recordItem)
        {
            this.skuCode = skuCode;
            this.price = price;
            this.quantity = quantity;
            this.category = category;
            this.recordItem = recordItem;
        }

        /// <summary>
        /// 商家编码
        /// </summary>
        public string skuCode { get; set; }

        public double price { get; set; }

        public int quantity { get; set; }

        /// <summary>
        /// 品质（合格、破损、废次）
        /// </summary>
        public string category { get; set; }

        /// <summary>
        /// 备案编号
        /// </summary>
        public string recordItem { get; set; }
    }
}
