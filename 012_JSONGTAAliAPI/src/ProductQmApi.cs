/*
 * Wraps the Qimen cloud gateway for AliExpress product operations, one instance per shop. Nearly
 * every public method follows the same sequence: build a request stamped with the shop's
 * ShopIdentity, send it through ApiHelper.GetQmApi(CurrentShop), log it with LoggerInfo, pass the
 * response to HandleError, then map or check the result. EnsureInstance is the only way to get an
 * instance, and it caches one API object per shop id. GetProductCKG adds a per-product JSON file
 * cache on disk that is refreshed after 30 days. GetProducts pages through the shop's product list
 * and then fetches each product's full detail through syncSetProductDetail.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;

using JSON.GTA.Ali.Entity;
using JSON.GTA.Exceptions;
using JSON.GTA.Entity;

using JSON.GTA.API.Contract;

using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;

using Newtonsoft.Json;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// Qimen-backed product API; the shop is handed to the ProductAPI base and is also kept in
    /// CurrentShop for building requests here.
    /// </summary>
    public class ProductQmApi : ProductAPI, IProductAPI, IMustHaveShopInfo
    {
        /// <summary>
        /// Shared by all shops and keyed by ShopId, and every access goes through the lock in
        /// EnsureInstance. Nothing in this class removes entries, so the object first chosen for a
        /// shop id is reused for the rest of the process.
        /// </summary>
        static readonly Dictionary<long, IProductAPI> Dict = new Dictionary<long, IProductAPI>();

        /// <summary>
        /// Private, so instances come only from EnsureInstance and its cache.
        /// </summary>
        ProductQmApi(OnlineShop shop) : base(shop)
        {
            CurrentShop = shop;
        }
        public OnlineShop CurrentShop { get; }

        /// <summary>
        /// Returns the cached API for the shop or creates one. Because the result is typed
        /// IProductAPI, callers must cast to ProductQmApi to reach GetProductCKG.
        /// </summary>
        public static IProductAPI EnsureInstance(OnlineShop shop)
        {
            lock (Dict)
            {
                IProductAPI api;
                // Lookup is by ShopId only. A later call with a different OnlineShop object that
                // has the same id gets the instance built from the first object.
                if (!Dict.TryGetValue(shop.ShopId, out api))
                {
                    // The version is read only when the entry is first created. Qimen and Dev get
                    // this class and every other version gets the plain ProductAPI, so a later
                    // change of AppContext.ApiVersion does not affect shops already cached.
                    if (AppContext.ApiVersion == ApiVersion.Qimen || AppContext.ApiVersion == ApiVersion.Dev)
                    {
                        api = new ProductQmApi(shop);
                    }
                    else
                    {
                        api = new ProductAPI(shop);
                    }
                    Dict[shop.ShopId] = api;
                }
                return api;
            }
        }
        /// <summary>
        /// Builds the cache file path for a product and creates the ProductCache folder on first
        /// use; for example, product 12345 maps to ProductCache/12345.json under the shop's DB
        /// path.
        /// </summary>
        private string GetDataPath(long productId)
        {
            var shopDir = CurrentShop.GetShopDBPath(false);
            var dir = Path.Combine(shopDir, "ProductCache");
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return Path.Combine(dir, $"{productId}.json");
        }
        /// <summary>
        /// Returns a product's weight, category, package size and price, served from the disk cache
        /// unless the file is older than 30 days or isRefresh is set. Unlike GetProduct, it copies
        /// only these six fields.
        /// </summary>
        public AliProduct GetProductCKG(long productId, bool isRefresh = false)
        {
            try
            {
                var file = GetDataPath(productId);
                // FileInfo does not throw for a missing file; its LastWriteTime is then a fixed,
                // very old time, so the age test below is true and the first call for a product
                // always goes to the API.
                FileInfo info = new FileInfo(file);
                // The test is strict: a file 30.5 days old is refreshed, but one exactly 30 days
                // old is read from disk.
                if ((DateTime.Now - info.LastWriteTime).TotalDays > 30 || isRefresh)
                {
                    var request = new AliexpressPostproductFindaeproductbyidRequest()
                    {
                        Id = CurrentShop.ShopIdentity,
                        ProductId = productId
                    };
                    AliexpressPostproductFindaeproductbyidResponse response = ApiHelper.GetQmApi(CurrentShop).PostproductFindaeproductbyid(request);
                    ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
                    ApiHelper.HandleError(response);
                    // The whole raw response is saved, not the mapped product, so the cached read
                    // below can repeat the same mapping. The file is written only after
                    // HandleError has returned.
                    File.WriteAllText(file, JsonConvert.SerializeObject(response));
                    // This mapping is repeated in the cached branch below, so any change to the
                    // copied fields must be made in both places.
                    return new AliProduct()
                    {
                        GrossWeight = response.Result.GrossWeight.ToDouble(0.01),
                        CategoryId = response.Result.CategoryId.ToInt64(0),
                        PackageLength = response.Result.PackageLength.ToInt32(0),
                        PackageWidth = response.Result.PackageWidth.ToInt32(0),
                        PackageHeight = response.Result.PackageHeight.ToInt32(0),
                        ProductPrice = response.Result.ProductPrice.ToDouble(0.01)
                    };
                }
                // Reads the cached response. If the file cannot be read or parsed, or holds a
                // response whose Result is null, the catch below falls back to a forced refresh.
                try
                {
                    var response = JsonConvert.DeserializeObject<AliexpressPostproductFindaeproductbyidResponse>(File.ReadAllText(file));
                    return new AliProduct()
                    {
                        GrossWeight = response.Result.GrossWeight.ToDouble(0.01),
                        CategoryId = response.Result.CategoryId.ToInt64(0),
                        PackageLength = response.Result.PackageLength.ToInt32(0),
                        PackageWidth = response.Result.PackageWidth.ToInt32(0),
                        PackageHeight = response.Result.PackageHeight.ToInt32(0),
                        ProductPrice = response.Result.ProductPrice.ToDouble(0.01)
                    };
                }
                catch
                {
                    // The recursive call passes isRefresh = true and so goes straight to the API,
                    // which limits the recursion to one level. An exception from that call leaves
                    // this catch and is caught by the outer handler, so it is logged once in each
                    // call before it propagates.
                    return GetProductCKG(productId, true);
                }
            }
            catch (Exception ex)
            {
                // Logs the product id and then rethrows with "throw;", which keeps the original
                // stack trace.
                ApiHelper.Logger.DebugException($"获取产品：{productId} 失败！", ex);
                throw;
            }
        }

        #region 产品接口

        /// <summary>
        /// 添加自定义的产品分组到速卖通平台
        /// </summary>
        /// <param name="name">分组名称</param>
        /// <param name="groupId">子分组Id</param>
        /// <returns></returns>
        public Boolean AddProductChildGroup(String name, Int64 groupId)
        {
            // The new group is created under the group given by groupId, sent as ParentId.
            var request = new AliexpressPostproductCreateproductgroupRequest()
            {
                Id = CurrentShop.ShopIdentity,
                Name = name,
                ParentId = groupId
            };
            AliexpressPostproductCreateproductgroupResponse response = ApiHelper.GetQmApi(CurrentShop).PostproductCreateproductgroup(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            // Returns true only when Result.Success is true; a null response or Result gives
            // false.
            return response?.Result?.Success == true;
        }

        /// <summary>
        /// 修改产品类目和属性
        /// </summary>
        /// <param name="product">产品信息</param>
        /// <param name="field">属性名称</param>
        /// <returns></returns>
        public bool EditProductAttr(AliProduct product, Field field)
        {
            // The comparison is exact and case-sensitive. Only "categoryId" triggers the combined
            // call that resends the category, properties and SKUs together; any other field
            // updates just the category attributes.
            if (field.SmtName == "categoryId")
            {
                var request = new AliexpressPostproductEditproductcidattidskuRequest()
                {
                    Id = CurrentShop.ShopIdentity,
                    CategoryId = product.CategoryId,
                    ProductId = product.ProductId,
                    ProductProperties_ = ProductMapping.EditProductAttrMapping(product),
                    ProductSkus_ = ProductMapping.EditSkuAttrMapping(product)
                };
                AliexpressPostproductEditproductcidattidskuResponse response = ApiHelper.GetQmApi(CurrentShop).PostproductEditproductcidattidsku(request);
                ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
                ApiHelper.HandleError(response);
                // A non-empty error message in the result throws even after HandleError has
                // passed. The ErrorCode is converted with ToString here but passed directly in the
                // other branch, because the two response types carry it differently.
                if (!string.IsNullOrEmpty(response?.Result?.ErrorMessage))
                {
                    throw new AliApiException(request.GetApiName(), response.Result.ErrorCode.ToString(), response.Result.ErrorMessage);
                }
                return response?.Result?.Success == true;
            }
            else
            {
                var request = new AliexpressPostproductEditproductcategoryattributRequest()
                {
                    Id = CurrentShop.ShopIdentity,
                    ProductId = product.ProductId,
                    ProductCategoryAttributes_ = ProductMapping.EditProAttr(product)
                };
                AliexpressPostproductEditproductcategoryattributResponse response = ApiHelper.GetQmApi(CurrentShop).PostproductEditproductcategoryattribut(request);
                ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
                ApiHelper.HandleError(response);
                if (!string.IsNullOrEmpty(response?.Result?.ErrorMessage))
                {
                    throw new AliApiException(request.GetApiName(), response.Result.ErrorCode, response.Result.ErrorMessage);
                }
                return response?.Result?.Success == true;
            }
        }

        /// <summary>
        /// 修改产品部分属性
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="fieldName"></param>
        /// <param name="fieldvalue"></param>
        public Boolean EditSimpleProductFiled(Int64 productId, string fieldName, string fieldvalue)
        {
            // fieldName and fieldvalue are sent unchanged in the FiedName and Fiedvalue
            // properties; this method does no validation of either.
            var request = new AliexpressPostproductEditsimpleproductfiledRequest()
            {
                Id = CurrentShop.ShopIdentity,
                FiedName = fieldName,
                Fiedvalue = fieldvalue,
                ProductId = productId
            };
            AliexpressPostproductEditsimpleproductfiledResponse response = ApiHelper.GetQmApi(CurrentShop).PostproductEditsimpleproductfiled(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            if (!string.IsNullOrEmpty(response?.Result?.ErrorMessage))
            {
                throw new AliApiException(request.GetApiName(), response.Result.ErrorCode.ToString(), response.Result.ErrorMessage);
            }
            return response?.Result?.Success == true;
        }

        /// <summary>
        /// 指定产品关联的尺码模板
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="sizeCharId"></param>
        /// <returns></returns>
        public Boolean EditSizeChartId(Int64 productId, Int64 sizeCharId)
        {
            var request = new AliexpressPostproductSetsizechartRequest()
            {
                Id = CurrentShop.ShopIdentity,
                ProductId = productId,
                SizechartId = sizeCharId
            };
            AliexpressPostproductSetsizechartResponse response = ApiHelper.GetQmApi(CurrentShop).PostproductSetsizechart(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            if (!string.IsNullOrEmpty(response?.Result?.ErrorMessage))
            {
                throw new AliApiException(request.GetApiName(), response.Result.ErrorCode.ToString(), response.Result.ErrorMessage);
            }
            // This response reports the outcome in IsSuccess rather than Success.
            return response?.Result?.IsSuccess == true;
        }

        /// <summary>
        /// 修改单个产品的多层次库存，这些库存能让买家看到在该货源地有实体仓并且有属性的库存。
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="skuOptions"></param>
        /// <returns></returns>
        public Boolean EditSKUStocks(Int64 productId, AliProductSkuOption[] skuOptions)
        {
            // A null or empty array is rejected before any request is built.
            if (skuOptions == null || skuOptions.Length == 0)
            {
                throw new ArgumentNullException("skuOptions");
            }
            // Every option must belong to the product being edited, because all stocks go out in a
            // single request for productId. The first mismatch throws.
            foreach (AliProductSkuOption item in skuOptions)
            {
                if (item.ProductId != productId)
                {
                    throw new ArgumentNullException("skuOptions", "skuOptions的产品Id必须与productId参数一致。");
                }
            }
            var request = new AliexpressPostproductEditmutilpleskustocksRequest()
            {
                Id = CurrentShop.ShopIdentity,
                ProductId = productId
            };
            StringBuilder builder = new StringBuilder();
            builder.Append('{');
            // Commas go between entries but never before the first.
            bool isFirst = true;
            foreach (AliProductSkuOption item in skuOptions)
            {
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    builder.Append(",");
                }
                builder.Append("\"");
                // Pairs inside one key are written as AttrId:AttrValueId and joined by semicolons,
                // in the order of SkuPropertyList.
                if (item.SkuPropertyList != null && item.SkuPropertyList.Length > 0)
                {
                    bool first = true;
                    foreach (AliProductSkuProperty p in item.SkuPropertyList)
                    {
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            builder.Append(";");
                        }
                        builder.AppendFormat("{0}:{1}", p.AttrId, p.AttrValueId);
                    }
                }
                else
                {
                    builder.Append("<none>");
                }

                // Closes the key's quote and writes the stock number unquoted as the value.
                builder.AppendFormat("\":{0}", item.TargetIpmSkuStock);
            }
            builder.Append("}");
            request.SkuStocks = builder.ToString();
            AliexpressPostproductEditmutilpleskustocksResponse response = ApiHelper.GetQmApi(CurrentShop).PostproductEditmutilpleskustocks(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            if (!string.IsNullOrEmpty(response?.Result?.ErrorMessage))
            {
                throw new AliApiException(request.GetApiName(), response.Result.ErrorCode, response.Result.ErrorMessage);
            }
            return response?.Result?.Success == true;
        }

        /// <summary>
        /// 延长产品过期时间
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public Boolean EnlargeProdcutRenewExpire(Int64? productId)
        {
            // The nullable id is passed through as is; this method does not check it.
            var request = new AliexpressPostproductRenewexpireRequest()
            {
                Id = CurrentShop.ShopIdentity,
                ProductId = productId
            };
            AliexpressPostproductRenewexpireResponse response = ApiHelper.GetQmApi(CurrentShop).PostproductRenewexpire(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            return response?.Result?.IsSuccess == true;
        }

        /// <summary>
        /// 获取产品违禁词信息
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="title"></param>
        /// <param name="keywords"></param>
        /// <param name="productProperties"></param>
        /// <param name="detail"></param>
        /// <returns></returns>
        public ProhibitedInfo[] FindAeProductProhibitedWords(Int64 categoryId, String title, String[] keywords, String[] productProperties, String detail)
        {
            // Keywords and properties are sent as JSON array strings. A null array is serialized
            // by Json.NET as the text null.
            var request = new AliexpressPostproductFindproductprohibitedwordsRequest()
            {
                Id = CurrentShop.ShopIdentity,
                CategoryId = categoryId,
                Detail = detail,
                Keywords = JsonConvert.SerializeObject(keywords),
                ProductProperties = JsonConvert.SerializeObject(productProperties),
                Title = title
            };
            AliexpressPostproductFindproductprohibitedwordsResponse response = ApiHelper.GetQmApi(CurrentShop).PostproductFindproductprohibitedwords(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            return ProductMapping.Mapping(response);
        }

        /// <summary>
        /// 根据产品ID获取产品详情
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public AliProduct GetProduct(Int64 productId)
        {
            var request = new AliexpressPostproductFindaeproductbyidRequest()
            {
                Id = CurrentShop.ShopIdentity,
                ProductId = productId
            };
            AliexpressPostproductFindaeproductbyidResponse response = ApiHelper.GetQmApi(CurrentShop).PostproductFindaeproductbyid(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            // Full mapping of the detail response, with no file cache; GetProducts and
            // syncSetProductDetail both rely on this method.
            var result = ProductMapping.Mapping(response);

            // Adds the category's English and Chinese names as trade names. When getCategory
            // returns null, the mapped values are left unchanged.
            var category = getCategory(result.CategoryId, CurrentShop);

            if (category != null)
            {
                result.ProductRefrence.TradeName = category.EnName;
                result.ProductRefrence.TradeNameCN = category.CnName;
            }

            return result;
        }

        /// <summary>
        /// 获取卖家自定义的产品分组。
        /// </summary>
        /// <returns></returns>
        public AliProductGroup[] GetProductGroupList()
        {
            var request = new AliexpressProductProductgroupsGetRequest
            {
                Id = CurrentShop.ShopIdentity
            };

            AliexpressProductProductgroupsGetResponse response = ApiHelper.GetQmApi(CurrentShop).ProductProductgroupsGet(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            return ProductMapping.Mapping(response);
        }
        /// <summary>
        /// Collects size templates across every page for a leaf category. PageCount starts at 1 so
        /// that the first request is always made, and each response then resets it.
        /// </summary>
        public ProductSizeChart[] GetSizeChartInfoByCategoryId(Int64 categoryId)
        {
            List<ProductSizeChart> result = new List<ProductSizeChart>();
            int PageCount = 1;
            for (int CurrentPage = 1; CurrentPage <= PageCount; CurrentPage++)
            {
                var request = new AliexpressOfferGetsizetemplatesbycategoryidRequest
                {
                    Id = CurrentShop.ShopIdentity,
                    LeafCategoryId = categoryId,
                    CurrentPage = CurrentPage
                };
                AliexpressOfferGetsizetemplatesbycategoryidResponse response = ApiHelper.GetQmApi(CurrentShop).OfferGetsizetemplatesbycategoryid(request);
                ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
                ApiHelper.HandleError(response);
                if (response.Result != null)
                {
                    // Ceiling division of Total by SizePage. With Total 45 and SizePage 20, (45 +
                    // 19) / 20 gives 3 pages; with Total 0, the result is 0 and the loop stops
                    // after page 1.
                    PageCount = (int)(response.Result.Total + response.Result.SizePage - 1) / (int)response.Result.SizePage;
                    result.AddRange(ProductMapping.Mapping(response));
                }
                else
                {
                    // A missing Result throws instead of returning a partial list, so a failure on
                    // any page discards the pages already collected.
                    throw new AliApiException(request.GetApiName(), "", "请求数据失败，请重试");
                }
            }
            return result.ToArray();
        }
        /// <summary>
        /// 设置产品自定义分组
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="groupIds"></param>
        /// <returns></returns>
        public long[] SetProductGroupIds(long productId, ReadOnlyCollection<long> groupIds)
        {
            // Group ids are sent as a comma-separated list, for example [3, 7] becomes "3,7".
            var request = new AliexpressPostproductSetgroupsRequest
            {
                Id = CurrentShop.ShopIdentity,
                ProductId = productId,
                GroupIds = string.Join(",", groupIds)
            };
            AliexpressPostproductSetgroupsResponse response = ApiHelper.GetQmApi(CurrentShop).PostproductSetgroups(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            // The returned ids arrive as strings and are parsed with ToInt64(0). The method
            // returns an empty array, not null, when the response has no TargetList.
            string[] result = response?.Result?.TargetList?.ToArray();
            if (result != null && result.Any())
            {
                return result.Select(s => s.ToInt64(0)).ToArray();
            }
            return new long[0];
        }

        /// <summary>
        /// 速卖通商品下架
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public Boolean OfflineAeProduct(long productId)
        {
            // The API takes a string of product ids; this method sends just the one id.
            var request = new AliexpressPostproductOfflineaeproductRequest
            {
                Id = CurrentShop.ShopIdentity,
                ProductIds = productId.ToString()
            };
            AliexpressPostproductOfflineaeproductResponse response = ApiHelper.GetQmApi(CurrentShop).PostproductOfflineaeproduct(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            return response?.Result?.Success == true;
        }

        /// <summary>
        /// 速卖通商品上架
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public Boolean OnlineAeProduct(long productId)
        {
            var request = new AliexpressPostproductOnlineaeproductRequest
            {
                Id = CurrentShop.ShopIdentity,
                ProductIds = productId.ToString()
            };
            AliexpressPostproductOnlineaeproductResponse response = ApiHelper.GetQmApi(CurrentShop).PostproductOnlineaeproduct(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            // Success is converted with ToBoolean here, while OfflineAeProduct compares its
            // Success directly, because the two result types differ.
            return response?.Result?.Success.ToBoolean() == true;
        }

        /// <summary>
        /// 发布/修改速卖通产品
        /// </summary>
        /// <param name="product"></param>
        public bool Publish(AliProduct product)
        {
            // A product that already has a ProductId is edited; one without an id is posted as
            // new. In both branches the outcome is written back onto the product as well as
            // returned.
            if (product.ProductId.HasValue)
            {
                var request = new AliexpressPostproductEditaeproductRequest()
                {
                    Id = CurrentShop.ShopIdentity,
                    AeopAEProduct_ = ProductMapping.EditMapping(product)
                };
                AliexpressPostproductEditaeproductResponse response = ApiHelper.GetQmApi(CurrentShop).PostproductEditaeproduct(request);
                ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
                ApiHelper.HandleError(response);
                // On the edit path an error message throws before the product is changed, so its
                // LocalState and ErrorMessage keep their earlier values.
                if (!string.IsNullOrEmpty(response?.Result?.ErrorMessage))
                {
                    throw new AliApiException(request.GetApiName(), response.Result.ErrorCode, response.Result.ErrorMessage);
                }
                // An edit counts as successful when IsSuccess is true or when ModifyCount is above
                // 0, even if IsSuccess is not set.
                if ((response?.Result?.IsSuccess.ToBoolean() == true) || (response?.Result?.ModifyCount.ToInt32(0) > 0))
                {
                    // On success the id is copied back from the response, the error is cleared,
                    // and the product is marked GoingLive.
                    product.ProductId = response.Result.ProductId;
                    product.LocalState = LocalState.PublishSuccess;
                    product.ErrorMessage = string.Empty;
                    product.OnlineState = ProductOnlineState.GoingLive;
                    return true;
                }
                product.LocalState = LocalState.PublishFial;
                product.ErrorMessage = response?.Result?.ErrorMessage;
                return false;
            }
            else
            {
                var request = new AliexpressPostproductPostaeproductRequest()
                {
                    Id = CurrentShop.ShopIdentity,
                    AeopAEProduct_ = ProductMapping.PostMapping(product)
                };
                var response = ApiHelper.GetQmApi(CurrentShop).PostproductPostaeproduct(request);
                ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
                ApiHelper.HandleError(response);
                // A new product counts as successful when IsSuccess is true or a positive
                // ProductId comes back.
                if (response?.Result?.IsSuccess == true || response?.Result?.ProductId > 0)
                {
                    product.ProductId = response.Result.ProductId;
                    product.LocalState = LocalState.PublishSuccess;
                    product.ErrorMessage = string.Empty;
                    product.OnlineState = ProductOnlineState.GoingLive;
                    return true;
                }
                // On the post path the product is marked PublishFial and given the error text
                // before the exception below is thrown, so a caller that catches it still sees the
                // failure recorded on the product.
                product.LocalState = LocalState.PublishFial;
                product.ErrorMessage = response?.Result?.ErrorMessage;
                if (!string.IsNullOrEmpty(response?.Result?.ErrorMessage))
                {
                    throw new AliApiException(request.GetApiName(), response.Result.ErrorCode.ToString(), response.Result.ErrorMessage);
                }
                return false;
            }
        }

        /// <summary>
        /// 获取产品信息列表
        /// </summary>
        /// <param name="currentPage">当前页码，默认起始页码是1</param>
        /// <param name="total">总条数</param>
        /// <param name="pageSize">每页记录数，默认40项/页</param>
        /// <param name="onlineState">根据状态查询产品</param>
        /// <param name="productIds"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public AliProduct[] GetProducts(int currentPage, out int total, int pageSize, ProductOnlineState? onlineState, long[] productIds = null, long? groupId = null)
        {
            // When ids are given, paging and filters are ignored and each product is fetched one
            // after another through GetProduct. total is then set to 1, whatever the number of
            // ids.
            if (productIds != null && productIds.Any())
            {
                List<AliProduct> resultList = new List<AliProduct>();
                foreach (Int64 p in productIds)
                {
                    resultList.Add(this.GetProduct(p));
                }
                total = 1;
                return resultList.ToArray();
            }
            // repeatCount lets a failed page be retried up to three more times, four attempts in
            // all. Each retry resends the list query and refetches every product detail on the
            // page.
            int repeatCount = 0;
            while (true)
            {
                var request = new AliexpressPostproductFindproductinfolistqueryRequest()
                {
                    Id = CurrentShop.ShopIdentity,
                    AeopAEProductListQuery_ = new AliexpressPostproductFindproductinfolistqueryRequest.AeopAeProductListQueryDomain()
                    {
                        CurrentPage = currentPage,
                        GroupId = groupId,
                        PageSize = pageSize,
                        ProductStatusType = onlineState?.ToString()
                    }
                };

                // The list call and its logging sit outside the try, so an exception thrown here
                // propagates at once without a retry; only failures from HandleError onward are
                // retried.
                AliexpressPostproductFindproductinfolistqueryResponse response = ApiHelper.GetQmApi(CurrentShop).PostproductFindproductinfolistquery(request);
                ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
                try
                {
                    ApiHelper.HandleError(response);
                    // total is the shop-wide ProductCount reported by the API, or 0 when it is
                    // missing; it is not the length of the returned array.
                    total = (int?)response?.Result?.ProductCount ?? 0;
                    var array = response?.Result?.AeopAEProductDisplayDTOList?.Select(s => s.ProductId);
                    // The list response supplies only ids; the full products come from one
                    // GetProduct call per id.
                    return syncSetProductDetail(array?.ToArray());
                }
                catch (Exception ex)
                {
                    ApiHelper.Logger.DebugException("同步产品失败！", ex);
                    if (repeatCount < 3)
                    {
                        repeatCount++;
                        continue;
                    }
                    throw new Exception("同步产品失败，请稍后重试！", ex);
                }
            }
        }

        /// <summary>
        /// Fetches details for the given ids through Multitask. A null or empty array returns an
        /// empty array without starting it.
        /// </summary>
        private AliProduct[] syncSetProductDetail(Int64[] productIds)
        {
            List<AliProduct> aliProducts = new List<AliProduct>();
            if (productIds != null && productIds.Any())
            {
                // Multitask receives 5 and the ids. The lock guards the shared list in case the
                // delegate runs on several threads, which also means the result order follows the
                // order in which the adds happen and need not match productIds.
                using (Multitask<long, AliProduct> multiTask = new Multitask<long, AliProduct>(5, productIds, (proId) =>
                {
                    AliProduct product = this.GetProduct(proId);
                    lock (aliProducts)
                    {
                        aliProducts.Add(product);
                    }
                    return product;
                }))
                {
                    // WaitAll blocks until the fetches have finished, before Multitask is disposed
                    // and the list is copied to the returned array.
                    multiTask.WaitAll();
                }
            }
            return aliProducts.ToArray();
        }
        #endregion
    }
}
