/*
 * Plain data shapes for an order request. OrderInfo holds order-level fields plus a nested
 * ShipperInfo and ConsigneeInfo and lists of InvoiceInfo and ExtraServiceInfo. Every scalar is a
 * string, including weights, piece counts, quantities and prices, so numbers must be formatted as
 * text before assignment. The lowercase snake_case member names are kept as they stand, so
 * renaming one changes the key a member-name-based serializer writes. None of these types validate
 * or set defaults, and unset members stay null.
 */
using System.Collections.Generic;

namespace JSON.GTA.Logistics.HY_express
{
    public class OrderInfo
    {
        // 下单参考号
        public string reference_no { get; set; }
        // 下单渠道
        public string shipping_method_no { get; set; }
        // 下单方式
        public string shipping_method { get; set; }
        // 预计订单重量：单位克
        public string order_weight { get; set; }
        // 邮包件数，默认为 1（一统单可能出现多个邮包的情况）
        public string order_pieces { get; set; }
        // 邮件类别
        public string mail_cargo_type { get; set; }
        // 0代表退件，1或者不填代表非退件,
        public string return_sign { get; set; }
        // 描述
        public string order_info { get; set; }
        // 订购人，SF ID 由海关具体要求确认是否需要传入
        public string buyer_id { get; set; }
        // 发件人 
        public ShipperInfo shipper { get; set; }
        // 收件人 
        public ConsigneeInfo consignee { get; set; }
        // 申报物品信息    进入海关的申报物品信息
        public List<InvoiceInfo> invoice { get; set; }
        // 增值服务 0002 募捐服务 增值服务代码	增值服务中所对应内容设置为捐赠支付的指定金额
        public List<ExtraServiceInfo> extra_service { get; set; }
    }

    /// <summary>
    /// One extra service entry as a code, value and note triplet. OrderInfo.extra_service holds a
    /// list of these.
    /// </summary>
    public class ExtraServiceInfo
    {
        // 增值服务代码
        public string extra_servicecode { get; set; }
        // 增值服务中所对应内容
        public string extra_servicevalue { get; set; }
        // 增值服务内容说明
        public string extra_servicenote { get; set; }
    }

    /// <summary>
    /// Sender block of the request. shipper_areacode is kept apart from the telephone number.
    /// </summary>
    public class ShipperInfo
    {
        // 发件人姓名
        public string shipper_name { get; set; }
        // 发件人公司
        public string shipper_company { get; set; }
        // 发件地国家二字简码
        public string shipper_countrycode { get; set; }
        // 发件地省
        public string shipper_province { get; set; }
        // 发件地市
        public string shipper_city { get; set; }
        // 发件人街道
        public string shipper_street { get; set; }
        // 发件人邮编
        public string shipper_postcode { get; set; }
        // 国家区号
        public string shipper_areacode { get; set; }
        // 发件人电话
        public string shipper_telephone { get; set; }
        public string shipper_mobile { get; set; }
        public string shipper_email { get; set; }
        public string shipper_fax { get; set; }
    }
    /// <summary>
    /// Mirrors ShipperInfo field for field with a consignee_ prefix, and adds certificate type,
    /// certificate code and credentials period.
    /// </summary>
    public class ConsigneeInfo
    {
        public string consignee_name { get; set; }
        public string consignee_company { get; set; }
        public string consignee_countrycode { get; set; }
        public string consignee_province { get; set; }
        public string consignee_city { get; set; }
        public string consignee_street { get; set; }
        public string consignee_postcode { get; set; }
        public string consignee_areacode { get; set; }
        public string consignee_telephone { get; set; }
        public string consignee_mobile { get; set; }
        public string consignee_email { get; set; }
        public string consignee_fax { get; set; }
        public string consignee_certificatetype { get; set; }
        public string consignee_certificatecode { get; set; }
        public string consignee_credentials_period { get; set; }
    }
    /// <summary>
    /// One declared item per entry. Quantity and unit charge are strings, so a quantity of 3 is set
    /// as "3".
    /// </summary>
    public class InvoiceInfo
    {
        //申报物品英文名称
        public string invoice_enname { get; set; }
        //申报物品中文名称
        public string invoice_cnname { get; set; }
        //申报物品数量
        public string invoice_quantity { get; set; }
        //计量单位
        public string unit_code { get; set; }
        //单价
        public string invoice_unitcharge { get; set; }
        //申报物品 HS 编码
        public string hs_code { get; set; }
        //备注
        public string invoice_note { get; set; }
        //海关定义的 12 位商品唯一编码
        public string invoice_url { get; set; }
        //申报物品料号(SKU 码)
        public string sku { get; set; }
    }
}
