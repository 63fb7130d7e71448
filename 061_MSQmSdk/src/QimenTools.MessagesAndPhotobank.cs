/*
 * Wraps AliExpress message, size-template, photo-bank and product-posting requests, one method per
 * endpoint, on the shared QimenTools partial class. Each method first stamps the request with this
 * instance's shop identity. It then either passes the request to the inherited Execute<T> or, when
 * IsQiMen is false, posts it as JSON to one of three base-class URL templates (MsgUrl, ProductUrl
 * or ImageUrl), chosen by API family. On that direct path the raw reply is deserialized into an
 * endpoint-specific model, converted by a matching mapping class into the same response type
 * Execute returns, and kept as text on Body. Five methods have no IsQiMen branch and always use
 * Execute, and no method here catches exceptions.
 */
using System;
using System.Xml.XPath;
using System.Xml.Serialization;
using QimenCloud.Api;
using System.Dynamic;
using System.IO.Compression;
using Newtonsoft.Json;
using MS.Qm.SDK;
namespace MS.Qm.Sdk
{
    public partial class QimenTools : QimenToolsBase
    {
        
        /// <summary>
        /// One of the five methods with no IsQiMen branch: it always dispatches through Execute,
        /// using the three-argument form the lookup methods below share.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMemberUicquerytbnickResponse MemberUicquerytbnick(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressMemberUicquerytbnickRequest para)
        {
            // Overwrites any Id the caller set with this instance's _shopIdentity, as every method
            // in this file does before dispatch, so the shop a call acts for comes from the
            // instance rather than from the request.
            para.Id = _shopIdentity;
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMemberUicquerytbnickResponse>(para, true, true);
        }

