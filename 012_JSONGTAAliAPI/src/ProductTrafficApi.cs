/*
 * Collects about a month of per-day statistics for one product from five separate data queries,
 * sent through the client that ApiHelper.GetQmApi returns for the shop, and merges them into one
 * list of AliProEverydayBusinessInfo records keyed by date. GetTrafficByProductId creates the
 * shared list and passes it to each query method in turn. Each method builds a request for the
 * same date window, logs and error-checks the response, then hands it to the matching
 * TrafficMapping extension. That extension creates or updates the record for every returned date
 * and fills one field. Instances are cached per shop id, and the private constructor forces
 * callers through EnsureInstance.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;
using Newtonsoft.Json.Linq;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// Holds only the shop it was created for. Every request uses CurrentShop.ShopIdentity as its
    /// Id and passes CurrentShop to obtain the API client, so an instance only ever queries its own
    /// shop.
    /// </summary>
    public class ProductTrafficApi : IProductTrafficApi, IMustHaveShopInfo
    {
        /// <summary>
        /// 店铺
        /// </summary>
        public OnlineShop CurrentShop { get; }

        /// <summary>
        /// Static cache holding one instance per ShopId. It is never cleared, so entries live as
        /// long as the process. It also serves as the lock object in EnsureInstance.
        /// </summary>
        private static readonly Dictionary<long, ProductTrafficApi> Dict = new Dictionary<long, ProductTrafficApi>();

        /// <summary>
        /// Private, so instances come only from EnsureInstance, which keeps at most one per shop
        /// id.
        /// </summary>
        private ProductTrafficApi(OnlineShop shop)
        {
            CurrentShop = shop;
        }

        /// <summary>
        /// 获取实例，这个类是单实例类，一定要通过此方法获取对象
        /// </summary>
        /// <param name="shop"></param>
        public static ProductTrafficApi EnsureInstance(OnlineShop shop)
        {
            // The lock makes the lookup and the insert a single step, so two threads asking for
            // the same new shop id cannot each create and store an instance.
            lock (Dict)
            {
                ProductTrafficApi result;

                // A later call with a different OnlineShop object that carries an already cached
                // ShopId gets the first instance back. That instance's CurrentShop is still the
                // object passed the first time.
                if (!Dict.TryGetValue(shop.ShopId, out result))
                {
                    result = new ProductTrafficApi(shop);
                    Dict[shop.ShopId] = result;
                }

                return result;
            }
        }

        #region 产品流量
        /// <summary>
        /// 查询日流量
        /// </summary>
        /// <param name="productId">商品Id</param>
        public AliProEverydayBusinessInfo[] GetTrafficByProductId(long productId)
        {
            // Shared accumulator. Each query below adds or updates records in this list by date,
            // so the five metrics for one day end up on the same object.
            List<AliProEverydayBusinessInfo> traffics = new List<AliProEverydayBusinessInfo>();

            //上限31个自然日
            DateTime startTime = DateTime.Now.AddDays(-31);
            // The end date is today and the start date is 31 days earlier. Both are formatted as
            // yyyy-MM-dd in the requests, so the time of day is dropped and the window runs by
            // whole dates.
            DateTime endTime = DateTime.Now;

            // The five queries run one after another on the same list. If any of them still fails
            // after its retries, the exception escapes here: the later queries do not run and the
            // partly filled list is discarded.
            queryproductviewedinfoeverydaybyid(startTime, endTime, productId, traffics);
            queryproductsalesinfoeverydaybyid(startTime, endTime, productId, traffics);
            queryproductfavoritedinfoeverydaybyid(startTime, endTime, productId, traffics);
            queryproductaddcartinfoeverydaybyid(startTime, endTime, productId, traffics);
            queryproductexposedinfoeverydaybyid(startTime, endTime, productId, traffics);
            // Records appear in the order they were first added across the five queries; no
            // sorting is done here.
            return traffics.ToArray();
        }

        /// <summary>
        /// 查询详情访客数（UV）
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="productId">商品Id</param>
        private void queryproductviewedinfoeverydaybyid(DateTime startTime, DateTime endTime, long productId, List<AliProEverydayBusinessInfo> traffics, int tryCnt = 0)
        {
            try
            {
                // Only page 1 is requested, with a page size of 50, so items beyond the first 50
                // are not fetched.
                AliexpressDataQueryproductviewedinfoeverydaybyidRequest trafficRequest = new AliexpressDataQueryproductviewedinfoeverydaybyidRequest()
                {
                    CurrentPage = 1,
                    EndDate = endTime.ToString("yyyy-MM-dd"),
                    Id = CurrentShop.ShopIdentity,
                    PageSize = 50,
                    ProductId = productId.ToString(),
                    StartDate = startTime.ToString("yyyy-MM-dd")
                };

                // The client is obtained again on every attempt, and each retry builds a fresh
                // request for the same window.
                AliexpressDataQueryproductviewedinfoeverydaybyidResponse trafficResult = ApiHelper.GetQmApi(CurrentShop).DataQueryproductviewedinfoeverydaybyid(trafficRequest);
                // The call is logged before HandleError runs, so failed responses are logged as
                // well.
                ApiHelper.LoggerInfo(trafficRequest.GetApiName(), trafficRequest.GetParameters(), trafficResult);

                // HandleError runs before mapping. If it throws, the catch below treats that like
                // any other failure and retries.
                ApiHelper.HandleError(trafficResult);
                // Fills TotalPv on the per-date records. Calling the extension in static form is
                // the same as trafficResult.Mapping(traffics).
                TrafficMapping.Mapping(trafficResult, traffics);
            }
            catch (Exception ex)
            {
                // tryCnt starts at 0, and a retry happens while it is 0, 1 or 2, so the query is
                // attempted at most four times. Any exception type triggers a retry, including
                // ones thrown by HandleError or by the mapping.
                if (tryCnt < 3)
                {
                    ++tryCnt;
                    // The retry is a recursive call that reuses the same list. Mapping overwrites
                    // fields on records it finds by date, so a retry after a partial mapping adds
                    // no duplicate dates.
                    queryproductviewedinfoeverydaybyid(startTime, endTime, productId, traffics, tryCnt);
                }
                else
                {
                    // Reached on the fourth failed attempt. Throw without an argument rethrows the
                    // caught exception with its stack trace, and it passes through each enclosing
                    // retry's catch up to GetTrafficByProductId.
                    throw;
                }
            }
        }

        /// <summary>
        /// 查询订单数
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="productId">商品编号</param>
        private void queryproductsalesinfoeverydaybyid(DateTime startTime, DateTime endTime, long productId, List<AliProEverydayBusinessInfo> traffics, int tryCnt = 0)
        {
            try
            {
                // Same window, paging and four-attempt retry as the detail-visitor query.
                AliexpressDataQueryproductsalesinfoeverydaybyidRequest trafficRequest = new AliexpressDataQueryproductsalesinfoeverydaybyidRequest()
                {
                    CurrentPage = 1,
                    EndDate = endTime.ToString("yyyy-MM-dd"),
                    Id = CurrentShop.ShopIdentity,
                    PageSize = 50,
                    ProductId = productId.ToString(),
                    StartDate = startTime.ToString("yyyy-MM-dd")
                };

                AliexpressDataQueryproductsalesinfoeverydaybyidResponse trafficResult = ApiHelper.GetQmApi(CurrentShop).DataQueryproductsalesinfoeverydaybyid(trafficRequest);
                ApiHelper.LoggerInfo(trafficRequest.GetApiName(), trafficRequest.GetParameters(), trafficResult);

                ApiHelper.HandleError(trafficResult);
                // Writes OrderCnt only, leaving TotalPv set by the earlier query on the same date
                // records untouched.
                trafficResult.Mapping(traffics);
            }
            catch (Exception ex)
            {
                if (tryCnt < 3)
                {
                    ++tryCnt;
                    queryproductsalesinfoeverydaybyid(startTime, endTime, productId, traffics, tryCnt);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 查询收藏访客数（UV）
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="productId">商品编号</param>
        private void queryproductfavoritedinfoeverydaybyid(DateTime startTime, DateTime endTime, long productId, List<AliProEverydayBusinessInfo> traffics, int tryCnt = 0)
        {
            try
            {
                // Same request shape as the queries above, but the result feeds the favorites
                // count.
                AliexpressDataQueryproductfavoritedinfoeverydaybRequest trafficRequest = new AliexpressDataQueryproductfavoritedinfoeverydaybRequest()
                {
                    CurrentPage = 1,
                    EndDate = endTime.ToString("yyyy-MM-dd"),
                    Id = CurrentShop.ShopIdentity,
                    PageSize = 50,
                    ProductId = productId.ToString(),
                    StartDate = startTime.ToString("yyyy-MM-dd")
                };

                AliexpressDataQueryproductfavoritedinfoeverydaybResponse trafficResult = ApiHelper.GetQmApi(CurrentShop).DataQueryproductfavoritedinfoeverydayb(trafficRequest);
                ApiHelper.LoggerInfo(trafficRequest.GetApiName(), trafficRequest.GetParameters(), trafficResult);

                ApiHelper.HandleError(trafficResult);
                // Writes ClickScjByrCnt only, on records already made by the earlier queries or on
                // new ones for dates not yet seen.
                trafficResult.Mapping(traffics);
            }
            catch (Exception ex)
            {
                if (tryCnt < 3)
                {
                    ++tryCnt;
                    queryproductfavoritedinfoeverydaybyid(startTime, endTime, productId, traffics, tryCnt);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 查询加入购物车人数（UV）
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="productId">商品编号</param>
        private void queryproductaddcartinfoeverydaybyid(DateTime startTime, DateTime endTime, long productId, List<AliProEverydayBusinessInfo> traffics, int tryCnt = 0)
        {
            try
            {
                // Same request shape again, here for the add-to-cart visitor count.
                AliexpressDataQueryproductcartinfoeverydaybyidRequest trafficRequest = new AliexpressDataQueryproductcartinfoeverydaybyidRequest()
                {
                    CurrentPage = 1,
                    EndDate = endTime.ToString("yyyy-MM-dd"),
                    Id = CurrentShop.ShopIdentity,
                    PageSize = 50,
                    ProductId = productId.ToString(),
                    StartDate = startTime.ToString("yyyy-MM-dd")
                };

                AliexpressDataQueryproductcartinfoeverydaybyidResponse trafficResult = ApiHelper.GetQmApi(CurrentShop).DataQueryproductcartinfoeverydaybyid(trafficRequest);
                ApiHelper.LoggerInfo(trafficRequest.GetApiName(), trafficRequest.GetParameters(), trafficResult);

                ApiHelper.HandleError(trafficResult);
                // Writes ClickGwcByrCnt only; other fields on the matched date records are kept.
                trafficResult.Mapping(traffics);
            }
            catch (Exception ex)
            {
                if (tryCnt < 3)
                {
                    ++tryCnt;
                    queryproductaddcartinfoeverydaybyid(startTime, endTime, productId, traffics, tryCnt);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 查询曝光量
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="productId">商品编号</param>
        private void queryproductexposedinfoeverydaybyid(DateTime startTime, DateTime endTime, long productId, List<AliProEverydayBusinessInfo> traffics, int tryCnt = 0)
        {
            try
            {
                // Last of the five queries; its failure after four attempts discards the four
                // metrics already gathered.
                AliexpressDataQueryproductposedinfoeverydaybyidRequest trafficRequest = new AliexpressDataQueryproductposedinfoeverydaybyidRequest()
                {
                    CurrentPage = 1,
                    EndDate = endTime.ToString("yyyy-MM-dd"),
                    Id = CurrentShop.ShopIdentity,
                    PageSize = 50,
                    ProductId = productId.ToString(),
                    StartDate = startTime.ToString("yyyy-MM-dd")
                };

                AliexpressDataQueryproductposedinfoeverydaybyidResponse trafficResult = ApiHelper.GetQmApi(CurrentShop).DataQueryproductposedinfoeverydaybyid(trafficRequest);
                ApiHelper.LoggerInfo(trafficRequest.GetApiName(), trafficRequest.GetParameters(), trafficResult);

                ApiHelper.HandleError(trafficResult);
                // Writes ExpCnt only, completing the fifth field on each date record.
                trafficResult.Mapping(traffics);
            }
            catch (Exception ex)
            {
                if (tryCnt < 3)
                {
                    ++tryCnt;
                    queryproductexposedinfoeverydaybyid(startTime, endTime, productId, traffics, tryCnt);
                }
                else
                {
                    throw;
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Five extension methods, one per response type. They share one algorithm and differ only in
    /// the field of AliProEverydayBusinessInfo they set: TotalPv, OrderCnt, ClickScjByrCnt,
    /// ClickGwcByrCnt or ExpCnt.
    /// </summary>
    public static class TrafficMapping
    {
        public static void Mapping(this AliexpressDataQueryproductviewedinfoeverydaybyidResponse response, List<AliProEverydayBusinessInfo> traffics)
        {
            // Result holds the response body as a JSON string, which is parsed into a JObject so
            // fields can be read by name.
            JObject traffic = Newtonsoft.Json.JsonConvert.DeserializeObject<JObject>(response?.Result);
            // When CommonData.IsSuccess rejects the body, nothing is added or changed and no error
            // is raised here.
            if (CommonData.IsSuccess(traffic))
            {
                // totalItem is read as text and parsed, so a missing field or a non-integer value
                // throws. A count of zero takes the branch below instead of reading itemList.
                if (int.Parse(traffic["totalItem"].ToString()) == 0)
                {
                    // With no items, today's date at midnight local time gets an explicit zero, so
                    // the result still holds a record for today. An existing record for today
                    // keeps its other fields and only this one is set to zero.
                    DateTime date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    AliProEverydayBusinessInfo one = traffics.FirstOrDefault(b => b.Date == date);
                    if (one == null)
                    {
                        one = new AliProEverydayBusinessInfo();
                        one.Date = date;
                        one.TotalPv = 0;
                        traffics.Add(one);
                    }
                    else
                    {
                        one.TotalPv = 0;
                    }
                    return;
                }

                // itemList is reparsed from its string form into a JArray, and each element is
                // read for its date and count.
                JArray jArray = JArray.Parse(traffic["itemList"].ToString());

                for (int i = 0; i < jArray.Count; i++)
                {

                    // Matching against records made by other queries relies on exact DateTime
                    // equality with this converted value.
                    DateTime _date = jArray[i].Value<DateTime>("date");
                    int count = jArray[i].Value<int>("count");
                    // Linear search of the list for each item. Views are queried first by
                    // GetTrafficByProductId, so on that path each distinct date normally gets a
                    // new record here.
                    AliProEverydayBusinessInfo one = traffics.FirstOrDefault(b => b.Date == _date);
                    if (one == null)
                    {
                        one = new AliProEverydayBusinessInfo();
                        one.Date = _date;
                        one.TotalPv = count;
                        traffics.Add(one);
                    }
                    else
                    {
                        one.TotalPv = count;
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as the TotalPv mapping, with the count going to OrderCnt.
        /// </summary>
        public static void Mapping(this AliexpressDataQueryproductsalesinfoeverydaybyidResponse response, List<AliProEverydayBusinessInfo> traffics)
        {
            JObject traffic = Newtonsoft.Json.JsonConvert.DeserializeObject<JObject>(response?.Result);
            if (CommonData.IsSuccess(traffic))
            {
                if (int.Parse(traffic["totalItem"].ToString()) == 0)
                {
                    DateTime date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    AliProEverydayBusinessInfo one = traffics.FirstOrDefault(b => b.Date == date);
                    if (one == null)
                    {
                        one = new AliProEverydayBusinessInfo();
                        one.Date = date;
                        one.OrderCnt = 0;
                        traffics.Add(one);
                    }
                    else
                    {
                        one.OrderCnt = 0;
                    }
                    return;
                }

                JArray jArray = JArray.Parse(traffic["itemList"].ToString());

                for (int i = 0; i < jArray.Count; i++)
                {

                    DateTime _date = jArray[i].Value<DateTime>("date");
                    int count = jArray[i].Value<int>("count");
                    // Example: if the view query already made a record for a date with TotalPv 12,
                    // and this item has count 3 for that date, the record is reused and OrderCnt
                    // becomes 3 while TotalPv stays 12.
                    AliProEverydayBusinessInfo one = traffics.FirstOrDefault(b => b.Date == _date);
                    if (one == null)
                    {
                        one = new AliProEverydayBusinessInfo();
                        one.Date = _date;
                        one.OrderCnt = count;
                        traffics.Add(one);
                    }
                    else
                    {
                        one.OrderCnt = count;
                    }
                }
            }
        }

        /// <summary>
        /// Same steps, with the count going to ClickScjByrCnt.
        /// </summary>
        public static void Mapping(this AliexpressDataQueryproductfavoritedinfoeverydaybResponse response, List<AliProEverydayBusinessInfo> traffics)
        {
            JObject traffic = Newtonsoft.Json.JsonConvert.DeserializeObject<JObject>(response?.Result);
            if (CommonData.IsSuccess(traffic))
            {
                if (int.Parse(traffic["totalItem"].ToString()) == 0)
                {
                    DateTime date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    AliProEverydayBusinessInfo one = traffics.FirstOrDefault(b => b.Date == date);
                    if (one == null)
                    {
                        one = new AliProEverydayBusinessInfo();
                        one.Date = date;
                        one.ClickScjByrCnt = 0;
                        traffics.Add(one);
                    }
                    else
                    {
                        one.ClickScjByrCnt = 0;
                    }
                    return;
                }

                JArray jArray = JArray.Parse(traffic["itemList"].ToString());

                for (int i = 0; i < jArray.Count; i++)
                {

                    DateTime _date = jArray[i].Value<DateTime>("date");
                    int count = jArray[i].Value<int>("count");
                    AliProEverydayBusinessInfo one = traffics.FirstOrDefault(b => b.Date == _date);
                    if (one == null)
                    {
                        one = new AliProEverydayBusinessInfo();
                        one.Date = _date;
                        one.ClickScjByrCnt = count;
                        traffics.Add(one);
                    }
                    else
                    {
                        one.ClickScjByrCnt = count;
                    }
                }
            }
        }

        /// <summary>
        /// Same steps, with the count going to ClickGwcByrCnt.
        /// </summary>
        public static void Mapping(this AliexpressDataQueryproductcartinfoeverydaybyidResponse response, List<AliProEverydayBusinessInfo> traffics)
        {
            JObject traffic = Newtonsoft.Json.JsonConvert.DeserializeObject<JObject>(response?.Result);
            if (CommonData.IsSuccess(traffic))
            {
                if (int.Parse(traffic["totalItem"].ToString()) == 0)
                {
                    DateTime date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    AliProEverydayBusinessInfo one = traffics.FirstOrDefault(b => b.Date == date);
                    if (one == null)
                    {
                        one = new AliProEverydayBusinessInfo();
                        one.Date = date;
                        one.ClickGwcByrCnt = 0;
                        traffics.Add(one);
                    }
                    else
                    {
                        one.ClickGwcByrCnt = 0;
                    }
                    return;
                }

                JArray jArray = JArray.Parse(traffic["itemList"].ToString());

                for (int i = 0; i < jArray.Count; i++)
                {

                    DateTime _date = jArray[i].Value<DateTime>("date");
                    int count = jArray[i].Value<int>("count");
                    AliProEverydayBusinessInfo one = traffics.FirstOrDefault(b => b.Date == _date);
                    if (one == null)
                    {
                        one = new AliProEverydayBusinessInfo();
                        one.Date = _date;
                        one.ClickGwcByrCnt = count;
                        traffics.Add(one);
                    }
                    else
                    {
                        one.ClickGwcByrCnt = count;
                    }
                }
            }
        }

        /// <summary>
        /// Same steps, with the count going to ExpCnt; an empty result sets today's ExpCnt to zero.
        /// </summary>
        public static void Mapping(this AliexpressDataQueryproductposedinfoeverydaybyidResponse response, List<AliProEverydayBusinessInfo> traffics)
        {
            JObject traffic = Newtonsoft.Json.JsonConvert.DeserializeObject<JObject>(response?.Result);
            if (CommonData.IsSuccess(traffic))
            {
                if (int.Parse(traffic["totalItem"].ToString()) == 0)
                {
                    DateTime date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    AliProEverydayBusinessInfo one = traffics.FirstOrDefault(b => b.Date == date);
                    if (one == null)
                    {
                        one = new AliProEverydayBusinessInfo();
                        one.Date = date;
                        one.ExpCnt = 0;
                        traffics.Add(one);
                    }
                    else
                    {
                        one.ExpCnt = 0;
                    }
                    return;
                }

                JArray jArray = JArray.Parse(traffic["itemList"].ToString());

                for (int i = 0; i < jArray.Count; i++)
                {

                    DateTime _date = jArray[i].Value<DateTime>("date");
                    int count = jArray[i].Value<int>("count");
                    AliProEverydayBusinessInfo one = traffics.FirstOrDefault(b => b.Date == _date);
                    if (one == null)
                    {
                        one = new AliProEverydayBusinessInfo();
                        one.Date = _date;
                        one.ExpCnt = count;
                        traffics.Add(one);
                    }
                    else
                    {
                        one.ExpCnt = count;
                    }
                }
            }
        }
    }
}
