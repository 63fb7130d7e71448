/*
 * Wraps a set of AliExpress open-platform calls for one shop, covering messages, product modules,
 * categories, appraisals, car models, evaluations, image upload and issues. Each method first
 * stamps the instance's shop identity onto the request and then takes one of two routes. When
 * IsQiMen is true it hands the request to Execute; otherwise it posts the serialized request to a
 * URL built from one of the class's URL templates and the request's API name, maps the JSON
 * through an intermediate model and attaches the raw text as Body. Three methods only ever call
 * Execute, and the seven car-model methods only ever post directly. The shop identity, user info,
 * IsQiMen flag and URL templates are shared by every method, so one instance serves exactly one
 * shop.
 */
using MS.Qm.SDK;
using MS.Qm.SDK.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    public partial class QimenTools : QimenToolsBase
    {
        /// <summary>
        /// Passes the shop identity, user and test flag straight to the base constructor; the shop
        /// identity given here is what every method below copies into its request.
        /// </summary>
        public QimenTools(string ShopIdentity, UserInfo user, bool forTest = false) : base(ShopIdentity, user, forTest)
        {
        }
        /// <summary>
        /// Chains to the main constructor with a null user, so the later HttpPost calls receive
        /// whatever user info the base class keeps for a null argument.
        /// </summary>
        public QimenTools(string ShopIdentity, bool forTest) : this(ShopIdentity, null, forTest)
        {
        }
        /// <summary>
        /// ae.message.querymsgchannelidbybuyerid
        /// 
        /// 通过买卖家ID获取其沟通频道ID
        /// 
        /// </summary>
        /// <returns>AliexpressMessageQuerymsgchannelidbybuyeridResponse</returns>
        public AliexpressMessageQuerymsgchannelidbybuyeridResponse MessageQuerymsgchannelidbybuyerid(AliexpressMessageQuerymsgchannelidbybuyeridRequest para)
        {
            // Overwrites any Id the caller set, so the request always targets this instance's
            // shop; both routes depend on it because Execute receives para and the direct route
            // serializes para including Id.
            para.Id = _shopIdentity;

            //是否走奇门平台
            if (IsQiMen)
            {
                // The three trailing arguments of Execute differ per endpoint (here true, true, 0;
                // prohibited words, for example, pass true, false, 0), so copy them exactly when
                // adding or changing a call.
                return Execute(para, true, true, 0);
            }
            else
            {
                //走模拟请求
                //来源 request?.GetRequestUrl()
                var url = string.Format(MsgUrl, para.GetApiName());
                // The URL comes from formatting MsgUrl with GetApiName as its single argument; the
                // whole para object, not just its API parameters, is serialized as the body, and
                // the arguments null, 3, 30 are repeated in most direct calls.
                var content = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                // The response is not deserialized into the response type directly: it goes into a
                // model class first and MappingTo produces the response object.
                var mapRes = JsonConvert.DeserializeObject<QuerymsgchannelidbybuyeridModel>(content)
                    .MappingTo();
                // Body is set after mapping, so it holds the server's JSON text exactly as
                // received rather than anything rebuilt from the mapped object.
                mapRes.Body = content;
                return mapRes;
            }

        }



        /// <summary>
        /// ae.message.querymsgdetaillistbybuyerid
        /// 
        /// 通过买卖家ID获取消息详情列表
        /// 
        /// </summary>
        /// <returns>AliexpressMessageQuerymsgdetaillistbybuyeridResponse</returns>
        public AliexpressMessageQuerymsgdetaillistbybuyeridResponse MessageQuerymsgdetaillistbybuyerid(AliexpressMessageQuerymsgdetaillistbybuyeridRequest para)
        {
            // Same two-route pattern as the channel-ID call; only the request, model and response
            // types differ, and the URL template is again MsgUrl.
            para.Id = _shopIdentity;

            //是否走奇门平台
            if (IsQiMen)
            {
                return Execute(para, true, true, 0);
            }
            else
            {
                //走模拟请求
                //来源 request?.GetRequestUrl()
                var url = string.Format(MsgUrl, para.GetApiName());
                // Posted with the same null, 3, 30 arguments as the other message call, using the
                // full serialized request.
                var content = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var mapRes = JsonConvert.DeserializeObject<QuerymsgdetaillistbybuyeridModel>(content)
                    .MappingTo();
                mapRes.Body = content;
                return mapRes;
            }

        }


        /// <summary>
        /// ae.postproduct.finddetailmodulelistbyqurey
        /// 
        /// 根据条件查询商品详情模块列表
        /// 
        /// </summary>
        /// <returns>AliexpressPostproductFinddetailmodulelistbyqureyResponse</returns>
        public AliexpressPostproductFinddetailmodulelistbyqureyResponse PostproductFinddetailmodulelistbyqurey(AliexpressPostproductFinddetailmodulelistbyqureyRequest para)
        {
            // Product-related calls below use ProductUrl instead of MsgUrl, so a change to that
            // template affects every product, category and car-model method in this class.
            para.Id = _shopIdentity;

            //是否走奇门平台
            if (IsQiMen)
            {
                return Execute(para, true, true, 0);
            }
            else
            {
                //走模拟请求
                //来源 request?.GetRequestUrl()
                var url = string.Format(ProductUrl, para.GetApiName());
                // The body is the serialized para including the Id just set, and the reply is
                // mapped through FinddetailmodulelistbyqureyModel.
                var content = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var mapRes = JsonConvert.DeserializeObject<FinddetailmodulelistbyqureyModel>(content)
                    .MappingTo();
                mapRes.Body = content;
                return mapRes;
            }

        }


        /// <summary>
        /// ae.postproduct.findproductprohibitedwords
        /// 
        /// 查询特定分类下的违禁词
        /// 
        /// </summary>
        /// <returns>AliexpressPostproductFindproductprohibitedwordsResponse</returns>
        public AliexpressPostproductFindproductprohibitedwordsResponse PostproductFindproductprohibitedwords(AliexpressPostproductFindproductprohibitedwordsRequest para)
        {
            para.Id = _shopIdentity;

            //是否走奇门平台
            if (IsQiMen)
            {
                // Unlike the module-list call, this one passes false as the third Execute
                // argument.
                return Execute(para, true, false, 0);
            }
            else
            {
                //走模拟请求
                //来源 request?.GetRequestUrl()
                var url = string.Format(ProductUrl, para.GetApiName());
                var content = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                // The prohibited-words reply is mapped through its own model before Body is
                // attached.
                var mapRes = JsonConvert.DeserializeObject<FindproductprohibitedwordsModel>(content)
                    .MappingTo();
                mapRes.Body = content;
                return mapRes;
            }

        }



        /// <summary>
        /// ae.postproduct.querygroupidbyproductid
        /// 
        /// 根据产品Id查询其所属的产品分组Id
        /// 
        /// </summary>
        /// <returns>AliexpressPostproductQuerygroupidbyproductidResponse</returns>
        public AliexpressPostproductQuerygroupidbyproductidResponse PostproductQuerygroupidbyproductid(AliexpressPostproductQuerygroupidbyproductidRequest para)
        {
            // The group-ID lookup has no direct route at all: whatever IsQiMen says, the request
            // is sent through Execute.
            para.Id = _shopIdentity;

            return Execute(para, true, false, 0);
        }



        /// <summary>
        /// ae.appraise.querysellerevaluati
        /// 
        /// 查询卖家评价
        /// 
        /// </summary>
        /// <returns>AliexpressAppraiseQuerysellerevaluatiResponse</returns>
        public AliexpressAppraiseQuerysellerevaluatiResponse AppraiseQuerysellerevaluati(AliexpressAppraiseQuerysellerevaluatiRequest para)
        {
            // Appraisal, evaluation and issue calls use the OtherUrl template on the direct route.
            para.Id = _shopIdentity;

            //是否走奇门平台
            if (IsQiMen)
            {
                return Execute(para, true, true, 0);
            }
            else
            {
                //走模拟请求
                //来源 request?.GetRequestUrl()
                var url = string.Format(OtherUrl, para.GetApiName());
                var content = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                // The seller-evaluation reply uses a model whose name differs from the request
                // name, so match the types by this line rather than by name pattern.
                var mapRes = JsonConvert.DeserializeObject<QuerysellerevaluatibyidModel>(content)
                    .MappingTo();
                mapRes.Body = content;
                return mapRes;
            }

        }



        /// <summary>
        /// ae.appraise.saveSellerFeedback
        /// 
        /// 卖家回评接口
        /// 
        /// </summary>
        /// <returns>AliexpressAppraiseSavesellerfeedbackResponse</returns>
        public AliexpressAppraiseSavesellerfeedbackResponse AppraiseSavesellerfeedback(AliexpressAppraiseSavesellerfeedbackRequest para)
        {
            // Seller feedback follows the same shape, with false as the third Execute argument.
            para.Id = _shopIdentity;

            //是否走奇门平台
            if (IsQiMen)
            {
                return Execute(para, true, false, 0);
            }
            else
            {
                //走模拟请求
                //来源 request?.GetRequestUrl()
                var url = string.Format(OtherUrl, para.GetApiName());
                // This post passes 1 where most others pass 3; keep the value per method when
                // editing.
                var content = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 1, 30);
                var mapRes = JsonConvert.DeserializeObject<AppraiseSavesellerfeedbackModel>(content)
                    .MappingTo();
                mapRes.Body = content;
                return mapRes;
            }

        }



        /// <summary>
        /// ae.category.getchildattributesresultbypost
        /// 
        /// 通过类目ID从类目属性AE-HTTP-API结果集获得类目属性信息。使用该API方法之前，商家需要首先下载全量的结果集，然后根据post请求的类目属性
        /// 
        /// </summary>
        /// <returns>AliexpressCategoryGetchildattributesresultbypostResponse</returns>
        public AliexpressCategoryGetchildattributesresultbypostResponse CategoryGetchildattributesresultbypost(AliexpressCategoryGetchildattributesresultbypostRequest para)
        {
            // Category attribute lookups go through ProductUrl on the direct route even though
            // they are category calls.
            para.Id = _shopIdentity;

            //是否走奇门平台
            if (IsQiMen)
            {
                // Passes false as the third Execute argument, unlike the two category calls that
                // follow.
                return Execute(para, true, false, 0);
            }
            else
            {
                //走模拟请求
                //来源 request?.GetRequestUrl()
                var url = string.Format(ProductUrl, para.GetApiName());
                var content = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var mapRes = JsonConvert.DeserializeObject<CategoryGetchildattributesresultbypostbyidModel>(content)
                    .MappingTo();
                mapRes.Body = content;
                return mapRes;
            }

        }



        /// <summary>
        /// ae.category.getchildrenpostcate
        /// 
        /// 根据类目Id查询其可发布的子类目列表
        /// 
        /// </summary>
        /// <returns>AliexpressCategoryGetchildrenpostcateResponse</returns>
        public AliexpressCategoryGetchildrenpostcateResponse CategoryGetchildrenpostcate(AliexpressCategoryGetchildrenpostcateRequest para)
        {
            // Child-category listing: same routing, with true as the third Execute argument.
            para.Id = _shopIdentity;

            //是否走奇门平台
            if (IsQiMen)
            {
                return Execute(para, true, true, 0);
            }
            else
            {
                //走模拟请求
                //来源 request?.GetRequestUrl()
                var url = string.Format(ProductUrl, para.GetApiName());
                var content = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var mapRes = JsonConvert.DeserializeObject<CategoryGetchildrenpostcatebyidModel>(content)
                    .MappingTo();
                mapRes.Body = content;
                return mapRes;
            }

        }



        /// <summary>
        /// ae.category.getpostcategorybyid
        /// 
        /// 根据类目Id获取可发布的类目信息
        /// 
        /// </summary>
        /// <returns>AliexpressCategoryGetpostcategorybyidResponse</returns>
        public AliexpressCategoryGetpostcategorybyidResponse CategoryGetpostcategorybyid(AliexpressCategoryGetpostcategorybyidRequest para)
        {
            // Category-by-ID lookup follows the identical pattern to the child-category call, with
            // its own mapping model.
            para.Id = _shopIdentity;

            //是否走奇门平台
            if (IsQiMen)
            {
                return Execute(para, true, true, 0);
            }
            else
            {
                //走模拟请求
                //来源 request?.GetRequestUrl()
                var url = string.Format(ProductUrl, para.GetApiName());
                var content = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var mapRes = JsonConvert.DeserializeObject<CategoryGetpostcategorybyidModel>(content)
                    .MappingTo();
                mapRes.Body = content;
                return mapRes;
            }

        }


        /// <summary>
        /// ae.carmodel.getBrand
        /// </summary>
        /// <returns>AliexpressCarmodelGetBrandResponse</returns>
        public AliexpressCarmodelGetBrandResponse CarmodelGetBrand(AliexpressCarmodelGetBrandRequest para)
        {
            // The car-model methods skip the IsQiMen check entirely and always post directly to
            // ProductUrl.
            para.Id = _shopIdentity;

            //走模拟请求
            //来源 request?.GetRequestUrl()
            var url = string.Format(ProductUrl, para.GetApiName());
            // Unlike the mapped calls, the body here is the serialized result of
            // para.GetParameters(), not the whole para object.
            var content = HttpHelper.HttpPost(_userInfo, url, Newtonsoft.Json.JsonConvert.SerializeObject(para.GetParameters()), null, 3, 30);
            // The JSON is deserialized straight into the response type, with no intermediate model
            // and no MappingTo step.
            var jobj = JsonConvert.DeserializeObject<AliexpressCarmodelGetBrandResponse>(content);
            // When the reply carries a Result, its ErrorCode and ErrorMsg are lifted into SubCode
            // and Message so callers can read errors from the same fields as other responses;
            // without a Result those fields keep whatever deserialization gave them.
            if (jobj.Result != null)
            {
                jobj.SubCode = jobj.Result.ErrorCode;
                jobj.Message = jobj.Result.ErrorMsg;
            }
            // Body is attached last, after the error fields are copied, and holds the raw reply
            // text.
            jobj.Body = content;
            return jobj;

        }


        /// <summary>
        /// ae.carmodel.getCountry
        /// </summary>
        /// <returns>AliexpressCarmodelGetCountryResponse</returns>
        public AliexpressCarmodelGetCountryResponse CarmodelGetCountry(AliexpressCarmodelGetCountryRequest para)
        {
            // Country lookup uses the same direct post, parameter serialization and error lifting
            // as the brand lookup.
            para.Id = _shopIdentity;

            //走模拟请求
            //来源 request?.GetRequestUrl()
            var url = string.Format(ProductUrl, para.GetApiName());
            var content = HttpHelper.HttpPost(_userInfo, url, Newtonsoft.Json.JsonConvert.SerializeObject(para.GetParameters()), null, 3, 30);
            var jobj = JsonConvert.DeserializeObject<AliexpressCarmodelGetCountryResponse>(content);
            if (jobj.Result != null)
            {
                jobj.SubCode = jobj.Result.ErrorCode;
                jobj.Message = jobj.Result.ErrorMsg;
            }
            jobj.Body = content;
            return jobj;

        }


        /// <summary>
        /// ae.carmodel.getLinktarget
        /// </summary>
        /// <returns>AliexpressCarmodelGetLinktargetResponse</returns>
        public AliexpressCarmodelGetLinktargetResponse CarmodelGetLinktarget(AliexpressCarmodelGetLinktargetRequest para)
        {
            // Link-target lookup repeats the brand pattern, including copying Result's error
            // fields when Result is present.
            para.Id = _shopIdentity;

            //走模拟请求
            //来源 request?.GetRequestUrl()
            var url = string.Format(ProductUrl, para.GetApiName());
            var content = HttpHelper.HttpPost(_userInfo, url, Newtonsoft.Json.JsonConvert.SerializeObject(para.GetParameters()), null, 3, 30);
            var jobj = JsonConvert.DeserializeObject<AliexpressCarmodelGetLinktargetResponse>(content);
            if (jobj.Result != null)
            {
                jobj.SubCode = jobj.Result.ErrorCode;
                jobj.Message = jobj.Result.ErrorMsg;
            }
            jobj.Body = content;
            return jobj;

        }


        /// <summary>
        /// ae.carmodel.getArticle
        /// </summary>
        /// <returns>AliexpressCarmodelGetArticleResponse</returns>
        public AliexpressCarmodelGetArticleResponse CarmodelGetArticle(AliexpressCarmodelGetArticleRequest para)
        {
            // The article lookup has no Result check, so SubCode and Message come only from
            // deserialization of the reply.
            para.Id = _shopIdentity;

            //走模拟请求
            //来源 request?.GetRequestUrl()
            var url = string.Format(ProductUrl, para.GetApiName());
            var content = HttpHelper.HttpPost(_userInfo, url, Newtonsoft.Json.JsonConvert.SerializeObject(para.GetParameters()), null, 3, 30);
            var jobj = JsonConvert.DeserializeObject<AliexpressCarmodelGetArticleResponse>(content);
            // Only the raw text is attached here; no error fields are copied.
            jobj.Body = content;
            return jobj;

        }


        /// <summary>
        /// ae.carmodel.findbytecids
        /// </summary>
        /// <returns>AliexpressCarmodelFindbytecidsResponse</returns>
        public AliexpressCarmodelFindbytecidsResponse CarmodelFindByTecIds(AliexpressCarmodelFindByTecIdsRequest para)
        {
            // The multi-ID lookup also skips the Result check and just attaches Body to the
            // deserialized response.
            para.Id = _shopIdentity;

            //走模拟请求
            //来源 request?.GetRequestUrl()
            var url = string.Format(ProductUrl, para.GetApiName());
            var content = HttpHelper.HttpPost(_userInfo, url, Newtonsoft.Json.JsonConvert.SerializeObject(para.GetParameters()), null, 3, 30);
            var jobj = JsonConvert.DeserializeObject<AliexpressCarmodelFindbytecidsResponse>(content);
            jobj.Body = content;
            return jobj;

        }


        /// <summary>
        /// ae.carmodel.findbytecid
        /// </summary>
        /// <returns>AliexpressCarmodelFindbytecidResponse</returns>
        public AliexpressCarmodelFindbytecidResponse CarmodelFindByTecId(AliexpressCarmodelFindByTecIdRequest para)
        {
            // The single-ID lookup, unlike the multi-ID one, lifts Result's error code and
            // message.
            para.Id = _shopIdentity;

            //走模拟请求
            //来源 request?.GetRequestUrl()
            var url = string.Format(ProductUrl, para.GetApiName());
            var content = HttpHelper.HttpPost(_userInfo, url, Newtonsoft.Json.JsonConvert.SerializeObject(para.GetParameters()), null, 3, 30);
            var jobj = JsonConvert.DeserializeObject<AliexpressCarmodelFindbytecidResponse>(content);
            if (jobj.Result != null)
            {
                jobj.SubCode = jobj.Result.ErrorCode;
                jobj.Message = jobj.Result.ErrorMsg;
            }
            jobj.Body = content;
            return jobj;

        }


        /// <summary>
        /// ae.carmodel.updateProductCarinfo
        /// </summary>
        /// <returns>AliexpressCarmodelUpdateProductCarinfoResponse</returns>
        public AliexpressCarmodelUpdateProductCarinfoResponse CarmodelUpdateProductCarInfo(AliexpressCarmodelUpdateProductCarInfoRequest para)
        {
            // Updating a product's car info uses the same direct post and parameter serialization
            // as the read calls.
            para.Id = _shopIdentity;

            //走模拟请求
            //来源 request?.GetRequestUrl()
            var url = string.Format(ProductUrl, para.GetApiName());
            var content = HttpHelper.HttpPost(_userInfo, url, Newtonsoft.Json.JsonConvert.SerializeObject(para.GetParameters()), null, 3, 30);
            var jobj = JsonConvert.DeserializeObject<AliexpressCarmodelUpdateProductCarinfoResponse>(content);
            if (jobj.Result != null)
            {
                // The null-conditional accesses sit inside a block that already checked Result, so
                // they behave the same as the plain accesses in the other car-model methods.
                jobj.SubCode = jobj.Result?.ErrorCode;
                jobj.Message = jobj.Result?.ErrorMsg;
            }
            jobj.Body = content;
            return jobj;

        }


        /// <summary>
        /// ae.carmodel.findlistbyproductid
        /// </summary>
        /// <returns>AliexpressCarmodelFindlistbyproductidResponse</returns>
        public AliexpressCarmodelFindlistbyproductidResponse CarmodelFindListByProductId(AliexpressCarmodelFindListByProductIdRequest para)
        {
            // Listing by product ID lifts Result's error fields the same way as brand and country.
            para.Id = _shopIdentity;

            //走模拟请求
            //来源 request?.GetRequestUrl()
            var url = string.Format(ProductUrl, para.GetApiName());
            var content = HttpHelper.HttpPost(_userInfo, url, Newtonsoft.Json.JsonConvert.SerializeObject(para.GetParameters()), null, 3, 30);
            var jobj = JsonConvert.DeserializeObject<AliexpressCarmodelFindlistbyproductidResponse>(content);
            if (jobj.Result != null)
            {
                jobj.SubCode = jobj.Result.ErrorCode;
                jobj.Message = jobj.Result.ErrorMsg;
            }
            jobj.Body = content;
            return jobj;

        }


        /// <summary>
        /// ae.category.sizemodelsrequiredforpostcat
        /// 
        /// 查询类目相关的尺码表模块属性搭配类型
        /// 
        /// </summary>
        /// <returns>AliexpressCategorySizemodelsrequiredforpostcatResponse</returns>
        public AliexpressCategorySizemodelsrequiredforpostcatResponse CategorySizemodelsrequiredforpostcat(AliexpressCategorySizemodelsrequiredforpostcatRequest para)
        {
            para.Id = _shopIdentity;

            // The size-model lookup is another Execute-only call with no direct route.
            return Execute(para, true, false, 0);
        }



        /// <summary>
        /// ae.evaluation.evaluationReply
        /// 
        /// 回复评价
        /// 
        /// </summary>
        /// <returns>AliexpressEvaluationEvaluationReplyResponse</returns>
        public AliexpressEvaluationEvaluationReplyResponse EvaluationEvaluationReply(AliexpressEvaluationEvaluationReplyRequest para)
        {
            para.Id = _shopIdentity;

            // Replying to an evaluation is Execute-only too, so it behaves the same whatever the
            // IsQiMen setting.
            return Execute(para, true, false, 0);
        }



        /// <summary>
        /// ae.evaluation.listorderevaluation.get
        /// 
        /// 根据订单号获取买家回复内容列表
        /// 
        /// </summary>
        /// <returns>AliexpressEvaluationListorderevaluationGetResponse</returns>
        public AliexpressEvaluationListorderevaluationGetResponse EvaluationListorderevaluationGet(AliexpressEvaluationListorderevaluationGetRequest para)
        {
            // The order-evaluation list uses OtherUrl on the direct route.
            para.Id = _shopIdentity;

            //是否走奇门平台
            if (IsQiMen)
            {
                return Execute(para, true, false, 0);
            }
            else
            {
                //走模拟请求
                //来源 request?.GetRequestUrl()
                var url = string.Format(OtherUrl, para.GetApiName());
                // Like seller feedback, this post passes 1 instead of 3.
                var content = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 1, 30);
                // The model type is written with its full namespace, MS.Qm.SDK, to select that
                // class explicitly.
                var mapRes = JsonConvert.DeserializeObject<MS.Qm.SDK.EvaluationListorderevaluationGetModel>(content)
                    .MappingTo();
                mapRes.Body = content;
                return mapRes;
            }

        }



        /// <summary>
        /// ae.image.upload.temp.image.for.sdk
        /// 
        /// 上传图片接口，返回图片url
        /// 
        /// </summary>
        /// <returns>AliexpressImageUploadtempimageforsdkResponse</returns>
        public AliexpressImageUploadtempimageforsdkResponse ImageUploadtempimageforsdk(AliexpressImageUploadtempimageforsdkRequest para)
        {
            // Image upload uses its own ImageUrl template on the direct route.
            para.Id = _shopIdentity;

            //是否走奇门平台
            if (IsQiMen)
            {
                return Execute(para, true, false, 0);
            }
            else
            {
                //走模拟请求
                //来源 request?.GetRequestUrl()
                var url = string.Format(ImageUrl, para.GetApiName());
                // This is the only direct post here whose last argument is 60 instead of 30.
                var content = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 60);
                var mapRes = JsonConvert.DeserializeObject<ImageUploadtempimageforsdkbyidModel>(content)
                    .MappingTo();
                mapRes.Body = content;
                return mapRes;
            }
        }



        /// <summary>
        /// ae.issue.detail.get
        /// 
        /// 查询纠纷详情
        /// 
        /// </summary>
        /// <returns>AliexpressIssueDetailGetResponse</returns>
        public AliexpressIssueDetailGetResponse IssueDetailGet(AliexpressIssueDetailGetRequest para)
        {
            // Issue detail goes through OtherUrl, with true as the third Execute argument.
            para.Id = _shopIdentity;

            //是否走奇门平台
            if (IsQiMen)
            {
                return Execute(para, true, true, 0);
            }
            else
            {
                //走模拟请求
                //来源 request?.GetRequestUrl()
                var url = string.Format(OtherUrl, para.GetApiName());
                var content = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var mapRes = JsonConvert.DeserializeObject<IssueDetailGetbyidModel>(content)
                    .MappingTo();
                mapRes.Body = content;
                return mapRes;
            }

        }



        /// <summary>
        /// ae.issue.issuelist.get
        /// 
        /// 查询纠纷列表
        /// 
        /// </summary>
        /// <returns>AliexpressIssueIssuelistGetResponse</returns>
        public AliexpressIssueIssuelistGetResponse IssueIssuelistGet(AliexpressIssueIssuelistGetRequest para)
        {
            // The issue list mirrors the issue-detail call with its own model type.
            para.Id = _shopIdentity;

            //是否走奇门平台
            if (IsQiMen)
            {
                return Execute(para, true, true, 0);
            }
            else
            {
                //走模拟请求
                //来源 request?.GetRequestUrl()
                var url = string.Format(OtherUrl, para.GetApiName());
                var content = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var mapRes = JsonConvert.DeserializeObject<IssueIssuelistGetModel>(content)
                    .MappingTo();
                mapRes.Body = content;
                // As in every mapped call, the raw reply is attached as Body before returning.
                return mapRes;
            }

        }

    }
}
