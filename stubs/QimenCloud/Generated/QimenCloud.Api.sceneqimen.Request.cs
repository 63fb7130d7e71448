// Stands in for the Qimen SDK (QimenCloud.*, Top.Api.*), which no package registry serves.
// Generated from the calls that 061 MS.Qm.Sdk and 012 JSON.GTA.Ali.API make: only the types and members they use.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using QimenCloud.Api;
using QimenCloud.Api.sceneqimen.Response;

namespace QimenCloud.Api.sceneqimen.Request
{
    public class AliexpressLogisticsCreatewarehouseorderRequest : QimenCloudRequest<AliexpressLogisticsCreatewarehouseorderResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.createwarehouseorder";
        }

        [XmlElement("address_d_t_os")]
        public AddressDTOsDomain AddressDTOs_ { get; set; }

        [XmlElement("declare_product_d_t_os")]
        public List<AeopWlDeclareProductForTopDTODomain> DeclareProductDTOs_ { get; set; }

        [XmlElement("domestic_logistics_company")]
        public string DomesticLogisticsCompany { get; set; }

        [XmlElement("domestic_logistics_company_id")]
        public long DomesticLogisticsCompanyId { get; set; }

        [XmlElement("domestic_tracking_no")]
        public string DomesticTrackingNo { get; set; }

        [XmlElement("package_num")]
        public int PackageNum { get; set; }

        [XmlElement("trade_order_from")]
        public string TradeOrderFrom { get; set; }

        [XmlElement("trade_order_id")]
        public long TradeOrderId { get; set; }

        [XmlElement("undeliverable_decision")]
        public long UndeliverableDecision { get; set; }

        [XmlElement("warehouse_carrier_service")]
        public string WarehouseCarrierService { get; set; }

        public class AddressDTOsDomain
        {
            [XmlElement("pickup")]
            public AeopWlDeclareAddressDTODomain Pickup { get; set; }

            [XmlElement("receiver")]
            public AeopWlDeclareAddressDTODomain Receiver { get; set; }

            [XmlElement("refund")]
            public AeopWlDeclareAddressDTODomain Refund { get; set; }

            [XmlElement("sender")]
            public AeopWlDeclareAddressDTODomain Sender { get; set; }
        }

        public class AeopWlDeclareAddressDTODomain
        {
            [XmlElement("address_id")]
            public long AddressId { get; set; }

            [XmlElement("city")]
            public string City { get; set; }

            [XmlElement("country")]
            public string Country { get; set; }

            [XmlElement("email")]
            public string Email { get; set; }

            [XmlElement("fax")]
            public string Fax { get; set; }

            [XmlElement("mobile")]
            public string Mobile { get; set; }

            [XmlElement("name")]
            public string Name { get; set; }

            [XmlElement("phone")]
            public string Phone { get; set; }

            [XmlElement("post_code")]
            public string PostCode { get; set; }

            [XmlElement("province")]
            public string Province { get; set; }

            [XmlElement("street_address")]
            public string StreetAddress { get; set; }

            [XmlElement("trademanage_id")]
            public string TrademanageId { get; set; }
        }

        public class AeopWlDeclareProductForTopDTODomain
        {
            [XmlElement("aneroid_markup")]
            public bool AneroidMarkup { get; set; }

            [XmlElement("breakable")]
            public bool Breakable { get; set; }

            [XmlElement("category_cn_desc")]
            public string CategoryCnDesc { get; set; }

            [XmlElement("category_en_desc")]
            public string CategoryEnDesc { get; set; }

            [XmlElement("contains_battery")]
            public bool ContainsBattery { get; set; }

            [XmlElement("hs_code")]
            public string HsCode { get; set; }

            [XmlElement("only_battery")]
            public bool OnlyBattery { get; set; }

            [XmlElement("product_declare_amount")]
            public string ProductDeclareAmount { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("product_num")]
            public int ProductNum { get; set; }

            [XmlElement("product_weight")]
            public string ProductWeight { get; set; }

            [XmlElement("sku_code")]
            public string SkuCode { get; set; }
        }
    }

    public class AliexpressLogisticsGetfieldinfoforprintRequest : QimenCloudRequest<AliexpressLogisticsGetfieldinfoforprintResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.getfieldinfoforprint";
        }

        [XmlElement("logistics_no")]
        public long LogisticsNo { get; set; }
    }

    public class AliexpressLogisticsGetlogisticsselleraddressesRequest : QimenCloudRequest<AliexpressLogisticsGetlogisticsselleraddressesResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.getlogisticsselleraddresses";
        }
    }

    public class AliexpressLogisticsGetnextleveladdressdataRequest : QimenCloudRequest<AliexpressLogisticsGetnextleveladdressdataResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.getnextleveladdressdata";
        }
    }

    public class AliexpressLogisticsGetonlinelogisticsinfoRequest : QimenCloudRequest<AliexpressLogisticsGetonlinelogisticsinfoResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.getonlinelogisticsinfo";
        }
    }

    public class AliexpressLogisticsGetonlinelogisticsservicelistbyorderidRequest : QimenCloudRequest<AliexpressLogisticsGetonlinelogisticsservicelistbyorderidResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.getonlinelogisticsservicelistbyorderid";
        }

        [XmlElement("goods_height")]
        public int? GoodsHeight { get; set; }

        [XmlElement("goods_length")]
        public int? GoodsLength { get; set; }

        [XmlElement("goods_weight")]
        public string GoodsWeight { get; set; }

        [XmlElement("goods_width")]
        public int? GoodsWidth { get; set; }

        [XmlElement("order_id")]
        public string OrderId { get; set; }
    }

    public class AliexpressLogisticsGetpdfsbycloudprintRequest : QimenCloudRequest<AliexpressLogisticsGetpdfsbycloudprintResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.getpdfsbycloudprint";
        }
    }

    public class AliexpressLogisticsGetprintinfoRequest : QimenCloudRequest<AliexpressLogisticsGetprintinfoResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.getprintinfo";
        }
    }

    public class AliexpressLogisticsGetprintinfosRequest : QimenCloudRequest<AliexpressLogisticsGetprintinfosResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.getprintinfos";
        }

        [XmlElement("warehouse_order_query_d_t_os")]
        public List<StructDomain> WarehouseOrderQueryDTOs_ { get; set; }

        public class StructDomain
        {
            [XmlElement("international_logistics_id")]
            public string InternationalLogisticsId { get; set; }
        }
    }

    public class AliexpressLogisticsListlogisticsserviceRequest : QimenCloudRequest<AliexpressLogisticsListlogisticsserviceResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.listlogisticsservice";
        }
    }

    public class AliexpressLogisticsQuerylogisticsorderdetailRequest : QimenCloudRequest<AliexpressLogisticsQuerylogisticsorderdetailResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.querylogisticsorderdetail";
        }

        [XmlElement("current_page")]
        public int CurrentPage { get; set; }

        [XmlElement("page_size")]
        public int PageSize { get; set; }

        [XmlElement("trade_order_id")]
        public long TradeOrderId { get; set; }
    }

    public class AliexpressLogisticsQuerysellershipmentinfoRequest : QimenCloudRequest<AliexpressLogisticsQuerysellershipmentinfoResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.querysellershipmentinfo";
        }
    }

    public class AliexpressLogisticsQuerytrackingresultRequest : QimenCloudRequest<AliexpressLogisticsQuerytrackingresultResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.querytrackingresult";
        }
    }

    public class AliexpressLogisticsQureywlbdomesticlogisticscompanyRequest : QimenCloudRequest<AliexpressLogisticsQureywlbdomesticlogisticscompanyResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.qureywlbdomesticlogisticscompany";
        }
    }

    public class AliexpressLogisticsSellermodifiedshipmentfortopRequest : QimenCloudRequest<AliexpressLogisticsSellermodifiedshipmentfortopResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.sellermodifiedshipmentfortop";
        }
    }

    public class AliexpressLogisticsSellermodifiedshipmentsupportsubtradeorderRequest : QimenCloudRequest<AliexpressLogisticsSellermodifiedshipmentsupportsubtradeorderResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.sellermodifiedshipmentsupportsubtradeorder";
        }
    }

    public class AliexpressLogisticsSellershipmentfortopRequest : QimenCloudRequest<AliexpressLogisticsSellershipmentfortopResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.sellershipmentfortop";
        }

        [XmlElement("description")]
        public string Description { get; set; }

        [XmlElement("logistics_no")]
        public string LogisticsNo { get; set; }

        [XmlElement("out_ref")]
        public string OutRef { get; set; }

        [XmlElement("send_type")]
        public string SendType { get; set; }

        [XmlElement("service_name")]
        public string ServiceName { get; set; }

        [XmlElement("tracking_website")]
        public string TrackingWebsite { get; set; }
    }

    public class AliexpressLogisticsSellershipmentsupportsubtradeorderRequest : QimenCloudRequest<AliexpressLogisticsSellershipmentsupportsubtradeorderResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.sellershipmentsupportsubtradeorder";
        }
    }

    public class AliexpressTradeFindorderbyidRequest : QimenCloudRequest<AliexpressTradeFindorderbyidResponse>
    {
        public override string GetApiName()
        {
            return "ae.trade.findorderbyid";
        }

        [XmlElement("param1")]
        public TpOpenSingleOrderQueryDomain Param1_ { get; set; }

        public class TpOpenSingleOrderQueryDomain
        {
            [XmlElement("order_id")]
            public long OrderId { get; set; }
        }
    }

    public class AliexpressTradeFindorderlistqueryRequest : QimenCloudRequest<AliexpressTradeFindorderlistqueryResponse>
    {
        public override string GetApiName()
        {
            return "ae.trade.findorderlistquery";
        }

        [XmlElement("param1")]
        public string Param1 { get; set; }

        private OrderListRequestDomain _param1;

        [XmlIgnore]
        public OrderListRequestDomain Param1_
        {
            get { return _param1; }
            set { _param1 = value; Param1 = ToJson(value); }
        }

        public class OrderListRequestDomain
        {
            [XmlElement("create_date_end")]
            public string CreateDateEnd { get; set; }

            [XmlElement("create_date_start")]
            public string CreateDateStart { get; set; }

            [XmlElement("modified_date_end")]
            public string ModifiedDateEnd { get; set; }

            [XmlElement("modified_date_start")]
            public string ModifiedDateStart { get; set; }

            [XmlElement("order_status")]
            public string OrderStatus { get; set; }

            [XmlElement("page")]
            public int Page { get; set; }

            [XmlElement("page_size")]
            public int PageSize { get; set; }
        }
    }

    public class BatchCategoryGetchildattributesresultbypostRequest
    {
        public string GetApiName()
        {
            return "batch.category.getchildattributesresultbypost";
        }

        public string ShopIdentity { get; set; }
    }

    public class BatchLogisticsCreatewarehouseorderRequest
    {
        public string GetApiName()
        {
            return "batch.logistics.createwarehouseorder";
        }

        public List<CreateOrderDetailsDomain> CreateOrderDetails { get; set; }

        public class AddressDTOsDomain
        {
            [XmlElement("pickup")]
            public SenderDomain pickup { get; set; }

            [XmlElement("receiver")]
            public ReceiverDomain receiver { get; set; }

            [XmlElement("refund")]
            public SenderDomain refund { get; set; }

            [XmlElement("sender")]
            public SenderDomain sender { get; set; }
        }

        public class CreateOrderDetailsDomain
        {
            [XmlElement("address_d_t_os")]
            public AddressDTOsDomain address_d_t_os { get; set; }

            [XmlElement("declare_product_d_t_os")]
            public List<DeclareProductDTOsDomain> declare_product_d_t_os { get; set; }

            [XmlElement("domestic_logistics_company")]
            public string domestic_logistics_company { get; set; }

            [XmlElement("domestic_logistics_company_id")]
            public long domestic_logistics_company_id { get; set; }

            [XmlElement("domestic_tracking_no")]
            public string domestic_tracking_no { get; set; }

            [XmlElement("insurance_coverage")]
            public object insurance_coverage { get; set; }

            [XmlElement("package_num")]
            public int package_num { get; set; }

            [XmlElement("top_user_key")]
            public string top_user_key { get; set; }

            [XmlElement("trade_order_from")]
            public string trade_order_from { get; set; }

            [XmlElement("trade_order_id")]
            public long trade_order_id { get; set; }

            [XmlElement("undeliverable_decision")]
            public long undeliverable_decision { get; set; }

            [XmlElement("warehouse_carrier_service")]
            public string warehouse_carrier_service { get; set; }
        }

        public class DeclareProductDTOsDomain
        {
            [XmlElement("aneroid_markup")]
            public bool aneroid_markup { get; set; }

            [XmlElement("breakable")]
            public bool breakable { get; set; }

            [XmlElement("category_cn_desc")]
            public string category_cn_desc { get; set; }

            [XmlElement("category_en_desc")]
            public string category_en_desc { get; set; }

            [XmlElement("contains_battery")]
            public bool contains_battery { get; set; }

            [XmlElement("hs_code")]
            public string hs_code { get; set; }

            [XmlElement("only_battery")]
            public bool only_battery { get; set; }

            [XmlElement("product_declare_amount")]
            public string product_declare_amount { get; set; }

            [XmlElement("product_id")]
            public long product_id { get; set; }

            [XmlElement("product_num")]
            public int product_num { get; set; }

            [XmlElement("product_weight")]
            public string product_weight { get; set; }

            [XmlElement("sku_code")]
            public string sku_code { get; set; }
        }

        public class ReceiverDomain
        {
            [XmlElement("city")]
            public string city { get; set; }

            [XmlElement("country")]
            public string country { get; set; }

            [XmlElement("county")]
            public string county { get; set; }

            [XmlElement("email")]
            public string email { get; set; }

            [XmlElement("fax")]
            public string fax { get; set; }

            [XmlElement("mobile")]
            public string mobile { get; set; }

            [XmlElement("name")]
            public string name { get; set; }

            [XmlElement("phone")]
            public string phone { get; set; }

            [XmlElement("post_code")]
            public string post_code { get; set; }

            [XmlElement("province")]
            public string province { get; set; }

            [XmlElement("street")]
            public string street { get; set; }

            [XmlElement("street_address")]
            public string street_address { get; set; }

            [XmlElement("trademanage_id")]
            public string trademanage_id { get; set; }
        }

        public class SenderDomain
        {
            [XmlElement("address_id")]
            public long address_id { get; set; }

            [XmlElement("email")]
            public string email { get; set; }

            [XmlElement("mobile")]
            public string mobile { get; set; }

            [XmlElement("name")]
            public string name { get; set; }
        }
    }

    public class BatchLogisticsGetfieldinfoforprintRequest
    {
        public string GetApiName()
        {
            return "batch.logistics.getfieldinfoforprint";
        }

        public string ShopIdentity { get; set; }
    }

    public class BatchLogisticsSellermodifiedshipmentfortopRequest
    {
        public string GetApiName()
        {
            return "batch.logistics.sellermodifiedshipmentfortop";
        }

        public string ShopIdentity { get; set; }
    }

    public class BatchLogisticsSellershipmentfortopRequest
    {
        public string GetApiName()
        {
            return "batch.logistics.sellershipmentfortop";
        }

        public string ShopIdentity { get; set; }
    }

    public class BatchOfferProductQueryRequest
    {
        public string GetApiName()
        {
            return "batch.offer.product.query";
        }

        public string ShopIdentity { get; set; }
    }

    public class BatchPostproductEditsingleskustockRequest
    {
        public string GetApiName()
        {
            return "batch.postproduct.editsingleskustock";
        }

        public string ShopIdentity { get; set; }
    }

    public class BatchQuerylogisticsorderdetailRequest
    {
        public string GetApiName()
        {
            return "batch.querylogisticsorderdetail";
        }

        public string ShopIdentity { get; set; }
    }

    public class BatchTradeFindorderbyidNewRequest
    {
        public string GetApiName()
        {
            return "batch.trade.findorderbyid.new";
        }

        public string ShopIdentity { get; set; }
    }

    public class BatchTradeRedefiningFindorderreceiptinfoRequest
    {
        public string GetApiName()
        {
            return "batch.trade.redefining.findorderreceiptinfo";
        }

        public string ShopIdentity { get; set; }
    }

}
