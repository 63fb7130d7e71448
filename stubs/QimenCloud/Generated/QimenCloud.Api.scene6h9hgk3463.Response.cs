// Stands in for the Qimen SDK (QimenCloud.*, Top.Api.*), which no package registry serves.
// Generated from the calls that 061 MS.Qm.Sdk and 012 JSON.GTA.Ali.API make: only the types and members they use.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using QimenCloud.Api;

namespace QimenCloud.Api.scene6h9hgk3463.Response
{
    /// <summary>
    /// Declares reply shapes only, with no logic, methods or shared state, so there is no call
    /// order to keep. Each class derives from QimenCloudResponse and exposes auto-properties whose
    /// XmlElement names give the snake_case element they bind to when XmlSerializer reads a reply.
    /// Nested object or list elements map to inner classes ending in Domain, and each reply class
    /// declares its own copies of those. The Batch classes at the end wrap a result list of
    /// single-call reply types, some of them from the sceneqimen namespace. Several reply classes
    /// declare no members, so they carry only what QimenCloudResponse defines.
    /// </summary>
    public class AliexpressAppraiseQuerysellerevaluatiResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public RemoteQueryOpenResultDomain Result { get; set; }

        public class RemoteQueryOpenResultDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }

            [XmlElement("object_result")]
            public string ObjectResult { get; set; }

            [XmlElement("result_list")]
            public List<string> ResultList { get; set; }

            [XmlElement("total_item")]
            public long TotalItem { get; set; }
        }
    }

    public class AliexpressAppraiseSavesellerfeedbackResponse : QimenCloudResponse
    {
        [XmlElement("error_message")]
        public string ErrorMessage { get; set; }

        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }

        [XmlElement("sub_error_code")]
        public long SubErrorCode { get; set; }
    }

    public class AliexpressCarmodelFindbytecidResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public ResultDomain Result { get; set; }

        public class ResultDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }
        }
    }

    public class AliexpressCarmodelFindbytecidsResponse : QimenCloudResponse
    {
    }

    public class AliexpressCarmodelFindlistbyproductidResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public ResultDomain Result { get; set; }

        public class ResultDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }
        }
    }

    public class AliexpressCarmodelGetArticleResponse : QimenCloudResponse
    {
    }

    public class AliexpressCarmodelGetBrandResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public ResultDomain Result { get; set; }

        public class ResultDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }
        }
    }

    public class AliexpressCarmodelGetCountryResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public ResultDomain Result { get; set; }

        public class ResultDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }
        }
    }

    public class AliexpressCarmodelGetLinktargetResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public ResultDomain Result { get; set; }

        public class ResultDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }
        }
    }

    public class AliexpressCarmodelUpdateProductCarinfoResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public ResultDomain Result { get; set; }

        public class ResultDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }
        }
    }

    public class AliexpressCategoryEuResponsiblePersonsListResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public List<EuContactModuleResponseDomain> Result { get; set; }

        [XmlElement("support")]
        public bool Support { get; set; }

        public class EuContactModuleResponseDomain
        {
            [XmlElement("msr_eu_id")]
            public long MsrEuId { get; set; }

            [XmlElement("name")]
            public string Name { get; set; }
        }
    }

    public class AliexpressCategoryGetchildattributesresultbypostResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopAttributeResponseDomain Result { get; set; }

        public class AeopAttributeDtoDomain
        {
            [XmlElement("attribute_show_type_value")]
            public string AttributeShowTypeValue { get; set; }

            [XmlElement("customized_name")]
            public bool CustomizedName { get; set; }

            [XmlElement("customized_pic")]
            public bool CustomizedPic { get; set; }

            [XmlElement("features")]
            public string Features { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("input_type")]
            public string InputType { get; set; }

            [XmlElement("key_attribute")]
            public bool KeyAttribute { get; set; }

            [XmlElement("names")]
            public string Names { get; set; }

            [XmlElement("required")]
            public bool Required { get; set; }

            [XmlElement("sku")]
            public bool Sku { get; set; }

            [XmlElement("sku_style_value")]
            public string SkuStyleValue { get; set; }

            [XmlElement("spec")]
            public long Spec { get; set; }

            [XmlElement("support_enum_input")]
            public bool SupportEnumInput { get; set; }

            [XmlElement("units")]
            public List<AeopUnitDomain> Units { get; set; }

            [XmlElement("values")]
            public List<AeopAttrValueDtoDomain> Values { get; set; }

            [XmlElement("visible")]
            public bool Visible { get; set; }
        }

        public class AeopAttributeResponseDomain
        {
            [XmlElement("attributes")]
            public List<AeopAttributeDtoDomain> Attributes { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }

        public class AeopAttrValueDtoDomain
        {
            [XmlElement("attributes")]
            public List<string> Attributes { get; set; }

            [XmlElement("has_sub_attr")]
            public bool HasSubAttr { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("names")]
            public string Names { get; set; }

            [XmlElement("value_tags")]
            public string ValueTags { get; set; }
        }

        public class AeopUnitDomain
        {
            [XmlElement("rate")]
            public string Rate { get; set; }

            [XmlElement("unit_name")]
            public string UnitName { get; set; }
        }
    }

    public class AliexpressCategoryGetchildrenpostcateResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopPostCategoryResponseDomain Result { get; set; }

        public class AeopPostCategoryDtoDomain
        {
            [XmlElement("features")]
            public string Features { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("isleaf")]
            public bool Isleaf { get; set; }

            [XmlElement("level")]
            public long Level { get; set; }

            [XmlElement("names")]
            public string Names { get; set; }
        }

        public class AeopPostCategoryResponseDomain
        {
            [XmlElement("aeop_post_category_list")]
            public List<AeopPostCategoryDtoDomain> AeopPostCategoryList { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }
    }

    public class AliexpressCategoryGetpostcategorybyidResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopPostCategoryResponseDomain Result { get; set; }

        public class AeopPostCategoryDtoDomain
        {
            [XmlElement("features")]
            public string Features { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("isleaf")]
            public bool Isleaf { get; set; }

            [XmlElement("level")]
            public string Level { get; set; }

            [XmlElement("names")]
            public string Names { get; set; }
        }

        public class AeopPostCategoryResponseDomain
        {
            [XmlElement("aeop_post_category_list")]
            public List<AeopPostCategoryDtoDomain> AeopPostCategoryList { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }
    }

    public class AliexpressCategoryQualificationsListResponse : QimenCloudResponse
    {
    }

    public class AliexpressCategorySavecategorybyidResponse : QimenCloudResponse
    {
    }

    public class AliexpressCategorySizemodelsrequiredforpostcatResponse : QimenCloudResponse
    {
    }

    public class AliexpressCategoryTreeListResponse : QimenCloudResponse
    {
        [XmlElement("aeop_post_category_list")]
        public List<AeopPostCategoryListResponseDomain> AeopPostCategoryList { get; set; }

        public class AeopPostCategoryListResponseDomain
        {
            [XmlElement("features")]
            public string Features { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("isleaf")]
            public bool Isleaf { get; set; }

            [XmlElement("level")]
            public long Level { get; set; }

            [XmlElement("names")]
            public string Names { get; set; }
        }
    }

    public class AliexpressDataQueryproductbusinessinfResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public string Result { get; set; }
    }

    public class AliexpressDataQueryproductcartinfoeverydaybyidResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public string Result { get; set; }
    }

    public class AliexpressDataQueryproductfavoritedinfoeverydaybResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public string Result { get; set; }
    }

    public class AliexpressDataQueryproductposedinfoeverydaybyidResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public string Result { get; set; }
    }

    public class AliexpressDataQueryproductsalesinfoeverydaybyidResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public string Result { get; set; }
    }

    public class AliexpressDataQueryproductviewedinfoeverydaybyidResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public string Result { get; set; }
    }

    public class AliexpressEvaluationEvaluationReplyResponse : QimenCloudResponse
    {
    }

    public class AliexpressEvaluationListorderevaluationGetResponse : QimenCloudResponse
    {
    }

    public class AliexpressFreightListfreighttemplateResponse : QimenCloudResponse
    {
        [XmlElement("aeop_freight_template_d_t_o_list")]
        public List<AeopfreighttemplatedtolistDomain> AeopFreightTemplateDTOList { get; set; }

        [XmlElement("result_error_desc")]
        public string ResultErrorDesc { get; set; }

        [XmlElement("result_success")]
        public bool ResultSuccess { get; set; }

        public class AeopfreighttemplatedtolistDomain
        {
            [XmlElement("is_default")]
            public bool IsDefault { get; set; }

            [XmlElement("template_id")]
            public long TemplateId { get; set; }

            [XmlElement("template_name")]
            public string TemplateName { get; set; }
        }
    }

    public class AliexpressImageUploadtempimageforsdkResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopImageResponseDomain Result { get; set; }

        public class AeopImageResponseDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("height")]
            public long Height { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }

            [XmlElement("src_file_name")]
            public string SrcFileName { get; set; }

            [XmlElement("url")]
            public string Url { get; set; }

            [XmlElement("width")]
            public long Width { get; set; }
        }
    }

    public class AliexpressIssueDetailGetResponse : QimenCloudResponse
    {
        [XmlElement("result_object")]
        public IssueDetailOpenApiDtoDomain ResultObject { get; set; }

        public class ApiAttachmentDtoDomain
        {
            [XmlElement("file_path")]
            public string FilePath { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("issue_id")]
            public long IssueId { get; set; }

            [XmlElement("issue_process_id")]
            public long IssueProcessId { get; set; }

            [XmlElement("owner")]
            public string Owner { get; set; }
        }

        public class ApiIssueProcessDtoDomain
        {
            [XmlElement("action_type")]
            public string ActionType { get; set; }

            [XmlElement("attachments")]
            public List<ApiAttachmentDtoDomain> Attachments { get; set; }

            [XmlElement("content")]
            public string Content { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("has_buyer_video")]
            public bool HasBuyerVideo { get; set; }

            [XmlElement("has_seller_video")]
            public bool HasSellerVideo { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("issue_id")]
            public long IssueId { get; set; }

            [XmlElement("receive_goods")]
            public bool ReceiveGoods { get; set; }

            [XmlElement("submit_member_type")]
            public string SubmitMemberType { get; set; }
        }

        public class IssueDetailOpenApiDtoDomain
        {
            [XmlElement("after_sale_warranty")]
            public bool AfterSaleWarranty { get; set; }

            [XmlElement("buyer_login_id")]
            public string BuyerLoginId { get; set; }

            [XmlElement("buyer_return_logistics_company")]
            public string BuyerReturnLogisticsCompany { get; set; }

            [XmlElement("buyer_return_logistics_lp_no")]
            public string BuyerReturnLogisticsLpNo { get; set; }

            [XmlElement("buyer_return_no")]
            public string BuyerReturnNo { get; set; }

            [XmlElement("buyer_solution_list")]
            public List<SolutionApiDtoDomain> BuyerSolutionList { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("issue_reason")]
            public string IssueReason { get; set; }

            [XmlElement("issue_reason_id")]
            public long IssueReasonId { get; set; }

            [XmlElement("issue_status")]
            public string IssueStatus { get; set; }

            [XmlElement("order_id")]
            public long OrderId { get; set; }

            [XmlElement("parent_order_id")]
            public long ParentOrderId { get; set; }

            [XmlElement("platform_solution_list")]
            public List<SolutionApiDtoDomain> PlatformSolutionList { get; set; }

            [XmlElement("process_dto_list")]
            public List<ApiIssueProcessDtoDomain> ProcessDtoList { get; set; }

            [XmlElement("product_name")]
            public string ProductName { get; set; }

            [XmlElement("product_price")]
            public string ProductPrice { get; set; }

            [XmlElement("product_price_currency")]
            public string ProductPriceCurrency { get; set; }

            [XmlElement("refund_money_max")]
            public string RefundMoneyMax { get; set; }

            [XmlElement("refund_money_max_currency")]
            public string RefundMoneyMaxCurrency { get; set; }

            [XmlElement("refund_money_max_local")]
            public string RefundMoneyMaxLocal { get; set; }

            [XmlElement("refund_money_max_local_currency")]
            public string RefundMoneyMaxLocalCurrency { get; set; }

            [XmlElement("seller_solution_list")]
            public List<SolutionApiDtoDomain> SellerSolutionList { get; set; }
        }

        public class SolutionApiDtoDomain
        {
            [XmlElement("buyer_accept_time")]
            public string BuyerAcceptTime { get; set; }

            [XmlElement("content")]
            public string Content { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("gmt_modified")]
            public string GmtModified { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("is_default")]
            public bool IsDefault { get; set; }

            [XmlElement("issue_id")]
            public long IssueId { get; set; }

            [XmlElement("logistics_fee_amount")]
            public long LogisticsFeeAmount { get; set; }

            [XmlElement("logistics_fee_amount_currency")]
            public string LogisticsFeeAmountCurrency { get; set; }

            [XmlElement("logistics_fee_bear_role")]
            public string LogisticsFeeBearRole { get; set; }

            [XmlElement("order_id")]
            public long OrderId { get; set; }

            [XmlElement("reached_time")]
            public string ReachedTime { get; set; }

            [XmlElement("reached_type")]
            public string ReachedType { get; set; }

            [XmlElement("refund_money")]
            public string RefundMoney { get; set; }

            [XmlElement("refund_money_currency")]
            public string RefundMoneyCurrency { get; set; }

            [XmlElement("refund_money_post")]
            public string RefundMoneyPost { get; set; }

            [XmlElement("refund_money_post_currency")]
            public string RefundMoneyPostCurrency { get; set; }

            [XmlElement("seller_accept_time")]
            public string SellerAcceptTime { get; set; }

            [XmlElement("solution_owner")]
            public string SolutionOwner { get; set; }

            [XmlElement("solution_type")]
            public string SolutionType { get; set; }

            [XmlElement("status")]
            public string Status { get; set; }

            [XmlElement("version")]
            public long Version { get; set; }
        }
    }

    public class AliexpressIssueImageUploadResponse : QimenCloudResponse
    {
        [XmlElement("result_object")]
        public bool ResultObject { get; set; }
    }

    public class AliexpressIssueIssuelistGetResponse : QimenCloudResponse
    {
        [XmlElement("current_page")]
        public long CurrentPage { get; set; }

        [XmlElement("data_list")]
        public List<IssueApiIssueDtoDomain> DataList { get; set; }

        [XmlElement("page_size")]
        public long PageSize { get; set; }

        [XmlElement("total_item")]
        public long TotalItem { get; set; }

        public class IssueApiIssueDtoDomain
        {
            [XmlElement("buyer_login_id")]
            public string BuyerLoginId { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("gmt_modified")]
            public string GmtModified { get; set; }

            [XmlElement("issue_id")]
            public long IssueId { get; set; }

            [XmlElement("issue_status")]
            public string IssueStatus { get; set; }

            [XmlElement("order_id")]
            public long OrderId { get; set; }

            [XmlElement("parent_order_id")]
            public long ParentOrderId { get; set; }

            [XmlElement("reason_chinese")]
            public string ReasonChinese { get; set; }

            [XmlElement("reason_english")]
            public string ReasonEnglish { get; set; }
        }
    }

    public class AliexpressIssueSolutionAgreeResponse : QimenCloudResponse
    {
        [XmlElement("result_object")]
        public bool ResultObject { get; set; }
    }

    public class AliexpressIssueSolutionSaveResponse : QimenCloudResponse
    {
        [XmlElement("result_object")]
        public bool ResultObject { get; set; }
    }

    public class AliexpressLogisticsGetannouncementResponse : QimenCloudResponse
    {
        [XmlElement("resultdata")]
        public ResultdataDomain Resultdata { get; set; }

        public class ResultdataDomain
        {
            [XmlElement("error_desc")]
            public string ErrorDesc { get; set; }

            [XmlElement("result_list")]
            public List<ResultDomain> ResultList { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }

        public class ResultDomain
        {
            [XmlElement("cover")]
            public string Cover { get; set; }

            [XmlElement("description")]
            public string Description { get; set; }

            [XmlElement("message_type")]
            public string MessageType { get; set; }

            [XmlElement("publish_time")]
            public string PublishTime { get; set; }

            [XmlElement("status")]
            public string Status { get; set; }

            [XmlElement("title")]
            public string Title { get; set; }

            [XmlElement("url")]
            public string Url { get; set; }
        }
    }

    public class AliexpressLogisticsGetwlmailingaddresssnapshotdtoResponse : QimenCloudResponse
    {
        [XmlElement("cpf")]
        public string Cpf { get; set; }

        [XmlElement("error_msg")]
        public string ErrorMsg { get; set; }

        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }

        [XmlElement("rut_no")]
        public string Rut_no { get; set; }
    }

    public class AliexpressLogisticsOrderCreateorderResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopWlCreateWarehouseOrderResultDtoDomain Result { get; set; }

        [XmlElement("result_success")]
        public bool ResultSuccess { get; set; }

        public class AeopWlCreateWarehouseOrderResultDtoDomain
        {
            [XmlElement("error_code")]
            public int ErrorCode { get; set; }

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

    public class AliexpressLogisticsOrderModifyshipmentResponse : QimenCloudResponse
    {
        [XmlElement("code_of_error")]
        public string CodeOfError { get; set; }

        [XmlElement("error_msg")]
        public string ErrorMsg { get; set; }

        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }

        [XmlElement("old_logistics_no")]
        public string OldLogisticsNo { get; set; }

        [XmlElement("old_serivce_name")]
        public string OldSerivceName { get; set; }

        [XmlElement("sub_trade_order_list")]
        public List<AeopSellerShipmentSubTradeOrderDtoDomain> SubTradeOrderList { get; set; }

        [XmlElement("trade_order_id")]
        public long TradeOrderId { get; set; }

        public class AeopSellerShipmentSubTradeOrderDtoDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("send_type")]
            public string SendType { get; set; }

            [XmlElement("shipment_list")]
            public List<AeopShipmentDtoDomain> ShipmentList { get; set; }

            [XmlElement("sub_trade_order_index")]
            public long SubTradeOrderIndex { get; set; }
        }

        public class AeopShipmentDtoDomain
        {
            [XmlElement("error_code")]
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

    public class AliexpressLogisticsOrderShipmentResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public ResultDomain Result { get; set; }

        public class AeopSellerShipmentSubTradeOrderDtoDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("ioss")]
            public string Ioss { get; set; }

            [XmlElement("send_type")]
            public string SendType { get; set; }

            [XmlElement("shipment_list")]
            public List<AeopShipmentDtoDomain> ShipmentList { get; set; }

            [XmlElement("sub_trade_order_index")]
            public long SubTradeOrderIndex { get; set; }
        }

        public class AeopShipmentDtoDomain
        {
            [XmlElement("error_code")]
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

        public class ResultDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("sub_trade_order_list")]
            public List<AeopSellerShipmentSubTradeOrderDtoDomain> SubTradeOrderList { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }

            [XmlElement("trade_order_id")]
            public long TradeOrderId { get; set; }
        }
    }

    public class AliexpressLogisticsServiceQueryResponse : QimenCloudResponse
    {
        [XmlElement("result_response")]
        public ResultResponseDomain ResultResponse { get; set; }

        public class AvailablelogisticservicelistDomain
        {
            [XmlElement("code")]
            public string Code { get; set; }

            [XmlElement("name")]
            public string Name { get; set; }

            [XmlElement("resource_code")]
            public string ResourceCode { get; set; }
        }

        public class OtherfeesDomain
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

        public class ResultDomain
        {
            [XmlElement("available_logistic_service_list")]
            public List<AvailablelogisticservicelistDomain> AvailableLogisticServiceList { get; set; }

            [XmlElement("delivery_address")]
            public string DeliveryAddress { get; set; }

            [XmlElement("discount_trial_result")]
            public string DiscountTrialResult { get; set; }

            [XmlElement("is_express_logistics_service")]
            public bool IsExpressLogisticsService { get; set; }

            [XmlElement("logistics_service_id")]
            public string LogisticsServiceId { get; set; }

            [XmlElement("logistics_service_name")]
            public string LogisticsServiceName { get; set; }

            [XmlElement("logistics_timeliness")]
            public string LogisticsTimeliness { get; set; }

            [XmlElement("other_fees")]
            public List<OtherfeesDomain> OtherFees { get; set; }

            [XmlElement("recommend_index")]
            public string RecommendIndex { get; set; }

            [XmlElement("trial_result")]
            public string TrialResult { get; set; }

            [XmlElement("warehouse_name")]
            public string WarehouseName { get; set; }
        }

        public class ResultResponseDomain
        {
            [XmlElement("error_desc")]
            public string ErrorDesc { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }

            [XmlElement("result_list")]
            public List<ResultDomain> ResultList { get; set; }
        }
    }

    public class AliexpressLogisticsValueaddedInsuranceEstimateResponse : QimenCloudResponse
    {
        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }

        [XmlElement("result")]
        public GlspResponseDomain Result { get; set; }

        [XmlElement("retry")]
        public bool Retry { get; set; }

        public class ErrorInfoDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("internal_error_code")]
            public string InternalErrorCode { get; set; }

            [XmlElement("internal_error_msg")]
            public string InternalErrorMsg { get; set; }

            [XmlElement("retry")]
            public bool Retry { get; set; }
        }

        public class GlspResponseDomain
        {
            [XmlElement("error_info")]
            public ErrorInfoDomain ErrorInfo { get; set; }

            [XmlElement("error_info_details")]
            public string ErrorInfoDetails { get; set; }

            [XmlElement("result")]
            public string Result { get; set; }
        }
    }

    public class AliexpressLogisticsWarehouseQuerydetailResponse : QimenCloudResponse
    {
        [XmlElement("return_result")]
        public ReturnResultDomain ReturnResult { get; set; }

        public class LogisticsFeeDomain
        {
            [XmlElement("cent")]
            public long Cent { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }
        }

        public class LogisticsServiceListDomain
        {
            [XmlElement("code")]
            public string Code { get; set; }

            [XmlElement("name")]
            public string Name { get; set; }

            [XmlElement("resource_code")]
            public string ResourceCode { get; set; }
        }

        public class MoneyDomain
        {
            [XmlElement("cent")]
            public long Cent { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }
        }

        public class ResultListDomain
        {
            [XmlElement("international_logistics_num")]
            public string InternationalLogisticsNum { get; set; }

            [XmlElement("international_logistics_type")]
            public string InternationalLogisticsType { get; set; }

            [XmlElement("logistics_fee")]
            public LogisticsFeeDomain LogisticsFee { get; set; }

            [XmlElement("logistics_fee_list")]
            public List<MoneyDomain> LogisticsFeeList { get; set; }

            [XmlElement("logistics_order_id")]
            public long LogisticsOrderId { get; set; }

            [XmlElement("logistics_service_list")]
            public List<LogisticsServiceListDomain> LogisticsServiceList { get; set; }

            [XmlElement("logistics_status")]
            public string LogisticsStatus { get; set; }

            [XmlElement("out_order_code")]
            public string OutOrderCode { get; set; }

            [XmlElement("trade_order_id")]
            public long TradeOrderId { get; set; }
        }

        public class ReturnResultDomain
        {
            [XmlElement("current_page")]
            public int CurrentPage { get; set; }

            [XmlElement("result_list")]
            public List<ResultListDomain> ResultList { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }

            [XmlElement("total_page")]
            public int TotalPage { get; set; }
        }
    }

    public class AliexpressMarketingAdjustlimiteddiscountpromendtResponse : QimenCloudResponse
    {
        [XmlElement("promotion_result")]
        public PromotionResultDomain PromotionResult { get; set; }

        public class PromotionResultDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("result")]
            public bool Result { get; set; }
        }
    }

    public class AliexpressMarketingBatchlimiteddiscountpromstockResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public PromotionResultDomain Result { get; set; }

        public class PromotionResultDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("result")]
            public bool Result { get; set; }
        }
    }

    public class AliexpressMarketingDiscountpromotioneditResponse : QimenCloudResponse
    {
        [XmlElement("target")]
        public AeopLimitedProductResultDtoDomain Target { get; set; }

        [XmlElement("time_stamp")]
        public string TimeStamp { get; set; }

        public class AeopLimitedProductResultDtoDomain
        {
            [XmlElement("conflict_products")]
            public string ConflictProducts { get; set; }
        }
    }

    public class AliexpressMarketingFindsellercouponactivityResponse : QimenCloudResponse
    {
        [XmlElement("seller_coupon_activity")]
        public SellerCouponActivityDomain SellerCouponActivity { get; set; }

        public class SellerCouponActivityDomain
        {
            [XmlElement("acquire_end_date")]
            public string AcquireEndDate { get; set; }

            [XmlElement("acquire_start_date")]
            public string AcquireStartDate { get; set; }

            [XmlElement("activity_desc")]
            public string ActivityDesc { get; set; }

            [XmlElement("activity_name")]
            public string ActivityName { get; set; }

            [XmlElement("consume_end_date")]
            public string ConsumeEndDate { get; set; }

            [XmlElement("consume_start_date")]
            public string ConsumeStartDate { get; set; }

            [XmlElement("consume_valid_time")]
            public long ConsumeValidTime { get; set; }

            [XmlElement("denomination")]
            public long Denomination { get; set; }

            [XmlElement("ext_attrs")]
            public string ExtAttrs { get; set; }

            [XmlElement("has_use_condtion")]
            public bool HasUseCondtion { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("min_order_amount")]
            public long MinOrderAmount { get; set; }

            [XmlElement("num_per_buyer")]
            public string NumPerBuyer { get; set; }

            [XmlElement("range_type")]
            public long RangeType { get; set; }

            [XmlElement("released_num")]
            public long ReleasedNum { get; set; }

            [XmlElement("seller_admin_id")]
            public long SellerAdminId { get; set; }

            [XmlElement("status")]
            public string Status { get; set; }

            [XmlElement("total_release_num")]
            public long TotalReleaseNum { get; set; }

            [XmlElement("type")]
            public long Type { get; set; }
        }
    }

    public class AliexpressMarketingGetactlistResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public SellerCouponActivityListDomain Result { get; set; }

        public class SellerCouponActivityDomain
        {
            [XmlElement("acquire_end_date")]
            public string AcquireEndDate { get; set; }

            [XmlElement("acquire_start_date")]
            public string AcquireStartDate { get; set; }

            [XmlElement("activity_desc")]
            public string ActivityDesc { get; set; }

            [XmlElement("activity_name")]
            public string ActivityName { get; set; }

            [XmlElement("consume_end_date")]
            public string ConsumeEndDate { get; set; }

            [XmlElement("consume_start_date")]
            public string ConsumeStartDate { get; set; }

            [XmlElement("consume_valid_time")]
            public long ConsumeValidTime { get; set; }

            [XmlElement("denomination")]
            public long Denomination { get; set; }

            [XmlElement("ext_attrs")]
            public string ExtAttrs { get; set; }

            [XmlElement("has_use_condtion")]
            public bool HasUseCondtion { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("min_order_amount")]
            public long MinOrderAmount { get; set; }

            [XmlElement("num_per_buyer")]
            public long NumPerBuyer { get; set; }

            [XmlElement("range_type")]
            public long RangeType { get; set; }

            [XmlElement("released_num")]
            public long ReleasedNum { get; set; }

            [XmlElement("seller_admin_id")]
            public long SellerAdminId { get; set; }

            [XmlElement("status")]
            public string Status { get; set; }

            [XmlElement("total_release_num")]
            public long TotalReleaseNum { get; set; }

            [XmlElement("type")]
            public long Type { get; set; }
        }

        public class SellerCouponActivityListDomain
        {
            [XmlElement("activity_list")]
            public List<SellerCouponActivityDomain> ActivityList { get; set; }

            [XmlElement("current_page")]
            public long CurrentPage { get; set; }

            [XmlElement("page_size")]
            public long PageSize { get; set; }

            [XmlElement("total_item")]
            public long TotalItem { get; set; }

            [XmlElement("total_page")]
            public long TotalPage { get; set; }
        }
    }

    public class AliexpressMarketingLimitdiscountpromotionCreateResponse : QimenCloudResponse
    {
        [XmlElement("target")]
        public long? Target { get; set; }

        [XmlElement("time_stamp")]
        public string TimeStamp { get; set; }
    }

    public class AliexpressMarketingLimitdiscountpromotiondelResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopResultDtoDomain Result { get; set; }

        public class AeopResultDtoDomain
        {
            [XmlElement("success")]
            public bool Success { get; set; }

            [XmlElement("target")]
            public bool Target { get; set; }

            [XmlElement("time_stamp")]
            public string TimeStamp { get; set; }
        }
    }

    public class AliexpressMarketingLimitdiscountpromotioneditResponse : QimenCloudResponse
    {
        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }

        [XmlElement("target")]
        public AeopLimitedProductResultDtoDomain Target { get; set; }

        [XmlElement("time_stamp")]
        public string TimeStamp { get; set; }

        public class AeopLimitedProductResultDtoDomain
        {
            [XmlElement("conflict_products")]
            public string ConflictProducts { get; set; }
        }
    }

    public class AliexpressMarketingLimiteddiscountpromotionResponse : QimenCloudResponse
    {
        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }

        [XmlElement("target")]
        public AeopLimitedProductResultDtoDomain Target { get; set; }

        [XmlElement("time_stamp")]
        public string TimeStamp { get; set; }

        public class AeopLimitedProductResultDtoDomain
        {
            [XmlElement("conflict_products")]
            public string ConflictProducts { get; set; }
        }
    }

    public class AliexpressMarketingPromotionlistResponse : QimenCloudResponse
    {
        [XmlElement("current_page")]
        public long CurrentPage { get; set; }

        [XmlElement("page_size")]
        public long PageSize { get; set; }

        [XmlElement("target_list")]
        public List<AeopPromotionDtoDomain> TargetList { get; set; }

        [XmlElement("time_stamp")]
        public string TimeStamp { get; set; }

        [XmlElement("total_count")]
        public long TotalCount { get; set; }

        [XmlElement("total_page")]
        public long TotalPage { get; set; }

        public class AeopPromotionDtoDomain
        {
            [XmlElement("apply_scene")]
            public string ApplyScene { get; set; }

            [XmlElement("attract_end_date")]
            public string AttractEndDate { get; set; }

            [XmlElement("attract_start_date")]
            public string AttractStartDate { get; set; }

            [XmlElement("creator_login_id")]
            public string CreatorLoginId { get; set; }

            [XmlElement("description")]
            public string Description { get; set; }

            [XmlElement("display_name")]
            public string DisplayName { get; set; }

            [XmlElement("pay_time_limit")]
            public long PayTimeLimit { get; set; }

            [XmlElement("prom_mode")]
            public string PromMode { get; set; }

            [XmlElement("promotion_id")]
            public long PromotionId { get; set; }

            [XmlElement("prom_rule")]
            public string PromRule { get; set; }

            [XmlElement("release_end_date")]
            public string ReleaseEndDate { get; set; }

            [XmlElement("release_start_date")]
            public string ReleaseStartDate { get; set; }

            [XmlElement("status")]
            public string Status { get; set; }

            [XmlElement("stock_channel_id")]
            public string StockChannelId { get; set; }

            [XmlElement("type")]
            public string Type { get; set; }
        }
    }

    public class AliexpressMarketingQueryproductlistreResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public ProductsInfoForOnePromotionDomain Result { get; set; }

        public class ProductsInfoForOnePromotionDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }

            [XmlElement("product_list")]
            public List<long> ProductList { get; set; }
        }
    }

    public class AliexpressMarketingQuerypromotionlistResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public PromotionListResultForProductDomain Result { get; set; }

        public class PromotionListResultForProductDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }

            [XmlElement("promotion_list")]
            public List<PromProductResultOpenDtoDomain> PromotionList { get; set; }
        }

        public class PromProductResultOpenDtoDomain
        {
            [XmlElement("discount")]
            public long Discount { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("prom_id")]
            public long PromId { get; set; }

            [XmlElement("prom_mode")]
            public string PromMode { get; set; }

            [XmlElement("prom_release_end_date")]
            public string PromReleaseEndDate { get; set; }

            [XmlElement("prom_release_start_date")]
            public string PromReleaseStartDate { get; set; }
        }
    }

    public class AliexpressMarketingResetplatformpromotionstockResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public PromotionProductResultDomain Result { get; set; }

        public class PromotionProductResultDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }
        }
    }

    public class AliexpressMarketingRestocklimiteddiscountproductResponse : QimenCloudResponse
    {
        [XmlElement("promotion_result")]
        public PromotionResultDomain PromotionResult { get; set; }

        public class PromotionResultDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("result")]
            public bool Result { get; set; }
        }
    }

    public class AliexpressMarketingStorepromotionProductsQueryResponse : QimenCloudResponse
    {
        [XmlElement("page_no")]
        public long PageNo { get; set; }

        [XmlElement("page_size")]
        public long PageSize { get; set; }

        [XmlElement("product_list")]
        public List<string> ProductList { get; set; }

        [XmlElement("total_count")]
        public long TotalCount { get; set; }
    }

    public class AliexpressMarketingStorepromotionsListResponse : QimenCloudResponse
    {
        [XmlElement("current_page")]
        public long CurrentPage { get; set; }

        [XmlElement("data_list")]
        public List<PromotionSimpleInfoDtoDomain> DataList { get; set; }

        [XmlElement("page_size")]
        public long PageSize { get; set; }

        [XmlElement("total_count")]
        public long TotalCount { get; set; }

        public class PromotionSimpleInfoDtoDomain
        {
            [XmlElement("end_time")]
            public string EndTime { get; set; }

            [XmlElement("promotion_id")]
            public long PromotionId { get; set; }

            [XmlElement("promotion_name")]
            public string PromotionName { get; set; }

            [XmlElement("start_time")]
            public string StartTime { get; set; }

            [XmlElement("status")]
            public string Status { get; set; }
        }
    }

    public class AliexpressMarketingStorepromotionsQuerybyproducResponse : QimenCloudResponse
    {
        [XmlElement("promotion_list")]
        public List<PromotionSimpleInfoDtoDomain> PromotionList { get; set; }

        public class PromotionSimpleInfoDtoDomain
        {
            [XmlElement("end_time")]
            public string EndTime { get; set; }

            [XmlElement("promotion_id")]
            public long PromotionId { get; set; }

            [XmlElement("promotion_name")]
            public string PromotionName { get; set; }

            [XmlElement("start_time")]
            public string StartTime { get; set; }

            [XmlElement("status")]
            public string Status { get; set; }
        }
    }

    public class AliexpressMarketingUpdatelimiteddiscoResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public PromotionResultDomain Result { get; set; }

        public class PromotionResultDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("result")]
            public bool Result { get; set; }
        }
    }

    public class AliexpressMemberQueryaccountlevelResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AccountResultDtoDomain Result { get; set; }

        public class AccountResultDtoDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }

            [XmlElement("level")]
            public string Level { get; set; }
        }
    }

    public class AliexpressMemberUicquerytbnickResponse : QimenCloudResponse
    {
    }

    public class AliexpressMerchantProfileGetResponse : QimenCloudResponse
    {
    }

    public class AliexpressMerchantQueryremarkResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public ResultDomain Result { get; set; }

        public class MessageDomain
        {
            [XmlElement("content")]
            public string Content { get; set; }

            [XmlElement("remark_id")]
            public long RemarkId { get; set; }
        }

        public class ResultDomain
        {
            [XmlElement("data")]
            public MessageDomain Data { get; set; }

            [XmlElement("error_code")]
            public long ErrorCode { get; set; }
        }
    }

    public class AliexpressMerchantQueryremarksResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public ResultDomain Result { get; set; }

        public class DataDomain
        {
            [XmlElement("content")]
            public string Content { get; set; }

            [XmlElement("remark_id")]
            public long RemarkId { get; set; }
        }

        public class ResultDomain
        {
            [XmlElement("datas")]
            public List<DataDomain> Datas { get; set; }

            [XmlElement("error_code")]
            public string ErrorCode { get; set; }
        }
    }

    public class AliexpressMerchantRedefiningQuerydsrddisputeproResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeDisputeProductListQueryResponseDomain Result { get; set; }

        public class AeDisputeProductDtoDomain
        {
            [XmlElement("is_offline")]
            public string IsOffline { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("product_name")]
            public string ProductName { get; set; }

            [XmlElement("score")]
            public string Score { get; set; }
        }

        public class AeDisputeProductListQueryResponseDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }

            [XmlElement("list")]
            public List<AeDisputeProductDtoDomain> List { get; set; }

            [XmlElement("total_size")]
            public long TotalSize { get; set; }
        }
    }

    public class AliexpressMerchantSaveremarkResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public ResultDomain Result { get; set; }

        public class ResultDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }
        }
    }

    public class AliexpressMessageQuerymsgchannelidbybuyeridResponse : QimenCloudResponse
    {
        [XmlElement("channel_id")]
        public string ChannelId { get; set; }

        [XmlElement("error_msg")]
        public string ErrorMsg { get; set; }

        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }

        [XmlElement("sub_error_code")]
        public long SubErrorCode { get; set; }
    }

    public class AliexpressMessageQuerymsgdetaillistbybuyeridResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public OpenApiMessageDetailListResultDomain Result { get; set; }

        public class FilePathDomain
        {
            [XmlElement("l_path")]
            public string LPath { get; set; }

            [XmlElement("m_path")]
            public string MPath { get; set; }

            [XmlElement("s_path")]
            public string SPath { get; set; }
        }

        public class MessageDetailDomain
        {
            [XmlElement("content")]
            public string Content { get; set; }

            [XmlElement("extern_id")]
            public long ExternId { get; set; }

            [XmlElement("file_path_list")]
            public List<FilePathDomain> FilePathList { get; set; }

            [XmlElement("gmt_create")]
            public long GmtCreate { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("message_type")]
            public string MessageType { get; set; }

            [XmlElement("sender_ali_id")]
            public long SenderAliId { get; set; }

            [XmlElement("sender_name")]
            public string SenderName { get; set; }

            [XmlElement("summary")]
            public SummaryDomain Summary { get; set; }
        }

        public class OpenApiMessageDetailListResultDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }

            [XmlElement("message_detail_list")]
            public List<MessageDetailDomain> MessageDetailList { get; set; }
        }

        public class SummaryDomain
        {
            [XmlElement("order_url")]
            public string OrderUrl { get; set; }

            [XmlElement("product_detail_url")]
            public string ProductDetailUrl { get; set; }

            [XmlElement("product_image_url")]
            public string ProductImageUrl { get; set; }

            [XmlElement("product_name")]
            public string ProductName { get; set; }

            [XmlElement("receiver_ali_id")]
            public long ReceiverAliId { get; set; }

            [XmlElement("receiver_name")]
            public string ReceiverName { get; set; }

            [XmlElement("sender_ali_id")]
            public long SenderAliId { get; set; }

            [XmlElement("sender_login_id")]
            public string SenderLoginId { get; set; }

            [XmlElement("sender_name")]
            public string SenderName { get; set; }
        }
    }

    public class AliexpressMessageQuerymsgdetaillistnewResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public OpenApiMessageDetailListResultDomain Result { get; set; }

        public class FilePathDomain
        {
            [XmlElement("l_path")]
            public string LPath { get; set; }

            [XmlElement("m_path")]
            public string MPath { get; set; }

            [XmlElement("s_path")]
            public string SPath { get; set; }
        }

        public class MessageDetailDomain
        {
            [XmlElement("content")]
            public string Content { get; set; }

            [XmlElement("extern_id")]
            public long ExternId { get; set; }

            [XmlElement("file_path_list")]
            public List<FilePathDomain> FilePathList { get; set; }

            [XmlElement("gmt_create")]
            public long GmtCreate { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("message_type")]
            public string MessageType { get; set; }

            [XmlElement("sender_ali_id")]
            public long SenderAliId { get; set; }

            [XmlElement("sender_name")]
            public string SenderName { get; set; }

            [XmlElement("summary")]
            public SummaryDomain Summary { get; set; }
        }

        public class OpenApiMessageDetailListResultDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }

            [XmlElement("message_detail_list")]
            public List<MessageDetailDomain> MessageDetailList { get; set; }
        }

        public class SummaryDomain
        {
            [XmlElement("order_url")]
            public string OrderUrl { get; set; }

            [XmlElement("product_detail_url")]
            public string ProductDetailUrl { get; set; }

            [XmlElement("product_image_url")]
            public string ProductImageUrl { get; set; }

            [XmlElement("product_name")]
            public string ProductName { get; set; }

            [XmlElement("receiver_ali_id")]
            public long? ReceiverAliId { get; set; }

            [XmlElement("receiver_name")]
            public string ReceiverName { get; set; }

            [XmlElement("sender_ali_id")]
            public long? SenderAliId { get; set; }

            [XmlElement("sender_login_id")]
            public string SenderLoginId { get; set; }

            [XmlElement("sender_name")]
            public string SenderName { get; set; }
        }
    }

    public class AliexpressMessageVersiontwoAddmsgResponse : QimenCloudResponse
    {
        [XmlElement("channel_id")]
        public string ChannelId { get; set; }

        [XmlElement("error_msg")]
        public string ErrorMsg { get; set; }

        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }

        [XmlElement("sub_error_code")]
        public long SubErrorCode { get; set; }
    }

    public class AliexpressMessageVersiontwoQuerymsgdetaillistResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public OpenApiMessageDetailListResultDomain Result { get; set; }

        public class FilePathDomain
        {
            [XmlElement("l_path")]
            public string LPath { get; set; }

            [XmlElement("m_path")]
            public string MPath { get; set; }

            [XmlElement("s_path")]
            public string SPath { get; set; }
        }

        public class MessageDetailDomain
        {
            [XmlElement("content")]
            public string Content { get; set; }

            [XmlElement("extern_id")]
            public string ExternId { get; set; }

            [XmlElement("file_path_list")]
            public List<FilePathDomain> FilePathList { get; set; }

            [XmlElement("gmt_create")]
            public long GmtCreate { get; set; }

            [XmlElement("id")]
            public string Id { get; set; }

            [XmlElement("message_type")]
            public string MessageType { get; set; }

            [XmlElement("sender_ali_id")]
            public long SenderAliId { get; set; }

            [XmlElement("sender_name")]
            public string SenderName { get; set; }

            [XmlElement("summary")]
            public SummaryDomain Summary { get; set; }
        }

        public class OpenApiMessageDetailListResultDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("is_success")]
            public List<bool> IsSuccess { get; set; }

            [XmlElement("message_detail_list")]
            public List<MessageDetailDomain> MessageDetailList { get; set; }
        }

        public class SummaryDomain
        {
            [XmlElement("order_url")]
            public string OrderUrl { get; set; }

            [XmlElement("product_detail_url")]
            public string ProductDetailUrl { get; set; }

            [XmlElement("product_image_url")]
            public string ProductImageUrl { get; set; }

            [XmlElement("product_name")]
            public string ProductName { get; set; }

            [XmlElement("receiver_ali_id")]
            public long? ReceiverAliId { get; set; }

            [XmlElement("receiver_name")]
            public string ReceiverName { get; set; }

            [XmlElement("sender_ali_id")]
            public long? SenderAliId { get; set; }

            [XmlElement("sender_login_id")]
            public string SenderLoginId { get; set; }

            [XmlElement("sender_name")]
            public string SenderName { get; set; }
        }
    }

    public class AliexpressMessageVersiontwoQuerymsgrelationlistResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public OpenApiRelationResultDomain Result { get; set; }

        public class OpenApiRelationResultDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }

            [XmlElement("relation_list")]
            public List<RelationResultDomain> RelationList { get; set; }
        }

        public class RelationResultDomain
        {
            [XmlElement("channel_id")]
            public string ChannelId { get; set; }

            [XmlElement("child_id")]
            public long ChildId { get; set; }

            [XmlElement("child_name")]
            public string ChildName { get; set; }

            [XmlElement("deal_stat")]
            public string DealStat { get; set; }

            [XmlElement("last_message_content")]
            public string LastMessageContent { get; set; }

            [XmlElement("last_message_id")]
            public long LastMessageId { get; set; }

            [XmlElement("last_message_is_own")]
            public bool LastMessageIsOwn { get; set; }

            [XmlElement("message_time")]
            public string MessageTime { get; set; }

            [XmlElement("order_id")]
            public long OrderId { get; set; }

            [XmlElement("other_ali_id")]
            public long OtherAliId { get; set; }

            [XmlElement("other_login_id")]
            public string OtherLoginId { get; set; }

            [XmlElement("other_name")]
            public string OtherName { get; set; }

            [XmlElement("rank")]
            public string Rank { get; set; }

            [XmlElement("read_stat")]
            public string ReadStat { get; set; }

            [XmlElement("unread_count")]
            public long UnreadCount { get; set; }
        }
    }

    public class AliexpressMessageVersiontwoUpdatemsgprocessedResponse : QimenCloudResponse
    {
        [XmlElement("error_msg")]
        public string ErrorMsg { get; set; }

        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }

        [XmlElement("sub_error_code")]
        public long SubErrorCode { get; set; }
    }

    public class AliexpressMessageVersiontwoUpdatemsgrankResponse : QimenCloudResponse
    {
        [XmlElement("error_msg")]
        public string ErrorMsg { get; set; }

        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }

        [XmlElement("sub_error_code")]
        public long SubErrorCode { get; set; }
    }

    public class AliexpressMessageVersiontwoUpdatemsgreadResponse : QimenCloudResponse
    {
        [XmlElement("error_msg")]
        public string ErrorMsg { get; set; }

        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }

        [XmlElement("sub_error_code")]
        public long SubErrorCode { get; set; }
    }

    public class AliexpressOfferCopysizetemplateResponse : QimenCloudResponse
    {
    }

    public class AliexpressOfferCreatebundleResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopOfferBundleSaveResultDomain Result { get; set; }

        public class AeopOfferBundleSaveResultDomain
        {
            [XmlElement("bundle_id")]
            public long BundleId { get; set; }

            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("time_stamp")]
            public string TimeStamp { get; set; }
        }
    }

    public class AliexpressOfferDeletebundleResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopOfferBundleDeleteResultDomain Result { get; set; }

        public class AeopOfferBundleDeleteResultDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("time_stamp")]
            public string TimeStamp { get; set; }
        }
    }

    public class AliexpressOfferDraftproductGetResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopFindProductResultDtoDomain Result { get; set; }

        public class AeopAeMultimediaDomain
        {
            [XmlElement("aeop_a_e_videos")]
            public List<AeopAeVideoDomain> AeopAEVideos { get; set; }
        }

        public class AeopAeProductPropertyDomain
        {
            [XmlElement("attr_name")]
            public string AttrName { get; set; }

            [XmlElement("attr_name_id")]
            public long AttrNameId { get; set; }

            [XmlElement("attr_value")]
            public string AttrValue { get; set; }

            [XmlElement("attr_value_end")]
            public string AttrValueEnd { get; set; }

            [XmlElement("attr_value_id")]
            public long AttrValueId { get; set; }

            [XmlElement("attr_value_start")]
            public string AttrValueStart { get; set; }

            [XmlElement("attr_value_unit")]
            public string AttrValueUnit { get; set; }
        }

        public class AeopAeProductSkuDomain
        {
            [XmlElement("aeop_s_k_u_national_discount_price_list")]
            public List<AeopSkuNationalDiscountPriceDomain> AeopSKUNationalDiscountPriceList { get; set; }

            [XmlElement("aeop_s_k_u_property_list")]
            public List<AeopSkuPropertyDomain> AeopSKUPropertyList { get; set; }

            [XmlElement("barcode")]
            public string Barcode { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }

            [XmlElement("id")]
            public string Id { get; set; }

            [XmlElement("ipm_sku_stock")]
            public long IpmSkuStock { get; set; }

            [XmlElement("sku_code")]
            public string SkuCode { get; set; }

            [XmlElement("sku_discount_price")]
            public string SkuDiscountPrice { get; set; }

            [XmlElement("sku_price")]
            public string SkuPrice { get; set; }

            [XmlElement("sku_stock")]
            public bool SkuStock { get; set; }
        }

        public class AeopAeVideoDomain
        {
            [XmlElement("ali_member_id")]
            public long AliMemberId { get; set; }

            [XmlElement("media_id")]
            public long MediaId { get; set; }

            [XmlElement("media_status")]
            public string MediaStatus { get; set; }

            [XmlElement("media_type")]
            public string MediaType { get; set; }

            [XmlElement("poster_url")]
            public string PosterUrl { get; set; }
        }

        public class AeopFindProductResultDtoDomain
        {
            [XmlElement("add_unit")]
            public long AddUnit { get; set; }

            [XmlElement("add_weight")]
            public string AddWeight { get; set; }

            [XmlElement("aeop_a_e_multimedia")]
            public AeopAeMultimediaDomain AeopAEMultimedia { get; set; }

            [XmlElement("aeop_ae_product_propertys")]
            public List<AeopAeProductPropertyDomain> AeopAeProductPropertys { get; set; }

            [XmlElement("aeop_ae_product_s_k_us")]
            public List<AeopAeProductSkuDomain> AeopAeProductSKUs { get; set; }

            [XmlElement("aeop_national_quote_configuration")]
            public AeopNationalQuoteConfigurationDomain AeopNationalQuoteConfiguration { get; set; }

            [XmlElement("base_unit")]
            public long BaseUnit { get; set; }

            [XmlElement("bulk_discount")]
            public long BulkDiscount { get; set; }

            [XmlElement("bulk_order")]
            public long BulkOrder { get; set; }

            [XmlElement("category_id")]
            public long CategoryId { get; set; }

            [XmlElement("coupon_end_date")]
            public string CouponEndDate { get; set; }

            [XmlElement("coupon_start_date")]
            public string CouponStartDate { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }

            [XmlElement("delivery_time")]
            public long DeliveryTime { get; set; }

            [XmlElement("detail")]
            public string Detail { get; set; }

            [XmlElement("freight_template_id")]
            public long FreightTemplateId { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("gmt_modified")]
            public string GmtModified { get; set; }

            [XmlElement("gross_weight")]
            public string GrossWeight { get; set; }

            [XmlElement("image_u_r_ls")]
            public string ImageURLs { get; set; }

            [XmlElement("is_image_dynamic")]
            public bool IsImageDynamic { get; set; }

            [XmlElement("is_pack_sell")]
            public bool IsPackSell { get; set; }

            [XmlElement("keyword")]
            public string Keyword { get; set; }

            [XmlElement("lot_num")]
            public long LotNum { get; set; }

            [XmlElement("mobile_detail")]
            public string MobileDetail { get; set; }

            [XmlElement("owner_member_id")]
            public string OwnerMemberId { get; set; }

            [XmlElement("owner_member_seq")]
            public long OwnerMemberSeq { get; set; }

            [XmlElement("package_height")]
            public long PackageHeight { get; set; }

            [XmlElement("package_length")]
            public long PackageLength { get; set; }

            [XmlElement("package_type")]
            public bool PackageType { get; set; }

            [XmlElement("package_width")]
            public long PackageWidth { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("product_more_keywords1")]
            public string ProductMoreKeywords1 { get; set; }

            [XmlElement("product_more_keywords2")]
            public string ProductMoreKeywords2 { get; set; }

            [XmlElement("product_price")]
            public string ProductPrice { get; set; }

            [XmlElement("product_status_type")]
            public string ProductStatusType { get; set; }

            [XmlElement("product_unit")]
            public long ProductUnit { get; set; }

            [XmlElement("promise_template_id")]
            public long PromiseTemplateId { get; set; }

            [XmlElement("reduce_strategy")]
            public string ReduceStrategy { get; set; }

            [XmlElement("sizechart_id")]
            public long SizechartId { get; set; }

            [XmlElement("src")]
            public string Src { get; set; }

            [XmlElement("src_detail_url")]
            public string SrcDetailUrl { get; set; }

            [XmlElement("subject")]
            public string Subject { get; set; }

            [XmlElement("summary")]
            public string Summary { get; set; }

            [XmlElement("ws_valid_num")]
            public long WsValidNum { get; set; }
        }

        public class AeopNationalQuoteConfigurationDomain
        {
            [XmlElement("configuration_data")]
            public string ConfigurationData { get; set; }

            [XmlElement("configuration_type")]
            public string ConfigurationType { get; set; }
        }

        public class AeopSkuNationalDiscountPriceDomain
        {
            [XmlElement("discount_price")]
            public string DiscountPrice { get; set; }

            [XmlElement("shipto_country")]
            public string ShiptoCountry { get; set; }
        }

        public class AeopSkuPropertyDomain
        {
            [XmlElement("property_value_definition_name")]
            public string PropertyValueDefinitionName { get; set; }

            [XmlElement("property_value_id")]
            public long PropertyValueId { get; set; }

            [XmlElement("sku_image")]
            public string SkuImage { get; set; }

            [XmlElement("sku_property_id")]
            public long SkuPropertyId { get; set; }
        }
    }

    public class AliexpressOfferDraftproductsGetResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopFindProductListResultDtoDomain Result { get; set; }

        public class AeopAeProductDisplaySampleDtoDomain
        {
            [XmlElement("coupon_end_date")]
            public string CouponEndDate { get; set; }

            [XmlElement("coupon_start_date")]
            public string CouponStartDate { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }

            [XmlElement("freight_template_id")]
            public long FreightTemplateId { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("gmt_modified")]
            public string GmtModified { get; set; }

            [XmlElement("image_u_r_ls")]
            public string ImageURLs { get; set; }

            [XmlElement("owner_member_id")]
            public string OwnerMemberId { get; set; }

            [XmlElement("owner_member_seq")]
            public long OwnerMemberSeq { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("product_max_price")]
            public string ProductMaxPrice { get; set; }

            [XmlElement("product_min_price")]
            public string ProductMinPrice { get; set; }

            [XmlElement("src")]
            public string Src { get; set; }

            [XmlElement("src_detail_url")]
            public string SrcDetailUrl { get; set; }

            [XmlElement("subject")]
            public string Subject { get; set; }
        }

        public class AeopFindProductListResultDtoDomain
        {
            [XmlElement("aeop_a_e_product_display_d_t_o_list")]
            public List<AeopAeProductDisplaySampleDtoDomain> AeopAEProductDisplayDTOList { get; set; }

            [XmlElement("current_page")]
            public long CurrentPage { get; set; }

            [XmlElement("product_count")]
            public long ProductCount { get; set; }

            [XmlElement("total_page")]
            public long TotalPage { get; set; }
        }
    }

    public class AliexpressOfferEditbundleResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopOfferBundleSaveResultDomain Result { get; set; }

        public class AeopOfferBundleSaveResultDomain
        {
            [XmlElement("bundle_id")]
            public long BundleId { get; set; }

            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("time_stamp")]
            public string TimeStamp { get; set; }
        }
    }

    public class AliexpressOfferFindbundlebyidResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopOfferBundleFindResultDomain Result { get; set; }

        public class AeopBundleItemDomain
        {
            [XmlElement("image_list")]
            public List<string> ImageList { get; set; }

            [XmlElement("item_id")]
            public long ItemId { get; set; }

            [XmlElement("sku_list")]
            public List<AeopBundleItemSkuDomain> SkuList { get; set; }

            [XmlElement("subject")]
            public string Subject { get; set; }
        }

        public class AeopBundleItemSkuDomain
        {
            [XmlElement("bundle_price")]
            public string BundlePrice { get; set; }

            [XmlElement("currency")]
            public string Currency { get; set; }

            [XmlElement("label")]
            public string Label { get; set; }

            [XmlElement("original_price")]
            public string OriginalPrice { get; set; }

            [XmlElement("sku_id")]
            public long SkuId { get; set; }
        }

        public class AeopBundleSubItemDomain
        {
            [XmlElement("image_list")]
            public List<string> ImageList { get; set; }

            [XmlElement("item_id")]
            public long ItemId { get; set; }

            [XmlElement("order")]
            public long Order { get; set; }

            [XmlElement("sku_list")]
            public List<AeopBundleItemSkuDomain> SkuList { get; set; }

            [XmlElement("subject")]
            public string Subject { get; set; }
        }

        public class AeopOfferBundleFindResultDomain
        {
            [XmlElement("bundle_id")]
            public long BundleId { get; set; }

            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("main_item")]
            public AeopBundleItemDomain MainItem { get; set; }

            [XmlElement("order")]
            public long Order { get; set; }

            [XmlElement("sub_item_list")]
            public List<AeopBundleSubItemDomain> SubItemList { get; set; }
        }
    }

    public class AliexpressOfferGetcanusedproductbysizetemplateidResponse : QimenCloudResponse
    {
    }

    public class AliexpressOfferGetsizetemplatesbycategoryidResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeProductQuerySizeTemplateResultDtoDomain Result { get; set; }

        public class AeProductQuerySizeTemplateResultDtoDomain
        {
            [XmlElement("current_page")]
            public long CurrentPage { get; set; }

            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }

            [XmlElement("sizechart_d_t_o_list")]
            public List<AeProductSizeTemplateQuerySimpleInfoDomain> SizechartDTOList { get; set; }

            [XmlElement("size_page")]
            public long SizePage { get; set; }

            [XmlElement("time_stamp")]
            public string TimeStamp { get; set; }

            [XmlElement("total")]
            public long Total { get; set; }
        }

        public class AeProductSizeTemplateQuerySimpleInfoDomain
        {
            [XmlElement("category_id")]
            public long CategoryId { get; set; }

            [XmlElement("is_default")]
            public string IsDefault { get; set; }

            [XmlElement("model_name")]
            public string ModelName { get; set; }

            [XmlElement("name")]
            public string Name { get; set; }

            [XmlElement("sizechart_id")]
            public long SizechartId { get; set; }
        }
    }

    public class AliexpressOfferInitialnewbundleResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopOfferBundleInitialResultDomain Result { get; set; }

        public class AeopBundleItemDomain
        {
            [XmlElement("image_list")]
            public List<string> ImageList { get; set; }

            [XmlElement("item_id")]
            public long ItemId { get; set; }

            [XmlElement("sku_list")]
            public List<AeopBundleItemSkuDomain> SkuList { get; set; }

            [XmlElement("subject")]
            public string Subject { get; set; }
        }

        public class AeopBundleItemSkuDomain
        {
            [XmlElement("bundle_price")]
            public string BundlePrice { get; set; }

            [XmlElement("currency")]
            public string Currency { get; set; }

            [XmlElement("label")]
            public string Label { get; set; }

            [XmlElement("original_price")]
            public string OriginalPrice { get; set; }

            [XmlElement("sku_id")]
            public long SkuId { get; set; }
        }

        public class AeopBundleSubItemDomain
        {
            [XmlElement("image_list")]
            public List<string> ImageList { get; set; }

            [XmlElement("item_id")]
            public long ItemId { get; set; }

            [XmlElement("order")]
            public long Order { get; set; }

            [XmlElement("sku_list")]
            public List<AeopBundleItemSkuDomain> SkuList { get; set; }

            [XmlElement("subject")]
            public string Subject { get; set; }
        }

        public class AeopOfferBundleInitialResultDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("main_item")]
            public AeopBundleItemDomain MainItem { get; set; }

            [XmlElement("sub_item_list")]
            public List<AeopBundleSubItemDomain> SubItemList { get; set; }

            [XmlElement("time_stamp")]
            public string TimeStamp { get; set; }
        }
    }

    public class AliexpressOfferProductEditResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopModifyProductResponseDomain Result { get; set; }

        public class AeopModifyProductResponseDomain
        {
            [XmlElement("product_id")]
            public long ProductId { get; set; }
        }
    }

    public class AliexpressOfferProductPostResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopPostProductResponseDomain Result { get; set; }

        public class AeopPostProductResponseDomain
        {
            [XmlElement("product_id")]
            public long ProductId { get; set; }
        }
    }

    public class AliexpressOfferProductQueryResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopFindProductResultDtoDomain Result { get; set; }

        public class AeopAeMultimediaDomain
        {
            [XmlElement("aeop_a_e_videos")]
            public List<AeopAeVideoDomain> AeopAEVideos { get; set; }
        }

        public class AeopAeProductPropertyDomain
        {
            [XmlElement("attr_name")]
            public string AttrName { get; set; }

            [XmlElement("attr_name_id")]
            public long AttrNameId { get; set; }

            [XmlElement("attr_value")]
            public string AttrValue { get; set; }

            [XmlElement("attr_value_end")]
            public string AttrValueEnd { get; set; }

            [XmlElement("attr_value_id")]
            public long AttrValueId { get; set; }

            [XmlElement("attr_value_start")]
            public string AttrValueStart { get; set; }

            [XmlElement("attr_value_unit")]
            public string AttrValueUnit { get; set; }
        }

        public class AeopAeProductSkuDomain
        {
            [XmlElement("aeop_s_k_u_national_discount_price_list")]
            public AeopSkuNationalDiscountPriceDomain AeopSKUNationalDiscountPriceList { get; set; }

            [XmlElement("aeop_s_k_u_property_list")]
            public List<AeopSkuPropertyDomain> AeopSKUPropertyList { get; set; }

            [XmlElement("barcode")]
            public string Barcode { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }

            [XmlElement("id")]
            public string Id { get; set; }

            [XmlElement("ipm_sku_stock")]
            public long IpmSkuStock { get; set; }

            [XmlElement("sku_code")]
            public string SkuCode { get; set; }

            [XmlElement("sku_discount_price")]
            public string SkuDiscountPrice { get; set; }

            [XmlElement("sku_price")]
            public string SkuPrice { get; set; }

            [XmlElement("sku_stock")]
            public bool SkuStock { get; set; }
        }

        public class AeopAeVideoDomain
        {
            [XmlElement("media_id")]
            public long MediaId { get; set; }

            [XmlElement("media_type")]
            public string MediaType { get; set; }

            [XmlElement("poster_url")]
            public string PosterUrl { get; set; }
        }

        public class AeopFindProductResultDtoDomain
        {
            [XmlElement("add_unit")]
            public long AddUnit { get; set; }

            [XmlElement("add_weight")]
            public string AddWeight { get; set; }

            [XmlElement("aeop_a_e_multimedia")]
            public AeopAeMultimediaDomain AeopAEMultimedia { get; set; }

            [XmlElement("aeop_ae_product_propertys")]
            public List<AeopAeProductPropertyDomain> AeopAeProductPropertys { get; set; }

            [XmlElement("aeop_ae_product_s_k_us")]
            public List<AeopAeProductSkuDomain> AeopAeProductSKUs { get; set; }

            [XmlElement("aeop_national_quote_configuration")]
            public AeopNationalQuoteConfigurationDomain AeopNationalQuoteConfiguration { get; set; }

            [XmlElement("aeop_qualification_struct_list")]
            public AeopQualificationStructList[] AeopQualificationStructList { get; set; }

            [XmlElement("base_unit")]
            public long BaseUnit { get; set; }

            [XmlElement("bulk_discount")]
            public long BulkDiscount { get; set; }

            [XmlElement("bulk_order")]
            public long BulkOrder { get; set; }

            [XmlElement("category_id")]
            public long CategoryId { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }

            [XmlElement("delivery_time")]
            public long DeliveryTime { get; set; }

            [XmlElement("detail_source_list")]
            public List<DetailSourceDomain> DetailSourceList { get; set; }

            [XmlElement("freight_template_id")]
            public long FreightTemplateId { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("gmt_modified")]
            public string GmtModified { get; set; }

            [XmlElement("gross_weight")]
            public string GrossWeight { get; set; }

            [XmlElement("group_id")]
            public long GroupId { get; set; }

            [XmlElement("group_ids")]
            public List<long> GroupIds { get; set; }

            [XmlElement("image_u_r_ls")]
            public string ImageURLs { get; set; }

            [XmlElement("is_pack_sell")]
            public bool IsPackSell { get; set; }

            [XmlElement("keyword")]
            public string Keyword { get; set; }

            [XmlElement("locale")]
            public string Locale { get; set; }

            [XmlElement("lot_num")]
            public long LotNum { get; set; }

            [XmlElement("market_images")]
            public List<MarketImageDomain> MarketImages { get; set; }

            [XmlElement("msr_eu_id")]
            public string MsrEuId { get; set; }

            [XmlElement("package_height")]
            public long PackageHeight { get; set; }

            [XmlElement("package_length")]
            public long PackageLength { get; set; }

            [XmlElement("package_type")]
            public bool PackageType { get; set; }

            [XmlElement("package_width")]
            public long PackageWidth { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("product_price")]
            public string ProductPrice { get; set; }

            [XmlElement("product_status_type")]
            public string ProductStatusType { get; set; }

            [XmlElement("product_unit")]
            public long ProductUnit { get; set; }

            [XmlElement("promise_template_id")]
            public long PromiseTemplateId { get; set; }

            [XmlElement("reduce_strategy")]
            public string ReduceStrategy { get; set; }

            [XmlElement("sizechart_id")]
            public long SizechartId { get; set; }

            [XmlElement("subject_list")]
            public List<SubjectDomain> SubjectList { get; set; }

            [XmlElement("ws_display")]
            public string WsDisplay { get; set; }

            [XmlElement("ws_offline_date")]
            public string WsOfflineDate { get; set; }

            [XmlElement("ws_valid_num")]
            public long WsValidNum { get; set; }
        }

        public class AeopNationalQuoteConfigurationDomain
        {
            [XmlElement("configuration_data")]
            public string ConfigurationData { get; set; }

            [XmlElement("configuration_type")]
            public string ConfigurationType { get; set; }
        }

        public class AeopQualificationStructList
        {
            [XmlElement("key")]
            public string Key { get; set; }

            [XmlElement("type")]
            public string Type { get; set; }

            [XmlElement("value")]
            public string Value { get; set; }
        }

        public class AeopSkuNationalDiscountPriceDomain
        {
        }

        public class AeopSkuPropertyDomain
        {
            [XmlElement("image_url_list")]
            public string[] ImageUrlList { get; set; }

            [XmlElement("property_value_definition_name")]
            public string PropertyValueDefinitionName { get; set; }

            [XmlElement("property_value_id")]
            public long PropertyValueId { get; set; }

            [XmlElement("sku_image")]
            public string SkuImage { get; set; }

            [XmlElement("sku_property_id")]
            public long SkuPropertyId { get; set; }
        }

        public class DetailSourceDomain
        {
            [XmlElement("locale")]
            public string Locale { get; set; }

            [XmlElement("mobile_detail")]
            public string MobileDetail { get; set; }

            [XmlElement("web_detail")]
            public string WebDetail { get; set; }
        }

        public class MarketImageDomain
        {
            [XmlElement("image_type")]
            public long ImageType { get; set; }

            [XmlElement("url")]
            public string Url { get; set; }
        }

        public class SubjectDomain
        {
            [XmlElement("locale")]
            public string Locale { get; set; }

            [XmlElement("value")]
            public string Value { get; set; }
        }
    }

    public class AliexpressOfferQuerybundleResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopOfferBundleQueryResultDomain Result { get; set; }

        public class AeopBundleItemDomain
        {
            [XmlElement("image_list")]
            public List<string> ImageList { get; set; }

            [XmlElement("item_id")]
            public long ItemId { get; set; }

            [XmlElement("sku_list")]
            public List<AeopBundleItemSkuDomain> SkuList { get; set; }

            [XmlElement("subject")]
            public string Subject { get; set; }
        }

        public class AeopBundleItemSkuDomain
        {
            [XmlElement("bundle_price")]
            public string BundlePrice { get; set; }

            [XmlElement("currency")]
            public string Currency { get; set; }

            [XmlElement("original_price")]
            public string OriginalPrice { get; set; }

            [XmlElement("sku_id")]
            public string SkuId { get; set; }
        }

        public class AeopBundleSubItemDomain
        {
            [XmlElement("image_list")]
            public List<string> ImageList { get; set; }

            [XmlElement("item_id")]
            public long ItemId { get; set; }

            [XmlElement("order")]
            public long Order { get; set; }

            [XmlElement("sku_list")]
            public List<AeopBundleItemSkuDomain> SkuList { get; set; }

            [XmlElement("subject")]
            public string Subject { get; set; }
        }

        public class AeopOfferBundleDomain
        {
            [XmlElement("bundle_id")]
            public long BundleId { get; set; }

            [XmlElement("main_item")]
            public AeopBundleItemDomain MainItem { get; set; }

            [XmlElement("order")]
            public long Order { get; set; }

            [XmlElement("sub_item_list")]
            public List<AeopBundleSubItemDomain> SubItemList { get; set; }

            [XmlElement("tbd_or_trash_item_ids")]
            public List<string> TbdOrTrashItemIds { get; set; }
        }

        public class AeopOfferBundleQueryResultDomain
        {
            [XmlElement("current_page")]
            public long CurrentPage { get; set; }

            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("offer_bundle_list")]
            public List<AeopOfferBundleDomain> OfferBundleList { get; set; }

            [XmlElement("total_page")]
            public long TotalPage { get; set; }

            [XmlElement("total_record")]
            public long TotalRecord { get; set; }
        }
    }

    public class AliexpressPhotobankDelunusephotoResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopDeleteImageResponseDomain Result { get; set; }

        public class AeopDeleteImageResponseDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }
        }
    }

    public class AliexpressPhotobankGetphotobankinfoResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopPhotoBankInfoResponseDomain Result { get; set; }

        public class AeopPhotoBankInfoResponseDomain
        {
            [XmlElement("capicity")]
            public long Capicity { get; set; }

            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("useage")]
            public long Useage { get; set; }
        }
    }

    public class AliexpressPhotobankListgroupResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopPhotoBankImageGroupResponseDomain Result { get; set; }

        public class AeopPhotoBankImageGroupDtoDomain
        {
            [XmlElement("group_id")]
            public string GroupId { get; set; }

            [XmlElement("group_name")]
            public string GroupName { get; set; }
        }

        public class AeopPhotoBankImageGroupResponseDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("photo_bank_image_group_list")]
            public List<AeopPhotoBankImageGroupDtoDomain> PhotoBankImageGroupList { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }
    }

    public class AliexpressPhotobankListimagepaginatioResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopImagePaginationResultDomain Result { get; set; }

        public class AeopImageDomain
        {
            [XmlElement("display_name")]
            public string DisplayName { get; set; }

            [XmlElement("file_size")]
            public long FileSize { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("gmt_modified")]
            public string GmtModified { get; set; }

            [XmlElement("group_id")]
            public string GroupId { get; set; }

            [XmlElement("height")]
            public long Height { get; set; }

            [XmlElement("iid")]
            public long Iid { get; set; }

            [XmlElement("reference_count")]
            public long ReferenceCount { get; set; }

            [XmlElement("status")]
            public string Status { get; set; }

            [XmlElement("url")]
            public string Url { get; set; }

            [XmlElement("width")]
            public long Width { get; set; }
        }

        public class AeopImagePaginationRequestDomain
        {
            [XmlElement("current_page")]
            public long CurrentPage { get; set; }

            [XmlElement("group_id")]
            public string GroupId { get; set; }

            [XmlElement("location_type")]
            public string LocationType { get; set; }

            [XmlElement("page_size")]
            public long PageSize { get; set; }
        }

        public class AeopImagePaginationResultDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("images")]
            public List<AeopImageDomain> Images { get; set; }

            [XmlElement("query")]
            public AeopImagePaginationRequestDomain Query { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }

            [XmlElement("total")]
            public long Total { get; set; }

            [XmlElement("total_page")]
            public long TotalPage { get; set; }
        }
    }

    public class AliexpressPhotobankQueryphotobankimagResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopPhotoBankImageResponseDomain Result { get; set; }

        public class AeopPhotoBankImageResponseDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("images")]
            public string Images { get; set; }
        }
    }

    public class AliexpressPhotobankUploadimageforsdkResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopUploadImageResponseDomain Result { get; set; }

        public class AeopUploadImageResponseDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("file_name")]
            public string FileName { get; set; }

            [XmlElement("height")]
            public long Height { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }

            [XmlElement("photobank_total_size")]
            public string PhotobankTotalSize { get; set; }

            [XmlElement("photobank_url")]
            public string PhotobankUrl { get; set; }

            [XmlElement("photobank_used_size")]
            public string PhotobankUsedSize { get; set; }

            [XmlElement("status")]
            public string Status { get; set; }

            [XmlElement("width")]
            public long Width { get; set; }
        }
    }

    public class AliexpressPostproductCategoryforecastResponse : QimenCloudResponse
    {
    }

    public class AliexpressPostproductClaimtaobaoproductsapiResponse : QimenCloudResponse
    {
    }

    public class AliexpressPostproductCreateproductgroupResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopResultDtoDomain Result { get; set; }

        public class AeopResultDtoDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }

            [XmlElement("target")]
            public string Target { get; set; }

            [XmlElement("time_stamp")]
            public string TimeStamp { get; set; }
        }
    }

    public class AliexpressPostproductEditaeproductResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopModifyProductResponseDomain Result { get; set; }

        public class AeopModifyProductResponseDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_details")]
            public List<string> ErrorDetails { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("is_success")]
            public string IsSuccess { get; set; }

            [XmlElement("modify_count")]
            public string ModifyCount { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }
        }
    }

    public class AliexpressPostproductEditmultilanguageproductResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopModifyProductResponseDomain Result { get; set; }

        public class AeopModifyProductResponseDomain
        {
            [XmlElement("error_code")]
            public int ErrorCode { get; set; }

            [XmlElement("error_details")]
            public List<ErrorDetailDomain> ErrorDetails { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("modify_count")]
            public int ModifyCount { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }

        public class ErrorDetailDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("product_ids")]
            public List<long> ProductIds { get; set; }
        }
    }

    public class AliexpressPostproductEditmutilpleskustocksResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopModifyProductResponseDomain Result { get; set; }

        public class AeopModifyProductResponseDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_details")]
            public List<ErrorDetailDomain> ErrorDetails { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("modify_count")]
            public long ModifyCount { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }

        public class ErrorDetailDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("product_ids")]
            public List<string> ProductIds { get; set; }
        }
    }

    public class AliexpressPostproductEditproductcategoryattributResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopModifyProductResponseDomain Result { get; set; }

        public class AeopModifyProductResponseDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_details")]
            public List<ErrorDetailDomain> ErrorDetails { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("modify_count")]
            public long ModifyCount { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }

        public class ErrorDetailDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("product_ids")]
            public List<string> ProductIds { get; set; }
        }
    }

    public class AliexpressPostproductEditproductcidattidskuResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopModifyProductResponseDomain Result { get; set; }

        public class AeopModifyProductResponseDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_details")]
            public List<ErrorDetailDomain> ErrorDetails { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("modify_count")]
            public long ModifyCount { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }

        public class ErrorDetailDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("product_ids")]
            public List<string> ProductIds { get; set; }
        }
    }

    public class AliexpressPostproductEditsimpleproductfiledResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopModifyProductResponseDomain Result { get; set; }

        public class AeopModifyProductResponseDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_details")]
            public List<ErrorDetailDomain> ErrorDetails { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("modify_count")]
            public long ModifyCount { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }

        public class ErrorDetailDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("product_ids")]
            public List<string> ProductIds { get; set; }
        }
    }

    public class AliexpressPostproductEditsingleskupriResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopModifyProductResponseDomain Result { get; set; }

        public class AeopModifyProductResponseDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_details")]
            public ErrorDetailDomain[] ErrorDetails { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("modify_count")]
            public long ModifyCount { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }

        public class ErrorDetailDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("product_ids")]
            public List<string> ProductIds { get; set; }
        }
    }

    public class AliexpressPostproductEditsingleskustockResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopModifyProductResponseDomain Result { get; set; }

        public class AeopModifyProductResponseDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_details")]
            public List<ErrorDetailDomain> ErrorDetails { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("modify_count")]
            public long ModifyCount { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }

        public class ErrorDetailDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("product_ids")]
            public List<string> ProductIds { get; set; }
        }
    }

    public class AliexpressPostproductFindaeproductbyidResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopFindProductResultDtoDomain Result { get; set; }

        public class AeopAeMultimediaDomain
        {
            [XmlElement("aeop_a_e_videos")]
            public List<AeopAeVideoDomain> AeopAEVideos { get; set; }
        }

        public class AeopAeProductPropertyDomain
        {
            [XmlElement("attr_name")]
            public string AttrName { get; set; }

            [XmlElement("attr_name_id")]
            public long AttrNameId { get; set; }

            [XmlElement("attr_value")]
            public string AttrValue { get; set; }

            [XmlElement("attr_value_end")]
            public string AttrValueEnd { get; set; }

            [XmlElement("attr_value_id")]
            public long AttrValueId { get; set; }

            [XmlElement("attr_value_start")]
            public string AttrValueStart { get; set; }

            [XmlElement("attr_value_unit")]
            public string AttrValueUnit { get; set; }
        }

        public class AeopAeProductSkuDomain
        {
            [XmlElement("aeop_s_k_u_national_discount_price_list")]
            public List<AeopSkuNationalDiscountPriceDomain> AeopSKUNationalDiscountPriceList { get; set; }

            [XmlElement("aeop_s_k_u_property_list")]
            public List<AeopSkuPropertyDomain> AeopSKUPropertyList { get; set; }

            [XmlElement("barcode")]
            public string Barcode { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }

            [XmlElement("id")]
            public string Id { get; set; }

            [XmlElement("ipm_sku_stock")]
            public long IpmSkuStock { get; set; }

            [XmlElement("sku_code")]
            public string SkuCode { get; set; }

            [XmlElement("sku_discount_price")]
            public string SkuDiscountPrice { get; set; }

            [XmlElement("sku_price")]
            public string SkuPrice { get; set; }

            [XmlElement("sku_stock")]
            public bool SkuStock { get; set; }
        }

        public class AeopAeVideoDomain
        {
            [XmlElement("ali_member_id")]
            public long AliMemberId { get; set; }

            [XmlElement("media_id")]
            public long MediaId { get; set; }

            [XmlElement("media_status")]
            public string MediaStatus { get; set; }

            [XmlElement("media_type")]
            public string MediaType { get; set; }

            [XmlElement("poster_url")]
            public string PosterUrl { get; set; }
        }

        public class AeopFindProductResultDtoDomain
        {
            [XmlElement("add_unit")]
            public long AddUnit { get; set; }

            [XmlElement("add_weight")]
            public string AddWeight { get; set; }

            [XmlElement("aeop_a_e_multimedia")]
            public AeopAeMultimediaDomain AeopAEMultimedia { get; set; }

            [XmlElement("aeop_ae_product_propertys")]
            public List<AeopAeProductPropertyDomain> AeopAeProductPropertys { get; set; }

            [XmlElement("aeop_ae_product_s_k_us")]
            public List<AeopAeProductSkuDomain> AeopAeProductSKUs { get; set; }

            [XmlElement("aeop_national_quote_configuration")]
            public AeopNationalQuoteConfigurationDomain AeopNationalQuoteConfiguration { get; set; }

            [XmlElement("base_unit")]
            public long BaseUnit { get; set; }

            [XmlElement("bulk_discount")]
            public long BulkDiscount { get; set; }

            [XmlElement("bulk_order")]
            public long BulkOrder { get; set; }

            [XmlElement("category_id")]
            public long CategoryId { get; set; }

            [XmlElement("coupon_end_date")]
            public string CouponEndDate { get; set; }

            [XmlElement("coupon_start_date")]
            public string CouponStartDate { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }

            [XmlElement("delivery_time")]
            public long DeliveryTime { get; set; }

            [XmlElement("detail")]
            public string Detail { get; set; }

            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("freight_template_id")]
            public long FreightTemplateId { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("gmt_modified")]
            public string GmtModified { get; set; }

            [XmlElement("gross_weight")]
            public string GrossWeight { get; set; }

            [XmlElement("group_id")]
            public long GroupId { get; set; }

            [XmlElement("group_ids")]
            public List<string> GroupIds { get; set; }

            [XmlElement("image_u_r_ls")]
            public string ImageURLs { get; set; }

            [XmlElement("is_image_dynamic")]
            public bool IsImageDynamic { get; set; }

            [XmlElement("is_pack_sell")]
            public bool IsPackSell { get; set; }

            [XmlElement("keyword")]
            public string Keyword { get; set; }

            [XmlElement("lot_num")]
            public long LotNum { get; set; }

            [XmlElement("mobile_detail")]
            public string MobileDetail { get; set; }

            [XmlElement("owner_member_id")]
            public string OwnerMemberId { get; set; }

            [XmlElement("owner_member_seq")]
            public long OwnerMemberSeq { get; set; }

            [XmlElement("package_height")]
            public long PackageHeight { get; set; }

            [XmlElement("package_length")]
            public long PackageLength { get; set; }

            [XmlElement("package_type")]
            public bool PackageType { get; set; }

            [XmlElement("package_width")]
            public long PackageWidth { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("product_more_keywords1")]
            public string ProductMoreKeywords1 { get; set; }

            [XmlElement("product_more_keywords2")]
            public string ProductMoreKeywords2 { get; set; }

            [XmlElement("product_price")]
            public string ProductPrice { get; set; }

            [XmlElement("product_status_type")]
            public string ProductStatusType { get; set; }

            [XmlElement("product_unit")]
            public long ProductUnit { get; set; }

            [XmlElement("promise_template_id")]
            public long PromiseTemplateId { get; set; }

            [XmlElement("reduce_strategy")]
            public string ReduceStrategy { get; set; }

            [XmlElement("sizechart_id")]
            public long SizechartId { get; set; }

            [XmlElement("src")]
            public string Src { get; set; }

            [XmlElement("subject")]
            public string Subject { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }

            [XmlElement("summary")]
            public string Summary { get; set; }

            [XmlElement("ws_display")]
            public string WsDisplay { get; set; }

            [XmlElement("ws_offline_date")]
            public string WsOfflineDate { get; set; }

            [XmlElement("ws_valid_num")]
            public long WsValidNum { get; set; }
        }

        public class AeopNationalQuoteConfigurationDomain
        {
            [XmlElement("configuration_data")]
            public string ConfigurationData { get; set; }

            [XmlElement("configuration_type")]
            public string ConfigurationType { get; set; }
        }

        public class AeopSkuNationalDiscountPriceDomain
        {
        }

        public class AeopSkuPropertyDomain
        {
            [XmlElement("image_url_list")]
            public string[] ImageUrlList { get; set; }

            [XmlElement("property_value_definition_name")]
            public string PropertyValueDefinitionName { get; set; }

            [XmlElement("property_value_id")]
            public long PropertyValueId { get; set; }

            [XmlElement("sku_image")]
            public string SkuImage { get; set; }

            [XmlElement("sku_property_id")]
            public long SkuPropertyId { get; set; }
        }
    }

    public class AliexpressPostproductFindaeproductstatusbyidResponse : QimenCloudResponse
    {
    }

    public class AliexpressPostproductFinddetailmodulelistbyqureyResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopFindModuleListResultDtoDomain Result { get; set; }

        public class AeopdetailmodulelistDomain
        {
            [XmlElement("ali_member_id")]
            public long AliMemberId { get; set; }

            [XmlElement("display_content")]
            public string DisplayContent { get; set; }

            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("module_contents")]
            public string ModuleContents { get; set; }

            [XmlElement("name")]
            public string Name { get; set; }

            [XmlElement("status")]
            public string Status { get; set; }

            [XmlElement("type")]
            public string Type { get; set; }
        }

        public class AeopFindModuleListResultDtoDomain
        {
            [XmlElement("aeop_detail_module_list")]
            public List<AeopdetailmodulelistDomain> AeopDetailModuleList { get; set; }

            [XmlElement("current_page")]
            public long CurrentPage { get; set; }

            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }

            [XmlElement("total_page")]
            public long TotalPage { get; set; }
        }
    }

    public class AliexpressPostproductFindproductinfolistqueryResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopFindProductListResultDtoDomain Result { get; set; }

        public class AeopAeProductDisplaySampleDtoDomain
        {
            [XmlElement("coupon_end_date")]
            public string CouponEndDate { get; set; }

            [XmlElement("coupon_start_date")]
            public string CouponStartDate { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }

            [XmlElement("freight_template_id")]
            public long FreightTemplateId { get; set; }

            [XmlElement("gmt_create")]
            public string GmtCreate { get; set; }

            [XmlElement("gmt_modified")]
            public string GmtModified { get; set; }

            [XmlElement("group_id")]
            public long GroupId { get; set; }

            [XmlElement("image_u_r_ls")]
            public string ImageURLs { get; set; }

            [XmlElement("owner_member_id")]
            public string OwnerMemberId { get; set; }

            [XmlElement("owner_member_seq")]
            public long OwnerMemberSeq { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("product_max_price")]
            public string ProductMaxPrice { get; set; }

            [XmlElement("product_min_price")]
            public string ProductMinPrice { get; set; }

            [XmlElement("src")]
            public string Src { get; set; }

            [XmlElement("subject")]
            public string Subject { get; set; }

            [XmlElement("ws_display")]
            public string WsDisplay { get; set; }

            [XmlElement("ws_offline_date")]
            public string WsOfflineDate { get; set; }
        }

        public class AeopFindProductListResultDtoDomain
        {
            [XmlElement("aeop_a_e_product_display_d_t_o_list")]
            public List<AeopAeProductDisplaySampleDtoDomain> AeopAEProductDisplayDTOList { get; set; }

            [XmlElement("current_page")]
            public long CurrentPage { get; set; }

            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("product_count")]
            public long ProductCount { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }

            [XmlElement("total_page")]
            public long TotalPage { get; set; }
        }
    }

    public class AliexpressPostproductFindproductprohibitedwordsResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopProhibitedWordsResultDtoDomain Result { get; set; }

        public class AeopProhibitedWordsResultDtoDomain
        {
            [XmlElement("detail_prohibited_word")]
            public List<ProhibitedWordDomain> DetailProhibitedWord { get; set; }

            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("keywords_prohibited_words")]
            public List<ProhibitedWordDomain> KeywordsProhibitedWords { get; set; }

            [XmlElement("product_properties_prohibited_words")]
            public List<ProhibitedWordDomain> ProductPropertiesProhibitedWords { get; set; }

            [XmlElement("title_prohibited_words")]
            public List<ProhibitedWordDomain> TitleProhibitedWords { get; set; }
        }

        public class ProhibitedWordDomain
        {
            [XmlElement("primary_word")]
            public string PrimaryWord { get; set; }

            [XmlElement("types")]
            public List<string> Types { get; set; }
        }
    }

    public class AliexpressPostproductGetproductgrouplistResponse : QimenCloudResponse
    {
    }

    public class AliexpressPostproductGetsizechartinfobycategoryiResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopAeProductSizeChartResultDtoDomain Result { get; set; }

        public class AeopAeProductSizeChartResultDtoDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("sizechart_d_t_o_list")]
            public List<SizechartdtolistDomain> SizechartDTOList { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }

        public class SizechartdtolistDomain
        {
            [XmlElement("is_default")]
            public bool IsDefault { get; set; }

            [XmlElement("model_name")]
            public string ModelName { get; set; }

            [XmlElement("name")]
            public string Name { get; set; }

            [XmlElement("sizechart_id")]
            public long SizechartId { get; set; }
        }
    }

    public class AliexpressPostproductGetwindowproductsResponse : QimenCloudResponse
    {
    }

    public class AliexpressPostproductOfflineaeproductResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopModifyProductResponseDomain Result { get; set; }

        public class AeopModifyProductResponseDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_details")]
            public List<ErrorDetailDomain> ErrorDetails { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("modify_count")]
            public long ModifyCount { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }

        public class ErrorDetailDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("product_ids")]
            public List<string> ProductIds { get; set; }
        }
    }

    public class AliexpressPostproductOnlineaeproductResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopModifyProductResponseDomain Result { get; set; }

        public class AeopModifyProductResponseDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_details")]
            public List<ErrorDetailDomain> ErrorDetails { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("modify_count")]
            public long ModifyCount { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("success")]
            public string Success { get; set; }
        }

        public class ErrorDetailDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("product_ids")]
            public List<string> ProductIds { get; set; }
        }
    }

    public class AliexpressPostproductPostaeproductResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopPostProductResponseDomain Result { get; set; }

        public class AeopPostProductResponseDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }
        }
    }

    public class AliexpressPostproductPostmultilanguageaeproductResponse : QimenCloudResponse
    {
    }

    public class AliexpressPostproductQuerygroupidbyproductidResponse : QimenCloudResponse
    {
    }

    public class AliexpressPostproductQuerypromisetemplatebyidResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopPromiseTemplateResponseDomain Result { get; set; }

        public class AeopPromiseTemplateResponseDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("template_list")]
            public List<TemplatelistDomain> TemplateList { get; set; }
        }

        public class TemplatelistDomain
        {
            [XmlElement("id")]
            public long Id { get; set; }

            [XmlElement("name")]
            public string Name { get; set; }
        }
    }

    public class AliexpressPostproductRedefiningCategoryForecastResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public CategoryForecastResponseDomain Result { get; set; }

        public class CategoryForecastResponseDomain
        {
            [XmlElement("category_suitability_list")]
            public string[] CategorySuitabilityList { get; set; }
        }
    }

    public class AliexpressPostproductRedefiningFindaeproductstatusbyidResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public ResultDomain Result { get; set; }

        public class ResultDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("status")]
            public string Status { get; set; }

            [XmlElement("time_stamp")]
            public string TimeStamp { get; set; }
        }
    }

    public class AliexpressPostproductRenewexpireResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopModifyProductResponseDomain Result { get; set; }

        public class AeopModifyProductResponseDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_details")]
            public List<string> ErrorDetails { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }

            [XmlElement("modify_count")]
            public long ModifyCount { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }
        }
    }

    public class AliexpressPostproductSetgroupsResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopResultDtoDomain Result { get; set; }

        public class AeopResultDtoDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }

            [XmlElement("target_list")]
            public List<string> TargetList { get; set; }

            [XmlElement("time_stamp")]
            public string TimeStamp { get; set; }
        }
    }

    public class AliexpressPostproductSetshopwindowproductResponse : QimenCloudResponse
    {
    }

    public class AliexpressPostproductSetsizechartResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopRelateSizeChartResponseDomain Result { get; set; }

        public class AeopRelateSizeChartResponseDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("is_success")]
            public bool IsSuccess { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("sizechart_id")]
            public long SizechartId { get; set; }
        }
    }

    public class AliexpressProductProductgroupsGetResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopResultDtoDomain Result { get; set; }

        public class AeopAeProductChildGroupDomain
        {
            [XmlElement("group_id")]
            public long GroupId { get; set; }

            [XmlElement("group_name")]
            public string GroupName { get; set; }
        }

        public class AeopAeProductTreeGroupDomain
        {
            [XmlElement("child_group_list")]
            public List<AeopAeProductChildGroupDomain> ChildGroupList { get; set; }

            [XmlElement("group_id")]
            public long GroupId { get; set; }

            [XmlElement("group_name")]
            public string GroupName { get; set; }
        }

        public class AeopResultDtoDomain
        {
            [XmlElement("target_list")]
            public List<AeopAeProductTreeGroupDomain> TargetList { get; set; }
        }
    }

    public class AliexpressRedefiningQueryproductgroupidbyproductResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopResultDtoDomain Result { get; set; }

        public class AeopAeProductGroupIdHolderDomain
        {
            [XmlElement("group_id")]
            public long GroupId { get; set; }
        }

        public class AeopResultDtoDomain
        {
            [XmlElement("error_code")]
            public long ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }

            [XmlElement("target_list")]
            public List<AeopAeProductGroupIdHolderDomain> TargetList { get; set; }

            [XmlElement("time_stamp")]
            public string TimeStamp { get; set; }
        }
    }

    public class AliexpressSellerOrderAcceptcancelResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopResultDtoDomain Result { get; set; }

        public class AeopResultDtoDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }

            [XmlElement("target")]
            public bool Target { get; set; }
        }
    }

    public class AliexpressSellerOrderRefusecancelResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public AeopResultDtoDomain Result { get; set; }

        public class AeopResultDtoDomain
        {
            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_message")]
            public string ErrorMessage { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }

            [XmlElement("target")]
            public bool Target { get; set; }
        }
    }

    public class AliexpressTradeExtendsbuyeracceptgoodstimeResponse : QimenCloudResponse
    {
        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }

        [XmlElement("memo")]
        public string Memo { get; set; }

        [XmlElement("sub_error_code")]
        public long SubErrorCode { get; set; }
    }

    public class AliexpressTradeRedefiningFindorderreceiptinfoResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public TpOpenAddressDtoDomain Result { get; set; }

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

            [XmlElement("country_name")]
            public string CountryName { get; set; }

            [XmlElement("cpf_no")]
            public string CpfNo { get; set; }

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

            [XmlElement("oaid")]
            public string Oaid { get; set; }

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
    }

    public class AliexpressTradeSellerOrderDecryptResponse : QimenCloudResponse
    {
    }

    public class AliexpressUgcProductVideoUploadResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public PlainResultDomain Result { get; set; }

        public class PlainResultDomain
        {
            [XmlElement("data")]
            public string Data { get; set; }

            [XmlElement("message")]
            public string Message { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }
    }

    public class AliLogisticsRedefiningGetonlinelogisticsinfoResponse : QimenCloudResponse
    {
        [XmlElement("current_page")]
        public long CurrentPage { get; set; }

        [XmlElement("error_desc")]
        public string ErrorDesc { get; set; }

        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }

        [XmlElement("result_list")]
        public List<ResultDomain> ResultList { get; set; }

        [XmlElement("total_page")]
        public long TotalPage { get; set; }

        public class LogisticsServiceDtoDomain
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
            public long Cent { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }
        }

        public class ResultDomain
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
            public MoneyDomain LogisticsFee { get; set; }

            [XmlElement("logistics_fee_list")]
            public List<MoneyDomain> LogisticsFeeList { get; set; }

            [XmlElement("logistics_service_list")]
            public List<LogisticsServiceDtoDomain> LogisticsServiceList { get; set; }

            [XmlElement("logistics_status")]
            public string LogisticsStatus { get; set; }

            [XmlElement("lp_number")]
            public string LpNumber { get; set; }

            [XmlElement("online_logistics_id")]
            public long OnlineLogisticsId { get; set; }

            [XmlElement("order_id")]
            public long OrderId { get; set; }

            [XmlElement("solution_code")]
            public string SolutionCode { get; set; }
        }
    }

    public class BatchCategoryGetchildattributesresultbypostResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public List<AliexpressCategoryGetchildattributesresultbypostResponse> result { get; set; }
    }

    public class BatchLogisticsCreatewarehouseorderResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public List<global::QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsCreatewarehouseorderResponse> result { get; set; }
    }

    public class BatchLogisticsGetfieldinfoforprintResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public List<global::QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetfieldinfoforprintResponse> result { get; set; }
    }

    public class BatchLogisticsSellermodifiedshipmentfortopResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public List<global::QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsSellermodifiedshipmentfortopResponse> result { get; set; }
    }

    public class BatchLogisticsSellershipmentfortopResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public List<global::QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsSellershipmentfortopResponse> result { get; set; }
    }

    public class BatchOfferProductQueryResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public List<AliexpressOfferProductQueryResponse> result { get; set; }
    }

    public class BatchPostproductEditsingleskustockResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public List<AliexpressPostproductEditsingleskustockResponse> result { get; set; }
    }

    public class BatchQuerylogisticsorderdetailResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public List<global::QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse> result { get; set; }
    }

    public class BatchTradeFindorderbyidNewResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public List<global::QimenCloud.Api.sceneqimen.Response.AliexpressTradeFindorderbyidResponse> result { get; set; }
    }

    public class BatchTradeRedefiningFindorderreceiptinfoResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public List<AliexpressTradeRedefiningFindorderreceiptinfoResponse> result { get; set; }
    }

    public class CainiaoGlobalLogisticsCarrierQuerylistResponse : QimenCloudResponse
    {
        [XmlElement("result")]
        public DubboResultDomain Result { get; set; }

        public class AeopActualCarrierResponseDomain
        {
            [XmlElement("courier_list")]
            public List<CourierlistDomain> CourierList { get; set; }
        }

        public class CourierlistDomain
        {
            [XmlElement("courier_code")]
            public string CourierCode { get; set; }

            [XmlElement("courier_name")]
            public string CourierName { get; set; }
        }

        public class DubboResultDomain
        {
            [XmlElement("data")]
            public AeopActualCarrierResponseDomain Data { get; set; }

            [XmlElement("error_code")]
            public string ErrorCode { get; set; }

            [XmlElement("error_msg")]
            public string ErrorMsg { get; set; }

            [XmlElement("success")]
            public bool Success { get; set; }
        }
    }

    public class GetLogisticsFeeResponse : QimenCloudResponse
    {
    }

    public class ImageUploadtempimageforsdkbyidCustomResponse : QimenCloudResponse
    {
    }

    public class LogisticsGetprintinfosByteOssResponse : QimenCloudResponse
    {
        [XmlElement("print_data")]
        public PrintData[] printData { get; set; }

        public class PrintData
        {
        }
    }

    public class PhotobankUploadimageforsdkCustomResponse : QimenCloudResponse
    {
    }

}
