/*
 * Client for the older shop service. Each public method names a remote operation and hands its
 * arguments to Post. Post wraps them with the shop identity, account id and token in one JSON
 * envelope, POSTs it to the host plus the method name, and deserializes the reply into the
 * requested type. An HTTP error reply becomes an ApiException carrying the service's ErrorCode and
 * ErrorMessage, or the status code and raw body when the body is not such JSON. When retry was
 * requested, failures without an HTTP response are retried, up to three attempts in total.
 * Instances hold only read-only fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using JSON.GTA.Ali.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace MS.Sdk
{
    /// <summary>
    /// 旧版店铺接口客户端：每个方法以 JSON 向 {host}{方法名} 提交店铺标识、账号与参数，
    /// 成功时应答即结果 JSON；失败时服务以 HTTP 错误应答 {"ErrorCode":"...","ErrorMessage":"..."}，抛出 ApiException。
    /// </summary>
    public class ApiUtls
    {
        /// <summary>
        /// Used for both the request and the reply. Enums travel as their names rather than
        /// numbers. Null members are left out of the JSON, so a null Param or token is simply
        /// absent from the envelope.
        /// </summary>
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            Converters = { new StringEnumConverter() },
            NullValueHandling = NullValueHandling.Ignore
        };

        private readonly string _shopIdentity;
        private readonly int _accountId;
        /// <summary>
        /// When true, a call makes at most three attempts for failures that carry no HTTP response.
        /// </summary>
        private readonly bool _retry;
        private readonly string _host;
        private readonly string _token;

        /// <param name="shopIdentity">店铺标识</param>
        /// <param name="accountId">软件账号</param>
        /// <param name="retry">网络失败时是否重试（最多3次）</param>
        /// <param name="host">接口地址，为空时用软件服务器地址</param>
        /// <param name="token">访问令牌，可为空</param>
        public ApiUtls(string shopIdentity, int accountId, bool retry, string host, string token)
        {
            _shopIdentity = shopIdentity;
            _accountId = accountId;
            _retry = retry;
            // An empty or null host falls back to the API address from WebUtility.GetApiUri.
            _host = string.IsNullOrEmpty(host) ? JSON.GTA.Utilities.WebUtility.GetApiUri() : host;
            _token = token;
        }

        /// <summary>
        /// Sends one operation and returns its reply as T. The envelope and its bytes are built
        /// once and reused on every attempt, so retries resend the same body.
        /// </summary>
        private T Post<T>(string methodName, object param)
        {
            var body = JsonConvert.SerializeObject(new { ShopIdentity = _shopIdentity, AccountId = _accountId, Token = _token, Param = param }, Settings);
            var data = Encoding.UTF8.GetBytes(body);
            // Trimming trailing slashes avoids a double slash: a host ending in "api/" or in
            // "api", joined with "OrderSearch", both yield ".../api/OrderSearch".
            var url = _host.TrimEnd('/') + "/" + methodName;
            // tried counts attempts from 1, and the loop ends only by returning or by an exception
            // escaping. WebExceptions without an HTTP response are swallowed only while retry is
            // on and tried is below 3. The third such failure, or any failure with retry off,
            // propagates unchanged.
            for (var tried = 1; ; tried++)
            {
                try
                {
                    var request = (HttpWebRequest)WebRequest.Create(url);
                    request.Method = "POST";
                    request.ContentType = "application/json;charset=utf-8";
                    // Chinese text takes several bytes per character in UTF-8, so the byte array's
                    // length is sent, not the string's length.
                    request.ContentLength = data.Length;
                    using (var stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }

                    // GetResponse throws WebException for HTTP error statuses, so reaching the
                    // reader means the call succeeded.
                    using (var response = request.GetResponse())
                    using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        var text = reader.ReadToEnd();
                        // An empty or whitespace body returns default(T), which is null for class
                        // types.
                        return string.IsNullOrWhiteSpace(text) ? default(T) : JsonConvert.DeserializeObject<T>(text, Settings);
                    }
                }
                catch (WebException ex) when (ex.Response is HttpWebResponse error)
                {
                    // HTTP error statuses land here and are never retried. The body is read,
                    // parsed if it is JSON, and rethrown as ApiException.
                    string text;
                    // The error response is disposed along with its reader once the body has been
                    // read.
                    using (error)
                    using (var reader = new StreamReader(error.GetResponseStream(), Encoding.UTF8))
                    {
                        text = reader.ReadToEnd();
                    }

                    JObject reply = null;
                    try
                    {
                        // A non-JSON body, or JSON that is not an object, makes Parse throw a
                        // JsonException. reply then stays null and the fallbacks below apply.
                        reply = JObject.Parse(text);
                    }
                    catch (JsonException)
                    {
                    }

                    // Each field falls back on its own. A plain-text reply with status 500 gives
                    // ErrorCode "500" and the body text as the message. A JSON object that has
                    // only ErrorCode keeps that code and uses the whole body as the message.
                    throw new ApiException(reply?.Value<string>("ErrorCode") ?? ((int)error.StatusCode).ToString(), reply?.Value<string>("ErrorMessage") ?? text);
                }
                catch (WebException) when (_retry && tried < 3)
                {
                }
            }
        }

        #region 订单

        /// <summary>
        /// The query object becomes Param as it is.
        /// </summary>
        public PageListModel<OrderInfo> OrderSearch(SimpleOrderQuery query)
        {
            return Post<PageListModel<OrderInfo>>("OrderSearch", query);
        }

        /// <summary>
        /// 延长买家收货时间
        /// </summary>
        public ResultModel OrderTradeModify(string orderId, int day)
        {
            // Anonymous objects set the Param member names seen on the wire, here OrderId and Day.
            return Post<ResultModel>("OrderTradeModify", new { OrderId = orderId, Day = day });
        }

        /// <summary>
        /// 待卖家评价的订单号
        /// </summary>
        public PageListModel<object> EvaluationQueryByPage(int pageIndex, int pageSize)
        {
            // Paging values go inside Param, not in the URL.
            return Post<PageListModel<object>>("EvaluationQueryByPage", new { PageIndex = pageIndex, PageSize = pageSize });
        }

        public List<ResultModel> EvaluationSellerFeedBack(List<EvaluationRequestData> evaluations)
        {
            // The list is sent as a JSON array in Param.
            return Post<List<ResultModel>>("EvaluationSellerFeedBack", evaluations);
        }

        public List<MemberLevelInfo> MembersQueryMembersLevel(string[] buyerIds)
        {
            return Post<List<MemberLevelInfo>>("MembersQueryMembersLevel", buyerIds);
        }

        #endregion

        #region 商品

        public PageListModel<ProductInfo> ProductSearch(SimpleProductQuery query)
        {
            return Post<PageListModel<ProductInfo>>("ProductSearch", query);
        }

        public ProductSimpleInfo ProductSimpleQuery(string productId)
        {
            // A bare string id becomes a JSON string Param rather than an object.
            return Post<ProductSimpleInfo>("ProductSimpleQuery", productId);
        }

        public ReleaseProductResult ProductReleaseOrEditProduct(ProductInfo product)
        {
            return Post<ReleaseProductResult>("ProductReleaseOrEditProduct", product);
        }

        public List<ResultModel> ProductEditProdcutSimpleFiled(string productId, Dictionary<string, string> fields)
        {
            // The fields dictionary serializes as a JSON object keyed by field name.
            return Post<List<ResultModel>>("ProductEditProdcutSimpleFiled", new { ProductId = productId, Fields = fields });
        }

        public ResultModel ProductEditProdcutSkuStocks(EditProdcutSkuStocks request)
        {
            return Post<ResultModel>("ProductEditProdcutSkuStocks", request);
        }

        public ResultModel ProductEditProductInfo(EditProductInfoRequest request)
        {
            return Post<ResultModel>("ProductEditProductInfo", request);
        }

        public ResultModel ProductEditProductCategoryInfo(EditProductCategoryInfo request)
        {
            return Post<ResultModel>("ProductEditProductCategoryInfo", request);
        }

        /// <summary>
        /// 上架
        /// </summary>
        public ResultModel ProductRackingProduct(string[] productIds)
        {
            // Id arrays are sent directly as the Param array.
            return Post<ResultModel>("ProductRackingProduct", productIds);
        }

        /// <summary>
        /// 下架
        /// </summary>
        public ResultModel ProductOutOfStockProduct(string[] productIds)
        {
            return Post<ResultModel>("ProductOutOfStockProduct", productIds);
        }

        /// <summary>
        /// 延长有效期
        /// </summary>
        public List<ResultModel> ProductDelayValidTime(string[] productIds)
        {
            return Post<List<ResultModel>>("ProductDelayValidTime", productIds);
        }

        public List<ProductGroupInfo> ProductGetProductGroupList()
        {
            // No parameters: Param is null and is left out of the envelope.
            return Post<List<ProductGroupInfo>>("ProductGetProductGroupList", null);
        }

        public List<ResultModel> ProductSetProductGroup(string[] productIds, string groupIds)
        {
            return Post<List<ResultModel>>("ProductSetProductGroup", new { ProductIds = productIds, GroupIds = groupIds });
        }

        public ResultModel ProductCreateProductGroup(string name, string parentId)
        {
            return Post<ResultModel>("ProductCreateProductGroup", new { Name = name, ParentId = parentId });
        }

        public List<SizeChartInfo> ProductGetSizeChartInfo(string[] categoryIds)
        {
            return Post<List<SizeChartInfo>>("ProductGetSizeChartInfo", categoryIds);
        }

        public ResultModel ProductEditProductSizeChart(string productId, string sizeChartId)
        {
            return Post<ResultModel>("ProductEditProductSizeChart", new { ProductId = productId, SizeChartId = sizeChartId });
        }

        public ProhibitedWordResult ProductQueryProductProhibitedWord(SimpleQueryProductProhibitedWord request)
        {
            // Each word list in the reply is tagged with the list it came from, so words keep
            // their kind after being combined. A null reply is returned unchanged.
            var result = Post<ProhibitedWordResult>("ProductQueryProductProhibitedWord", request);
            if (result != null)
            {
                SetKind(result.DetailWords, ProhibitedKind.详情违禁词);
                SetKind(result.KeyWords, ProhibitedKind.关键词违禁词);
                SetKind(result.PropertiesWords, ProhibitedKind.属性违禁词);
                SetKind(result.TitleWords, ProhibitedKind.标题违禁词);
            }

            return result;
        }

        /// <summary>
        /// The null-conditional call skips a missing list. Otherwise every word's Kind is
        /// overwritten.
        /// </summary>
        private static void SetKind(List<ProhibitedWord> words, ProhibitedKind kind)
        {
            words?.ForEach(w => w.Kind = kind);
        }

        public List<CategoryInfo> ProductQueryCategory(string[] categoryIds, bool withAttributes)
        {
            return Post<List<CategoryInfo>>("ProductQueryCategory", new { CategoryIds = categoryIds, WithAttributes = withAttributes });
        }

        public List<CategoryInfo> ProductGetChildCategoryInfos(string[] categoryIds)
        {
            return Post<List<CategoryInfo>>("ProductGetChildCategoryInfos", categoryIds);
        }

        /// <summary>
        /// 类目下的属性；parentAttrValues 为“属性ID=属性值ID”
        /// </summary>
        public CategoryInfo ProductGetChildAttrInfos(string categoryId, string[] parentAttrValues)
        {
            return Post<CategoryInfo>("ProductGetChildAttrInfos", new { CategoryId = categoryId, ParentAttrValues = parentAttrValues });
        }

        public List<DetailModuleInfo> ProductQueryDetailModule(ModuleStatusEnum status)
        {
            // The status enum is sent as its name because of the StringEnumConverter in Settings.
            return Post<List<DetailModuleInfo>>("ProductQueryDetailModule", status);
        }

        public List<TemplateInfo> ProductQueryServiceTemplate()
        {
            // Like the other parameterless calls, this sends an envelope without Param.
            return Post<List<TemplateInfo>>("ProductQueryServiceTemplate", null);
        }

        public List<TemplateInfo> ProductGetFreightTemplateInfoList()
        {
            return Post<List<TemplateInfo>>("ProductGetFreightTemplateInfoList", null);
        }

        #endregion

        #region 物流

        public ResultModel AliSellerShipMentForTop(SellerDelivery delivery)
        {
            // The whole delivery object becomes Param. Service-side rejections surface as
            // ApiException from Post.
            return Post<ResultModel>("AliSellerShipMentForTop", delivery);
        }

        public ResultModel AliUpdateSellerShipMentForTop(UpdateSellerDelivery delivery)
        {
            return Post<ResultModel>("AliUpdateSellerShipMentForTop", delivery);
        }

        public CreateWarehouseOrderResult AliCreateWareHouseOrder(CreateOrderInfo order)
        {
            // The order object becomes Param as it is.
            return Post<CreateWarehouseOrderResult>("AliCreateWareHouseOrder", order);
        }

        public List<LogisticsProviders> LogisticsGetLogisticsProviders(QueryLogisticsProvider query)
        {
            return Post<List<LogisticsProviders>>("LogisticsGetLogisticsProviders", query);
        }

        public List<ShopAddressInfo> LogisticsGetShopAddressLst()
        {
            return Post<List<ShopAddressInfo>>("LogisticsGetShopAddressLst", null);
        }

        public List<LogisticsDetail> LogisticsQueryLogisticsOrderDetail(QueryLogisticsDetail query)
        {
            return Post<List<LogisticsDetail>>("LogisticsQueryLogisticsOrderDetail", query);
        }

        public FieldInfoForPrint PrintGetFieldInfoForPrint(GetFieldInfoForPrint query)
        {
            return Post<FieldInfoForPrint>("PrintGetFieldInfoForPrint", query);
        }

        public PrintInfosResult GetPrintInfos(GetPrintInfos query)
        {
            return Post<PrintInfosResult>("GetPrintInfos", query);
        }

        #endregion

        #region 站内信

        public PageListModel<MsgRelation> MessageQueryRelation(QueryMsgRelation query, int pageIndex, int pageSize)
        {
            // Paging arguments sit beside the query in one Param object.
            return Post<PageListModel<MsgRelation>>("MessageQueryRelation", new { Query = query, PageIndex = pageIndex, PageSize = pageSize });
        }

        public PageListModel<MsgDetail> MessageQueryDtl(string channelId, string externId, int pageIndex, int pageSize)
        {
            // Channel id and extern id identify the conversation; paging values travel with them
            // in Param.
            return Post<PageListModel<MsgDetail>>("MessageQueryDtl", new { ChannelId = channelId, ExternId = externId, PageIndex = pageIndex, PageSize = pageSize });
        }

        public ResultModel MessageAddMessage(AddMessageParam param)
        {
            return Post<ResultModel>("MessageAddMessage", param);
        }

        public ResultModel MessageUpDateMsgProcessed(UpDateMsgProcessed param)
        {
            return Post<ResultModel>("MessageUpDateMsgProcessed", param);
        }

        public ResultModel MessageUpDateMsgRank(UpDateMsg param)
        {
            return Post<ResultModel>("MessageUpDateMsgRank", param);
        }

        public List<ResultModel> MessageUpDateMsgRead(string[] channelIds)
        {
            // The channel ids are sent directly as the Param array.
            return Post<List<ResultModel>>("MessageUpDateMsgRead", channelIds);
        }

        public List<MsgChannel> MessageQueryChannelIdByBuyerIds(string[] buyerIds)
        {
            return Post<List<MsgChannel>>("MessageQueryChannelIdByBuyerIds", buyerIds);
        }

        #endregion

        #region 图片银行

        public PhotoBankInfo ImageBankGetPhotoBankInfo()
        {
            return Post<PhotoBankInfo>("ImageBankGetPhotoBankInfo", null);
        }

        /// <summary>
        /// 删除未被引用的图片
        /// </summary>
        public ResultModel ImageBankDeleteNotCiteImage(string[] imageIds)
        {
            return Post<ResultModel>("ImageBankDeleteNotCiteImage", imageIds);
        }

        public PageListModel<ImageInfo> ImageBankQueryByPage(string groupId, ImageLocationTypeEnum locationType, int pageIndex, int pageSize)
        {
            // LocationType also travels as an enum name.
            return Post<PageListModel<ImageInfo>>("ImageBankQueryByPage", new { GroupId = groupId, LocationType = locationType, PageIndex = pageIndex, PageSize = pageSize });
        }

        public List<ImageInfo> ImageBankQueryPhotoBankImageInfo(string[] imageUrls)
        {
            return Post<List<ImageInfo>>("ImageBankQueryPhotoBankImageInfo", imageUrls);
        }

        public List<ImageGroupInfo> ImageBankQueryImageBankGroup(string groupId)
        {
            // The group id string is the whole Param.
            return Post<List<ImageGroupInfo>>("ImageBankQueryImageBankGroup", groupId);
        }

        /// <summary>
        /// 把已传到 OSS 的文件（fileKey）存入图片银行
        /// </summary>
        public UploadImageInfo ImageBankUploadImageBank(string fileKey, string groupId, string imageName, string extension)
        {
            // This call sends only the file key and naming details, not file bytes.
            return Post<UploadImageInfo>("ImageBankUploadImageBank", new { FileKey = fileKey, GroupId = groupId, ImageName = imageName, Extension = extension });
        }

        /// <summary>
        /// 把已传到 OSS 的文件（fileKey）存为临时图片
        /// </summary>
        public UploadImageInfo ImageBankUploadImageTemp(string fileKey, string imageName, string extension)
        {
            return Post<UploadImageInfo>("ImageBankUploadImageTemp", new { FileKey = fileKey, ImageName = imageName, Extension = extension });
        }

        #endregion
    }
}
