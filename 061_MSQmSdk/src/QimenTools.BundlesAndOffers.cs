/*
 * Wraps seller calls for bundles, offers, drafts, order cancellation, logistics, printing, images,
 * freight fees, video and disputes. Each call first writes the shop identity held by the class
 * onto the request. Most methods follow one pattern. When IsQiMen is true, the request goes
 * through the base class's Execute. Otherwise it is serialized to JSON and posted with
 * HttpHelper.HttpPost to a URL made by putting the request's API name into ProductUrl, OrderUrl or
 * LogisticsUrl; the reply is read into an intermediate model and turned into the response type by
 * a matching Mapping class. The print, image and freight-fee methods skip that branch, post with
 * HttpBytePost and read the reply bytes as UTF-8 text.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
using QimenCloud.Api.sceneqimen.Request;
using MS.Qm.SDK;
using Request = QimenCloud.Api.scene6h9hgk3463.Request;

namespace MS.Qm.Sdk
{
    public partial class QimenTools : QimenToolsBase
    {
        #region 商品创建

        /// <summary>
        /// This method is the template most methods here repeat, changing only the request, model,
        /// mapping and URL base. The request object is changed in place, so a caller that reuses it
        /// afterwards will find Id replaced by this instance's shop identity.
        /// </summary>
        public AliexpressOfferInitialnewbundleResponse OfferInitialnewbundle(AliexpressOfferInitialnewbundleRequest para)
        {
            // Set before the branch so that both the Execute path and the HTTP path carry the same
            // shop identity, whatever Id the caller had put on the request.
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                // The Execute path returns an already typed response with no model or mapping
                // step. Every Execute call here passes the same trailing true, false and 0.
                var result = Execute<AliexpressOfferInitialnewbundleResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                // GetApiName fills the {0} slot of ProductUrl, so the endpoint path follows the
                // request type. The arguments null, 3 and 30 passed to HttpPost next are shared by
                // most product calls, while the order, publish, edit and video calls pass 0 in
                // place of 3.
                var url = string.Format(ProductUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                // The reply is first read into an intermediate model, and the Mapping class builds
                // the response object the caller receives from that model.
                var model = JsonConvert.DeserializeObject<OfferInitialnewbundleModel>(repJson);
                var result = OfferInitialnewbundleMapping.MappingTo(model);
                // Body keeps the unparsed JSON next to the mapped fields, so a caller can still
                // read whatever the reply held.
                result.Body = repJson;
                return result;
            }
        }

        /// <summary>
        /// Same pattern as OfferInitialnewbundle. On the HTTP path it uses OfferQuerybundleModel
        /// and OfferQuerybundleMapping.
        /// </summary>
        public AliexpressOfferQuerybundleResponse OfferQuerybundle(AliexpressOfferQuerybundleRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressOfferQuerybundleResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(ProductUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var model = JsonConvert.DeserializeObject<OfferQuerybundleModel>(repJson);
                var result = OfferQuerybundleMapping.MappingTo(model);
                result.Body = repJson;
                return result;
            }
        }
        /// <summary>
        /// Creating a bundle follows the same two-path pattern through ProductUrl.
        /// </summary>
        public AliexpressOfferCreatebundleResponse OfferCreatebundle(AliexpressOfferCreatebundleRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressOfferCreatebundleResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(ProductUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var model = JsonConvert.DeserializeObject<OfferCreatebundleModel>(repJson);
                var result = OfferCreatebundleMapping.MappingTo(model);
                result.Body = repJson;
                return result;
            }
        }
        /// <summary>
        /// Deleting a bundle follows the same two-path pattern. As with every method here, the shop
        /// identity is forced onto the request first.
        /// </summary>
        public AliexpressOfferDeletebundleResponse OfferDeletebundle(AliexpressOfferDeletebundleRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressOfferDeletebundleResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(ProductUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var model = JsonConvert.DeserializeObject<OfferDeletebundleModel>(repJson);
                var result = OfferDeletebundleMapping.MappingTo(model);
                result.Body = repJson;
                return result;
            }
        }
        /// <summary>
        /// Editing a bundle keeps the product settings: ProductUrl, with 3 and 30 in the last two
        /// HttpPost arguments.
        /// </summary>
        public AliexpressOfferEditbundleResponse OfferEditbundle(AliexpressOfferEditbundleRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressOfferEditbundleResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(ProductUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var model = JsonConvert.DeserializeObject<OfferEditbundleModel>(repJson);
                var result = OfferEditbundleMapping.MappingTo(model);
                result.Body = repJson;
                return result;
            }
        }

        /// <summary>
        /// Looks up a single bundle through the same pattern; the reply is mapped by
        /// OfferFindbundlebyidMapping.
        /// </summary>
        public AliexpressOfferFindbundlebyidResponse OfferFindbundlebyid(AliexpressOfferFindbundlebyidRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressOfferFindbundlebyidResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(ProductUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var model = JsonConvert.DeserializeObject<OfferFindbundlebyidModel>(repJson);
                var result = OfferFindbundlebyidMapping.MappingTo(model);
                result.Body = repJson;
                return result;
            }
        }

        /// <summary>
        /// The order cancellation calls build their URL from OrderUrl instead of ProductUrl. They
        /// also pass 0 instead of 3 as the fourth HttpPost argument.
        /// </summary>
        public AliexpressSellerOrderAcceptcancelResponse SellerOrderAcceptcancel(AliexpressSellerOrderAcceptcancelRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressSellerOrderAcceptcancelResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(OrderUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 0, 30);
                var model = JsonConvert.DeserializeObject<SellerOrderAcceptcancelModel>(repJson);
                // MappingAgree is one of two mapping methods on SellerOrderAcceptcancelMapping.
                // The refuse call below uses the other one, MappingRefuse.
                var result = SellerOrderAcceptcancelMapping.MappingAgree(model);
                result.Body = repJson;
                return result;
            }
        }
        /// <summary>
        /// Mirror of SellerOrderAcceptcancel, with its own request, response and model types but
        /// the same URL base and HttpPost arguments.
        /// </summary>
        public AliexpressSellerOrderRefusecancelResponse SellerOrderRefusecancel(AliexpressSellerOrderRefusecancelRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressSellerOrderRefusecancelResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(OrderUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 0, 30);
                var model = JsonConvert.DeserializeObject<SellerOrderRefusecancelModel>(repJson);
                // The refuse path reuses the accept mapping class through MappingRefuse, so a
                // change to SellerOrderAcceptcancelMapping can affect both cancellation responses.
                var result = SellerOrderAcceptcancelMapping.MappingRefuse(model);
                result.Body = repJson;
                return result;
            }
        }
        /// <summary>
        /// Fetches one draft product through ProductUrl, mapped by OfferDraftproductGetMapping.
        /// </summary>
        public AliexpressOfferDraftproductGetResponse OfferDraftproductGet(AliexpressOfferDraftproductGetRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressOfferDraftproductGetResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(ProductUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var model = JsonConvert.DeserializeObject<OfferDraftproductGetModel>(repJson);
                var result = OfferDraftproductGetMapping.MappingTo(model);
                result.Body = repJson;
                return result;
            }
        }

        /// <summary>
        /// Plural form of the draft lookup. It has its own model and mapping, and the same URL base
        /// and arguments.
        /// </summary>
        public AliexpressOfferDraftproductsGetResponse OfferDraftproductsGet(AliexpressOfferDraftproductsGetRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressOfferDraftproductsGetResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(ProductUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var model = JsonConvert.DeserializeObject<OfferDraftproductsGetModel>(repJson);
                var result = OfferDraftproductsGetMapping.MappingTo(model);
                result.Body = repJson;
                return result;
            }
        }
        /// <summary>
        /// The merchant profile call is also formatted into ProductUrl, like the offer calls around
        /// it.
        /// </summary>
        public AliexpressMerchantProfileGetResponse MerchantProfileGet(AliexpressMerchantProfileGetRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressMerchantProfileGetResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(ProductUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var model = JsonConvert.DeserializeObject<MerchantProfileGetModel>(repJson);
                var result = MerchantProfileGetMapping.MappingTo(model);
                result.Body = repJson;
                return result;
            }
        }

        #endregion

        #region 产品发布

            /// <summary>
            /// Publishing goes to ProductUrl but passes 0 in the fourth HttpPost position, as the
            /// order calls do.
            /// </summary>
            public AliexpressOfferProductPostResponse OfferProductPost(AliexpressOfferProductPostRequest para)
            {
                para.Id = _shopIdentity;

                if (IsQiMen)
                {
                    var result = Execute<AliexpressOfferProductPostResponse>(para, true, false, (int)0);
                    return result;
                }
                else
                {
                    var url = string.Format(ProductUrl, para.GetApiName());
                    var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 0, 30);
                    var model = JsonConvert.DeserializeObject<OfferProductPostModel>(repJson);
                    var result = OfferProductPostMapping.MappingTo(model);
                    result.Body = repJson;
                    return result;
                }
            }
            /// <summary>
            /// Editing a published product uses the same settings as OfferProductPost: ProductUrl,
            /// 0 and 30.
            /// </summary>
            public AliexpressOfferProductEditResponse OfferProductEdit(AliexpressOfferProductEditRequest para)
            {
                para.Id = _shopIdentity;

                if (IsQiMen)
                {
                    var result = Execute<AliexpressOfferProductEditResponse>(para, true, false, (int)0);
                    return result;
                }
                else
                {
                    var url = string.Format(ProductUrl, para.GetApiName());
                    var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 0, 30);
                    var model = JsonConvert.DeserializeObject<OfferProductEditModel>(repJson);
                    var result = OfferProductEditMapping.MappingTo(model);
                    result.Body = repJson;
                    return result;
                }
            }

        #endregion

        #region 产品管理

        /// <summary>
        /// Resolves a product group through ProductUrl, mapped by
        /// RedefiningQueryproductgroupidbyproductMapping.
        /// </summary>
        public AliexpressRedefiningQueryproductgroupidbyproductResponse RedefiningQueryproductgroupidbyproduct(AliexpressRedefiningQueryproductgroupidbyproductRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressRedefiningQueryproductgroupidbyproductResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(ProductUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var model = JsonConvert.DeserializeObject<RedefiningQueryproductgroupidbyproductModel>(repJson);
                var result = RedefiningQueryproductgroupidbyproductMapping.MappingTo(model);
                result.Body = repJson;
                return result;
            }
        }

        /// <summary>
        /// General product query following the template, with OfferProductQueryModel on the HTTP
        /// path.
        /// </summary>
        public AliexpressOfferProductQueryResponse OfferProductQuery(AliexpressOfferProductQueryRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressOfferProductQueryResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(ProductUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var model = JsonConvert.DeserializeObject<OfferProductQueryModel>(repJson);
                var result = OfferProductQueryMapping.MappingTo(model);
                result.Body = repJson;
                return result;
            }
        }

        /// <summary>
        /// The method name FindaeProductStatusbyid is shorter than its request and response type
        /// names. The model and mapping types follow the method name.
        /// </summary>
        public AliexpressPostproductRedefiningFindaeproductstatusbyidResponse FindaeProductStatusbyid(AliexpressPostproductRedefiningFindaeproductstatusbyidRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressPostproductRedefiningFindaeproductstatusbyidResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(ProductUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var model = JsonConvert.DeserializeObject<FindaeProductStatusbyidModel>(repJson);
                var result = FindaeProductStatusbyidMapping.MappingTo(model);
                result.Body = repJson;
                return result;
            }
        }

        #endregion

        #region 物流信息


        /// <summary>
        /// This is the only call here whose URL is built from LogisticsUrl; it otherwise follows
        /// the template with 3 and 30.
        /// </summary>
        public AliexpressLogisticsGetwlmailingaddresssnapshotdtoResponse LogisticsGetwlmailingaddresssnapshotdto(AliexpressLogisticsGetwlmailingaddresssnapshotdtoRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressLogisticsGetwlmailingaddresssnapshotdtoResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(LogisticsUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                var model = JsonConvert.DeserializeObject<LogisticsGetwlmailingaddresssnapshotdtoModel>(repJson);
                var result = LogisticsGetwlmailingaddresssnapshotdtoMapping.MappingTo(model);
                result.Body = repJson;
                return result;
            }
        }

        #endregion

        #region 采购单

            #region 查询采购单订单信息
            /// <summary>
            /// Reads order receipt details through OrderUrl, keeping 3 in the fourth HttpPost
            /// position, unlike the cancellation calls.
            /// </summary>
            public AliexpressTradeRedefiningFindorderreceiptinfoResponse TradeRedefiningFindorderreceiptinfo(AliexpressTradeRedefiningFindorderreceiptinfoRequest para)
            {
                para.Id = _shopIdentity;

                if (IsQiMen)
                {
                    var result = Execute<AliexpressTradeRedefiningFindorderreceiptinfoResponse>(para, true, false, (int)0);
                    return result;
                }
                else
                {
                    var url = string.Format(OrderUrl, para.GetApiName());
                    var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                    var model = JsonConvert.DeserializeObject<TradeRedefiningFindorderreceiptinfoModel>(repJson);
                    var result = TradeRedefiningFindorderreceiptinfoMapping.MappingTo(model);
                    result.Body = repJson;
                    return result;
                }
            }

            #endregion

            #region 查询采购单详情页

            /// <summary>
            /// Same branching as the rest, but the HTTP path has no intermediate model.
            /// </summary>
            public AliexpressTradeSellerOrderDecryptResponse TradeSellerOrderDecrypt(AliexpressTradeSellerOrderDecryptRequest para)
            {
                para.Id = _shopIdentity;

                if (IsQiMen)
                {
                    var result = Execute<AliexpressTradeSellerOrderDecryptResponse>(para, true, false, (int)0);
                    return result;
                }
                else
                {
                    var url = string.Format(OrderUrl, para.GetApiName());
                    var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                    // The reply goes straight into AliexpressTradeSellerOrderDecryptResponse with
                    // no mapping step. The raw JSON must therefore already use that type's
                    // property names for any fields to be filled.
                    var result = JsonConvert.DeserializeObject<AliexpressTradeSellerOrderDecryptResponse>(repJson);
                    result.Body = repJson;
                    return result;
                }
            }

            #endregion

        #endregion

        #region 物流报文

            #region 获取物流报文

                /// <summary>
                /// There is no IsQiMen branch here. The request always goes by HttpBytePost to
                /// LableUrlNew, with the fixed action name LogisticsGetprintinfosByte in the {0}
                /// slot.
                /// </summary>
                public byte[] LogisticsGetprintinfosByte(AliexpressLogisticsGetprintinfosRequest para)
                {
                    para.Id = _shopIdentity;
                    var url = string.Format(LableUrlNew, "LogisticsGetprintinfosByte");
                    var data = HttpHelper.HttpBytePost(_userInfo, url, JsonConvert.SerializeObject(para));
                    // The reply bytes are UTF-8 text holding Base64, and decoding that text gives
                    // the label bytes returned. For example, a reply reading SGk= becomes the two
                    // bytes 0x48 0x69. If the text is not valid Base64, Convert.FromBase64String
                    // throws FormatException.
                    return Convert.FromBase64String(Encoding.UTF8.GetString(data));
                }

                /// <summary>
                /// Uses the same endpoint family as LogisticsGetprintinfosByte, but the reply text
                /// is JSON for an array of PrintData, not Base64. The response object is created
                /// here, not deserialized, and its Body is not set.
                /// </summary>
                public LogisticsGetprintinfosByteOssResponse LogisticsGetprintinfosByteOss(Request.LogisticsGetprintinfosByteOssRequest para)
                {
                    var result = new LogisticsGetprintinfosByteOssResponse();
                    para.Id = _shopIdentity;
                    var url = string.Format(LableUrlNew, "LogisticsGetprintinfosByteOss");
                    var data = HttpHelper.HttpBytePost(_userInfo, url, JsonConvert.SerializeObject(para));
                    var strLable = Encoding.UTF8.GetString(data);
                    // The reply must be a JSON array, because it is deserialized as PrintData[]
                    // and stored directly on printData.
                    result.printData = JsonConvert.DeserializeObject<LogisticsGetprintinfosByteOssResponse.PrintData[]>(strLable);
                    return result;
                }
            #endregion

        #endregion

        #region 图片上传
            /// <summary>
            /// The image calls set ShopIdentity and ApiName instead of Id. No IsQiMen branch
            /// applies, and the reply is deserialized straight into the custom response.
            /// </summary>
            public PhotobankUploadimageforsdkCustomResponse PhotobankUploadimageByteforsdk(Request.PhotobankUploadimageByteforsdkRequest para)
            {
                para.ShopIdentity = _shopIdentity;
                // Both upload methods post to the same action name, so the ApiName placed in the
                // JSON body is the only request field that differs between a permanent and a
                // temporary upload.
                para.ApiName = Request.ApiType.PhotobankUploadimageByteforsdkRequest;
                var url = string.Format(LableUrlNew, "PhotobankUploadimageByteforsdk", null, 3, 60);
                var data = HttpHelper.HttpBytePost(_userInfo, url, JsonConvert.SerializeObject(para));
                var strLable = Encoding.UTF8.GetString(data);
                var repResult = JsonConvert.DeserializeObject<PhotobankUploadimageforsdkCustomResponse>(strLable);
                repResult.Body = strLable;
                return repResult;
            }

            /// <summary>
            /// Temporary-image counterpart of PhotobankUploadimageByteforsdk. It takes the same
            /// request type but sets a different ApiName and reads the reply as
            /// ImageUploadtempimageforsdkbyidCustomResponse.
            /// </summary>
            public ImageUploadtempimageforsdkbyidCustomResponse PhotobankUploadimageTempByteforsdk(Request.PhotobankUploadimageByteforsdkRequest para)
            {
                para.ShopIdentity = _shopIdentity;
                para.ApiName = Request.ApiType.ImageUploadtempimageforsdkbyidRequest;
                var url = string.Format(LableUrlNew, "PhotobankUploadimageByteforsdk", null, 3, 60);
                var data = HttpHelper.HttpBytePost(_userInfo, url, JsonConvert.SerializeObject(para));
                var strLable = Encoding.UTF8.GetString(data);
                var repResult = JsonConvert.DeserializeObject<ImageUploadtempimageforsdkbyidCustomResponse>(strLable);
                // As in the permanent upload, Body holds the decoded reply text that the typed
                // response was built from.
                repResult.Body = strLable;
                return repResult;
            }
        #endregion

        #region 运费模板费用
            /// <summary>
            /// The freight-fee lookup does not use the LableUrlNew or ProductUrl settings; its URL
            /// is fixed in the code.
            /// </summary>
            public GetLogisticsFeeResponse GetLogisticsFee(Request.GetLogisticsFeeRequest para)
            {
                para.ShopIdentity = _shopIdentity;
                var url = string.Format("http://img.shopservice.example/Logistics/{0}", "GetLogisticsFee");
                var data = HttpHelper.HttpBytePost(_userInfo, url, JsonConvert.SerializeObject(para));
                // The reply is decoded as UTF-8 and deserialized in one step. Unlike the image
                // calls, no Body is kept on the result.
                var repResult = JsonConvert.DeserializeObject<GetLogisticsFeeResponse>(Encoding.UTF8.GetString(data));
                return repResult;
            }
        #endregion

        #region 视频上传
        /// <summary>
        /// The video upload uses the two-path pattern but builds its URL from OrderUrl and passes 0
        /// in the fourth HttpPost position.
        /// </summary>
        public AliexpressUgcProductVideoUploadResponse UgcProductVideoUpload(AliexpressUgcProductVideoUploadRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressUgcProductVideoUploadResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(OrderUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 0, 30);
                var model = JsonConvert.DeserializeObject<UgcProductVideoUploadModel>(repJson);
                var result = UgcProductVideoUploadMapping.MappingTo(model);
                result.Body = repJson;
                return result;
            }
        }
        #endregion

        #region 查询纠纷商品列表

        /// <summary>
        /// Lists products under dispute through ProductUrl.
        /// </summary>
        public AliexpressMerchantRedefiningQuerydsrddisputeproResponse Querydsrddisputeproductlist(AliexpressMerchantRedefiningQuerydsrddisputeproRequest para)
        {
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                var result = Execute<AliexpressMerchantRedefiningQuerydsrddisputeproResponse>(para, true, false, (int)0);
                return result;
            }
            else
            {
                var url = string.Format(ProductUrl, para.GetApiName());
                var repJson = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 3, 30);
                // The intermediate model here is named Querydsrddisputeproduct, without the Model
                // suffix the other methods use. It is mapped by QuerydsrddisputeproductMapping.
                var model = JsonConvert.DeserializeObject<Querydsrddisputeproduct>(repJson);
                var result = QuerydsrddisputeproductMapping.MappingTo(model);
                result.Body = repJson;
                return result;
            }
        }

        #endregion

    }
}
