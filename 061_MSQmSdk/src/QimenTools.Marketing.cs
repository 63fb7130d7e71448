/*
 * Wraps AliExpress marketing, data-analysis and merchant-remark calls as methods on the partial
 * QimenTools class, and every method has the same shape. Each one stamps the request with the
 * instance's _shopIdentity. When IsQiMen is true it hands the request to Execute; otherwise it
 * posts the request's JSON to a URL built from a template (OtherUrl, or OrderUrl for the three
 * remark methods) and the request's API name. On that second path the reply text is read into an
 * operation-specific model and converted by a matching Mapping class into the response type. The
 * raw reply text is also kept in the response's Body. The only state shared across calls is
 * _shopIdentity, IsQiMen, _userInfo and the two URL templates.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
using MS.Qm.SDK;

namespace MS.Qm.Sdk
{
    public partial class QimenTools : QimenToolsBase
    {
        #region 速卖通.流量分析服务.查看指定商品被浏览商品每日详细信息
        /// <summary>
        /// 查看指定商品被浏览商品每日详细信息
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressDataQueryproductviewedinfoeverydaybyidResponse DataQueryproductviewedinfoeverydaybyid(AliexpressDataQueryproductviewedinfoeverydaybyidRequest para)
        {
            // This is assigned before the branch, so both paths see the same shop identity. Any Id
            // the caller set on the request is replaced, so a caller cannot aim this method at
            // another shop.
            para.Id = _shopIdentity;
            // IsQiMen is read on every call, so changing it on the instance redirects every later
            // call in this class. Neither path falls back to the other when it fails.
            if (IsQiMen)
            {
                // The QiMen path returns Execute's result as it is, so its Body is whatever
                // Execute leaves there, not the raw text assigned on the other path.
                return Execute(para, true);
            }
            else
            {
                // string.Format puts the API name into the template's {0} slot, so a template of
                // the form "base/{0}" gives "base/" followed by that name. A null template throws
                // ArgumentNullException, and a template that uses {1} or higher throws
                // FormatException because only one argument is passed.
                string url = string.Format(OtherUrl, para.GetApiName());
                // The request is serialized with Newtonsoft's default settings after Id was
                // stamped. The posted JSON therefore carries the shop identity whenever Id is a
                // serialized member.
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // Newtonsoft ignores unknown members and leaves missing ones at their defaults, so
                // a reply of a different shape yields a partly empty model rather than an error.
                // Text that is not valid JSON makes JsonConvert throw, and nothing here catches
                // that exception.
                var model = JsonConvert.DeserializeObject<DataQueryproductviewedinfoeverydaybyidModel>(perJson);
                // MappingTo turns the transport model into the same response type that the QiMen
                // path returns, so callers need not know which path ran.
                var re = DataQueryproductviewedinfoeverydaybyidMapping.MappingTo(model);
                // Body is written after the mapping, so it overwrites anything MappingTo put there
                // and holds the exact reply text. Callers can read fields from it that the model
                // does not declare.
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.商品数据服务.查询指定时间范围内所属商品信息
        /// <summary>
        /// 查询指定时间范围内所属商品信息
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressDataQueryproductbusinessinfResponse DataQueryproductbusinessinf(AliexpressDataQueryproductbusinessinfRequest para)
        {
            // Only Id is forced here; the time range and any other filters go out exactly as the
            // caller set them on the request.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                // This shares OtherUrl with the other data query and every marketing method, so
                // changing that template moves all of them at once.
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // This model and the mapping on the next line must agree. A reply field added to
                // one but not the other reaches callers only through Body.
                var model = JsonConvert.DeserializeObject<DataRedeQueryproductbusinessinfModel>(perJson);
                var re = DataRedeQueryproductbusinessinfMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.商品调价.限时限量折扣商品调价
        /// <summary>
        /// 限时限量折扣商品调价及改期
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingAdjustlimiteddiscountpromendtResponse MarketingAdjustlimiteddiscountpromendt(AliexpressMarketingAdjustlimiteddiscountpromendtRequest para)
        {
            // Price and end-date changes go out under the instance's shop identity. The promotion
            // and product identifiers stay as the caller set them.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OtherUrl, para.GetApiName());
                // This write uses the same post call as the queries, and the method keeps no
                // record of earlier sends, so calling it again posts the adjustment again.
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var model = JsonConvert.DeserializeObject<AdjustlimiteddiscountpromendtModel>(perJson);
                var re = AdjustlimiteddiscountpromendtMapping.MappingTo(model);
                // To check whether the adjustment succeeded, a caller reads the mapped response,
                // or this raw text for fields the model drops.
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.商品调价.限时限量折扣商品调库存
        /// <summary>
        /// 限时限量折扣商品调库存
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingBatchlimiteddiscountpromstockResponse MarketingBatchlimiteddiscountpromstock(AliexpressMarketingBatchlimiteddiscountpromstockRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                // Stock changes take the QiMen route through Execute with the same true argument
                // as every other method here, so whatever that flag does applies alike across this
                // class.
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var model = JsonConvert.DeserializeObject<BatchlimiteddiscountpromstockModel>(perJson);
                // If the reply is the JSON literal null, the model is null, and the outcome then
                // depends on how this mapping's MappingTo treats a null argument.
                var re = BatchlimiteddiscountpromstockMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.限时限量折扣.官方商品编辑
        /// <summary>
        /// 官方商品编辑
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingDiscountpromotioneditResponse MarketingDiscountpromotionedit(AliexpressMarketingDiscountpromotioneditRequest para)
        {
            // The official product edit is stamped and routed exactly like the discount calls, and
            // it goes through OtherUrl on the direct path.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // JsonConvert fills this model by member name, so a renamed reply field leaves the
                // matching model member at its default without any error.
                var model = JsonConvert.DeserializeObject<MarketingLimitdiscountpromotioneditbyidModel>(perJson);
                var re = MarketingLimitdiscountpromotioneditbyidMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.卖家优惠券活动查询
        /// <summary>
        /// 卖家优惠券活动查询
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingFindsellercouponactivityResponse MarketingFindsellercouponactivity(AliexpressMarketingFindsellercouponactivityRequest para)
        {
            // The coupon lookup is stamped like the rest. Any paging or filter values travel only
            // inside the request object, because this method adds none of its own.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // Coupon fields the model does not declare are left out of the mapped response,
                // and only Body keeps them.
                var model = JsonConvert.DeserializeObject<MarketingFindsellercouponactivitybyidModel>(perJson);
                var re = MarketingFindsellercouponactivitybyidMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.限时限量折扣.按条件查询报名活动
        /// <summary>
        /// 按条件查询报名活动
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingGetactlistResponse MarketingGetactlist(AliexpressMarketingGetactlistRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                // The request's GetApiName fills the URL, so the request type alone decides which
                // remote operation is called; the C# method name plays no part.
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var model = JsonConvert.DeserializeObject<MarketingGetactlistbyidModel>(perJson);
                var re = MarketingGetactlistbyidMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.限时限量折扣.创建活动
        /// <summary>
        /// 创建活动
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingLimitdiscountpromotionCreateResponse MarketingLimitdiscountpromotionCreate(AliexpressMarketingLimitdiscountpromotionCreateRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // Creating an activity is not guarded here against repeats. Each call serializes
                // and posts afresh with no check for an earlier identical request, so retries
                // after an exception are the caller's choice to make.
                var model = JsonConvert.DeserializeObject<LimitdiscountpromotionCreateModel>(perJson);
                var re = LimitdiscountpromotionCreateMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.限时限量折扣.删除活动商品
        /// <summary>
        /// 删除活动商品
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingLimitdiscountpromotiondelResponse MarketingLimitdiscountpromotiondel(AliexpressMarketingLimitdiscountpromotiondelRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                // Over QiMen this method adds nothing but the Id stamp. Which products to remove
                // comes entirely from the request contents that the caller fills in.
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var model = JsonConvert.DeserializeObject<LimitdiscountpromotiondelModel>(perJson);
                var re = LimitdiscountpromotiondelMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.限时限量折扣.编辑活动
        /// <summary>
        /// 编辑活动
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingLimitdiscountpromotioneditResponse MarketingLimitdiscountpromotionedit(AliexpressMarketingLimitdiscountpromotioneditRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var model = JsonConvert.DeserializeObject<LimitdiscountpromotioneditModel>(perJson);
                // The edit reply goes through its own model and mapping; to expose a new
                // edit-result field, change both of them.
                var re = LimitdiscountpromotioneditMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.限时限量折扣.查询商品报名活动信息
        /// <summary>
        /// 查询商品报名活动信息
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingLimiteddiscountpromotionResponse MarketingLimiteddiscountpromotion(AliexpressMarketingLimiteddiscountpromotionRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var model = JsonConvert.DeserializeObject<MarketingLimiteddiscountpromotionModel>(perJson);
                // The mapping's name carries a by-id suffix that the model's name lacks, yet both
                // must describe the same reply shape for fields to come through.
                var re = MarketingLimiteddiscountpromotionbyidMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.活动列表查询
        /// <summary>
        /// 活动列表查询
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingPromotionlistResponse MarketingPromotionList(AliexpressMarketingPromotionlistRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var model = JsonConvert.DeserializeObject<PromotionListModel>(perJson);
                var re = PromotionListMapping.MappingTo(model);
                // The mapped list and the raw text in Body are both kept, so a long promotion list
                // is held twice in memory while the response lives.
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.查询商品是否报名限时限量折扣[废弃]
        /// <summary>
        /// 查询商品是否报名限时限量折扣[废弃]
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        [Obsolete("已废弃")]
        public AliexpressMarketingQueryproductlistreResponse MarketingQueryproductlistre(AliexpressMarketingQueryproductlistreRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                // Obsolete without the error flag only makes callers compile with a warning.
                // Stamping and routing run exactly as in the other methods.
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var model = JsonConvert.DeserializeObject<QueryproductlistreModel>(perJson);
                var re = QueryproductlistreMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.限时限量折扣.查询限时限量活动信息(废弃，新接口使用新发布配额活动管理的MarketingQueryplatformpromotion接口)
        /// <summary>
        /// 查询限时限量活动信息(废弃，新接口使用新发布配额活动管理的MarketingQueryplatformpromotion接口)
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        [Obsolete("已废弃")]
        public AliexpressMarketingQuerypromotionlistResponse MarketingQuerypromotionlist(AliexpressMarketingQuerypromotionlistRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                // As with the other obsolete method, the attribute changes nothing at run time;
                // only the compile-time warning steers callers away.
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var model = JsonConvert.DeserializeObject<QuerypromotionlistModel>(perJson);
                var re = QuerypromotionlistMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.商品调价.限时限量折扣-重设平台活动库存量
        /// <summary>
        /// 限时限量折扣-重设平台活动库存量
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingResetplatformpromotionstockResponse MarketingResetplatformpromotionstock(AliexpressMarketingResetplatformpromotionstockRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                // Resetting platform stock posts through OtherUrl like the discount stock change
                // above, even though it is a separate API name.
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var model = JsonConvert.DeserializeObject<MarketingResetplatformpromotionstockbyidModel>(perJson);
                var re = MarketingResetplatformpromotionstockbyidMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.限时限量折扣.重新上架折扣商品
        /// <summary>
        /// 重新上架折扣商品
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingRestocklimiteddiscountproductResponse MarketingRestocklimiteddiscountproduct(AliexpressMarketingRestocklimiteddiscountproductRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                // Restocking a discounted product goes over the QiMen path with the same Id stamp;
                // any product identifiers must already be on the request.
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var model = JsonConvert.DeserializeObject<MarketingRestocklimiteddiscountproductbyidModel>(perJson);
                var re = MarketingRestocklimiteddiscountproductbyidMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.限时限量折扣.修改参加折扣
        /// <summary>
        /// 修改参加折扣
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingUpdatelimiteddiscoResponse MarketingUpdatelimiteddisco(AliexpressMarketingUpdatelimiteddiscoRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // The discount update reply maps through UpdatelimiteddiscoMapping, and Body keeps
                // the unmapped text for anything that mapping leaves out.
                var model = JsonConvert.DeserializeObject<UpdatelimiteddiscoModel>(perJson);
                var re = UpdatelimiteddiscoMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.全店铺活动商品查询
        /// <summary>
        /// 全店铺活动商品查询
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingStorepromotionProductsQueryResponse MarketingStorepromotionProductsQuery(AliexpressMarketingStorepromotionProductsQueryRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                // The store-wide product query builds its URL the same way, so the endpoint
                // differs from the neighbouring list call only by the API name.
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var model = JsonConvert.DeserializeObject<MarketingStorepromotionProductsQueryModel>(perJson);
                var re = MarketingStorepromotionProductsQueryMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.全店铺打折活动列表
        /// <summary>
        /// 全店铺打折活动列表
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingStorepromotionsListResponse MarketingStorepromotionsList(AliexpressMarketingStorepromotionsListRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // The list of store-wide discount activities is deserialized in one piece; paging,
                // if any, is carried only by what the caller sets on the request.
                var model = JsonConvert.DeserializeObject<MarketingStorepromotionsListModel>(perJson);
                var re = MarketingStorepromotionsListMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.全店铺打折.商品参加的全店铺打折活动查询
        /// <summary>
        /// 商品参加的全店铺打折活动查询
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMarketingStorepromotionsQuerybyproducResponse MarketingStorepromotionsQuerybyproduc(AliexpressMarketingStorepromotionsQuerybyproducRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OtherUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // The by-product query relies on the caller's request to name the product, since
                // this method forces nothing but Id.
                var model = JsonConvert.DeserializeObject<MarketingStorepromotionsQuerybyproducModel>(perJson);
                var re = MarketingStorepromotionsQuerybyproducMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.商品备忘录.查询订单备忘录
        /// <summary>
        /// 查询订单备忘录
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMerchantQueryremarkResponse MerchantQueryremark(AliexpressMerchantQueryremarkRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                // The remark operations build their URL from OrderUrl, unlike every method above,
                // so reconfiguring endpoints means changing both templates.
                string url = string.Format(OrderUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var model = JsonConvert.DeserializeObject<MerchantQueryremarkbyidModel>(perJson);
                var re = MerchantQueryremarkbyidMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.商品备忘录.查询备忘录列表
        /// <summary>
        /// 查询备忘录列表
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMerchantQueryremarksResponse MerchantQueryremarks(AliexpressMerchantQueryremarksRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                // This also uses OrderUrl, so the three remark methods should stay on the same
                // template when any one of them changes.
                string url = string.Format(OrderUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var model = JsonConvert.DeserializeObject<MerchantQueryremarksbyidModel>(perJson);
                var re = MerchantQueryremarksbyidMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion

        #region 速卖通.商品备忘录.保存商品备忘录
        /// <summary>
        /// 保存商品备忘录
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressMerchantSaveremarkResponse MerchantSaveremark(AliexpressMerchantSaveremarkRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true);
            }
            else
            {
                string url = string.Format(OrderUrl, para.GetApiName());
                string perJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var model = JsonConvert.DeserializeObject<MerchantSaveremarkbyidModel>(perJson);
                // The save response comes from MerchantSaveremarkbyidbyidMapping, used here under
                // that exact name, and Body again carries the raw reply for anything it leaves
                // out.
                var re = MerchantSaveremarkbyidbyidMapping.MappingTo(model);
                re.Body = perJson;
                return re;
            }
        }
        #endregion
    }
}
