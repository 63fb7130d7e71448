/*
 * Exposes one method per remote store API call, covering product editing and queries, order
 * queries, freight templates and daily product statistics. Each method first stamps the instance's
 * shop identity onto the request. When IsQiMen is set, most methods hand the request to the
 * generic Execute. Otherwise they post the serialized request straight to a URL built from a base
 * format and the request's API name, deserialize the reply into an intermediate model, and convert
 * it with a mapping class into the same response type, keeping the raw reply in Body. Five methods
 * always use Execute, and one always posts directly whatever IsQiMen says.
 */
using MS.Qm.SDK;
using Newtonsoft.Json;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
using QimenCloud.Api.sceneqimen.Request;
using QimenCloud.Api.sceneqimen.Response;
using System;
using System.Security.Cryptography;

namespace MS.Qm.Sdk
{
    public partial class QimenTools : QimenToolsBase
    {
        #region 商品管理

        /// <summary>
        /// 全量商品编辑（类目固定，sku定制）
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductEditsingleskupriResponse PostproductEditsingleskupri(AliexpressPostproductEditsingleskupriRequest para)
        {
            // The caller's Id is always overwritten with this instance's shop identity before any
            // branch, so both the Execute path and the direct path send the same identity.
            para.Id = _shopIdentity;
            // When IsQiMen is true, Execute handles the whole call with its default flags and
            // nothing below runs.
            if (IsQiMen)
            {
                return Execute(para);
            }
            #region 直接调用速卖通API
            // The URL is the ProductUrl format with the request's own API name substituted, so
            // each request type selects its endpoint without a per-method address.
            string api = string.Format(ProductUrl, para.GetApiName());
            // Posts the whole request as Json.NET serializes it, including the Id set above. Like
            // the publish and group-setting calls, it passes no trailing arguments, where most
            // direct calls pass null and a number.
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para));
            // The reply is first bound to a model shaped like the direct API's JSON. The mapping
            // class then converts it into the response type that Execute also returns, so callers
            // get one type on either path.
            PostproductRedefiningEditsingleskupricebyidModel model = JsonConvert.DeserializeObject<PostproductRedefiningEditsingleskupricebyidModel>(text);
            AliexpressPostproductEditsingleskupriResponse response = PostproductRedefiningEditsingleskupricebyidMapping.MappingTo(model);
            // Body carries the raw reply text, so fields the mapping does not copy can still be
            // read from it.
            response.Body = text;
            return response;
            #endregion
        }

        /// <summary>
        /// 单SKU库存编辑
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductEditsingleskustockResponse PostproductEditsingleskustock(AliexpressPostproductEditsingleskustockRequest para)
        {
            // The single-SKU stock edit follows the same two-path shape as the full edit above.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para);
            }
            #region 直接调用速卖通API        
            string api = string.Format(ProductUrl, para.GetApiName());
            // This call also uses the default HttpPost arguments, like the full edit.
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para));
            // Deserializes the stock-edit reply into EditsingleskustockModel, which
            // EditsingleskustockMapping turns into the response.
            EditsingleskustockModel model = JsonConvert.DeserializeObject<EditsingleskustockModel>(text);
            AliexpressPostproductEditsingleskustockResponse response = EditsingleskustockMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        /// <summary>
        /// 查询商品详情
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductFindaeproductbyidResponse PostproductFindaeproductbyid(AliexpressPostproductFindaeproductbyidRequest para)
        {
            // Product detail lookup: the same identity stamping, then the same two-path choice.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para);
            }
            #region 直接调用速卖通API        
            string api = string.Format(ProductUrl, para.GetApiName());
            // Passes null and 3 as the last two HttpPost arguments. Most product, freight and
            // statistics calls below use the same pair.
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 3);
            // The detail reply goes through its own model and mapping pair before Body is filled
            // with the unmodified text.
            PostproductFindaeproductbyidModel model = JsonConvert.DeserializeObject<PostproductFindaeproductbyidModel>(text);
            AliexpressPostproductFindaeproductbyidResponse response = PostproductFindaeproductbyidMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        /// <summary>
        /// 查询商品状态
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductFindaeproductstatusbyidResponse PostproductFindaeproductstatusbyid(AliexpressPostproductFindaeproductstatusbyidRequest para)
        {
            // The status query has no direct branch.
            para.Id = _shopIdentity;
            // It always goes through Execute, with both flags true, whether or not IsQiMen is set.
            return Execute(para, true, true);
        }

        /// <summary>
        /// 商品普通查询
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductFindproductinfolistqueryResponse PostproductFindproductinfolistquery(AliexpressPostproductFindproductinfolistqueryRequest para)
        {
            // The list query shares the true/true Execute flags of the status and promise-template
            // queries, but it also has a direct fallback.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                // On the Qimen path, the true/true flags make this call differ from the default
                // Execute used by the edit and listing calls.
                return Execute(para, true, true);
            }

            #region 直接调用速卖通API
            string api = string.Format(ProductUrl, para.GetApiName());
            // The direct path posts with null and 3, the same as the detail query.
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 3);
            PostproductFindproductinfolistqueryModel model = JsonConvert.DeserializeObject<PostproductFindproductinfolistqueryModel>(text);
            AliexpressPostproductFindproductinfolistqueryResponse response = PostproductFindproductinfolistqueryMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        /// <summary>
        /// 查询商品分组
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductGetproductgrouplistResponse PostproductGetproductgrouplist(AliexpressPostproductGetproductgrouplistRequest para)
        {
            // Group listing always uses Execute with default flags, so IsQiMen has no effect here.
            para.Id = _shopIdentity;
            return Execute(para);
        }

        /// <summary>
        /// 获取类目尺码表的阿里编号和主键ID
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductGetsizechartinfobycategoryiResponse PostproductGetsizechartinfobycategoryi(AliexpressPostproductGetsizechartinfobycategoryiRequest para)
        {
            // This method has no IsQiMen check. The size-chart lookup always posts directly to the
            // ProductUrl endpoint, even on an instance set up for the Execute path.
            para.Id = _shopIdentity;
            #region 直接调用速卖通API
            string api = string.Format(ProductUrl, para.GetApiName());
            // The reply is mapped through PostproductGetsizechartinfobycategoryiMapping, and the
            // raw text is kept in Body as in the two-path methods.
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 3);
            PostproductGetsizechartinfobycategoryiModel model = JsonConvert.DeserializeObject<PostproductGetsizechartinfobycategoryiModel>(text);
            AliexpressPostproductGetsizechartinfobycategoryiResponse response = PostproductGetsizechartinfobycategoryiMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        /// <summary>
        /// 查询商品橱窗详情
        /// 暂不支持 卖家橱窗使用详情查询
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        [Obsolete("暂不支持 卖家橱窗使用详情查询")]
        public AliexpressPostproductGetwindowproductsResponse PostproductGetwindowproducts(AliexpressPostproductGetwindowproductsRequest para)
        {
            // The Obsolete attribute makes every compiled call raise a warning. The body still
            // stamps the Id and sends the request through Execute with default flags.
            para.Id = _shopIdentity;
            return Execute(para);
        }

        /// <summary>
        /// 下架商品
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductOfflineaeproductResponse PostproductOfflineaeproduct(AliexpressPostproductOfflineaeproductRequest para)
        {
            // Taking a product offline: it follows the two-path shape, and the Qimen path uses
            // default flags.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para);
            }
            #region 直接调用速卖通API        
            string api = string.Format(ProductUrl, para.GetApiName());
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 3);
            // The offline reply model is named PostproductOfflineaeproductbuidModel and is
            // converted by PostproductOfflineaeproductbyidMapping. Both names are used as they
            // stand.
            PostproductOfflineaeproductbuidModel model = JsonConvert.DeserializeObject<PostproductOfflineaeproductbuidModel>(text);
            AliexpressPostproductOfflineaeproductResponse response = PostproductOfflineaeproductbyidMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        /// <summary>
        /// 上架商品
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductOnlineaeproductResponse PostproductOnlineaeproduct(AliexpressPostproductOnlineaeproductRequest para)
        {
            // Putting a product online mirrors the offline call, with its own model and mapping
            // pair.
            para.Id = _shopIdentity;

            if (IsQiMen)
            {
                return Execute(para);
            }

            #region 直接调用速卖通API
            string api = string.Format(ProductUrl, para.GetApiName());
            // Uses the same null and 3 HttpPost arguments as the offline call.
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 3);
            PostproductOnlineaeproductbyidModel model = JsonConvert.DeserializeObject<PostproductOnlineaeproductbyidModel>(text);
            AliexpressPostproductOnlineaeproductResponse response = PostproductOnlineaeproductbyidMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        /// <summary>
        /// 发布商品
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductPostaeproductResponse PostproductPostaeproduct(AliexpressPostproductPostaeproductRequest para)
        {
            // Publishing a product: the same two-path choice, with default Execute flags.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para);
            }

            #region 直接调用速卖通API
            string api = string.Format(ProductUrl, para.GetApiName());
            // Like the edit calls, this post uses the default HttpPost arguments rather than null
            // and 3.
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para));
            PostproductPostaeproductModel model = JsonConvert.DeserializeObject<PostproductPostaeproductModel>(text);
            AliexpressPostproductPostaeproductResponse response = PostproductPostaeproductMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        /// <summary>
        /// 发布多语言商品
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductPostmultilanguageaeproductResponse PostproductPostmultilanguageaeproduct(AliexpressPostproductPostmultilanguageaeproductRequest para)
        {
            // The multilingual publish has no direct branch and always goes through Execute with
            // default flags.
            para.Id = _shopIdentity;
            return Execute(para);
        }

        /// <summary>
        /// 查询商品描述模块模式和时效模板信息
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductQuerypromisetemplatebyidResponse PostproductQuerypromisetemplatebyid(AliexpressPostproductQuerypromisetemplatebyidRequest para)
        {
            // The promise-template query is the third product call that uses Execute with both
            // flags true on the Qimen path.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para, true, true);
            }
            #region 直接调用速卖通API        
            string api = string.Format(ProductUrl, para.GetApiName());
            // The direct reply is read into QuerypromisetemplatebyidModel and mapped by
            // QuerypromisetemplatebyidMapping.
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 3);
            QuerypromisetemplatebyidModel model = JsonConvert.DeserializeObject<QuerypromisetemplatebyidModel>(text);
            AliexpressPostproductQuerypromisetemplatebyidResponse response = QuerypromisetemplatebyidMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        /// <summary>
        /// 延长商品过期时间
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductRenewexpireResponse PostproductRenewexpire(AliexpressPostproductRenewexpireRequest para)
        {
            // Renewing product expiry: default Execute flags on the Qimen path, and null and 3 on
            // the direct path.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para);
            }
            #region 直接调用速卖通API
            string api = string.Format(ProductUrl, para.GetApiName());
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 3);
            RenewexpireModel model = JsonConvert.DeserializeObject<RenewexpireModel>(text);
            AliexpressPostproductRenewexpireResponse response = RenewexpireMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        /// <summary>
        /// 设置商品分组
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductSetgroupsResponse PostproductSetgroups(AliexpressPostproductSetgroupsRequest para)
        {
            // Setting product groups follows the two-path shape.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para);
            }
            #region 直接调用速卖通API
            string api = string.Format(ProductUrl, para.GetApiName());
            // Setgroups posts with default HttpPost arguments, like the publish and edit calls.
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para));
            SetgroupsModel model = JsonConvert.DeserializeObject<SetgroupsModel>(text);
            AliexpressPostproductSetgroupsResponse response = SetgroupsMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion

        }

        /// <summary>
        /// 设置商品橱窗
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductSetshopwindowproductResponse PostproductSetshopwindowproduct(AliexpressPostproductSetshopwindowproductRequest para)
        {
            // Setting the shop window always goes through Execute, regardless of IsQiMen.
            para.Id = _shopIdentity;
            return Execute(para);
        }

        /// <summary>
        /// 设置商品尺码表
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressPostproductSetsizechartResponse PostproductSetsizechart(AliexpressPostproductSetsizechartRequest para)
        {
            // Setting a size chart: the Qimen path uses default flags, and the direct path posts
            // with null and 3 to ProductUrl.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para);
            }
            #region 直接调用速卖通API
            string api = string.Format(ProductUrl, para.GetApiName());
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 3);
            SetsizechartModel model = JsonConvert.DeserializeObject<SetsizechartModel>(text);
            AliexpressPostproductSetsizechartResponse response = SetsizechartMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion

        }

        /// <summary>
        /// 根据主键ID查询商品所属分组
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressProductProductgroupsGetResponse ProductProductgroupsGet(AliexpressProductProductgroupsGetRequest para)
        {
            // Looking up the groups a product belongs to: the same two-path choice, with default
            // Execute flags.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para);
            }
            #region 直接调用速卖通API
            string api = string.Format(ProductUrl, para.GetApiName());
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 3);
            ProductProductgroupsGetbyidModel model = JsonConvert.DeserializeObject<ProductProductgroupsGetbyidModel>(text);
            // The direct reply model ProductProductgroupsGetbyidModel is converted by
            // PostproductGetproductgrouplistbyidMapping, a mapping class whose name differs from
            // the model's.
            AliexpressProductProductgroupsGetResponse response = PostproductGetproductgrouplistbyidMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        #endregion

        #region 订单管理

        /// <summary>
        /// 延长收货时间
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressTradeExtendsbuyeracceptgoodstimeResponse TradeExtendsbuyeracceptgoodstime(AliexpressTradeExtendsbuyeracceptgoodstimeRequest para)
        {
            // Extending the buyer's acceptance time is the first order call. Its direct path
            // builds the URL from OrderUrl instead of ProductUrl.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para);
            }
            #region 直接调用速卖通API
            string api = string.Format(OrderUrl, para.GetApiName());
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 3);
            TradeExtendsbuyeracceptgoodstimebyidModel model = JsonConvert.DeserializeObject<TradeExtendsbuyeracceptgoodstimebyidModel>(text);
            // The mapping method on this class is spelled MappinigTo, and calls must use that
            // exact name.
            AliexpressTradeExtendsbuyeracceptgoodstimeResponse response = TradeExtendsbuyeracceptgoodstimebyidMapping.MappinigTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        /// <summary>
        /// 订单详细查询
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressTradeFindorderbyidResponse TradeFindorderbyid(AliexpressTradeFindorderbyidRequest para)
        {
            // The order detail query stamps the identity and then picks a path like the product
            // calls.
            para.Id = _shopIdentity;

            if (IsQiMen)
            {

                // Order queries use Execute flags false and true, unlike the true/true flags of
                // the product queries.
                return Execute(para, false, true);
            }
            #region 直接调用速卖通API        
            string api = string.Format(OrderUrl, para.GetApiName());
            // The direct post passes 1 where the product calls pass 3. The list query below does
            // the same.
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 1);
            // Every quoted "operator" token in the reply is renamed to "_operator" before binding,
            // so it can map to a member with that name, since operator is a reserved word in C#.
            // Only the parsed copy is changed.
            TradeFindorderbyidModel model = JsonConvert.DeserializeObject<TradeFindorderbyidModel>(
               text.Replace("\"operator\"", "\"_operator\"") //特殊字段处理
            );
            AliexpressTradeFindorderbyidResponse response = TradeFindorderbyidMapping.MappingTo(model);
            // Body stores the text before the rename, so it still contains the original "operator"
            // key.
            response.Body = text;
            return response;
            #endregion
        }

        /// <summary>
        /// 订单列表查询
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressTradeFindorderlistqueryResponse TradeFindorderlistquery(AliexpressTradeFindorderlistqueryRequest para)
        {
            para.Id = _shopIdentity;

            // Param1_ exposes the filter parsed from the request, and its date fields are read
            // before any rewriting.
            var obj = para.Param1_;
            //请勿使用多线程请求同一个接口修改保存参数后，再使用
            if (obj.ModifiedDateStart != null && obj.ModifiedDateEnd != null)
                para.Param1 = para.Param1.Replace(obj.ModifiedDateStart, Commom.GetTime(obj.ModifiedDateStart)).Replace(obj.ModifiedDateEnd, Commom.GetTime(obj.ModifiedDateEnd));

            // The date rewrite happens before this branch, so both the Execute path and the direct
            // path send the converted Param1.
            if (IsQiMen)
            {
                // Uses the same false/true Execute flags as the order detail query.
                return Execute(para, false, true);
            }
            #region 直接调用速卖通API     
            string api = string.Format(OrderUrl, para.GetApiName());
            // Posts with null and 1, like the detail query. This reply is deserialized without the
            // operator rename.
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 1);
            TradeFindorderlistquerybyidModel model = JsonConvert.DeserializeObject<TradeFindorderlistquerybyidModel>(text);
            AliexpressTradeFindorderlistqueryResponse response = TradeFindorderlistquerybyidMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        #endregion

        #region 物流API

        /// <summary>
        /// 查询运费模板列表
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressFreightListfreighttemplateResponse FreightListfreighttemplate(AliexpressFreightListfreighttemplateRequest para)
        {
            // The freight-template list follows the two-path shape, with default Execute flags.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para);
            }
            #region 直接调用速卖通API     
            // Its direct URL is built from ProductUrl, not OrderUrl or OtherUrl.
            string api = string.Format(ProductUrl, para.GetApiName());
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 3);
            ListfreighttemplateModel model = JsonConvert.DeserializeObject<ListfreighttemplateModel>(text);
            AliexpressFreightListfreighttemplateResponse response = ListfreighttemplateMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        #endregion

        #region 经营类
        /// <summary>
        /// 母账号商品加购数据查询
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressDataQueryproductcartinfoeverydaybyidResponse DataQueryproductcartinfoeverydaybyid(AliexpressDataQueryproductcartinfoeverydaybyidRequest para)
        {
            // The statistics calls build their direct URLs from OtherUrl.
            para.Id = _shopIdentity;
            #region 直接调用速卖通API        
            // Here the IsQiMen check sits inside the region, but the control flow matches the
            // other methods: Execute returns before any URL is built.
            if (IsQiMen)
            {
                return Execute(para);
            }
            string api = string.Format(OtherUrl, para.GetApiName());
            // Posts with null and 3, then maps the cart reply through its own model and mapping
            // pair.
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 3);
            DataQueryproductcartinfoeverydaybyidModel model = JsonConvert.DeserializeObject<DataQueryproductcartinfoeverydaybyidModel>(text);
            AliexpressDataQueryproductcartinfoeverydaybyidResponse response = DataQueryproductcartinfoeverydaybyidMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        /// <summary>
        /// 母账号生意参谋商品收藏数据
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressDataQueryproductfavoritedinfoeverydaybResponse DataQueryproductfavoritedinfoeverydayb(AliexpressDataQueryproductfavoritedinfoeverydaybRequest para)
        {
            // The favourites statistics call has the same shape: default Execute flags, or
            // OtherUrl with null and 3.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para);
            }
            #region 直接调用速卖通API     
            string api = string.Format(OtherUrl, para.GetApiName());
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 3);
            DataQueryproductfavoritedinfoeverydaybModel model = JsonConvert.DeserializeObject<DataQueryproductfavoritedinfoeverydaybModel>(text);
            AliexpressDataQueryproductfavoritedinfoeverydaybResponse response = DataQueryproductfavoritedinfoeverydaybMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        /// <summary>
        /// 母账号生意参谋商品曝光详情查询
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressDataQueryproductposedinfoeverydaybyidResponse DataQueryproductposedinfoeverydaybyid(AliexpressDataQueryproductposedinfoeverydaybyidRequest para)
        {
            // The exposure statistics call follows the same OtherUrl pattern.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para);
            }
            #region 直接调用速卖通API        
            string api = string.Format(OtherUrl, para.GetApiName());
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 3);
            // DataQueryproductposedinfoeverydaybyidModel holds the direct reply until
            // DataQueryproductposedinfoeverydaybyidMapping converts it.
            DataQueryproductposedinfoeverydaybyidModel model = JsonConvert.DeserializeObject<DataQueryproductposedinfoeverydaybyidModel>(text);
            AliexpressDataQueryproductposedinfoeverydaybyidResponse response = DataQueryproductposedinfoeverydaybyidMapping.MappingTo(model);
            response.Body = text;
            return response;
            #endregion
        }

        /// <summary>
        /// 母账号生意参谋商品成交数据
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public AliexpressDataQueryproductsalesinfoeverydaybyidResponse DataQueryproductsalesinfoeverydaybyid(AliexpressDataQueryproductsalesinfoeverydaybyidRequest para)
        {
            // The sales statistics call uses the same pattern as the other three statistics calls.
            para.Id = _shopIdentity;
            if (IsQiMen)
            {
                return Execute(para);
            }
            #region 直接调用速卖通API        
            string api = string.Format(OtherUrl, para.GetApiName());
            string text = HttpHelper.HttpPost(_userInfo, api, JsonConvert.SerializeObject(para), null, 3);
            DataQueryproductsalesinfoeverydaybyidModel model = JsonConvert.DeserializeObject<DataQueryproductsalesinfoeverydaybyidModel>(text);
            AliexpressDataQueryproductsalesinfoeverydaybyidResponse response = DataQueryproductsalesinfoeverydaybyidMapping.MappingTo(model);
            // As on every direct path, Body holds the untouched reply next to the mapped fields.
            response.Body = text;
            return response;
            #endregion
        }
        #endregion
    }
}
