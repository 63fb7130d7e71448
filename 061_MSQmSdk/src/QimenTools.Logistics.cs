/*
 * Wraps each AliExpress issue, logistics and member API call in one typed method on QimenTools,
 * and each method can reach the API by two routes. Every method first overwrites the request's Id
 * with _shopIdentity. When IsQiMen is set, it hands the request to the shared Execute<T> helper.
 * Otherwise it fills one of the URL templates with the request's API name, posts the request as
 * JSON through HttpHelper with _userInfo, reads the reply into an intermediate model and converts
 * it with a Mapping class into the same response type, keeping the raw reply in Body. Three
 * methods skip the branch and always go through Execute.
 */
using Newtonsoft.Json;
using MS.Qm.SDK;
using MS.Qm.Sdk.ErrorMessage;

namespace MS.Qm.Sdk
{
    public partial class QimenTools : QimenToolsBase
    {
        #region issue
        /// <summary>
        /// 投诉纠纷申诉上传图片
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueImageUploadResponse IssueImageUpload(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressIssueImageUploadRequest para)
        {
            // Replaces any Id the caller set, so the request always carries this instance's shop
            // identity. This runs before the branch, so both routes send it.
            para.Id = _shopIdentity;
            // IsQiMen picks the route. Both branches must return the same QimenCloud response
            // type, which is why the direct branch converts its own model back into that type.
            if (IsQiMen)
            {
                // The flags and trailing 0 passed to Execute differ between methods: true,false,0
                // for the three issue calls and false,true for most logistics queries. Their
                // effect is decided inside Execute, so keep the same combination when copying a
                // method.
                return Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueImageUploadResponse>(para, true, false, 0);
            }
            else
            {
                // ImageUrl is a format template whose {0} placeholder receives the request's API
                // name, giving one endpoint per API. This image upload is the only call here that
                // uses it.
                var url = string.Format(ImageUrl, para.GetApiName());

                // The whole request, including the Id set above, is serialized with JsonConvert
                // and posted. The trailing 1 here differs from the 3 that most calls pass; what it
                // changes is decided by HttpHelper.HttpPost.
                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 1);
                // The reply text is first read into IssueImageUploadbyidModel.
                // IssueImageUploadbyidMapping then copies it into the QimenCloud response type, so
                // callers get one type from both routes.
                var body = IssueImageUploadbyidMapping.MappingTo(JsonConvert.DeserializeObject<IssueImageUploadbyidModel>(post));
                // Body keeps the unparsed reply text next to the mapped fields, so anything the
                // mapping does not copy is still there for the caller.
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 纠纷同意协议
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueSolutionAgreeResponse IssueSolutionAgree(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressIssueSolutionAgreeRequest para)
        {
            // Same shop-identity stamping as the other methods; the caller's Id has no effect.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                // Uses the same true,false,0 arguments as the other two issue calls.
                return Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueSolutionAgreeResponse>(para, true, false, 0);
            }
            else
            {
                // OtherUrl is the template for the two issue-solution calls only, this one and
                // IssueSolutionSave; the API name fills its {0} slot.
                var url = string.Format(OtherUrl, para.GetApiName());

                // Passes 3 as the trailing argument, unlike IssueImageUpload, which passes 1, and
                // IssueSolutionSave, which leaves it out.
                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // IssueSolutionAgreeModel is the direct endpoint's reply shape. A field added to
                // the response type reaches callers on this route only if both the model and
                // IssueSolutionAgreeMapping carry it.
                var body = IssueSolutionAgreeMapping.MappingTo(JsonConvert.DeserializeObject<IssueSolutionAgreeModel>(post));
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 纠纷协商
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueSolutionSaveResponse IssueSolutionSave(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressIssueSolutionSaveRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
            // Same Execute arguments as IssueSolutionAgree; only the request and response types
            // change.
            return Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressIssueSolutionSaveResponse>(para, true, false, 0);
            }
            else
            {
                var url = string.Format(OtherUrl, para.GetApiName());

                // No trailing number is passed here, so HttpPost's default for that parameter
                // applies instead of the 3 that IssueSolutionAgree passes.
                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null);
                // Converted through IssueSolutionSaveMapping. Body is filled afterwards, so the
                // mapping does not need to copy the raw text.
                var body = IssueSolutionSaveMapping.MappingTo(JsonConvert.DeserializeObject<IssueSolutionSaveModel>(post));
                body.Body = post;
                return body;
            }
        }
        #endregion

