/*
 * Provides AliExpress product category lookups for one shop through the Qimen client, as a
 * subclass of ProductCategory2API chosen by a factory according to the configured API version.
 * Category and child category queries go straight to the API. Attribute queries for a category and
 * its chosen parent attribute values are cached as JSON files under the shop's data folder and
 * reused for up to 15 days. A cached file that cannot be read or mapped is replaced by a fresh API
 * call.
 */
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressCategorySavecategorybyidResponse;

namespace JSON.GTA.Ali.API
{
    public class ProductCategoryQmApi : ProductCategory2API, IProductCategory2API, IMustHaveShopInfo
    {
        /// <summary>
        /// The constructor is private, so instances come from CreaceInstance; a null shop throws
        /// ArgumentNullException.
        /// </summary>
        private ProductCategoryQmApi(OnlineShop currentShop) : base(currentShop)
        {
            if (currentShop == null)
            {
                throw new ArgumentNullException("currentShop");
            }
            this.CurrentShop = currentShop;
        }
        public OnlineShop CurrentShop { get; }

        /// <summary>
        /// 通过接口版本确定是否启用倾觅接口
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public static IProductCategory2API CreaceInstance(OnlineShop shop)
        {
            // Only the paid or free Qimen versions get this subclass; any other version gets the
            // plain base implementation.
            if (AppContext.ApiVersion == ApiVersion.PaidQimen || AppContext.ApiVersion == ApiVersion.FreeQimen)
            {
                return new ProductCategoryQmApi(shop);
            }
            else
            {
                return new ProductCategory2API(shop);
            }
        }

        /// <summary>
        /// Creates the per-category folder when it does not yet exist. For category 100 with pairs
        /// 5=7 and 8=9, the file is QmCategoryAttrInfo/100/5=7-8=9CategoryAttrInfo.json; with no
        /// pairs it is just CategoryAttrInfo.json.
        /// </summary>
        private string GetDataPath(string categoryId, string parentAttrValuesList, string typeName)
        {
            var path = Path.Combine(CurrentShop.GetShopDBPath(), "QmCategoryAttrInfo", categoryId);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            return Path.Combine(path, $"{parentAttrValuesList}{typeName}.json");
        }

        public AliProductAttribute2[] GetChildAttributesResultByPostCateIdAndPath(long cateId, List<KeyValuePair<long, long>> parentAttrValueList = null, bool isRefresh = false)
        {
            IEnumerable<string> attrValuePairs = null;
            if (parentAttrValueList != null)
            {
                attrValuePairs = parentAttrValueList.Select(item => $"{item.Key}={item.Value}");
            }

            var path = GetDataPath(cateId.ToString(), $"{(attrValuePairs == null ? "" : String.Join("-", attrValuePairs))}", "CategoryAttrInfo");

            // For a file that does not exist, FileInfo reports a LastWriteTime centuries in the
            // past, so a missing cache also counts as older than 15 days and triggers a fetch.
            FileInfo f = new FileInfo(path);
            //如果是超过15天，那么强制刷新
            if ((DateTime.Now - f.LastWriteTime).TotalDays > 15 || isRefresh)
            {
                var request = new QimenCloud.Api.scene6h9hgk3463.Request.AliexpressCategoryGetchildattributesresultbypostRequest
                {
                    Id = CurrentShop.ShopIdentity,
                    Param1 = cateId.ToString()
                };
                if (parentAttrValueList != null)
                {
                    // The API takes the pairs comma-separated, while the cache file name joins
                    // them with hyphens.
                    request.Param2 = String.Join(",", parentAttrValueList.Select(p => $"{p.Key}={p.Value}"));
                }
                var response = ApiHelper.GetQmApi(CurrentShop).CategoryGetchildattributesresultbypost(request);
                ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
                ApiHelper.HandleError(response);
                // The raw response is stored, so the read branch can deserialize the same response
                // type and map it the same way.
                File.WriteAllText(path, JsonConvert.SerializeObject(response));
                return CategoryMapping.Mapping(response);
            }
            else
            {
                try
                {
                    return CategoryMapping.Mapping(JsonConvert.DeserializeObject<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressCategoryGetchildattributesresultbypostResponse>(File.ReadAllText(path)));
                }
                catch
                {
                    // Any read or parse failure retries with isRefresh true, which goes to the
                    // API; errors from that call are not caught here.
                    return GetChildAttributesResultByPostCateIdAndPath(cateId, parentAttrValueList, true);
                }
            }
        }

        public AliProductCategory[] GetChildrenPostCategoryById(long cateId = 0)
        {
            var request = new QimenCloud.Api.scene6h9hgk3463.Request.AliexpressCategoryGetchildrenpostcateRequest
            {
                Id = CurrentShop.ShopIdentity,
                Param0 = cateId
            };
            var response = ApiHelper.GetQmApi(CurrentShop).CategoryGetchildrenpostcate(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            // cateId defaults to 0, which asks for the children of the root, and it is also passed
            // to the mapping along with the response.
            return CategoryMapping.Mapping(response, cateId);
        }


        public AliProductCategory GetPostCategoryById(long cateId)
        {
            var request = new QimenCloud.Api.scene6h9hgk3463.Request.AliexpressCategoryGetpostcategorybyidRequest()
            {
                Id = CurrentShop.ShopIdentity,
                Param0 = cateId
            };
            var response = ApiHelper.GetQmApi(CurrentShop).CategoryGetpostcategorybyid(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            return CategoryMapping.Mapping(response);
        }

    }
}
