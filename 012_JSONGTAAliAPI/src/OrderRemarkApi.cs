/*
 * Reads and writes seller remarks on AliExpress orders through the Qimen client for a given shop,
 * sharing one instance through Current. Each call builds a request with the shop identity and biz
 * type 0, then logs the request and response. ApiHelper.HandleError acts on the response before
 * any result is read.
 */
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JSON.GTA.Ali.API
{
    public class OrderRemarkApi
    {
        public static OrderRemarkApi Current { get; } = new OrderRemarkApi();

        /// <summary>
        /// Order ids are sent as one comma-joined string, so {11, 22} becomes "11,22". Results are
        /// keyed by RemarkId, and a repeated id keeps the last content returned.
        /// </summary>
        public Dictionary<long, string> QueryOrderRemarks(OnlineShop shop, long[] orderIds)
        {
            var request = new QimenCloud.Api.scene6h9hgk3463.Request.AliexpressMerchantQueryremarksRequest
            {
                Id = shop.ShopIdentity,
                BizType = 0L,
                RemarkIds = String.Join(",", orderIds),
            };
            var response = ApiHelper.GetQmApi(shop).MerchantQueryremarks(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            var data = new Dictionary<long, string>();
            foreach (var item in response.Result.Datas)
            {
                data[item.RemarkId] = item.Content;
            }
            return data;
        }

        public string QueryOrderRemark(OnlineShop shop, long orderId)
        {
            var request = new QimenCloud.Api.scene6h9hgk3463.Request.AliexpressMerchantQueryremarkRequest
            {
                Id = shop.ShopIdentity,
                BizType = 0L,
                RemarkId = orderId,

            };
            var response = ApiHelper.GetQmApi(shop).MerchantQueryremark(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            // The null-safe chain gives null, rather than an exception, when the result or its
            // data is missing.
            return response?.Result?.Data?.Content;
        }
        public bool SaveOrderRemark(OnlineShop shop, long orderId, string content)
        {
            var request = new QimenCloud.Api.scene6h9hgk3463.Request.AliexpressMerchantSaveremarkRequest
            {
                Id = shop.ShopIdentity,
                BizType = 0L,
                Content = content,
                RemarkId = orderId,
            };

            var response = ApiHelper.GetQmApi(shop).MerchantSaveremark(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            // Counts as saved only when the result's ErrorCode is exactly "0".
            return response.Result.ErrorCode == "0";
        }
    }
}