        #region logistics 物流相关

        /// <summary>
        /// 创建仓库发货单
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsCreatewarehouseorderResponse LogisticsCreatewarehouseorder(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsCreatewarehouseorderRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                // Both branches pass the response through GetErrorMessage from
                // MS.Qm.Sdk.ErrorMessage, so callers get the same processing whichever route ran.
                return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsCreatewarehouseorderResponse>(para, false, false, 0).GetErrorMessage();
            }
            else
            {
                // LogisticsUrl is the template most logistics calls share; the API name reported
                // by the request is formatted into its {0} slot.
                var url = string.Format(LogisticsUrl, para.GetApiName());

                // Called with only three arguments, so HttpPost's defaults apply to the remaining
                // parameters, as with the two shipment calls that also create records.
                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                // The reply is read into CreatewareHouseorderModel, spelled as it stands, and
                // converted by LogisticsCreatewarehouseorderMapping.
                var body = LogisticsCreatewarehouseorderMapping.MappingTo(JsonConvert.DeserializeObject<CreatewareHouseorderModel>(post));
                body.Body = post;
                // GetErrorMessage is applied after Body is set, so it receives the response with
                // the raw reply already attached.
                return body.GetErrorMessage();
            }
        }


        /// <summary>
        /// 物流增值服务，保险费和商品价格的预估
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressLogisticsValueaddedInsuranceEstimateResponse LogisticsValueaddedInsuranceEstimate(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressLogisticsValueaddedInsuranceEstimateRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                // Uses the same false,false,0 arguments as LogisticsCreatewarehouseorder, but
                // returns the result as it is, without GetErrorMessage.
                return Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressLogisticsValueaddedInsuranceEstimateResponse>(para, false, false, 0);
            }
            else
            {
                var url = string.Format(LogisticsUrl, para.GetApiName());

                // Posted with HttpPost's defaults for the trailing parameters, like the create
                // call above, rather than the 3 used by the query methods below.
                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                // LogisticsValueaddedInsuranceEstimateModel is converted by the mapping of the
                // same stem. Both must change together when the response type gains fields.
                var body = LogisticsValueaddedInsuranceEstimateMapping.MappingTo(JsonConvert.DeserializeObject<LogisticsValueaddedInsuranceEstimateModel>(post));
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 批量获取PDF文件格式的物流面单
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetpdfsbycloudprintResponse LogisticsGetpdfsbycloudprint(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsGetpdfsbycloudprintRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                // Execute gets two flags only here, false,true, so any further parameters take
                // their defaults. Most read-only logistics calls below use the same pair.
                return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetpdfsbycloudprintResponse>(para, false, true);
            }
            else
            {
                // LableUrl, as spelled, serves the label and print calls: this one,
                // CategoryQualificationsList, LogisticsGetfieldinfoforprint, LogisticsGetprintinfo
                // and LogisticsGetprintinfos.
                var url = string.Format(LableUrl, para.GetApiName());

                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // The PDF reply goes through GetpdfsbycloudprintModel and its mapping. The raw
                // text is kept in Body, which the caller can use if the mapping leaves out parts
                // of the payload.
                var body = GetpdfsbycloudprintMapping.MappingTo(JsonConvert.DeserializeObject<GetpdfsbycloudprintModel>(post));
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 卖家拿到类目认领资质列表
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressCategoryQualificationsListResponse CategoryQualificationsList(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressCategoryQualificationsListRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                // Same Execute arguments as the label calls, and the direct branch also posts to
                // LableUrl, even though this is a category call.
                return Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressCategoryQualificationsListResponse>(para, false, true);
            }
            else
            {
                var url = string.Format(LableUrl, para.GetApiName());

                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // Unlike the other direct branches, the reply is deserialized straight into the
                // QimenCloud response type with no intermediate model or Mapping class. The direct
                // endpoint's JSON property names must therefore match what that type expects.
                var body = JsonConvert.DeserializeObject<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressCategoryQualificationsListResponse>(post);
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 根据物流订单id查询物流订单详情（速卖通物流重构）
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse LogisticsQuerylogisticsorderdetail(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsQuerylogisticsorderdetailRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                // Read-only query, so it uses the shared false,true pair.
                return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse>(para, false, true);
            }
            else
            {
                var url = string.Format(LogisticsUrl, para.GetApiName());

                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // QuerylogisticsorderdetailModel is converted by
                // LogisticsQuerylogisticsorderdetaildMapping, named as it stands. For a new
                // response field to be filled on this route, both need it.
                var body = LogisticsQuerylogisticsorderdetaildMapping.MappingTo(JsonConvert.DeserializeObject<QuerylogisticsorderdetailModel>(post));
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 查询物流发货信息
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerysellershipmentinfoResponse LogisticsQuerysellershipmentinfo(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsQuerysellershipmentinfoRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerysellershipmentinfoResponse>(para, false, true);
            }
            else
            {
                var url = string.Format(LogisticsUrl, para.GetApiName());

                // Posted to LogisticsUrl with the trailing 3 used by the other queries.
                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // LogisticsQuerysellershipmentinfoModel is the direct reply shape; its mapping
                // produces the QimenCloud response type.
                var body = LogisticsQuerysellershipmentinfoMapping.MappingTo(JsonConvert.DeserializeObject<LogisticsQuerysellershipmentinfoModel>(post));
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 获取物流打印需要的字段列表及其内容
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetfieldinfoforprintResponse LogisticsGetfieldinfoforprint(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsGetfieldinfoforprintRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetfieldinfoforprintResponse>(para, false, true);
            }
            else
            {
                // A print-field query, so it goes to LableUrl rather than LogisticsUrl.
                var url = string.Format(LableUrl, para.GetApiName());

                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // Converted through LogisticsGetfieldinfoforprintMapping before Body receives the
                // raw reply.
                var body = LogisticsGetfieldinfoforprintMapping.MappingTo(JsonConvert.DeserializeObject<LogisticsGetfieldinfoforprintModel>(post));
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 获取物流订单关联的地址
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetlogisticsselleraddressesResponse LogisticsGetlogisticsselleraddresses(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsGetlogisticsselleraddressesRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetlogisticsselleraddressesResponse>(para, false, true);
            }
            else
            {
                var url = string.Format(LogisticsUrl, para.GetApiName());

                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // The model and mapping carry a 'byid' suffix that the method name does not; they
                // are still the pair this call uses.
                var body = LogisticsGetlogisticsselleraddressesbyidMapping.MappingTo(JsonConvert.DeserializeObject<LogisticsGetlogisticsselleraddressesbyidModel>(post));
                body.Body = post;
                return body;
            }
        }


        /// <summary>
        /// 获取下一级地址列表
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetnextleveladdressdataResponse LogisticsGetnextleveladdressdata(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsGetnextleveladdressdataRequest para)
        {
            // Stamped like the others, even though this method has only one route.
            para.Id = _shopIdentity;

            // There is no IsQiMen check, so this call goes through Execute even when the direct
            // route is selected. It has no direct URL, model or mapping.
            return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetnextleveladdressdataResponse>(para, false, true);
        }

        /// <summary>
        /// 获取物流订单list
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsinfoResponse LogisticsGetonlinelogisticsinfo(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsGetonlinelogisticsinfoRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsinfoResponse>(para, false, true);
            }
            else
            {
                var url = string.Format(LogisticsUrl, para.GetApiName());

                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // Uses the LogisticsRedefining mapping variant with GetonlinelogisticsinfoModel,
                // the same family LogisticsQuerytrackingresult uses.
                var body = LogisticsRedefiningGetonlinelogisticsinfoMapping.MappingTo(JsonConvert.DeserializeObject<GetonlinelogisticsinfoModel>(post));
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 根据订单Id获取可用的物流服务列表
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsservicelistbyorderidResponse LogisticsGetonlinelogisticsservicelistbyorderid(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsGetonlinelogisticsservicelistbyorderidRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetonlinelogisticsservicelistbyorderidResponse>(para, false, true);
            }
            else
            {
                var url = string.Format(LogisticsUrl, para.GetApiName());

                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // This mapping is called through its MappinigTo method, spelled as it stands, not
                // MappingTo, and renaming one side alone would not compile.
                var body = LogisticsGetonlinelogisticsservicelistbyorderidbyidMapping.MappinigTo(JsonConvert.DeserializeObject<LogisticsGetonlinelogisticsservicelistbyorderidbyidModel>(post));
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 获取物流打印信息（真实物流单号）
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetprintinfoResponse LogisticsGetprintinfo(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsGetprintinfoRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetprintinfoResponse>(para, false, true);
            }
            else
            {
                var url = string.Format(LableUrl, para.GetApiName());

                // Single print-info query on LableUrl; the batch form follows with its own model
                // and mapping.
                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var body = LogisticsGetprintinfoMapping.MappingTo(JsonConvert.DeserializeObject<LogisticsGetprintinfoModel>(post));
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 批量获取物流打印信息
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetprintinfosResponse LogisticsGetprintinfos(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsGetprintinfosRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetprintinfosResponse>(para, false, true);
            }
            else
            {
                var url = string.Format(LableUrl, para.GetApiName());

                // LogisticsGetprintinfosModel is separate from the single-item model, so a change
                // to one print response does not carry over to the other.
                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var body = LogisticsGetprintinfosMapping.MappingTo(JsonConvert.DeserializeObject<LogisticsGetprintinfosModel>(post));
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 获取可用的物流服务列表(速卖通物流重构)
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsListlogisticsserviceResponse LogisticsListlogisticsservice(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsListlogisticsserviceRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsListlogisticsserviceResponse>(para, false, true);
            }
            else
            {
                var url = string.Format(LogisticsUrl, para.GetApiName());

                // Converted by LogisticsListlogisticsservicebyidMapping from the 'byid' model of
                // the same stem.
                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                var body = LogisticsListlogisticsservicebyidMapping.MappingTo(JsonConvert.DeserializeObject<LogisticsListlogisticsservicebyidModel>(post));
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 物流商列表查询
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.scene6h9hgk3463.Response.CainiaoGlobalLogisticsCarrierQuerylistResponse CainiaoGlobalLogisticsCarrierQuerylist(QimenCloud.Api.scene6h9hgk3463.Request.CainiaoGlobalLogisticsCarrierQuerylistRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute<QimenCloud.Api.scene6h9hgk3463.Response.CainiaoGlobalLogisticsCarrierQuerylistResponse>(para, false, true);
            }
            else
            {
                // Although this carrier API comes from a different request family, its direct
                // route posts to the same LogisticsUrl template as the AliExpress logistics calls.
                var url = string.Format(LogisticsUrl, para.GetApiName());

                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // CainiaoGlobalLogisticsCarrierQuerylistModel and its mapping produce the
                // scene6h9hgk3463 response type, not a sceneqimen one.
                var body = CainiaoGlobalLogisticsCarrierQuerylistMapping.MappingTo(JsonConvert.DeserializeObject<CainiaoGlobalLogisticsCarrierQuerylistModel>(post));
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 获取物流跟踪信息(速卖通物流重构)
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerytrackingresultResponse LogisticsQuerytrackingresult(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsQuerytrackingresultRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerytrackingresultResponse>(para, false, true);
            }
            else
            {
                var url = string.Format(LogisticsUrl, para.GetApiName());

                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // Uses the LogisticsRedefining tracking mapping. The result keeps the raw reply in
                // Body like the other direct calls.
                var body = LogisticsRedefiningQuerytrackingresultMapping.MappingTo(JsonConvert.DeserializeObject<LogisticsQuerytrackingresultModel>(post));
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 通过国内物流公司id查询国内物流公司
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQureywlbdomesticlogisticscompanyResponse LogisticsQureywlbdomesticlogisticscompany(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsQureywlbdomesticlogisticscompanyRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQureywlbdomesticlogisticscompanyResponse>(para, false, true);
            }
            else
            {
                var url = string.Format(LogisticsUrl, para.GetApiName());

                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // The 'Qureywlb' spelling is shared by the request, response, model and mapping
                // names, and all four must match for this call to compile.
                var body = LogisticsQureywlbdomesticlogisticscompanybyidMapping.MappingTo(JsonConvert.DeserializeObject<LogisticsQureywlbdomesticlogisticscompanybyidModel>(post));
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 变更物流运单，支持抽象单个子订单
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsSellermodifiedshipmentsupportsubtradeorderResponse LogisticsSellermodifiedshipmentsupportsubtradeorder(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsSellermodifiedshipmentsupportsubtradeorderRequest para)
        {
            para.Id = _shopIdentity;
            
            // Single route through Execute with one flag, false, so Execute's defaults apply to
            // everything else.
            return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsSellermodifiedshipmentsupportsubtradeorderResponse>(para, false);
        }

        /// <summary>
        /// 修改物流发货通知（以国内运单号）
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsSellermodifiedshipmentfortopResponse LogisticsSellermodifiedshipmentfortop(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsSellermodifiedshipmentfortopRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                // Passes false,false, the same pair as the new-shipment call below, but without
                // GetErrorMessage on either branch.
                return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsSellermodifiedshipmentfortopResponse>(para, false, false);
            }
            else
            {
                var url = string.Format(LogisticsUrl, para.GetApiName());

                // Posted with HttpPost's defaults for the trailing parameters, like the other
                // calls that change shipment data.
                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                var body = LogisticsSellermodifiedshipmentfortopbyidMapping.MappingTo(JsonConvert.DeserializeObject<LogisticsSellermodifiedshipmentfortopbyidModel>(post));
                body.Body = post;
                return body;
            }
        }

        /// <summary>
        /// 发货(国内运单)
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsSellershipmentfortopResponse LogisticsSellershipmentfortop(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsSellershipmentfortopRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                // Both branches apply GetErrorMessage, the only call besides
                // LogisticsCreatewarehouseorder that does so.
                return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsSellershipmentfortopResponse>(para, false, false).GetErrorMessage();
            }
            else
            {
                var url = string.Format(LogisticsUrl, para.GetApiName());

                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                // LogisticsSellershipmentfortopbyidModel is mapped before Body is set, and
                // GetErrorMessage then sees the finished response.
                var body = LogisticsSellershipmentfortopbyidMapping.MappingTo(JsonConvert.DeserializeObject<LogisticsSellershipmentfortopbyidModel>(post));
                body.Body = post;
                return body.GetErrorMessage();
            }
        }

        /// <summary>
        /// 发货(物流宝/外部物流/线下物流，支持抽象单个包裹)
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsSellershipmentsupportsubtradeorderResponse LogisticsSellershipmentsupportsubtradeorder(QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsSellershipmentsupportsubtradeorderRequest para)
        {
            para.Id = _shopIdentity;
            
            // No direct route here; like the modify call above, this sub-order shipment always
            // goes through Execute with the single false flag.
            return Execute<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsSellershipmentsupportsubtradeorderResponse>(para, false);
        }

        #endregion

        #region member 会员相关
        /// <summary>
        /// 查询是否店铺等级优先账号
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMemberQueryaccountlevelResponse MemberQueryaccountlevel(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressMemberQueryaccountlevelRequest para)
        {
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                // The true,true,0 combination appears only in this method.
                return Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMemberQueryaccountlevelResponse>(para, true, true, 0);
            }
            else
            {
                // OrderUrl is used only by this member call in this file, with the API name
                // filling its {0} slot.
                var url = string.Format(OrderUrl, para.GetApiName());

                var post = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3);
                // MemberQueryaccountlevelModel is converted by its mapping into the QimenCloud
                // response type, then Body receives the raw reply.
                var body = MemberQueryaccountlevelMapping.MappingTo(JsonConvert.DeserializeObject<MemberQueryaccountlevelModel>(post));
                body.Body = post;
                return body;
            }
        }
        #endregion
    }
}
