// Stands in for the Qimen SDK (QimenCloud.*, Top.Api.*), which no package registry serves.
// Generated from the calls that 061 MS.Qm.Sdk and 012 JSON.GTA.Ali.API make: only the types and members they use.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using QimenCloud.Api;

namespace QimenCloud.Api.sceneqimen.Response
{
    public class AliexpressLogisticsCreatewarehouseorderResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopWlCreateWarehouseOrderResultDTODomain Result { get; set; }

        [XmlElement("result_success")]
        public bool ResultSuccess { get; set; }

        public class AeopWlCreateWarehouseOrderResultDTODomain
        {
            [XmlElement("error_code")]
            public long? ErrorCode { get; set; }

            [XmlElement("error_desc")]
            public string ErrorDesc { get; set; }

            [XmlElement("intl_tracking_no")]
            public string IntlTrackingNo { get; set; }

            [XmlElement("out_order_id")]
            public long OutOrderId { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }

            [XmlElement("trade_order_from")]
            public string TradeOrderFrom { get; set; }

            [XmlElement("trade_order_id")]
            public long TradeOrderId { get; set; }

            [XmlElement("warehouse_order_id")]
            public long WarehouseOrderId { get; set; }
        }
    }

    public class AliexpressLogisticsGetfieldinfoforprintResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopWarehouseOrderPrintFieldResponseDomain Result { get; set; }

        public class AeopWarehouseOrderPrintFieldResponseDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_desc")]
            public string ErrorDesc { get; set; }

            [XmlElement("presorting_code")]
            public string PresortingCode { get; set; }

            [XmlElement("print_presorting")]
            public bool PrintPresorting { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }

            [XmlElement("trade_order_id")]
            public long TradeOrderId { get; set; }

            [XmlElement("zoning_code")]
            public string ZoningCode { get; set; }
        }
    }

    public class AliexpressLogisticsGetlogisticsselleraddressesResponse : QimenCloudResponse
    {
        [XmlElement("sub_msg")]
        public string ErrorDesc { get; set; }

        [XmlElement("pickup_seller_address_list")]
        public List<AeopWlDeclareAddressDTODomain> PickupSellerAddressList { get; set; }

        [XmlElement("refund_seller_address_list")]
        public List<AeopWlDeclareAddressDTODomain> RefundSellerAddressList { get; set; }

        [XmlElement("result_error_code")]
        public long ResultErrorCode { get; set; }

        [XmlElement("result_success")]
        public bool ResultSuccess { get; set; }

        [XmlElement("sender_seller_address_list")]
        public List<AeopWlDeclareAddressDTODomain> SenderSellerAddressList { get; set; }

        public class AeopWlDeclareAddressDTODomain
        {
            [XmlElement("address_id")]
            public long AddressId { get; set; }

            [XmlElement("city")]
            public string City { get; set; }

            [XmlElement("country")]
            public string Country { get; set; }

            [XmlElement("county")]
            public string County { get; set; }

            [XmlElement("email")]
            public string Email { get; set; }

            [XmlElement("fax")]
            public string Fax { get; set; }

            [XmlElement("is_default")]
            public long IsDefault { get; set; }

            [XmlElement("member_type")]
            public string MemberType { get; set; }

            [XmlElement("mobile")]
            public string Mobile { get; set; }

            [XmlElement("name")]
            public string Name { get; set; }

            [XmlElement("need_to_update")]
            public bool NeedToUpdate { get; set; }

            [XmlElement("phone")]
            public string Phone { get; set; }

            [XmlElement("postcode")]
            public string Postcode { get; set; }

            [XmlElement("province")]
            public string Province { get; set; }

            [XmlElement("street")]
            public string Street { get; set; }

            [XmlElement("street_address")]
            public string StreetAddress { get; set; }

            [XmlElement("trademanage_id")]
            public string TrademanageId { get; set; }
        }
    }

    public class AliexpressLogisticsGetnextleveladdressdataResponse : QimenCloudResponse
    {
    }

    public class AliexpressLogisticsGetonlinelogisticsinfoResponse : QimenCloudResponse
    {
        [XmlElement("current_page")]
        public long CurrentPage { get; set; }

        [XmlElement("error_code")]
        public string ErrorCode { get; set; }

        [XmlElement("error_desc")]
        public string ErrorDesc { get; set; }

        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }

        [XmlElement("result_list")]
        public List<AeopLogisticsWarehouseOrderResultDomain> ResultList { get; set; }

        [XmlElement("total_page")]
        public long TotalPage { get; set; }

        public class AeopLogisticsWarehouseOrderResultDomain
        {
            [XmlElement("channel_code")]
            public string ChannelCode { get; set; }

            [XmlElement("china_logistics_type")]
            public string ChinaLogisticsType { get; set; }

            [XmlElement("internationallogistics_id")]
            public string InternationallogisticsId { get; set; }

            [XmlElement("international_logistics_type")]
            public string InternationalLogisticsType { get; set; }

            [XmlElement("logistics_fee")]
            public LogisticsFeeDomain LogisticsFee { get; set; }

            [XmlElement("logistics_status")]
            public string LogisticsStatus { get; set; }

            [XmlElement("lp_number")]
            public string LpNumber { get; set; }

            [XmlElement("online_logistics_id")]
            public long OnlineLogisticsId { get; set; }

            [XmlElement("order_id")]
            public long OrderId { get; set; }
        }

        public class LogisticsFeeDomain
        {
            [XmlElement("amount")]
            public string Amount { get; set; }

            [XmlElement("cent")]
            public long Cent { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }
        }
    }

    public class AliexpressLogisticsGetonlinelogisticsservicelistbyorderidResponse : QimenCloudResponse
    {
        [XmlElement("result_list")]
        public List<AeopOnlineLogisticsServiceResultDomain> ResultList { get; set; }

        public class AeopOnlineLogisticsFeeItemDomain
        {
            [XmlElement("amount")]
            public string Amount { get; set; }

            [XmlElement("code")]
            public string Code { get; set; }

            [XmlElement("curreny")]
            public string Curreny { get; set; }

            [XmlElement("name")]
            public string Name { get; set; }
        }

        public class AeopOnlineLogisticsServiceResultDomain
        {
            [XmlElement("available_logistic_service_list")]
            public List<Logistic_Service> AvailableLogisticServiceList { get; set; }

            [XmlElement("delivery_address")]
            public string DeliveryAddress { get; set; }

            [XmlElement("express_logistics_service")]
            public bool ExpressLogisticsService { get; set; }

            [XmlElement("logistics_service_id")]
            public string LogisticsServiceId { get; set; }

            [XmlElement("logistics_service_name")]
            public string LogisticsServiceName { get; set; }

            [XmlElement("logistics_timeliness")]
            public string LogisticsTimeliness { get; set; }

            [XmlElement("other_fees")]
            public List<AeopOnlineLogisticsFeeItemDomain> OtherFees { get; set; }

            [XmlElement("recommend_index")]
            public int RecommendIndex { get; set; }

            [XmlElement("trial_result")]
            public string TrialResult { get; set; }

            [XmlElement("warehouse_name")]
            public string WarehouseName { get; set; }
        }

        public class Logistic_Service
        {
            [XmlElement("code")]
            public string Code { get; set; }

            [XmlElement("name")]
            public string Name { get; set; }
        }
    }

    public class AliexpressLogisticsGetpdfsbycloudprintResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopWaybillCloudPrintDataResponseDomain Result { get; set; }

        public class AeopCloudPrintDataResponseDomain
        {
            [XmlElement("cloud_print_data_list")]
            public List<StructDomain> CloudPrintDataList { get; set; }

            [XmlElement("international_logistics_num")]
            public string InternationalLogisticsNum { get; set; }

            [XmlElement("order_code")]
            public string OrderCode { get; set; }

            [XmlElement("wl_warehouse_order_id")]
            public long WlWarehouseOrderId { get; set; }
        }

        public class AeopWaybillCloudPrintDataResponseDomain
        {
            [XmlElement("aeop_cloud_print_data_response_list")]
            public List<AeopCloudPrintDataResponseDomain> AeopCloudPrintDataResponseList { get; set; }

            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }

        public class StructDomain
        {
            [XmlElement("print_data")]
            public string PrintData { get; set; }

            [XmlElement("template_url_list")]
            public List<string> TemplateUrlList { get; set; }
        }
    }

    public class AliexpressLogisticsGetprintinfoResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public string Result { get; set; }
    }

    public class AliexpressLogisticsGetprintinfosResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public string Result { get; set; }

        [XmlElement("result_success")]
        public bool ResultSuccess { get; set; }
    }

    public class AliexpressLogisticsListlogisticsserviceResponse : QimenCloudResponse
    {
        [XmlElement("error_code")]
        public string ErrorCode { get; set; }

        [XmlElement("error_desc")]
        public string ErrorDesc { get; set; }

        [XmlElement("result_list")]
        public List<AeopLogisticsServiceResultDomain> ResultList { get; set; }

        [XmlElement("result_success")]
        public bool ResultSuccess { get; set; }

        public class AeopLogisticsServiceResultDomain
        {
            [XmlElement("display_name")]
            public string DisplayName { get; set; }

            [XmlElement("logistics_company")]
            public string LogisticsCompany { get; set; }

            [XmlElement("max_process_day")]
            public long MaxProcessDay { get; set; }

            [XmlElement("min_process_day")]
            public long MinProcessDay { get; set; }

            [XmlElement("recommend_order")]
            public long RecommendOrder { get; set; }

            [XmlElement("service_name")]
            public string ServiceName { get; set; }

            [XmlElement("tracking_no_regex")]
            public string TrackingNoRegex { get; set; }
        }
    }

    public class AliexpressLogisticsQuerylogisticsorderdetailResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopLogisticsOrderDetailQueryResultDomain Result { get; set; }

        public class AeopLogisticsOrderDetailDTODomain
        {
            [XmlElement("channel_code")]
            public string ChannelCode { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("international_logistics_num")]
            public string InternationalLogisticsNum { get; set; }

            [XmlElement("international_logistics_type")]
            public string InternationalLogisticsType { get; set; }

            [XmlElement("logistics_fee")]
            public MoneyDomain LogisticsFee { get; set; }

            [XmlElement("logistics_fee_list")]
            public List<MoneyDomain> LogisticsFeeList { get; set; }

            [XmlElement("logistics_order_id")]
            public long LogisticsOrderId { get; set; }

            [XmlElement("logistics_service_list")]
            public List<LogisticsServiceDto> LogisticsServiceList { get; set; }

            [XmlElement("logistics_status")]
            public string LogisticsStatus { get; set; }

            [XmlElement("out_order_code")]
            public string OutOrderCode { get; set; }

            [XmlElement("trade_order_id")]
            public long TradeOrderId { get; set; }
        }

        public class AeopLogisticsOrderDetailQueryResultDomain
        {
            [XmlElement("current_page")]
            public string CurrentPage { get; set; }

            [XmlElement("result_list")]
            public List<AeopLogisticsOrderDetailDTODomain> ResultList { get; set; }

            [XmlElement("success")]
            public string Success { get; set; }

            [XmlElement("total_page")]
            public string TotalPage { get; set; }
        }

        public class LogisticsServiceDto
        {
            [XmlElement("code")]
            public string Code { get; set; }

            [XmlElement("resource_code")]
            public string ResourceCode { get; set; }
        }

        public class MoneyDomain
        {
            [XmlElement("amount")]
            public string Amount { get; set; }

            [XmlElement("cent")]
            public string Cent { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }
        }
    }

    public class AliexpressLogisticsQuerysellershipmentinfoResponse : QimenCloudResponse
    {
        [XmlElement("error_msg")]
        public string ErrorMsg { get; set; }

        [XmlElement("result_error_code")]
        public string ResultErrorCode { get; set; }

        [XmlElement("result_success")]
        public bool ResultSuccess { get; set; }

        [XmlElement("sub_trade_order_list")]
        public List<AeopSellerShipmentSubTradeOrderDTODomain> SubTradeOrderList { get; set; }

        [XmlElement("trade_order_id")]
        public long TradeOrderId { get; set; }

        public class AeopSellerShipmentSubTradeOrderDTODomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("send_type")]
            public string SendType { get; set; }

            [XmlElement("shipment_list")]
            public List<AeopShipmentDTODomain> ShipmentList { get; set; }

            [XmlElement("sub_trade_order_index")]
            public long SubTradeOrderIndex { get; set; }
        }

        public class AeopShipmentDTODomain
        {
            [XmlElement("logistics_no")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("logistics_no")]
            public string LogisticsNo { get; set; }

            [XmlElement("service_name")]
            public string ServiceName { get; set; }

            [XmlElement("tracking_web_site")]
            public string TrackingWebSite { get; set; }
        }
    }

    public class AliexpressLogisticsQuerytrackingresultResponse : QimenCloudResponse
    {
        [XmlElement("details")]
        public List<AeopTrackingDetailResultDomain> Details { get; set; }

        [XmlElement("error_code")]
        public string ErrorCode { get; set; }

        [XmlElement("error_desc")]
        public string ErrorDesc { get; set; }

        [XmlElement("official_website")]
        public string OfficialWebsite { get; set; }

        [XmlElement("result_success")]
        public bool ResultSuccess { get; set; }

        public class AeopTrackingDetailResultDomain
        {
            [XmlElement("address")]
            public string Address { get; set; }

            [XmlElement("event_date")]
            public string EventDate { get; set; }

            [XmlElement("event_desc")]
            public string EventDesc { get; set; }

            [XmlElement("signed_name")]
            public string SignedName { get; set; }

            [XmlElement("status")]
            public string Status { get; set; }
        }
    }

    public class AliexpressLogisticsQureywlbdomesticlogisticscompanyResponse : QimenCloudResponse
    {
        [XmlElement("error_desc")]
        public string ErrorDesc { get; set; }

        [XmlElement("result_list")]
        public List<AeopWlDomesticLogisticsCompanyDTODomain> ResultList { get; set; }

        [XmlElement("result_success")]
        public bool ResultSuccess { get; set; }

        public class AeopWlDomesticLogisticsCompanyDTODomain
        {
            [XmlElement("company_code")]
            public string CompanyCode { get; set; }

            [XmlElement("company_id")]
            public long CompanyId { get; set; }

            [XmlElement("name")]
            public string Name { get; set; }
        }
    }

    public class AliexpressLogisticsSellermodifiedshipmentfortopResponse : QimenCloudResponse
    {
        [XmlElement("result_error_code")]
        public string ResultErrorCode { get; set; }

        [XmlElement("result_error_desc")]
        public string ResultErrorDesc { get; set; }

        [XmlElement("result_success")]
        public bool ResultSuccess { get; set; }
    }

    public class AliexpressLogisticsSellermodifiedshipmentsupportsubtradeorderResponse : QimenCloudResponse
    {
    }

    public class AliexpressLogisticsSellershipmentfortopResponse : QimenCloudResponse
    {
        [XmlElement("result_error_code")]
        public string ResultErrorCode { get; set; }

        [XmlElement("result_error_desc")]
        public string ResultErrorDesc { get; set; }

        [XmlElement("result_success")]
        public bool ResultSuccess { get; set; }
    }

    public class AliexpressLogisticsSellershipmentsupportsubtradeorderResponse : QimenCloudResponse
    {
    }

    public class AliexpressTradeFindorderbyidResponse : QimenCloudResponse
    {
        [XmlElement("sub_code")]
        public string ErrorCode { get; set; }

        [XmlElement("error_message")]
        public string ErrorMessage { get; set; }

        [XmlElement("pay_amount_by_settlement_cur")]
        public string PayAmountBySettlementCur { get; set; }

        [XmlElement("result")]
        public TpOpenOrderDetailDtoDomain Result { get; set; }

        [XmlElement("result_success")]
        public bool ResultSuccess { get; set; }

        [XmlElement("settlement_currency")]
        public string SettlementCurrency { get; set; }

        public class AeopTpIssueInfoDtoDomain
        {
            [XmlElement("issue_model")]
            public string IssueModel { get; set; }

            [XmlElement("issue_status")]
            public string IssueStatus { get; set; }

            [XmlElement("issue_time")]
            public string IssueTime { get; set; }
        }

        public class CurrencyDomain
        {
            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }

            [XmlElement("default_fraction_digits")]
            public long DefaultFractionDigits { get; set; }

            [XmlElement("display_name")]
            public string DisplayName { get; set; }

            [XmlElement("numeric_code")]
            public long NumericCode { get; set; }

            [XmlElement("symbol")]
            public string Symbol { get; set; }
        }

        public class MoneyDomain
        {
            [XmlElement("amount")]
            public string Amount { get; set; }

            [XmlElement("cent")]
            public long Cent { get; set; }

            [XmlElement("cent_factor")]
            public long CentFactor { get; set; }

            [XmlElement("currency")]
            public CurrencyDomain Currency { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }
        }

        public class TpOpenAddressDtoDomain
        {
            [XmlElement("address")]
            public string Address { get; set; }

            [XmlElement("address2")]
            public string Address2 { get; set; }

            [XmlElement("city")]
            public string City { get; set; }

            [XmlElement("contact_person")]
            public string ContactPerson { get; set; }

            [XmlElement("country")]
            public string Country { get; set; }

            [XmlElement("detail_address")]
            public string DetailAddress { get; set; }

            [XmlElement("fax_area")]
            public string FaxArea { get; set; }

            [XmlElement("fax_country")]
            public string FaxCountry { get; set; }

            [XmlElement("fax_number")]
            public string FaxNumber { get; set; }

            [XmlElement("mobile_no")]
            public string MobileNo { get; set; }

            [XmlElement("phone_area")]
            public string PhoneArea { get; set; }

            [XmlElement("phone_country")]
            public string PhoneCountry { get; set; }

            [XmlElement("phone_number")]
            public string PhoneNumber { get; set; }

            [XmlElement("province")]
            public string Province { get; set; }

            [XmlElement("zip")]
            public string Zip { get; set; }
        }

        public class TpOpenChildOrderDtoDomain
        {
            [XmlElement("afflicate_fee_rate")]
            public string AfflicateFeeRate { get; set; }

            [XmlElement("already_taxed")]
            public string AlreadyTaxed { get; set; }

            [XmlElement("buyer_memo")]
            public string BuyerMemo { get; set; }

            [XmlElement("child_issue_info")]
            public AeopTpIssueInfoDtoDomain ChildIssueInfo { get; set; }

            [XmlElement("child_order_id")]
            public string ChildOrderId { get; set; }

            [XmlElement("escrow_fee_rate")]
            public string EscrowFeeRate { get; set; }

            [XmlElement("frozen_status")]
            public string FrozenStatus { get; set; }

            [XmlElement("fund_status")]
            public string FundStatus { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("init_order_amt")]
            public MoneyDomain InitOrderAmt { get; set; }

            [XmlElement("issue_status")]
            public string IssueStatus { get; set; }

            [XmlElement("logistics_type")]
            public string LogisticsType { get; set; }

            [XmlElement("logistics_warehouse_type")]
            public string LogisticsWarehouseType { get; set; }

            [XmlElement("lot_num")]
            public long LotNum { get; set; }

            [XmlElement("order_sort_id")]
            public long OrderSortId { get; set; }

            [XmlElement("order_status")]
            public string OrderStatus { get; set; }

            [XmlElement("postage_cost")]
            public MoneyDomain PostageCost { get; set; }

            [XmlElement("product_attributes")]
            public string ProductAttributes { get; set; }

            [XmlElement("product_count")]
            public long ProductCount { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("product_name")]
            public string ProductName { get; set; }

            [XmlElement("product_price")]
            public MoneyDomain ProductPrice { get; set; }

            [XmlElement("product_snap_url")]
            public string ProductSnapUrl { get; set; }

            [XmlElement("product_standard")]
            public string ProductStandard { get; set; }

            [XmlElement("product_unit")]
            public string ProductUnit { get; set; }

            [XmlElement("send_goods_operator")]
            public string SendGoodsOperator { get; set; }

            [XmlElement("sku_code")]
            public string SkuCode { get; set; }

            [XmlElement("snapshot_id")]
            public string SnapshotId { get; set; }

            [XmlElement("snapshot_small_photo_path")]
            public string SnapshotSmallPhotoPath { get; set; }

            [XmlElement("tags")]
            public List<string> Tags { get; set; }
        }

        public class TpOpenIssueInfoDtoDomain
        {
            [XmlElement("issue_model")]
            public string IssueModel { get; set; }

            [XmlElement("issue_status")]
            public string IssueStatus { get; set; }

            [XmlElement("issue_time")]
            public string IssueTime { get; set; }
        }

        public class TpOpenLoanInfoDtoDomain
        {
            [XmlElement("loan_amount")]
            public MoneyDomain LoanAmount { get; set; }

            [XmlElement("loan_time")]
            public string LoanTime { get; set; }
        }

        public class TpOpenLogisticInfoDtoDomain
        {
            [XmlElement("gmt_received")]
            public string GmtReceived { get; set; }

            [XmlElement("gmt_send")]
            public string GmtSend { get; set; }

            [XmlElement("have_tracking_info")]
            public bool HaveTrackingInfo { get; set; }

            [XmlElement("logistics_no")]
            public string LogisticsNo { get; set; }

            [XmlElement("logistics_service_name")]
            public string LogisticsServiceName { get; set; }

            [XmlElement("logistics_type_code")]
            public string LogisticsTypeCode { get; set; }

            [XmlElement("receive_status")]
            public string ReceiveStatus { get; set; }

            [XmlElement("recv_status_desc")]
            public string RecvStatusDesc { get; set; }

            [XmlElement("ship_order_id")]
            public long ShipOrderId { get; set; }
        }

        public class TpOpenOrderDetailDtoDomain
        {
            [XmlElement("buyer_info")]
            public TpOpenPersonDtoDomain BuyerInfo { get; set; }

            [XmlElement("buyerloginid")]
            public string Buyerloginid { get; set; }

            [XmlElement("buyer_signer_fullname")]
            public string BuyerSignerFullname { get; set; }

            [XmlElement("cancel_request_reason")]
            public string CancelRequestReason { get; set; }

            [XmlElement("child_order_ext_info_list")]
            public List<TpOpenOrderProductInfoDtoDomain> ChildOrderExtInfoList { get; set; }

            [XmlElement("child_order_list")]
            public List<TpOpenChildOrderDtoDomain> ChildOrderList { get; set; }

            [XmlElement("cod")]
            public bool Cod { get; set; }

            [XmlElement("escrow_fee")]
            public MoneyDomain EscrowFee { get; set; }

            [XmlElement("frozen_status")]
            public string FrozenStatus { get; set; }

            [XmlElement("fund_status")]
            public string FundStatus { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("gmt_modified")]
            public string GmtModified { get; set; }

            [XmlElement("gmt_pay_success")]
            public string GmtPaySuccess { get; set; }

            [XmlElement("gmt_trade_end")]
            public string GmtTradeEnd { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("init_oder_amount")]
            public MoneyDomain InitOderAmount { get; set; }

            [XmlElement("is_phone")]
            public bool IsPhone { get; set; }

            [XmlElement("issue_info")]
            public TpOpenIssueInfoDtoDomain IssueInfo { get; set; }

            [XmlElement("issue_status")]
            public string IssueStatus { get; set; }

            [XmlElement("loan_info")]
            public TpOpenLoanInfoDtoDomain LoanInfo { get; set; }

            [XmlElement("loan_status")]
            public string LoanStatus { get; set; }

            [XmlElement("logistic_info_list")]
            public List<TpOpenLogisticInfoDtoDomain> LogisticInfoList { get; set; }

            [XmlElement("logistics_amount")]
            public MoneyDomain LogisticsAmount { get; set; }

            [XmlElement("logistics_status")]
            public string LogisticsStatus { get; set; }

            [XmlElement("memo")]
            public string Memo { get; set; }

            [XmlElement("new_order_amount")]
            public MoneyDomain NewOrderAmount { get; set; }

            [XmlElement("oaid")]
            public string Oaid { get; set; }

            [XmlElement("opr_log_dto_list")]
            public List<TpOperationLogDtoDomain> OprLogDtoList { get; set; }

            [XmlElement("order_amount")]
            public MoneyDomain OrderAmount { get; set; }

            [XmlElement("order_end_reason")]
            public string OrderEndReason { get; set; }

            [XmlElement("order_msg_list")]
            public List<TpOpenOrderMsgDtoDomain> OrderMsgList { get; set; }

            [XmlElement("order_status")]
            public string OrderStatus { get; set; }

            [XmlElement("over_time_left")]
            public string OverTimeLeft { get; set; }

            [XmlElement("payment_type")]
            public string PaymentType { get; set; }

            [XmlElement("receipt_address")]
            public TpOpenAddressDtoDomain ReceiptAddress { get; set; }

            [XmlElement("refund_info")]
            public TpOpenRefundInfoDtoDomain RefundInfo { get; set; }

            [XmlElement("seller_operator_aliidloginid")]
            public string SellerOperatorAliidloginid { get; set; }

            [XmlElement("seller_operator_login_id")]
            public string SellerOperatorLoginId { get; set; }

            [XmlElement("seller_order_amount")]
            public MoneyDomain SellerOrderAmount { get; set; }

            [XmlElement("seller_signer_fullname")]
            public string SellerSignerFullname { get; set; }
        }

        public class TpOpenOrderMsgDtoDomain
        {
            [XmlElement("business_order_id")]
            public long BusinessOrderId { get; set; }

            [XmlElement("content")]
            public string Content { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("gmt_modified")]
            public string GmtModified { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("poster")]
            public string Poster { get; set; }

            [XmlElement("receiver_admin_seq")]
            public long ReceiverAdminSeq { get; set; }

            [XmlElement("receiver_first_name")]
            public string ReceiverFirstName { get; set; }

            [XmlElement("receiver_last_name")]
            public string ReceiverLastName { get; set; }

            [XmlElement("receiver_login_id")]
            public string ReceiverLoginId { get; set; }
        }

        public class TpOpenOrderProductInfoDtoDomain
        {
            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("product_name")]
            public string ProductName { get; set; }

            [XmlElement("quantity")]
            public long Quantity { get; set; }

            [XmlElement("sku")]
            public string Sku { get; set; }

            [XmlElement("unit_price")]
            public MoneyDomain UnitPrice { get; set; }
        }

        public class TpOpenPersonDtoDomain
        {
            [XmlElement("country")]
            public string Country { get; set; }

            [XmlElement("first_name")]
            public string FirstName { get; set; }

            [XmlElement("last_name")]
            public string LastName { get; set; }

            [XmlElement("login_id")]
            public string LoginId { get; set; }
        }

        public class TpOpenRefundInfoDtoDomain
        {
            [XmlElement("refund_cash_amt")]
            public MoneyDomain RefundCashAmt { get; set; }

            [XmlElement("refund_coupon_amt")]
            public MoneyDomain RefundCouponAmt { get; set; }

            [XmlElement("refund_reason")]
            public string RefundReason { get; set; }

            [XmlElement("refund_status")]
            public string RefundStatus { get; set; }

            [XmlElement("refund_time")]
            public string RefundTime { get; set; }

            [XmlElement("refund_type")]
            public string RefundType { get; set; }
        }

        public class TpOperationLogDtoDomain
        {
            [XmlElement("action_type")]
            public string ActionType { get; set; }

            [XmlElement("child_order_id")]
            public long ChildOrderId { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("gmt_modified")]
            public string GmtModified { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("memo")]
            public string Memo { get; set; }

            [XmlElement("operator")]
            public string Operator { get; set; }

            [XmlElement("order_id")]
            public long OrderId { get; set; }
        }
    }

    public class AliexpressTradeFindorderlistqueryResponse : QimenCloudResponse
    {
        [XmlElement("sub_code")]
        public string ErrorCode { get; set; }

        [XmlElement("error_message")]
        public string ErrorMessage { get; set; }

        [XmlElement("result")]
        public OrderListVoDomain Result { get; set; }

        [XmlElement("result_success")]
        public bool ResultSuccess { get; set; }

        public class MoneyDomain
        {
            [XmlElement("amount")]
            public string Amount { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }
        }

        public class OrderItemVoDomain
        {
            [XmlElement("biz_type")]
            public string BizType { get; set; }

            [XmlElement("buyer_login_id")]
            public string BuyerLoginId { get; set; }

            [XmlElement("buyer_signer_fullname")]
            public string BuyerSignerFullname { get; set; }

            [XmlElement("escrow_fee")]
            public MoneyDomain EscrowFee { get; set; }

            [XmlElement("escrow_fee_rate")]
            public long EscrowFeeRate { get; set; }

            [XmlElement("frozen_status")]
            public string FrozenStatus { get; set; }

            [XmlElement("fund_status")]
            public string FundStatus { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("gmt_pay_time")]
            public string GmtPayTime { get; set; }

            [XmlElement("gmt_send_goods_time")]
            public string GmtSendGoodsTime { get; set; }

            [XmlElement("has_request_loan")]
            public bool HasRequestLoan { get; set; }

            [XmlElement("issue_status")]
            public string IssueStatus { get; set; }

            [XmlElement("left_send_good_day")]
            public string LeftSendGoodDay { get; set; }

            [XmlElement("left_send_good_hour")]
            public string LeftSendGoodHour { get; set; }

            [XmlElement("left_send_good_min")]
            public string LeftSendGoodMin { get; set; }

            [XmlElement("loan_amount")]
            public MoneyDomain LoanAmount { get; set; }

            [XmlElement("logisitcs_escrow_fee_rate")]
            public string LogisitcsEscrowFeeRate { get; set; }

            [XmlElement("logistics_status")]
            public string LogisticsStatus { get; set; }

            [XmlElement("order_detail_url")]
            public string OrderDetailUrl { get; set; }

            [XmlElement("order_id")]
            public long OrderId { get; set; }

            [XmlElement("order_status")]
            public string OrderStatus { get; set; }

            [XmlElement("pay_amount")]
            public MoneyDomain PayAmount { get; set; }

            [XmlElement("payment_type")]
            public string PaymentType { get; set; }

            [XmlElement("phone")]
            public bool Phone { get; set; }

            [XmlElement("product_list")]
            public List<OrderProductVoDomain> ProductList { get; set; }

            [XmlElement("seller_aliid")]
            public long SellerAliid { get; set; }

            [XmlElement("seller_login_id")]
            public string SellerLoginId { get; set; }

            [XmlElement("seller_operator_aliid")]
            public long SellerOperatorAliid { get; set; }

            [XmlElement("seller_signer_fullname")]
            public string SellerSignerFullname { get; set; }

            [XmlElement("timeout_left_time")]
            public long TimeoutLeftTime { get; set; }
        }

        public class OrderListVoDomain
        {
            [XmlElement("order_list")]
            public List<OrderItemVoDomain> OrderList { get; set; }

            [XmlElement("total_item")]
            public long TotalItem { get; set; }
        }

        public class OrderProductVoDomain
        {
            [XmlElement("afflicate_fee_rate")]
            public string AfflicateFeeRate { get; set; }

            [XmlElement("buyer_signer_first_name")]
            public string BuyerSignerFirstName { get; set; }

            [XmlElement("buyer_signer_last_name")]
            public string BuyerSignerLastName { get; set; }

            [XmlElement("can_submit_issue")]
            public bool CanSubmitIssue { get; set; }

            [XmlElement("child_id")]
            public long ChildId { get; set; }

            [XmlElement("delivery_time")]
            public string DeliveryTime { get; set; }

            [XmlElement("escrow_fee_rate")]
            public string EscrowFeeRate { get; set; }

            [XmlElement("freight_commit_day")]
            public string FreightCommitDay { get; set; }

            [XmlElement("fund_status")]
            public string FundStatus { get; set; }

            [XmlElement("goods_prepare_time")]
            public long GoodsPrepareTime { get; set; }

            [XmlElement("issue_mode")]
            public string IssueMode { get; set; }

            [XmlElement("issue_status")]
            public string IssueStatus { get; set; }

            [XmlElement("logistics_amount")]
            public MoneyDomain LogisticsAmount { get; set; }

            [XmlElement("logistics_service_name")]
            public string LogisticsServiceName { get; set; }

            [XmlElement("logistics_type")]
            public string LogisticsType { get; set; }

            [XmlElement("memo")]
            public string Memo { get; set; }

            [XmlElement("money_back3x")]
            public bool MoneyBack3x { get; set; }

            [XmlElement("order_id")]
            public long OrderId { get; set; }

            [XmlElement("product_count")]
            public long ProductCount { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("product_img_url")]
            public string ProductImgUrl { get; set; }

            [XmlElement("product_name")]
            public string ProductName { get; set; }

            [XmlElement("product_snap_url")]
            public string ProductSnapUrl { get; set; }

            [XmlElement("product_standard")]
            public string ProductStandard { get; set; }

            [XmlElement("product_unit")]
            public string ProductUnit { get; set; }

            [XmlElement("product_unit_price")]
            public MoneyDomain ProductUnitPrice { get; set; }

            [XmlElement("seller_signer_first_name")]
            public string SellerSignerFirstName { get; set; }

            [XmlElement("seller_signer_last_name")]
            public string SellerSignerLastName { get; set; }

            [XmlElement("send_goods_operator")]
            public string SendGoodsOperator { get; set; }

            [XmlElement("send_goods_time")]
            public string SendGoodsTime { get; set; }

            [XmlElement("show_status")]
            public string ShowStatus { get; set; }

            [XmlElement("sku_code")]
            public string SkuCode { get; set; }

            [XmlElement("son_order_status")]
            public string SonOrderStatus { get; set; }

            [XmlElement("tags")]
            public List<string> Tags { get; set; }

            [XmlElement("total_product_amount")]
            public MoneyDomain TotalProductAmount { get; set; }
        }
    }

}
