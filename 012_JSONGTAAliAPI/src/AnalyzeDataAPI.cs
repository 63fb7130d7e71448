/*
 * Fetches per-day counts for one product from five remote queries (viewed, added to cart, exposed,
 * sales, favorited) and returns each as a date-to-count dictionary. Every method follows the same
 * path. It validates the paging arguments and builds a string parameter map for the product and
 * date range. It then requests pages one after another through ApiHelper.DownloadString with the
 * shop in CurrentShop, recomputing the page count from each response's totalItem, and adds each
 * page's itemList entries to one dictionary keyed by date. A response that is not a success
 * becomes an AliApiException, and any AliApiException leaving the loop is rethrown under that
 * method's own api name.
 */
using System;
using System.Collections.Generic;
using JSON.GTA.Entity;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using JSON.GTA.Exceptions;
using JSON.GTA.Ali.Entity;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// Bound to one shop at construction; every query method passes that same shop to
    /// ApiHelper.DownloadString.
    /// </summary>
    public class AnalyzeDataAPI
    {
        public AnalyzeDataAPI(OnlineShop currentShop)
        {
            CurrentShop = currentShop;
        }

        public Dictionary<DateTime, int> GetProductViewedInfoEverydayById(long productId, DateTime startDate, DateTime endDate, int currentPage, int pageSize)
        {
            int pageCount = 1;//假设只有初始这一页的数据
            int currentPageTemp = currentPage;
            int pageSizeTemp = pageSize;
            string apiName = "api.queryProductViewedInfoEverydayById";

            // Only AliApiException is caught below, so the ArgumentOutOfRangeException from the
            // checks and any FormatException from parsing dates or counts reach the caller
            // unchanged.
            try
            {

                // Pages are numbered from 1, so zero or a negative page is rejected before any
                // request is sent.
                if (currentPage <= 0)
                {
                    throw new ArgumentOutOfRangeException("currentPage");
                }
                // pageSize must lie in 1..50; zero is excluded as well, which matters because
                // pageSizeTemp is the divisor when pageCount is computed.
                if (pageSize > 50 || pageSize <= 0)
                {
                    throw new ArgumentOutOfRangeException("pageSize");
                }
                // d holds the request parameters and is reused for every page; only the
                // currentPage key is overwritten on each pass.
                Dictionary<string, string> d = new Dictionary<string, string>();

                // Collects the counts of all fetched pages into one map, keyed by the parsed date.
                Dictionary<DateTime, int> time_int = new Dictionary<DateTime, int>();
                d["productId"] = productId.ToString();
                // Dates are sent as yyyy-MM-dd, so any time of day in startDate or endDate is
                // dropped.
                d["startDate"] = startDate.ToString("yyyy-MM-dd");
                d["endDate"] = endDate.ToString("yyyy-MM-dd");
                d["pageSize"] = pageSizeTemp.ToString();
                // i counts requests and currentPageTemp the page sent; paging stops after the last
                // page, so starting at page 3 with 5 pages total asks for pages 3 to 5.
                for (int i = 0; i == 0 || currentPageTemp <= pageCount; currentPageTemp++, i++)
                {
                    // The i == 0 term of the loop condition guarantees this first request even
                    // when currentPage is above the initial pageCount of 1, e.g. currentPage 4;
                    // after that, pageCount comes from the server.
                    d["currentPage"] = currentPageTemp.ToString();
                    string result = ApiHelper.DownloadString(CurrentShop, apiName, d, 3);
                    // The response body is a JSON string literal whose text is itself JSON:
                    // parsing it as a JValue unwraps the string, and its ToString is then parsed
                    // again into the JObject.
                    JObject jo = JsonConvert.DeserializeObject<JObject>(JsonConvert.DeserializeObject<JValue>(result).ToString());
                    // IsSuccess accepts a true success or isSuccess field; any other response ends
                    // the query with an exception.
                    if (jo.IsSuccess())
                    {
                        // When totalItem is absent, pageCount keeps its previous value, so if the
                        // first response lacks it only that one page is read.
                        if (jo["totalItem"] != null)
                        {
                            int totalItem = Convert.ToInt32(jo["totalItem"].ToString());
                            // Zero items stops paging at once and returns what earlier pages
                            // collected, which on the first page is an empty dictionary.
                            if (totalItem == 0)
                                break;
                            // Ceiling division: totalItem 23 with pageSize 10 gives 23 / 10 = 2,
                            // plus one for the remainder 3, so pageCount is 3.
                            pageCount = totalItem / pageSizeTemp;
                            if (totalItem % pageSizeTemp > 0)
                                pageCount++;
                        }
                        var value = jo["itemList"] as JArray;
                        foreach (var v in value)
                        {
                            // Null entries are skipped; Dictionary.Add throws ArgumentException if
                            // a date occurs twice, even across different pages.
                            if (v != null)
                            {
                                time_int.Add(DateTime.Parse(v["date"].ToString()), int.Parse(v["count"].ToString()));
                            }
                        }
                    }
                    else
                    {
                        // A failed page aborts the whole query; the exception gets the api name,
                        // string.Empty and the raw response text, and pages already read are
                        // discarded.
                        throw new AliApiException(apiName, string.Empty, result);
                    }
                }
                // Reached when the loop passes the last page or breaks on a zero totalItem.
                return time_int;
            }
            catch (AliApiException ex)
            {
                // Also catches the failure thrown inside the loop and rewraps it under this
                // method's apiName, carrying over the caught ErrorCode and ErrorMessage.
                string msg = ex.ErrorMessage;
                throw new AliApiException(apiName, ex.ErrorCode, msg);
            }
        }

        
        /// <summary>
        /// Add-to-cart counts per day, with the same checks, paging, null-entry skipping and error
        /// wrapping as GetProductViewedInfoEverydayById.
        /// </summary>
        public Dictionary<DateTime, int> GetProductAddCartInfoEverydayById(long productId, DateTime startDate, DateTime endDate, int currentPage, int pageSize)
        {
            string apiName = "api.queryProductAddCartInfoEverydayById";
            int currentPageTemp = currentPage;
            int pageSizeTemp = pageSize;
            int pageCount = 1;
            try
            {

                if (currentPage <= 0)
                {
                    throw new ArgumentOutOfRangeException("currentPage");
                }
                if (pageSize > 50 || pageSize <= 0)
                {
                    throw new ArgumentOutOfRangeException("pageSize");
                }
                Dictionary<string, string> d = new Dictionary<string, string>();

                Dictionary<DateTime, int> time_int=new Dictionary<DateTime,int>();
                d["productId"] = productId.ToString();
                d["startDate"] = startDate.ToString("yyyy-MM-dd");
                d["endDate"] = endDate.ToString("yyyy-MM-dd");
                // Sends the pageSize argument, which equals pageSizeTemp, the divisor used for
                // pageCount below.
                d["pageSize"] = pageSize.ToString();
                for (int i = 0; i == 0 || currentPageTemp <= pageCount; currentPageTemp++, i++)
                {
                    d["currentPage"] = currentPageTemp.ToString();
                    string result = ApiHelper.DownloadString(CurrentShop, apiName, d, 3);
                    JObject jObject = JsonConvert.DeserializeObject<JObject>(JsonConvert.DeserializeObject<JValue>(result).ToString());
                    if (jObject.IsSuccess())
                    {
                        if (jObject["totalItem"] != null)
                        {
                            int totalItem = Convert.ToInt32(jObject["totalItem"].ToString());
                            if (totalItem == 0)
                                break;
                            // Example: totalItem 100 with pageSize 50 divides evenly, so the
                            // remainder check adds nothing and pageCount stays 2.
                            pageCount = totalItem / pageSizeTemp;
                            if (totalItem % pageSizeTemp > 0)
                                pageCount++;
                        }
                        var value = jObject["itemList"] as JArray;
                        foreach (var v in value)
                        {
                            if (v != null)
                            {
                                time_int.Add(DateTime.Parse(v["date"].ToString()), int.Parse(v["count"].ToString()));
                            }
                        }
                    }
                    else
                    {
                        throw new AliApiException(apiName, string.Empty, result);
                    }
                }
                return time_int;
            }
            catch (AliApiException ex)
            {
                string msg = ex.ErrorMessage;
                throw new AliApiException(apiName, ex.ErrorCode, msg);
            }
        }


        /// <summary>
        /// Exposure counts per day, following the viewed query with two differences: pageCount is
        /// recomputed whenever itemList is present, and entries are added without a null check.
        /// </summary>
        public Dictionary<DateTime, int> GetProductExposedInfoEverydayById(long productId, DateTime startDate, DateTime endDate, int currentPage, int pageSize)
        {
            string apiName = "api.queryProductExposedInfoEverydayById";
            int currentPageTemp = currentPage;
            int pageSizeTemp = pageSize;
            int pageCount = 1;
            try
            {


                if (currentPage <= 0)
                {
                    throw new ArgumentOutOfRangeException("currentPage");
                }
                if (pageSize > 50 || pageSize <= 0)
                {
                    throw new ArgumentOutOfRangeException("pageSize");
                }
                Dictionary<string, string> d = new Dictionary<string,string>();
                Dictionary<DateTime, int> time_int = new Dictionary<DateTime, int>();
                d["productId"] = productId.ToString();
                d["startDate"] = startDate.ToString("yyyy-MM-dd");
                d["endDate"] = endDate.ToString("yyyy-MM-dd");
                d["pageSize"] = pageSize.ToString();
                for (int i = 0; i == 0 || currentPageTemp <= pageCount; currentPageTemp++, i++)
                {
                    d["currentPage"] = currentPageTemp.ToString();
                    string result = ApiHelper.DownloadString(CurrentShop, apiName, d, 3);
                    JObject jo = JsonConvert.DeserializeObject<JObject>(JsonConvert.DeserializeObject<JValue>(result).ToString());
                    if (jo.IsSuccess())
                    {
                        // This block reads totalItem while testing for itemList, so paging depends
                        // on both fields being in the response.
                        if (jo["itemList"] != null)
                        {
                            int totalItem = Convert.ToInt32(jo["totalItem"].ToString());
                            if (totalItem == 0)
                                break;
                            pageCount = totalItem / pageSizeTemp;
                            if (totalItem % pageSizeTemp > 0)
                                pageCount++;
                        }
                        var value = jo["itemList"] as JArray;
                        foreach (var v in value)
                        {
                            // Each entry is parsed directly; a date repeated within or across
                            // pages makes Add throw ArgumentException.
                            time_int.Add(DateTime.Parse(v["date"].ToString()), int.Parse(v["count"].ToString()));
                        }
                        
                    }
                    else
                    {
                        throw new AliApiException(apiName, string.Empty, result);
                    }
                }
                return time_int;
            }
            catch (AliApiException ex)
            {
                string msg = ex.ErrorMessage;
                throw new AliApiException(apiName, ex.ErrorCode, msg);
            }
        }

       /// <summary>
       /// Sales counts per day, with the same structure, checks and paging as
       /// GetProductExposedInfoEverydayById.
       /// </summary>
       public Dictionary<DateTime, int> GetProductSalesInfoEverydayById(long productId, DateTime startDate, DateTime endDate, int currentPage, int pageSize)
        {
            string apiName = "api.queryProductSalesInfoEverydayById";
            int currentPageTemp = currentPage;
            int pageSizeTemp = pageSize;
            int pageCount = 1;
            try
            {

                if (currentPage <= 0)
                {
                    throw new ArgumentOutOfRangeException("currentPage");
                }
                if (pageSize > 50 || pageSize <= 0)
                {
                    throw new ArgumentOutOfRangeException("pageSize");
                }
                Dictionary<string, string> d = new Dictionary<string, string>();
                Dictionary<DateTime, int> time_int = new Dictionary<DateTime, int>();
                d["productId"] = productId.ToString();
                d["startDate"] = startDate.ToString("yyyy-MM-dd");
                d["endDate"] = endDate.ToString("yyyy-MM-dd");
                d["pageSize"] = pageSize.ToString();
                for (int i = 0; i == 0 || currentPageTemp <= pageCount; currentPageTemp++, i++)
                {
                    d["currentPage"] = currentPageTemp.ToString();
                    string result = ApiHelper.DownloadString(CurrentShop, apiName, d, 3);
                    JObject jo = JsonConvert.DeserializeObject<JObject>(JsonConvert.DeserializeObject<JValue>(result).ToString());
                    if (jo.IsSuccess())
                    {
                        if (jo["itemList"] != null)
                        {
                            // Same ceiling division as the other queries: totalItem 7 with
                            // pageSize 5 gives one full page plus one for the remainder, so 2
                            // pages.
                            int totalItem = Convert.ToInt32(jo["totalItem"].ToString());
                            if (totalItem == 0)
                                break;
                            pageCount = totalItem / pageSizeTemp;
                            if (totalItem % pageSizeTemp > 0)
                                pageCount++;
                        }
                        var value = jo["itemList"] as JArray;
                        foreach (var v in value)
                        {
                            time_int.Add(DateTime.Parse(v["date"].ToString()), int.Parse(v["count"].ToString()));
                        }
                       
                    }
                    else
                    {
                        throw new AliApiException(apiName, string.Empty, result);
                    }
                }
                return time_int;
            }
            catch (AliApiException ex)
            {
                string msg = ex.ErrorMessage;
                throw new AliApiException(apiName, ex.ErrorCode, msg);
            }
        }
       /// <summary>
       /// Favorite counts per day, with the same structure, checks and paging as
       /// GetProductExposedInfoEverydayById.
       /// </summary>
       public Dictionary<DateTime, int> GetProductFavoritedInfoEverydayById(long productId, DateTime startDate, DateTime endDate, int currentPage, int pageSize)
       {
           string apiName = "api.queryProductFavoritedInfoEverydayById";
           int currentPageTemp = currentPage;
           int pageSizeTemp = pageSize;
           int pageCount = 1;
           try
           {


               if (currentPage <= 0)
               {
                   throw new ArgumentOutOfRangeException("currentPage");
               }
               if (pageSize > 50 || pageSize <= 0)
               {
                   throw new ArgumentOutOfRangeException("pageSize");
               }
               Dictionary<string, string> d = new Dictionary<string, string>();
               Dictionary<DateTime, int> time_int = new Dictionary<DateTime, int>();
               d["productId"] = productId.ToString();
               d["startDate"] = startDate.ToString("yyyy-MM-dd");
               d["endDate"] = endDate.ToString("yyyy-MM-dd");
               d["pageSize"] = pageSize.ToString();
               for (int i = 0; i == 0 || currentPageTemp <= pageCount; currentPageTemp++, i++)
               {
                   d["currentPage"] = currentPageTemp.ToString();
                   string result = ApiHelper.DownloadString(CurrentShop, apiName, d, 3);
                   JObject jo = JsonConvert.DeserializeObject<JObject>(JsonConvert.DeserializeObject<JValue>(result).ToString());
                   if (jo.IsSuccess())
                   {
                       if (jo["itemList"] != null)
                       {
                           int totalItem = Convert.ToInt32(jo["totalItem"].ToString());
                           if (totalItem == 0)
                               break;
                           // pageCount is recomputed from every page's totalItem, so a changed
                           // total on a later page moves the loop's end.
                           pageCount = totalItem / pageSizeTemp;
                           if (totalItem % pageSizeTemp > 0)
                               pageCount++;
                       }
                       var value = jo["itemList"] as JArray;
                       foreach (var v in value)
                       {
                           time_int.Add(DateTime.Parse(v["date"].ToString()), int.Parse(v["count"].ToString()));
                       }
                      
                   }
                   else
                   {
                       throw new AliApiException(apiName, string.Empty, result);
                   }
               }
               return time_int;
           }
           catch (AliApiException ex)
           {
               string msg = ex.ErrorMessage;
               throw new AliApiException(apiName, ex.ErrorCode, msg);
           }
       }

        /// <summary>
        /// Set only by the constructor and read on every request made by this class.
        /// </summary>
        public OnlineShop CurrentShop { get; private set; }
    }
}
