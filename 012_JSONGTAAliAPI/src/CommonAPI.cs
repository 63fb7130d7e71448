/*
 * Fetches one page of shop announcements, maps each JSON entry to an AliAeAnouncement and reports
 * the server's total count through an out parameter. Unlike the per-day queries, the response is
 * parsed only once as a JObject and then checked with IsSuccess before mapping.
 */
using System;
using System.Collections.Generic;
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using JSON.GTA.Ali.Entity;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// 公用接口
    /// </summary>
    public class CommonAPI : ICommonAPI, IMustHaveShopInfo
    {
        public CommonAPI(OnlineShop currentShop)
        {
            CurrentShop = currentShop;
        }

        /// <summary>
        /// Returns null with total 0 on a null or failed response; returns null with total already
        /// set when anouncementList is missing.
        /// </summary>
        public List<AliAeAnouncement> QueryAeAnouncement(int page, int pageSize, out int total)
        {
            // page and pageSize are sent as strings without range checks.
            Dictionary<string, string> paras = new Dictionary<string, string>()
            {
                { "page", page.ToString() },
                { "pageSize", pageSize.ToString() }
            };

            string apiName = "api.queryAeAnouncement";

            try
            {
                var jResult = JsonConvert.DeserializeObject<JObject>(
                    ApiHelper.DownloadString(CurrentShop, apiName, paras, 3));

                if (jResult != null && jResult.IsSuccess())
                {
                    total = jResult.Value<int>("totalItem");

                    var value = jResult.Value<JArray>("anouncementList");
                    if (value != null)
                    {
                        List<AliAeAnouncement> aliAeAnouncements = new List<AliAeAnouncement>();
                        foreach (JObject item in value)
                        {
                            var aliAeAnouncement = new AliAeAnouncement();
                            aliAeAnouncement.AnouncementId = item.Value<string>("anouncementId");
                            aliAeAnouncement.BusinessType = item.Value<string>("businessType");
                            // createDatetime is turned into a DateTime by the ToDateTime string
                            // extension.
                            aliAeAnouncement.CreateDatetime = item.Value<string>("createDatetime").ToDateTime();

                            var content = item.Value<string>("content");
                            if (!string.IsNullOrWhiteSpace(content))
                            {
                                // Splits at the last occurrence of http: the text before it
                                // becomes Content and the rest becomes Uri. Blank content, or
                                // content without http, leaves both unset.
                                var index = content.LastIndexOf("http");
                                if (index != -1)
                                {
                                    aliAeAnouncement.Content = content.Substring(0, index).Trim();
                                    aliAeAnouncement.Uri = content.Substring(index).Trim();
                                }
                            }
                            aliAeAnouncements.Add(aliAeAnouncement);
                        }

                        return aliAeAnouncements;
                    }

                    return null;
                }

                total = 0;
                return null;
            }
            catch (AliApiException ex)
            {
                // Rewraps under this api name, carrying the caught code and message.
                throw new AliApiException(apiName, ex.ErrorCode, ex.ErrorMessage);
            }
        }

        public OnlineShop CurrentShop { get; private set; }
    }
}
