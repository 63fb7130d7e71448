// Stands in for the Qimen SDK (QimenCloud.*, Top.Api.*), which no package registry serves.
// Generated from the calls that 061 MS.Qm.Sdk and 012 JSON.GTA.Ali.API make: only the types and members they use.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace QimenCloud.Api.scene6h9hgk3463.Request
{
    /// <summary>
    /// Request types for the Qimen relay, one per platform operation. Each names its operation
    /// through GetApiName and carries its parameters as properties tagged with their XML element
    /// names, with nested Domain classes for structured parameters. Nearly all derive from
    /// QimenCloudRequest, whose type argument ties each request to the response type it yields.
    /// GetLogisticsFeeRequest and PhotobankUploadimageByteforsdkRequest have no base class and
    /// declare GetApiName without override. Several requests carry no properties at all.
    /// </summary>
    public class AliexpressAppraiseQuerysellerevaluatiRequest : QimenCloudRequest<AliexpressAppraiseQuerysellerevaluatiResponse>
    {
        public override string GetApiName()
        {
            return "ae.appraise.querysellerevaluati";
        }

        [XmlElement("query_d_t_o")]
        public SellerEvaluationOpenQueryDtoDomain QueryDTO_ { get; set; }

        public class SellerEvaluationOpenQueryDtoDomain
        {
            [XmlElement("current_page")]
            public long CurrentPage { get; set; }

            [XmlElement("page_size")]
            public long PageSize { get; set; }
        }
    }

    public class AliexpressAppraiseSavesellerfeedbackRequest : QimenCloudRequest<AliexpressAppraiseSavesellerfeedbackResponse>
    {
        public override string GetApiName()
        {
            return "ae.appraise.savesellerfeedback";
        }

        [XmlElement("param1")]
        public EvaluationFeedbackDtoDomain Param1_ { get; set; }

        public class EvaluationFeedbackDtoDomain
        {
            [XmlElement("feedback_content")]
            public string FeedbackContent { get; set; }

            [XmlElement("order_id")]
            public long OrderId { get; set; }

            [XmlElement("score")]
            public int Score { get; set; }
        }
    }

    public class AliexpressCarmodelFindByTecIdRequest : QimenCloudRequest<AliexpressCarmodelFindbytecidResponse>
    {
        public override string GetApiName()
        {
            return "ae.carmodel.findbytecid";
        }
    }

    public class AliexpressCarmodelFindByTecIdsRequest : QimenCloudRequest<AliexpressCarmodelFindbytecidsResponse>
    {
        public override string GetApiName()
        {
            return "ae.carmodel.findbytecids";
        }
    }

    public class AliexpressCarmodelFindListByProductIdRequest : QimenCloudRequest<AliexpressCarmodelFindlistbyproductidResponse>
    {
        public override string GetApiName()
        {
            return "ae.carmodel.findlistbyproductid";
        }
    }

    public class AliexpressCarmodelGetArticleRequest : QimenCloudRequest<AliexpressCarmodelGetArticleResponse>
    {
        public override string GetApiName()
        {
            return "ae.carmodel.get.article";
        }
    }

    public class AliexpressCarmodelGetBrandRequest : QimenCloudRequest<AliexpressCarmodelGetBrandResponse>
    {
        public override string GetApiName()
        {
            return "ae.carmodel.get.brand";
        }
    }

    public class AliexpressCarmodelGetCountryRequest : QimenCloudRequest<AliexpressCarmodelGetCountryResponse>
    {
        public override string GetApiName()
        {
            return "ae.carmodel.get.country";
        }
    }

    public class AliexpressCarmodelGetLinktargetRequest : QimenCloudRequest<AliexpressCarmodelGetLinktargetResponse>
    {
        public override string GetApiName()
        {
            return "ae.carmodel.get.linktarget";
        }
    }

    public class AliexpressCarmodelUpdateProductCarInfoRequest : QimenCloudRequest<AliexpressCarmodelUpdateProductCarinfoResponse>
    {
        public override string GetApiName()
        {
            return "ae.carmodel.update.product.car.info";
        }
    }

    public class AliexpressCategoryGetchildattributesresultbypostRequest : QimenCloudRequest<AliexpressCategoryGetchildattributesresultbypostResponse>
    {
        public override string GetApiName()
        {
            return "ae.category.getchildattributesresultbypost";
        }

        [XmlElement("param1")]
        public string Param1 { get; set; }

        [XmlElement("param2")]
        public string Param2 { get; set; }
    }

    public class AliexpressCategoryGetchildrenpostcateRequest : QimenCloudRequest<AliexpressCategoryGetchildrenpostcateResponse>
    {
        public override string GetApiName()
        {
            return "ae.category.getchildrenpostcate";
        }

        [XmlElement("param0")]
        public long Param0 { get; set; }
    }

    public class AliexpressCategoryGetpostcategorybyidRequest : QimenCloudRequest<AliexpressCategoryGetpostcategorybyidResponse>
    {
        public override string GetApiName()
        {
            return "ae.category.getpostcategorybyid";
        }

        [XmlElement("param0")]
        public long Param0 { get; set; }
    }

    public class AliexpressCategoryQualificationsListRequest : QimenCloudRequest<AliexpressCategoryQualificationsListResponse>
    {
        public override string GetApiName()
        {
            return "ae.category.qualifications.list";
        }
    }

    public class AliexpressCategorySizemodelsrequiredforpostcatRequest : QimenCloudRequest<AliexpressCategorySizemodelsrequiredforpostcatResponse>
    {
        public override string GetApiName()
        {
            return "ae.category.sizemodelsrequiredforpostcat";
        }
    }

    public class AliexpressDataQueryproductbusinessinfRequest : QimenCloudRequest<AliexpressDataQueryproductbusinessinfResponse>
    {
        public override string GetApiName()
        {
            return "ae.data.queryproductbusinessinf";
        }
    }

    public class AliexpressDataQueryproductcartinfoeverydaybyidRequest : QimenCloudRequest<AliexpressDataQueryproductcartinfoeverydaybyidResponse>
    {
        public override string GetApiName()
        {
            return "ae.data.queryproductcartinfoeverydaybyid";
        }

        [XmlElement("current_page")]
        public int CurrentPage { get; set; }

        [XmlElement("end_date")]
        public string EndDate { get; set; }

        [XmlElement("page_size")]
        public int PageSize { get; set; }

        [XmlElement("product_id")]
        public string ProductId { get; set; }

        [XmlElement("start_date")]
        public string StartDate { get; set; }
    }

    public class AliexpressDataQueryproductfavoritedinfoeverydaybRequest : QimenCloudRequest<AliexpressDataQueryproductfavoritedinfoeverydaybResponse>
    {
        public override string GetApiName()
        {
            return "ae.data.queryproductfavoritedinfoeverydayb";
        }

        [XmlElement("current_page")]
        public int CurrentPage { get; set; }

        [XmlElement("end_date")]
        public string EndDate { get; set; }

        [XmlElement("page_size")]
        public int PageSize { get; set; }

        [XmlElement("product_id")]
        public string ProductId { get; set; }

        [XmlElement("start_date")]
        public string StartDate { get; set; }
    }

    public class AliexpressDataQueryproductposedinfoeverydaybyidRequest : QimenCloudRequest<AliexpressDataQueryproductposedinfoeverydaybyidResponse>
    {
        public override string GetApiName()
        {
            return "ae.data.queryproductposedinfoeverydaybyid";
        }

        [XmlElement("current_page")]
        public int CurrentPage { get; set; }

        [XmlElement("end_date")]
        public string EndDate { get; set; }

        [XmlElement("page_size")]
        public int PageSize { get; set; }

        [XmlElement("product_id")]
        public string ProductId { get; set; }

        [XmlElement("start_date")]
        public string StartDate { get; set; }
    }

    public class AliexpressDataQueryproductsalesinfoeverydaybyidRequest : QimenCloudRequest<AliexpressDataQueryproductsalesinfoeverydaybyidResponse>
    {
        public override string GetApiName()
        {
            return "ae.data.queryproductsalesinfoeverydaybyid";
        }

        [XmlElement("current_page")]
        public int CurrentPage { get; set; }

        [XmlElement("end_date")]
        public string EndDate { get; set; }

        [XmlElement("page_size")]
        public int PageSize { get; set; }

        [XmlElement("product_id")]
        public string ProductId { get; set; }

        [XmlElement("start_date")]
        public string StartDate { get; set; }
    }

    public class AliexpressDataQueryproductviewedinfoeverydaybyidRequest : QimenCloudRequest<AliexpressDataQueryproductviewedinfoeverydaybyidResponse>
    {
        public override string GetApiName()
        {
            return "ae.data.queryproductviewedinfoeverydaybyid";
        }

        [XmlElement("current_page")]
        public int CurrentPage { get; set; }

        [XmlElement("end_date")]
        public string EndDate { get; set; }

        [XmlElement("page_size")]
        public int PageSize { get; set; }

        [XmlElement("product_id")]
        public string ProductId { get; set; }

        [XmlElement("start_date")]
        public string StartDate { get; set; }
    }

    public class AliexpressEvaluationEvaluationReplyRequest : QimenCloudRequest<AliexpressEvaluationEvaluationReplyResponse>
    {
        public override string GetApiName()
        {
            return "ae.evaluation.evaluation.reply";
        }
    }

    public class AliexpressEvaluationListorderevaluationGetRequest : QimenCloudRequest<AliexpressEvaluationListorderevaluationGetResponse>
    {
        public override string GetApiName()
        {
            return "ae.evaluation.listorderevaluation.get";
        }
    }

    public class AliexpressFreightListfreighttemplateRequest : QimenCloudRequest<AliexpressFreightListfreighttemplateResponse>
    {
        public override string GetApiName()
        {
            return "ae.freight.listfreighttemplate";
        }
    }

    public class AliexpressImageUploadtempimageforsdkRequest : QimenCloudRequest<AliexpressImageUploadtempimageforsdkResponse>
    {
        public override string GetApiName()
        {
            return "ae.image.upload.temp.image.for.sdk";
        }

        [XmlElement("image_file")]
        public string ImageFile { get; set; }

        [XmlElement("src_file_name")]
        public string SrcFileName { get; set; }
    }

    public class AliexpressIssueDetailGetRequest : QimenCloudRequest<AliexpressIssueDetailGetResponse>
    {
        public override string GetApiName()
        {
            return "ae.issue.detail.get";
        }

        [XmlElement("buyer_login_id")]
        public string BuyerLoginId { get; set; }

        [XmlElement("issue_id")]
        public long IssueId { get; set; }
    }

    public class AliexpressIssueImageUploadRequest : QimenCloudRequest<AliexpressIssueImageUploadResponse>
    {
        public override string GetApiName()
        {
            return "ae.issue.image.upload";
        }

        [XmlElement("buyer_login_id")]
        public string BuyerLoginId { get; set; }

        [XmlElement("extension")]
        public string Extension { get; set; }

        [XmlElement("image_file")]
        public string ImageFile { get; set; }

        [XmlElement("issue_id")]
        public string IssueId { get; set; }
    }

    public class AliexpressIssueIssuelistGetRequest : QimenCloudRequest<AliexpressIssueIssuelistGetResponse>
    {
        public override string GetApiName()
        {
            return "ae.issue.issuelist.get";
        }

        [XmlElement("query_dto")]
        public IssueApiListQueryDtoDomain QueryDto_ { get; set; }

        public class IssueApiListQueryDtoDomain
        {
            [XmlElement("buyer_login_id")]
            public string BuyerLoginId { get; set; }

            [XmlElement("current_page")]
            public int CurrentPage { get; set; }

            [XmlElement("issue_status")]
            public string IssueStatus { get; set; }

            [XmlElement("order_no")]
            public long? OrderNo { get; set; }

            [XmlElement("page_size")]
            public int PageSize { get; set; }
        }
    }

    public class AliexpressIssueSolutionAgreeRequest : QimenCloudRequest<AliexpressIssueSolutionAgreeResponse>
    {
        public override string GetApiName()
        {
            return "ae.issue.solution.agree";
        }

        [XmlElement("buyer_login_id")]
        public string BuyerLoginId { get; set; }

        [XmlElement("issue_id")]
        public long IssueId { get; set; }

        [XmlElement("return_address_id")]
        public long? ReturnAddressId { get; set; }

        [XmlElement("solution_id")]
        public long SolutionId { get; set; }
    }

    public class AliexpressIssueSolutionSaveRequest : QimenCloudRequest<AliexpressIssueSolutionSaveResponse>
    {
        public override string GetApiName()
        {
            return "ae.issue.solution.save";
        }

        [XmlElement("param_dto")]
        public SellerAddOrModifySolutionDtoDomain ParamDto_ { get; set; }

        public class SellerAddOrModifySolutionDtoDomain
        {
            [XmlElement("add_seller_solution")]
            public bool AddSellerSolution { get; set; }

            [XmlElement("add_solution_type")]
            public string AddSolutionType { get; set; }

            [XmlElement("buyer_login_id")]
            public string BuyerLoginId { get; set; }

            [XmlElement("buyer_solution_id")]
            public long? BuyerSolutionId { get; set; }

            [XmlElement("issue_id")]
            public long IssueId { get; set; }

            [XmlElement("modify_seller_solution_id")]
            public long? ModifySellerSolutionId { get; set; }

            [XmlElement("refund_amount")]
            public string RefundAmount { get; set; }

            [XmlElement("refund_amount_currency")]
            public string RefundAmountCurrency { get; set; }

            [XmlElement("return_good_address_id")]
            public long? ReturnGoodAddressId { get; set; }

            [XmlElement("solution_context")]
            public string SolutionContext { get; set; }
        }
    }

    public class AliexpressLogisticsGetwlmailingaddresssnapshotdtoRequest : QimenCloudRequest<AliexpressLogisticsGetwlmailingaddresssnapshotdtoResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.getwlmailingaddresssnapshotdto";
        }
    }

    public class AliexpressLogisticsValueaddedInsuranceEstimateRequest : QimenCloudRequest<AliexpressLogisticsValueaddedInsuranceEstimateResponse>
    {
        public override string GetApiName()
        {
            return "ae.logistics.valueadded.insurance.estimate";
        }
    }

    public class AliexpressMarketingAdjustlimiteddiscountpromendtRequest : QimenCloudRequest<AliexpressMarketingAdjustlimiteddiscountpromendtResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.adjustlimiteddiscountpromendt";
        }
    }

    public class AliexpressMarketingBatchlimiteddiscountpromstockRequest : QimenCloudRequest<AliexpressMarketingBatchlimiteddiscountpromstockResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.batchlimiteddiscountpromstock";
        }
    }

    public class AliexpressMarketingDiscountpromotioneditRequest : QimenCloudRequest<AliexpressMarketingDiscountpromotioneditResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.discountpromotionedit";
        }

        [XmlElement("param_limited_disc_input_dto")]
        public AeopLimitedDiscInputDtoDomain ParamLimitedDiscInputDto_ { get; set; }

        public class AeopLimitedDiscInputDtoDomain
        {
            [XmlElement("promotion_end_time")]
            public string PromotionEndTime { get; set; }

            [XmlElement("promotion_id")]
            public long PromotionId { get; set; }

            [XmlElement("promotion_name")]
            public string PromotionName { get; set; }

            [XmlElement("promotion_start_time")]
            public string PromotionStartTime { get; set; }
        }
    }

    public class AliexpressMarketingFindsellercouponactivityRequest : QimenCloudRequest<AliexpressMarketingFindsellercouponactivityResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.findsellercouponactivity";
        }
    }

    public class AliexpressMarketingGetactlistRequest : QimenCloudRequest<AliexpressMarketingGetactlistResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.getactlist";
        }
    }

    public class AliexpressMarketingLimitdiscountpromotionCreateRequest : QimenCloudRequest<AliexpressMarketingLimitdiscountpromotionCreateResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.limitdiscountpromotion.create";
        }

        [XmlElement("param_limited_disc_input_dto")]
        public AeopLimitedDiscInputDtoDomain ParamLimitedDiscInputDto_ { get; set; }

        public class AeopLimitedDiscInputDtoDomain
        {
            [XmlElement("has_promo")]
            public bool HasPromo { get; set; }

            [XmlElement("promotion_end_time")]
            public string PromotionEndTime { get; set; }

            [XmlElement("promotion_name")]
            public string PromotionName { get; set; }

            [XmlElement("promotion_start_time")]
            public string PromotionStartTime { get; set; }
        }
    }

    public class AliexpressMarketingLimitdiscountpromotiondelRequest : QimenCloudRequest<AliexpressMarketingLimitdiscountpromotiondelResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.limitdiscountpromotiondel";
        }

        [XmlElement("param_aeop_limited_disc_product_id_d_t_o")]
        public AeopLimitedDiscProductIdDtoDomain ParamAeopLimitedDiscProductIdDTO_ { get; set; }

        public class AeopLimitedDiscProductIdDtoDomain
        {
            [XmlElement("product_id_list")]
            public List<string> ProductIdList { get; set; }

            [XmlElement("promotion_id")]
            public long PromotionId { get; set; }
        }
    }

    public class AliexpressMarketingLimitdiscountpromotioneditRequest : QimenCloudRequest<AliexpressMarketingLimitdiscountpromotioneditResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.limitdiscountpromotionedit";
        }

        [XmlElement("param_limited_disc_product_input_dto")]
        public AeopLimitedDiscProductInputDtoDomain ParamLimitedDiscProductInputDto_ { get; set; }

        public class AeopLimitedDiscProductInputDtoDomain
        {
            [XmlElement("exist_store_fans_discount")]
            public string ExistStoreFansDiscount { get; set; }

            [XmlElement("product_objects")]
            public List<AeopStorePromProductDomain> ProductObjects { get; set; }

            [XmlElement("promotion_id")]
            public long PromotionId { get; set; }

            [XmlElement("store_club_discount_rate")]
            public string StoreClubDiscountRate { get; set; }
        }

        public class AeopProductDiscountInfoDomain
        {
            [XmlElement("discount")]
            public long Discount { get; set; }

            [XmlElement("terminal")]
            public string Terminal { get; set; }
        }

        public class AeopSkuInventoryInfoDomain
        {
            [XmlElement("quantity")]
            public long Quantity { get; set; }

            [XmlElement("sku_attr")]
            public string SkuAttr { get; set; }
        }

        public class AeopStorePromProductDomain
        {
            [XmlElement("buy_max_num")]
            public long BuyMaxNum { get; set; }

            [XmlElement("product_discount_list")]
            public List<AeopProductDiscountInfoDomain> ProductDiscountList { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("sku_inventory_list")]
            public List<AeopSkuInventoryInfoDomain> SkuInventoryList { get; set; }

            [XmlElement("used_warehouse")]
            public bool UsedWarehouse { get; set; }
        }
    }

    public class AliexpressMarketingLimiteddiscountpromotionRequest : QimenCloudRequest<AliexpressMarketingLimiteddiscountpromotionResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.limiteddiscountpromotion";
        }

        [XmlElement("limited_disc_product_input_dto")]
        public AeopLimitedDiscProductInputDtoDomain LimitedDiscProductInputDto_ { get; set; }

        public class AeopLimitedDiscProductInputDtoDomain
        {
            [XmlElement("exist_store_fans_discount")]
            public string ExistStoreFansDiscount { get; set; }

            [XmlElement("product_objects")]
            public List<AeopStorePromProductDomain> ProductObjects { get; set; }

            [XmlElement("promotion_id")]
            public long PromotionId { get; set; }

            [XmlElement("store_club_discount_rate")]
            public string StoreClubDiscountRate { get; set; }
        }

        public class AeopProductDiscountInfoDomain
        {
            [XmlElement("discount")]
            public long Discount { get; set; }

            [XmlElement("terminal")]
            public string Terminal { get; set; }
        }

        public class AeopSkuInventoryInfoDomain
        {
            [XmlElement("quantity")]
            public long Quantity { get; set; }

            [XmlElement("sku_attr")]
            public string SkuAttr { get; set; }
        }

        public class AeopStorePromProductDomain
        {
            [XmlElement("buy_max_num")]
            public long BuyMaxNum { get; set; }

            [XmlElement("product_discount_list")]
            public List<AeopProductDiscountInfoDomain> ProductDiscountList { get; set; }

            [XmlElement("product_id")]
            public long ProductId { get; set; }

            [XmlElement("sku_inventory_list")]
            public List<AeopSkuInventoryInfoDomain> SkuInventoryList { get; set; }

            [XmlElement("used_warehouse")]
            public bool UsedWarehouse { get; set; }
        }
    }

    public class AliexpressMarketingPromotionlistRequest : QimenCloudRequest<AliexpressMarketingPromotionlistResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.promotionlist";
        }

        [XmlElement("marketing_promotion_query")]
        public AeopMarketingPromotionQueryDomain MarketingPromotionQuery_ { get; set; }

        public class AeopMarketingPromotionQueryDomain
        {
            [XmlElement("current_page")]
            public int CurrentPage { get; set; }

            [XmlElement("page_size")]
            public int PageSize { get; set; }

            [XmlElement("prom_type")]
            public string PromType { get; set; }

            [XmlElement("status")]
            public string Status { get; set; }
        }
    }

    public class AliexpressMarketingQueryproductlistreRequest : QimenCloudRequest<AliexpressMarketingQueryproductlistreResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.queryproductlistre";
        }

        [XmlElement("promotion_id")]
        public long PromotionId { get; set; }
    }

    public class AliexpressMarketingQuerypromotionlistRequest : QimenCloudRequest<AliexpressMarketingQuerypromotionlistResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.querypromotionlist";
        }
    }

    public class AliexpressMarketingResetplatformpromotionstockRequest : QimenCloudRequest<AliexpressMarketingResetplatformpromotionstockResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.resetplatformpromotionstock";
        }
    }

    public class AliexpressMarketingRestocklimiteddiscountproductRequest : QimenCloudRequest<AliexpressMarketingRestocklimiteddiscountproductResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.restocklimiteddiscountproduct";
        }

        [XmlElement("ld_d_t_o")]
        public LimitedDiscountPromProductDtoDomain LdDTO_ { get; set; }

        public class LimitedDiscountPromProductDtoDomain
        {
            [XmlElement("product_id")]
            public long? ProductId { get; set; }

            [XmlElement("promotion_id")]
            public long PromotionId { get; set; }

            [XmlElement("prom_product_sku_d_t_o_list")]
            public List<PromProductSkuDtoDomain> PromProductSkuDTOList { get; set; }
        }

        public class PromProductSkuDtoDomain
        {
            [XmlElement("ipm_sku_stock")]
            public int IpmSkuStock { get; set; }

            [XmlElement("product_id")]
            public long? ProductId { get; set; }

            [XmlElement("prom_product_sku_propertys")]
            public List<PromProductSkuPropertyDomain> PromProductSkuPropertys { get; set; }
        }

        public class PromProductSkuPropertyDomain
        {
            [XmlElement("property_value_id")]
            public long PropertyValueId { get; set; }

            [XmlElement("sku_property_id")]
            public long SkuPropertyId { get; set; }
        }
    }

    public class AliexpressMarketingStorepromotionProductsQueryRequest : QimenCloudRequest<AliexpressMarketingStorepromotionProductsQueryResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.storepromotion.products.query";
        }
    }

    public class AliexpressMarketingStorepromotionsListRequest : QimenCloudRequest<AliexpressMarketingStorepromotionsListResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.storepromotions.list";
        }
    }

    public class AliexpressMarketingStorepromotionsQuerybyproducRequest : QimenCloudRequest<AliexpressMarketingStorepromotionsQuerybyproducResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.storepromotions.querybyproduc";
        }
    }

    public class AliexpressMarketingUpdatelimiteddiscoRequest : QimenCloudRequest<AliexpressMarketingUpdatelimiteddiscoResponse>
    {
        public override string GetApiName()
        {
            return "ae.marketing.updatelimiteddisco";
        }
    }

    public class AliexpressMemberQueryaccountlevelRequest : QimenCloudRequest<AliexpressMemberQueryaccountlevelResponse>
    {
        public override string GetApiName()
        {
            return "ae.member.queryaccountlevel";
        }

        [XmlElement("login_id")]
        public string LoginId { get; set; }
    }

    public class AliexpressMemberUicquerytbnickRequest : QimenCloudRequest<AliexpressMemberUicquerytbnickResponse>
    {
        public override string GetApiName()
        {
            return "ae.member.uicquerytbnick";
        }
    }

    public class AliexpressMerchantProfileGetRequest : QimenCloudRequest<AliexpressMerchantProfileGetResponse>
    {
        public override string GetApiName()
        {
            return "ae.merchant.profile.get";
        }
    }

    public class AliexpressMerchantQueryremarkRequest : QimenCloudRequest<AliexpressMerchantQueryremarkResponse>
    {
        public override string GetApiName()
        {
            return "ae.merchant.queryremark";
        }

        [XmlElement("biz_type")]
        public long BizType { get; set; }

        [XmlElement("remark_id")]
        public long RemarkId { get; set; }
    }

    public class AliexpressMerchantQueryremarksRequest : QimenCloudRequest<AliexpressMerchantQueryremarksResponse>
    {
        public override string GetApiName()
        {
            return "ae.merchant.queryremarks";
        }

        [XmlElement("biz_type")]
        public long BizType { get; set; }

        [XmlElement("remark_ids")]
        public string RemarkIds { get; set; }
    }

    public class AliexpressMerchantRedefiningQuerydsrddisputeproRequest : QimenCloudRequest<AliexpressMerchantRedefiningQuerydsrddisputeproResponse>
    {
        public override string GetApiName()
        {
            return "ae.merchant.redefining.querydsrddisputepro";
        }
    }

    public class AliexpressMerchantSaveremarkRequest : QimenCloudRequest<AliexpressMerchantSaveremarkResponse>
    {
        public override string GetApiName()
        {
            return "ae.merchant.saveremark";
        }

        [XmlElement("biz_type")]
        public long BizType { get; set; }

        [XmlElement("content")]
        public string Content { get; set; }

        [XmlElement("remark_id")]
        public long RemarkId { get; set; }
    }

    public class AliexpressMessageQuerymsgchannelidbybuyeridRequest : QimenCloudRequest<AliexpressMessageQuerymsgchannelidbybuyeridResponse>
    {
        public override string GetApiName()
        {
            return "ae.message.querymsgchannelidbybuyerid";
        }

        [XmlElement("buyer_id")]
        public string BuyerId { get; set; }
    }

    public class AliexpressMessageQuerymsgdetaillistbybuyeridRequest : QimenCloudRequest<AliexpressMessageQuerymsgdetaillistbybuyeridResponse>
    {
        public override string GetApiName()
        {
            return "ae.message.querymsgdetaillistbybuyerid";
        }

        [XmlElement("buyer_login_id")]
        public string BuyerLoginId { get; set; }

        [XmlElement("current_page")]
        public int CurrentPage { get; set; }

        [XmlElement("page_size")]
        public int PageSize { get; set; }
    }

    public class AliexpressMessageQuerymsgdetaillistnewRequest : QimenCloudRequest<AliexpressMessageQuerymsgdetaillistnewResponse>
    {
        public override string GetApiName()
        {
            return "ae.message.querymsgdetaillistnew";
        }

        [XmlElement("channel_id")]
        public string ChannelId { get; set; }

        [XmlElement("current_page")]
        public int CurrentPage { get; set; }

        [XmlElement("extern_id")]
        public string ExternId { get; set; }

        [XmlElement("page_size")]
        public int PageSize { get; set; }
    }

    public class AliexpressMessageVersiontwoAddmsgRequest : QimenCloudRequest<AliexpressMessageVersiontwoAddmsgResponse>
    {
        public override string GetApiName()
        {
            return "ae.message.versiontwo.addmsg";
        }

        [XmlElement("create_param")]
        public CreateDtoDomain CreateParam_ { get; set; }

        public class CreateDtoDomain
        {
            [XmlElement("buyer_id")]
            public string BuyerId { get; set; }

            [XmlElement("content")]
            public string Content { get; set; }

            [XmlElement("extern_id")]
            public long? ExternId { get; set; }

            [XmlElement("img_path")]
            public string ImgPath { get; set; }

            [XmlElement("message_type")]
            public string MessageType { get; set; }

            [XmlElement("seller_id")]
            public string SellerId { get; set; }
        }
    }

    public class AliexpressMessageVersiontwoQuerymsgdetaillistRequest : QimenCloudRequest<AliexpressMessageVersiontwoQuerymsgdetaillistResponse>
    {
        public override string GetApiName()
        {
            return "ae.message.versiontwo.querymsgdetaillist";
        }
    }

    public class AliexpressMessageVersiontwoQuerymsgrelationlistRequest : QimenCloudRequest<AliexpressMessageVersiontwoQuerymsgrelationlistResponse>
    {
        public override string GetApiName()
        {
            return "ae.message.versiontwo.querymsgrelationlist";
        }

        [XmlElement("query")]
        public RelationQueryDtoDomain Query_ { get; set; }

        public class RelationQueryDtoDomain
        {
            [XmlElement("current_page")]
            public int CurrentPage { get; set; }

            [XmlElement("only_un_dealed")]
            public bool? OnlyUnDealed { get; set; }

            [XmlElement("only_un_readed")]
            public bool? OnlyUnReaded { get; set; }

            [XmlElement("page_size")]
            public int PageSize { get; set; }

            [XmlElement("rank")]
            public string Rank { get; set; }
        }
    }

    public class AliexpressMessageVersiontwoUpdatemsgprocessedRequest : QimenCloudRequest<AliexpressMessageVersiontwoUpdatemsgprocessedResponse>
    {
        public override string GetApiName()
        {
            return "ae.message.versiontwo.updatemsgprocessed";
        }

        [XmlElement("channel_id")]
        public string ChannelId { get; set; }

        [XmlElement("deal_stat")]
        public string DealStat { get; set; }
    }

    public class AliexpressMessageVersiontwoUpdatemsgrankRequest : QimenCloudRequest<AliexpressMessageVersiontwoUpdatemsgrankResponse>
    {
        public override string GetApiName()
        {
            return "ae.message.versiontwo.updatemsgrank";
        }

        [XmlElement("channel_id")]
        public string ChannelId { get; set; }

        [XmlElement("rank")]
        public string Rank { get; set; }
    }

    public class AliexpressMessageVersiontwoUpdatemsgreadRequest : QimenCloudRequest<AliexpressMessageVersiontwoUpdatemsgreadResponse>
    {
        public override string GetApiName()
        {
            return "ae.message.versiontwo.updatemsgread";
        }

        [XmlElement("channel_id")]
        public string ChannelId { get; set; }
    }

    public class AliexpressOfferCopysizetemplateRequest : QimenCloudRequest<AliexpressOfferCopysizetemplateResponse>
    {
        public override string GetApiName()
        {
            return "ae.offer.copysizetemplate";
        }
    }

    public class AliexpressOfferCreatebundleRequest : QimenCloudRequest<AliexpressOfferCreatebundleResponse>
    {
        public override string GetApiName()
        {
            return "ae.offer.createbundle";
        }
    }

    public class AliexpressOfferDeletebundleRequest : QimenCloudRequest<AliexpressOfferDeletebundleResponse>
    {
        public override string GetApiName()
        {
            return "ae.offer.deletebundle";
        }
    }

    public class AliexpressOfferDraftproductGetRequest : QimenCloudRequest<AliexpressOfferDraftproductGetResponse>
    {
        public override string GetApiName()
        {
            return "ae.offer.draftproduct.get";
        }
    }

    public class AliexpressOfferDraftproductsGetRequest : QimenCloudRequest<AliexpressOfferDraftproductsGetResponse>
    {
        public override string GetApiName()
        {
            return "ae.offer.draftproducts.get";
        }
    }

    public class AliexpressOfferEditbundleRequest : QimenCloudRequest<AliexpressOfferEditbundleResponse>
    {
        public override string GetApiName()
        {
            return "ae.offer.editbundle";
        }
    }

    public class AliexpressOfferFindbundlebyidRequest : QimenCloudRequest<AliexpressOfferFindbundlebyidResponse>
    {
        public override string GetApiName()
        {
            return "ae.offer.findbundlebyid";
        }
    }

    public class AliexpressOfferGetcanusedproductbysizetemplateidRequest : QimenCloudRequest<AliexpressOfferGetcanusedproductbysizetemplateidResponse>
    {
        public override string GetApiName()
        {
            return "ae.offer.getcanusedproductbysizetemplateid";
        }
    }

    public class AliexpressOfferGetsizetemplatesbycategoryidRequest : QimenCloudRequest<AliexpressOfferGetsizetemplatesbycategoryidResponse>
    {
        public override string GetApiName()
        {
            return "ae.offer.getsizetemplatesbycategoryid";
        }

        [XmlElement("current_page")]
        public int CurrentPage { get; set; }

        [XmlElement("leaf_category_id")]
        public long LeafCategoryId { get; set; }
    }

    public class AliexpressOfferInitialnewbundleRequest : QimenCloudRequest<AliexpressOfferInitialnewbundleResponse>
    {
        public override string GetApiName()
        {
            return "ae.offer.initialnewbundle";
        }
    }

    public class AliexpressOfferProductEditRequest : QimenCloudRequest<AliexpressOfferProductEditResponse>
    {
        public override string GetApiName()
        {
            return "ae.offer.product.edit";
        }
    }

    public class AliexpressOfferProductPostRequest : QimenCloudRequest<AliexpressOfferProductPostResponse>
    {
        public override string GetApiName()
        {
            return "ae.offer.product.post";
        }
    }

    public class AliexpressOfferProductQueryRequest : QimenCloudRequest<AliexpressOfferProductQueryResponse>
    {
        public override string GetApiName()
        {
            return "ae.offer.product.query";
        }
    }

    public class AliexpressOfferQuerybundleRequest : QimenCloudRequest<AliexpressOfferQuerybundleResponse>
    {
        public override string GetApiName()
        {
            return "ae.offer.querybundle";
        }
    }

    public class AliexpressPhotobankDelunusephotoRequest : QimenCloudRequest<AliexpressPhotobankDelunusephotoResponse>
    {
        public override string GetApiName()
        {
            return "ae.photobank.delunusephoto";
        }

        [XmlElement("aeop_delete_image_request")]
        public AeopDeleteImageRequestDomain AeopDeleteImageRequest_ { get; set; }

        public class AeopDeleteImageRequestDomain
        {
            [XmlElement("image_repository_id")]
            public long ImageRepositoryId { get; set; }
        }
    }

    public class AliexpressPhotobankGetphotobankinfoRequest : QimenCloudRequest<AliexpressPhotobankGetphotobankinfoResponse>
    {
        public override string GetApiName()
        {
            return "ae.photobank.getphotobankinfo";
        }
    }

    public class AliexpressPhotobankListgroupRequest : QimenCloudRequest<AliexpressPhotobankListgroupResponse>
    {
        public override string GetApiName()
        {
            return "ae.photobank.listgroup";
        }

        [XmlElement("group_id")]
        public string GroupId { get; set; }
    }

    public class AliexpressPhotobankListimagepaginatioRequest : QimenCloudRequest<AliexpressPhotobankListimagepaginatioResponse>
    {
        public override string GetApiName()
        {
            return "ae.photobank.listimagepaginatio";
        }

        [XmlElement("aeop_image_pagination_request")]
        public AeopImagePaginationRequestDomain AeopImagePaginationRequest_ { get; set; }

        public class AeopImagePaginationRequestDomain
        {
            [XmlElement("current_page")]
            public int CurrentPage { get; set; }

            [XmlElement("group_id")]
            public string GroupId { get; set; }

            [XmlElement("location_type")]
            public string LocationType { get; set; }

            [XmlElement("page_size")]
            public int PageSize { get; set; }
        }
    }

    public class AliexpressPhotobankQueryphotobankimagRequest : QimenCloudRequest<AliexpressPhotobankQueryphotobankimagResponse>
    {
        public override string GetApiName()
        {
            return "ae.photobank.queryphotobankimag";
        }

        [XmlElement("paths")]
        public string Paths { get; set; }
    }

    public class AliexpressPhotobankUploadimageforsdkRequest : QimenCloudRequest<AliexpressPhotobankUploadimageforsdkResponse>
    {
        public override string GetApiName()
        {
            return "ae.photobank.uploadimageforsdk";
        }

        [XmlElement("file_name")]
        public string FileName { get; set; }

        [XmlElement("group_id")]
        public string GroupId { get; set; }

        [XmlElement("image_file")]
        public string ImageFile { get; set; }
    }

    public class AliexpressPostproductCategoryforecastRequest : QimenCloudRequest<AliexpressPostproductCategoryforecastResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.categoryforecast";
        }
    }

    public class AliexpressPostproductClaimtaobaoproductsapiRequest : QimenCloudRequest<AliexpressPostproductClaimtaobaoproductsapiResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.claimtaobaoproductsapi";
        }
    }

    public class AliexpressPostproductCreateproductgroupRequest : QimenCloudRequest<AliexpressPostproductCreateproductgroupResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.createproductgroup";
        }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("parent_id")]
        public long ParentId { get; set; }
    }

    public class AliexpressPostproductEditaeproductRequest : QimenCloudRequest<AliexpressPostproductEditaeproductResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.editaeproduct";
        }

        [XmlElement("aeop_a_e_product")]
        public AeopAeProductDomain AeopAEProduct_ { get; set; }

        public class AeopAeMultimediaDomain
        {
            [XmlElement("aeop_a_e_videos")]
            public List<AeopAeVideoDomain> AeopAEVideos { get; set; }
        }

        public class AeopAeProductDomain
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

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }

            [XmlElement("delivery_time")]
            public long DeliveryTime { get; set; }

            [XmlElement("detail")]
            public string Detail { get; set; }

            [XmlElement("freight_template_id")]
            public long FreightTemplateId { get; set; }

            [XmlElement("gross_weight")]
            public string GrossWeight { get; set; }

            [XmlElement("image_u_r_ls")]
            public string ImageURLs { get; set; }

            [XmlElement("is_pack_sell")]
            public bool IsPackSell { get; set; }

            [XmlElement("lot_num")]
            public long LotNum { get; set; }

            [XmlElement("mobile_detail")]
            public string MobileDetail { get; set; }

            [XmlElement("package_height")]
            public long PackageHeight { get; set; }

            [XmlElement("package_length")]
            public long PackageLength { get; set; }

            [XmlElement("package_type")]
            public bool PackageType { get; set; }

            [XmlElement("package_width")]
            public long PackageWidth { get; set; }

            [XmlElement("product_id")]
            public long? ProductId { get; set; }

            [XmlElement("product_price")]
            public string ProductPrice { get; set; }

            [XmlElement("product_unit")]
            public long ProductUnit { get; set; }

            [XmlElement("promise_template_id")]
            public long PromiseTemplateId { get; set; }

            [XmlElement("reduce_strategy")]
            public string ReduceStrategy { get; set; }

            [XmlElement("sizechart_id")]
            public long SizechartId { get; set; }

            [XmlElement("subject")]
            public string Subject { get; set; }

            [XmlElement("ws_valid_num")]
            public long WsValidNum { get; set; }
        }

        public class AeopAeProductPropertyDomain
        {
            [XmlElement("attr_name")]
            public string AttrName { get; set; }

            [XmlElement("attr_name_id")]
            public long AttrNameId { get; set; }

            [XmlElement("attr_value")]
            public string AttrValue { get; set; }

            [XmlElement("attr_value_id")]
            public long AttrValueId { get; set; }
        }

        public class AeopAeProductSkuDomain
        {
            [XmlElement("aeop_s_k_u_property")]
            public List<AeopSkuPropertyDomain> AeopSKUProperty { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }

            [XmlElement("ipm_sku_stock")]
            public int IpmSkuStock { get; set; }

            [XmlElement("sku_code")]
            public string SkuCode { get; set; }

            [XmlElement("sku_price")]
            public string SkuPrice { get; set; }
        }

        public class AeopAeVideoDomain
        {
            [XmlElement("media_id")]
            public long MediaId { get; set; }
        }

        public class AeopNationalQuoteConfigurationDomain
        {
            [XmlElement("configuration_data")]
            public string ConfigurationData { get; set; }

            [XmlElement("configuration_type")]
            public string ConfigurationType { get; set; }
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

    public class AliexpressPostproductEditmultilanguageproductRequest : QimenCloudRequest<AliexpressPostproductEditmultilanguageproductResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.editmultilanguageproduct";
        }
    }

    public class AliexpressPostproductEditmutilpleskustocksRequest : QimenCloudRequest<AliexpressPostproductEditmutilpleskustocksResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.editmutilpleskustocks";
        }

        [XmlElement("product_id")]
        public long ProductId { get; set; }

        [XmlElement("sku_stocks")]
        public string SkuStocks { get; set; }
    }

    public class AliexpressPostproductEditproductcategoryattributRequest : QimenCloudRequest<AliexpressPostproductEditproductcategoryattributResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.editproductcategoryattribut";
        }

        [XmlElement("product_category_attributes")]
        public List<AeopAeProductPropertyDomain> ProductCategoryAttributes_ { get; set; }

        [XmlElement("product_id")]
        public long? ProductId { get; set; }

        public class AeopAeProductPropertyDomain
        {
            [XmlElement("attr_name")]
            public string AttrName { get; set; }

            [XmlElement("attr_name_id")]
            public long AttrNameId { get; set; }

            [XmlElement("attr_value")]
            public string AttrValue { get; set; }

            [XmlElement("attr_value_id")]
            public long? AttrValueId { get; set; }
        }
    }

    public class AliexpressPostproductEditproductcidattidskuRequest : QimenCloudRequest<AliexpressPostproductEditproductcidattidskuResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.editproductcidattidsku";
        }

        [XmlElement("category_id")]
        public long CategoryId { get; set; }

        [XmlElement("product_id")]
        public long? ProductId { get; set; }

        [XmlElement("product_properties")]
        public List<AeopAeProductPropertyDomain> ProductProperties_ { get; set; }

        [XmlElement("product_skus")]
        public List<AeopAeProductSkuDomain> ProductSkus_ { get; set; }

        public class AeopAeProductPropertyDomain
        {
            [XmlElement("attr_name")]
            public string AttrName { get; set; }

            [XmlElement("attr_name_id")]
            public long AttrNameId { get; set; }

            [XmlElement("attr_value")]
            public string AttrValue { get; set; }

            [XmlElement("attr_value_id")]
            public long? AttrValueId { get; set; }
        }

        public class AeopAeProductSkuDomain
        {
            [XmlElement("aeop_s_k_u_property")]
            public List<AeopSkuPropertyDomain> AeopSKUProperty { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }

            [XmlElement("ipm_sku_stock")]
            public int IpmSkuStock { get; set; }

            [XmlElement("sku_code")]
            public string SkuCode { get; set; }

            [XmlElement("sku_price")]
            public string SkuPrice { get; set; }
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

    public class AliexpressPostproductEditsimpleproductfiledRequest : QimenCloudRequest<AliexpressPostproductEditsimpleproductfiledResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.editsimpleproductfiled";
        }

        [XmlElement("fied_name")]
        public string FiedName { get; set; }

        [XmlElement("fiedvalue")]
        public string Fiedvalue { get; set; }

        [XmlElement("product_id")]
        public long ProductId { get; set; }
    }

    public class AliexpressPostproductEditsingleskupriRequest : QimenCloudRequest<AliexpressPostproductEditsingleskupriResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.editsingleskupri";
        }
    }

    public class AliexpressPostproductEditsingleskustockRequest : QimenCloudRequest<AliexpressPostproductEditsingleskustockResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.editsingleskustock";
        }
    }

    public class AliexpressPostproductFindaeproductbyidRequest : QimenCloudRequest<AliexpressPostproductFindaeproductbyidResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.findaeproductbyid";
        }

        [XmlElement("product_id")]
        public long ProductId { get; set; }
    }

    public class AliexpressPostproductFindaeproductstatusbyidRequest : QimenCloudRequest<AliexpressPostproductFindaeproductstatusbyidResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.findaeproductstatusbyid";
        }
    }

    public class AliexpressPostproductFinddetailmodulelistbyqureyRequest : QimenCloudRequest<AliexpressPostproductFinddetailmodulelistbyqureyResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.finddetailmodulelistbyqurey";
        }

        [XmlElement("module_status")]
        public string ModuleStatus { get; set; }

        [XmlElement("page_index")]
        public long PageIndex { get; set; }
    }

    public class AliexpressPostproductFindproductinfolistqueryRequest : QimenCloudRequest<AliexpressPostproductFindproductinfolistqueryResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.findproductinfolistquery";
        }

        [XmlElement("aeop_a_e_product_list_query")]
        public AeopAeProductListQueryDomain AeopAEProductListQuery_ { get; set; }

        public class AeopAeProductListQueryDomain
        {
            [XmlElement("current_page")]
            public int CurrentPage { get; set; }

            [XmlElement("group_id")]
            public long? GroupId { get; set; }

            [XmlElement("page_size")]
            public int PageSize { get; set; }

            [XmlElement("product_status_type")]
            public string ProductStatusType { get; set; }
        }
    }

    public class AliexpressPostproductFindproductprohibitedwordsRequest : QimenCloudRequest<AliexpressPostproductFindproductprohibitedwordsResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.findproductprohibitedwords";
        }

        [XmlElement("category_id")]
        public long CategoryId { get; set; }

        [XmlElement("detail")]
        public string Detail { get; set; }

        [XmlElement("keywords")]
        public string Keywords { get; set; }

        [XmlElement("product_properties")]
        public string ProductProperties { get; set; }

        [XmlElement("title")]
        public string Title { get; set; }
    }

    public class AliexpressPostproductGetproductgrouplistRequest : QimenCloudRequest<AliexpressPostproductGetproductgrouplistResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.getproductgrouplist";
        }
    }

    public class AliexpressPostproductGetsizechartinfobycategoryiRequest : QimenCloudRequest<AliexpressPostproductGetsizechartinfobycategoryiResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.getsizechartinfobycategoryi";
        }
    }

    public class AliexpressPostproductGetwindowproductsRequest : QimenCloudRequest<AliexpressPostproductGetwindowproductsResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.getwindowproducts";
        }
    }

    public class AliexpressPostproductOfflineaeproductRequest : QimenCloudRequest<AliexpressPostproductOfflineaeproductResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.offlineaeproduct";
        }

        [XmlElement("product_ids")]
        public string ProductIds { get; set; }
    }

    public class AliexpressPostproductOnlineaeproductRequest : QimenCloudRequest<AliexpressPostproductOnlineaeproductResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.onlineaeproduct";
        }

        [XmlElement("product_ids")]
        public string ProductIds { get; set; }
    }

    public class AliexpressPostproductPostaeproductRequest : QimenCloudRequest<AliexpressPostproductPostaeproductResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.postaeproduct";
        }

        [XmlElement("aeop_a_e_product")]
        public AeopAeProductDomain AeopAEProduct_ { get; set; }

        public class AeopAeMultimediaDomain
        {
            [XmlElement("aeop_a_e_videos")]
            public List<AeopAeVideoDomain> AeopAEVideos { get; set; }
        }

        public class AeopAeProductDomain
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

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }

            [XmlElement("delivery_time")]
            public long DeliveryTime { get; set; }

            [XmlElement("detail")]
            public string Detail { get; set; }

            [XmlElement("freight_template_id")]
            public long FreightTemplateId { get; set; }

            [XmlElement("gross_weight")]
            public string GrossWeight { get; set; }

            [XmlElement("image_u_r_ls")]
            public string ImageURLs { get; set; }

            [XmlElement("is_pack_sell")]
            public bool IsPackSell { get; set; }

            [XmlElement("lot_num")]
            public long LotNum { get; set; }

            [XmlElement("mobile_detail")]
            public string MobileDetail { get; set; }

            [XmlElement("package_height")]
            public long PackageHeight { get; set; }

            [XmlElement("package_length")]
            public long PackageLength { get; set; }

            [XmlElement("package_type")]
            public bool PackageType { get; set; }

            [XmlElement("package_width")]
            public long PackageWidth { get; set; }

            [XmlElement("product_price")]
            public string ProductPrice { get; set; }

            [XmlElement("product_unit")]
            public long ProductUnit { get; set; }

            [XmlElement("promise_template_id")]
            public long PromiseTemplateId { get; set; }

            [XmlElement("reduce_strategy")]
            public string ReduceStrategy { get; set; }

            [XmlElement("sizechart_id")]
            public long SizechartId { get; set; }

            [XmlElement("subject")]
            public string Subject { get; set; }

            [XmlElement("ws_valid_num")]
            public long WsValidNum { get; set; }
        }

        public class AeopAeProductPropertyDomain
        {
            [XmlElement("attr_name")]
            public string AttrName { get; set; }

            [XmlElement("attr_name_id")]
            public long AttrNameId { get; set; }

            [XmlElement("attr_value")]
            public string AttrValue { get; set; }

            [XmlElement("attr_value_id")]
            public long? AttrValueId { get; set; }
        }

        public class AeopAeProductSkuDomain
        {
            [XmlElement("aeop_s_k_u_property")]
            public List<AeopSkuPropertyDomain> AeopSKUProperty { get; set; }

            [XmlElement("currency_code")]
            public string CurrencyCode { get; set; }

            [XmlElement("ipm_sku_stock")]
            public int IpmSkuStock { get; set; }

            [XmlElement("sku_code")]
            public string SkuCode { get; set; }

            [XmlElement("sku_price")]
            public string SkuPrice { get; set; }
        }

        public class AeopAeVideoDomain
        {
            [XmlElement("media_id")]
            public long MediaId { get; set; }
        }

        public class AeopNationalQuoteConfigurationDomain
        {
            [XmlElement("configuration_data")]
            public string ConfigurationData { get; set; }

            [XmlElement("configuration_type")]
            public string ConfigurationType { get; set; }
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

    public class AliexpressPostproductPostmultilanguageaeproductRequest : QimenCloudRequest<AliexpressPostproductPostmultilanguageaeproductResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.postmultilanguageaeproduct";
        }
    }

    public class AliexpressPostproductQuerygroupidbyproductidRequest : QimenCloudRequest<AliexpressPostproductQuerygroupidbyproductidResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.querygroupidbyproductid";
        }
    }

    public class AliexpressPostproductQuerypromisetemplatebyidRequest : QimenCloudRequest<AliexpressPostproductQuerypromisetemplatebyidResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.querypromisetemplatebyid";
        }

        [XmlElement("template_id")]
        public int TemplateId { get; set; }
    }

    public class AliexpressPostproductRedefiningFindaeproductstatusbyidRequest : QimenCloudRequest<AliexpressPostproductRedefiningFindaeproductstatusbyidResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.redefining.findaeproductstatusbyid";
        }
    }

    public class AliexpressPostproductRenewexpireRequest : QimenCloudRequest<AliexpressPostproductRenewexpireResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.renewexpire";
        }

        [XmlElement("product_id")]
        public long? ProductId { get; set; }
    }

    public class AliexpressPostproductSetgroupsRequest : QimenCloudRequest<AliexpressPostproductSetgroupsResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.setgroups";
        }

        [XmlElement("group_ids")]
        public string GroupIds { get; set; }

        [XmlElement("product_id")]
        public long ProductId { get; set; }
    }

    public class AliexpressPostproductSetshopwindowproductRequest : QimenCloudRequest<AliexpressPostproductSetshopwindowproductResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.setshopwindowproduct";
        }
    }

    public class AliexpressPostproductSetsizechartRequest : QimenCloudRequest<AliexpressPostproductSetsizechartResponse>
    {
        public override string GetApiName()
        {
            return "ae.postproduct.setsizechart";
        }

        [XmlElement("product_id")]
        public long ProductId { get; set; }

        [XmlElement("sizechart_id")]
        public long SizechartId { get; set; }
    }

    public class AliexpressProductProductgroupsGetRequest : QimenCloudRequest<AliexpressProductProductgroupsGetResponse>
    {
        public override string GetApiName()
        {
            return "ae.product.productgroups.get";
        }
    }

    public class AliexpressRedefiningQueryproductgroupidbyproductRequest : QimenCloudRequest<AliexpressRedefiningQueryproductgroupidbyproductResponse>
    {
        public override string GetApiName()
        {
            return "ae.redefining.queryproductgroupidbyproduct";
        }
    }

    public class AliexpressSellerOrderAcceptcancelRequest : QimenCloudRequest<AliexpressSellerOrderAcceptcancelResponse>
    {
        public override string GetApiName()
        {
            return "ae.seller.order.acceptcancel";
        }
    }

    public class AliexpressSellerOrderRefusecancelRequest : QimenCloudRequest<AliexpressSellerOrderRefusecancelResponse>
    {
        public override string GetApiName()
        {
            return "ae.seller.order.refusecancel";
        }
    }

    public class AliexpressTradeExtendsbuyeracceptgoodstimeRequest : QimenCloudRequest<AliexpressTradeExtendsbuyeracceptgoodstimeResponse>
    {
        public override string GetApiName()
        {
            return "ae.trade.extendsbuyeracceptgoodstime";
        }

        [XmlElement("param0")]
        public long Param0 { get; set; }

        [XmlElement("param1")]
        public int Param1 { get; set; }
    }

    public class AliexpressTradeRedefiningFindorderreceiptinfoRequest : QimenCloudRequest<AliexpressTradeRedefiningFindorderreceiptinfoResponse>
    {
        public override string GetApiName()
        {
            return "ae.trade.redefining.findorderreceiptinfo";
        }
    }

    public class AliexpressTradeSellerOrderDecryptRequest : QimenCloudRequest<AliexpressTradeSellerOrderDecryptResponse>
    {
        public override string GetApiName()
        {
            return "ae.trade.seller.order.decrypt";
        }
    }

    public class AliexpressUgcProductVideoUploadRequest : QimenCloudRequest<AliexpressUgcProductVideoUploadResponse>
    {
        public override string GetApiName()
        {
            return "ae.ugc.product.video.upload";
        }
    }

    public class CainiaoGlobalLogisticsCarrierQuerylistRequest : QimenCloudRequest<CainiaoGlobalLogisticsCarrierQuerylistResponse>
    {
        public override string GetApiName()
        {
            return "cainiao.global.logistics.carrier.querylist";
        }
    }

    public class GetLogisticsFeeRequest
    {
        public string GetApiName()
        {
            return "get.logistics.fee";
        }

        public string ShopIdentity { get; set; }
    }

    public class LogisticsGetprintinfosByteOssRequest : QimenCloudRequest<LogisticsGetprintinfosByteOssResponse>
    {
        public override string GetApiName()
        {
            return "logistics.getprintinfos.byte.oss";
        }
    }

    public class PhotobankUploadimageByteforsdkRequest
    {
        public string GetApiName()
        {
            return "photobank.uploadimage.byteforsdk";
        }

        public string ApiName { get; set; }

        public string ShopIdentity { get; set; }
    }

}