        /// <summary>
        /// Sends a message. It is the only method in the message group that passes explicit
        /// trailing arguments to HttpPost on the direct path.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoAddmsgResponse MessageVersiontwoAddmsg(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressMessageVersiontwoAddmsgRequest para)
        {
            para.Id = _shopIdentity;
            // IsQiMen picks the transport. True goes through the inherited Execute<T>; false
            // builds a direct HTTP POST. Both branches return the same response type, so callers
            // do not need to know which one ran.
            if(IsQiMen)
            {
            // Passes only two arguments, relying on Execute's defaults or overload for the rest,
            // whereas the neighbouring message calls pass three.
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoAddmsgResponse>(para, true);
            }
            else
            {
            // The request's API name is formatted into the shared message URL template, so one
            // template serves every message endpoint in this file and the template decides where
            // the name lands.
            var url = string.Format(QimenToolsBase.MsgUrl,para.GetApiName());
                // Passes null, 1 and 30 as trailing HttpPost arguments where the other message
                // calls use the three-argument form. Copy this on purpose if another send-style
                // method is added.
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 1, 30);
                // The reply text is parsed into the endpoint-specific model and then mapped to the
                // response type. Malformed JSON makes Newtonsoft throw here, and the exception
                // reaches the caller unhandled.
                var qmRes = MessageVersiontwoAddmsgbyidMapping.MappingTo(JsonConvert.DeserializeObject<MessageVersiontwoAddmsgbyidModel>(result));
                // Body is set after mapping, so the returned object carries the original reply
                // text alongside the fields the mapping class filled from the model.
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Reads message detail records. On the direct path it uses the same MsgUrl template as the
        /// other message calls.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoQuerymsgdetaillistResponse MessageVersiontwoQuerymsgdetaillist(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressMessageVersiontwoQuerymsgdetaillistRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            // Most lookups in this file pass true as the third Execute argument, while the update
            // calls pass false. Match the neighbouring method of the same kind when adding one.
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoQuerymsgdetaillistResponse>(para, true, true);
            }
            else
            {
            var url = string.Format(QimenToolsBase.MsgUrl,para.GetApiName());
                // Uses the three-argument HttpPost form, unlike MessageVersiontwoAddmsg above.
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                var qmRes = QuerymsgdetaillistbyidMapping.MappingTo(JsonConvert.DeserializeObject<QuerymsgdetaillistbyidModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Same shape as MessageVersiontwoQuerymsgdetaillist, but with its own request, response
        /// and model types, so the two detail-list endpoints cannot be swapped for one another.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistnewResponse MessageQuerymsgdetaillistnew(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressMessageQuerymsgdetaillistnewRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistnewResponse>(para, true, true);
            }
            else
            {
             var url = string.Format(QimenToolsBase.MsgUrl,para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                // Calls MappingNewTo rather than MappingTo, the only mapping call in this file
                // with that name. A rename on the mapping class has to be mirrored here.
                var qmRes = QuerymsgdetaillistbyidNewMapping.MappingNewTo(JsonConvert.DeserializeObject<QuerymsgdetaillistbyidNewModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Lists message relations. The IsQiMen branch and the direct POST follow the same pattern
        /// as the detail-list methods.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoQuerymsgrelationlistResponse MessageVersiontwoQuerymsgrelationlist(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressMessageVersiontwoQuerymsgrelationlistRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoQuerymsgrelationlistResponse>(para, true, true);
            }
            else
            {
             var url = string.Format(QimenToolsBase.MsgUrl,para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                // The relation-list reply has its own model and mapper; a change in the reply's
                // JSON shape has to be reflected in QuerymsgrelationlistModel for the mapped
                // fields to fill.
                var qmRes = QuerymsgrelationlistMapping.MappingTo(JsonConvert.DeserializeObject<QuerymsgrelationlistModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Marks messages as processed. Like the other two update methods below, it passes false as
        /// the third Execute argument.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoUpdatemsgprocessedResponse MessageVersiontwoUpdatemsgprocessed(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressMessageVersiontwoUpdatemsgprocessedRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoUpdatemsgprocessedResponse>(para, true, false);
            }
            else
            {
             var url = string.Format(QimenToolsBase.MsgUrl,para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                // Maps through UpdatemsgprocessedMapping; Body still receives the raw text, so a
                // caller can inspect the reply even when the mapped fields are sparse.
                var qmRes = UpdatemsgprocessedMapping.MappingTo(JsonConvert.DeserializeObject<UpdatemsgprocessedModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Updates a message's rank. Its branches are identical in form to
        /// MessageVersiontwoUpdatemsgprocessed except for the types involved.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoUpdatemsgrankResponse MessageVersiontwoUpdatemsgrank(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressMessageVersiontwoUpdatemsgrankRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoUpdatemsgrankResponse>(para, true, false);
            }
            else
            {
             var url = string.Format(QimenToolsBase.MsgUrl,para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                var qmRes = UpdatemsgrankMapping.MappingTo(JsonConvert.DeserializeObject<UpdatemsgrankModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Marks messages as read, using the update-style (para, true, false) Execute call and the
        /// MsgUrl template.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoUpdatemsgreadResponse MessageVersiontwoUpdatemsgread(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressMessageVersiontwoUpdatemsgreadRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoUpdatemsgreadResponse>(para, true, false);
            }
            else
            {
             var url = string.Format(QimenToolsBase.MsgUrl,para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                var qmRes = UpdatemsgreadMapping.MappingTo(JsonConvert.DeserializeObject<UpdatemsgreadModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// No IsQiMen branch: this and the next method always use the two-argument Execute,
        /// whatever the transport setting.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferCopysizetemplateResponse OfferCopysizetemplate(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressOfferCopysizetemplateRequest para)
        {
            para.Id = _shopIdentity;
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferCopysizetemplateResponse>(para, true);
        }

        /// <summary>
        /// Also Execute-only; a direct-HTTP path for it would need its own model and mapping class
        /// like the branching methods.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferGetcanusedproductbysizetemplateidResponse OfferGetcanusedproductbysizetemplateid(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressOfferGetcanusedproductbysizetemplateidRequest para)
        {
            para.Id = _shopIdentity;
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferGetcanusedproductbysizetemplateidResponse>(para, true);
        }

        /// <summary>
        /// Looks up size templates by category. The IsQiMen path uses the three-argument Execute
        /// form shared by the lookups.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferGetsizetemplatesbycategoryidResponse OfferGetsizetemplatesbycategoryid(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressOfferGetsizetemplatesbycategoryidRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressOfferGetsizetemplatesbycategoryidResponse>(para, true, true);
            }
            else
            {
             // Size templates belong to the product family, so the direct call formats ProductUrl
             // rather than MsgUrl. Choosing the wrong template would send the request to a
             // different base URL.
             var url = string.Format(QimenToolsBase.ProductUrl,para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                var qmRes = GetsizetemplatesbycategoryidMapping.MappingTo(JsonConvert.DeserializeObject<GetsizetemplatesbycategoryidModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Deletes unused photo-bank photos. Like every photo-bank method here, its direct path
        /// formats ImageUrl.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankDelunusephotoResponse PhotobankDelunusephoto(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPhotobankDelunusephotoRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankDelunusephotoResponse>(para, true, false);
            }
            else
            {
             // ImageUrl is used by all six photo-bank methods in this file, with the API name
             // filling the template.
             var url = string.Format(QimenToolsBase.ImageUrl, para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                var qmRes = PhotobankDelunusephotobyidMapping.MappingTo(JsonConvert.DeserializeObject<PhotobankDelunusephotobyidModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Reads photo-bank information using the lookup-style (para, true, true) Execute call.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankGetphotobankinfoResponse PhotobankGetphotobankinfo(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPhotobankGetphotobankinfoRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankGetphotobankinfoResponse>(para, true, true);
            }
            else
            {
             var url = string.Format(QimenToolsBase.ImageUrl, para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                var qmRes = PhotobankGetphotobankinfobyidMapping.MappingTo(JsonConvert.DeserializeObject<PhotobankGetphotobankinfobyidModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Lists photo-bank groups. The direct path deserializes into PhotobankListgroupbyidModel
        /// before mapping.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListgroupResponse PhotobankListgroup(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPhotobankListgroupRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListgroupResponse>(para, true, true);
            }
            else
            {
             var url = string.Format(QimenToolsBase.ImageUrl, para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                var qmRes = PhotobankListgroupbyidMapping.MappingTo(JsonConvert.DeserializeObject<PhotobankListgroupbyidModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Paged image listing. Although it is a lookup, it passes false as the third Execute
        /// argument, unlike the other photo-bank lookups.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListimagepaginatioResponse PhotobankListimagepaginatio(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPhotobankListimagepaginatioRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListimagepaginatioResponse>(para, true, false);
            }
            else
            {
             var url = string.Format(QimenToolsBase.ImageUrl, para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                var qmRes = PhotobankListimagepaginatiobyidMapping.MappingTo(JsonConvert.DeserializeObject<PhotobankListimagepaginatiobyidModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Queries photo-bank images with the same three-argument lookup pattern as
        /// PhotobankGetphotobankinfo.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankQueryphotobankimagResponse PhotobankQueryphotobankimag(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPhotobankQueryphotobankimagRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankQueryphotobankimagResponse>(para, true, true);
            }
            else
            {
             var url = string.Format(QimenToolsBase.ImageUrl, para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                var qmRes = PhotobankQueryphotobankimagbyidMapping.MappingTo(JsonConvert.DeserializeObject<PhotobankQueryphotobankimagbyidModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Uploads an image. It is the only photo-bank method that passes a fourth Execute
        /// argument, 0, matching the product edit methods below.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankUploadimageforsdkResponse PhotobankUploadimageforsdk(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPhotobankUploadimageforsdkRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankUploadimageforsdkResponse>(para, true, false, 0);
            }
            else
            {
                var url = string.Format(QimenToolsBase.ImageUrl, para.GetApiName());
                // Passes null, 3 and 60 as trailing HttpPost arguments, the largest such values in
                // this file, while the other photo-bank calls use the three-argument form.
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para),null,3,60);
                // Deserializes into PhotobankUploadimageforsdkModel, whose name lacks the "byid"
                // of its mapping class. The model and mapper still have to agree on shape for the
                // mapped fields to fill.
                var qmRes = PhotobankUploadimageforsdkbyidMapping.MappingTo(JsonConvert.DeserializeObject<PhotobankUploadimageforsdkModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Marked Obsolete with a message saying category forecast is not supported yet, so callers
        /// get a build warning. The body still sends the request through Execute.
        /// </summary>
        [Obsolete("暂不支持 类目预测")]
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductCategoryforecastResponse PostproductCategoryforecast(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPostproductCategoryforecastRequest para)
        {
            para.Id = _shopIdentity;
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductCategoryforecastResponse>(para, true);
        }

        /// <summary>
        /// Execute-only, with the two-argument form and no direct-HTTP branch.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductClaimtaobaoproductsapiResponse PostproductClaimtaobaoproductsapi(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPostproductClaimtaobaoproductsapiRequest para)
        {
            para.Id = _shopIdentity;
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductClaimtaobaoproductsapiResponse>(para, true);
        }

        /// <summary>
        /// Creates a product group. It is the only branching product method that calls Execute with
        /// two arguments.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductCreateproductgroupResponse PostproductCreateproductgroup(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPostproductCreateproductgroupRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductCreateproductgroupResponse>(para, true);
            }
            else
            {
                // Formats ProductUrl and uses the three-argument HttpPost form, unlike the edit
                // methods that follow.
                var url = string.Format(QimenToolsBase.ProductUrl, para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para));
                var qmRes = CreateproductgroupMapping.MappingTo(JsonConvert.DeserializeObject<CreateproductgroupModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// First of six product edit methods that share one call pattern on each path.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditaeproductResponse PostproductEditaeproduct(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPostproductEditaeproductRequest para)
        {
            para.Id = _shopIdentity;
            
            if(IsQiMen)
            {
            // All six edit methods pass (para, true, false, 0) to Execute and (null, 0, 30) to
            // HttpPost. Keep these pairs consistent across the group when changing one of them.
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditaeproductResponse>(para, true, false, 0);
            }
            else
            {
                var url = string.Format(QimenToolsBase.ProductUrl, para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 0, 30);
                // The reply is mapped through PostproductEditaeproductMapping; malformed reply
                // text throws from Newtonsoft before Body is set.
                var qmRes = PostproductEditaeproductMapping.MappingTo(JsonConvert.DeserializeObject<PostproductEditaeproductModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Edits a multi-language product, following the same Execute and HttpPost argument pattern
        /// as PostproductEditaeproduct.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditmultilanguageproductResponse PostproductEditmultilanguageproduct(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPostproductEditmultilanguageproductRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditmultilanguageproductResponse>(para, true, false, 0);
            }
            else
            {
                var url = string.Format(QimenToolsBase.ProductUrl, para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 0, 30);
                var qmRes = PostproductEditmultilanguageproductMapping.MappingTo(JsonConvert.DeserializeObject<PostproductEditmultilanguageproductModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Edits stock for several SKUs. Apart from its model and mapper, it is identical in form
        /// to the other edit methods.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditmutilpleskustocksResponse PostproductEditmutilpleskustocks(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPostproductEditmutilpleskustocksRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditmutilpleskustocksResponse>(para, true, false, 0);
            }
            else
            {
             var url = string.Format(QimenToolsBase.ProductUrl, para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 0, 30);
                // EditmutilpleskustocksModel must match the reply's JSON shape, since the mapped
                // response is built from it rather than from the raw text.
                var qmRes = EditmutilpleskustocksMapping.MappingTo(JsonConvert.DeserializeObject<EditmutilpleskustocksModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Edits product category attributes using the shared edit-method argument pattern on both
        /// transports.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditproductcategoryattributResponse PostproductEditproductcategoryattribut(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPostproductEditproductcategoryattributRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditproductcategoryattributResponse>(para, true, false, 0);
            }
            else
            {
             var url = string.Format(QimenToolsBase.ProductUrl, para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 0, 30);
                var qmRes = EditproductcategoryattributMapping.MappingTo(JsonConvert.DeserializeObject<EditproductcategoryattributModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Edits a product's category, attribute and SKU data. The direct path maps through a
        /// "byid" mapping class like the photo-bank calls.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditproductcidattidskuResponse PostproductEditproductcidattidsku(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPostproductEditproductcidattidskuRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditproductcidattidskuResponse>(para, true, false, 0);
            }
            else
            {
             var url = string.Format(QimenToolsBase.ProductUrl, para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 0, 30);
                var qmRes = PostproductEditproductcidattidskubyidMapping.MappingTo(JsonConvert.DeserializeObject<PostproductEditproductcidattidskubyidModel>(result));
                qmRes.Body = result;
                return qmRes;
            }
        }

        /// <summary>
        /// Edits simple product fields, the last of the six edit methods that use (null, 0, 30) for
        /// HttpPost.
        /// </summary>
        public QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditsimpleproductfiledResponse PostproductEditsimpleproductfiled(QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPostproductEditsimpleproductfiledRequest para)
        {
            para.Id = _shopIdentity;
            if(IsQiMen)
            {
            return this.Execute<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductEditsimpleproductfiledResponse>(para, true, false, 0);
            }
            else
            {
             var url = string.Format(QimenToolsBase.ProductUrl, para.GetApiName());
                var result = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(para), null, 0, 30);
                var qmRes = PostproductEditsimpleproductfiledbyidMapping.MappingTo(JsonConvert.DeserializeObject<PostproductEditsimpleproductfiledbyidModel>(result));
                qmRes.Body = result;
                // Returning the mapped object rather than the raw model keeps the result type
                // identical to what the Execute branch returns.
                return qmRes;
            }
        }
    }
}
