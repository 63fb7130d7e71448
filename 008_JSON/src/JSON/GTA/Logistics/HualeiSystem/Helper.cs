/*
 * Builds every endpoint address of the Hualei-style system from one server address, sends GET
 * requests with URL-encoded parameters and parses the JSON replies, and turns an editable order
 * into the JSON body of a create-order request. The stored account is read through CusIdAndToken
 * for the static Company field. The HualeiSystemLogistics constructor overwrites that field, so
 * every later call reads the account of the company the plugin was registered for. Company and
 * IsForecast are static, so their values are shared by all callers in the process.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Web;
using JSON.GTA.Utilities;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.HualeiSystem
{
    /// <summary>
    /// 华磊系统接口：地址，帐号验证，下单请求。
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// 插件注册的物流公司，由 HualeiSystemLogistics 设置；帐号按它保存。
        /// </summary>
        public static LogisticsCompany Company = LogisticsCompany.HualeiSystem;

        /// <summary>
        /// 下单时同时预报（获取跟踪号）
        /// </summary>
        public static bool IsForecast;

        /// <summary>
        /// 服务器地址（不含端口）
        /// </summary>
        public static string PrintServerUri { get { return "http://203.0.113.70"; } }

        /// <summary>
        /// 渠道列表
        /// </summary>
        public static string ChannelsUrl { get { return PrintServerUri + ":8082/getProductList.htm"; } }

        /// <summary>
        /// 创建订单
        /// </summary>
        public static string orderUrl { get { return PrintServerUri + ":8082/createOrderApi.htm"; } }

        /// <summary>
        /// 预报订单
        /// </summary>
        public static string PostOrderUrl { get { return PrintServerUri + ":8082/postOrderApi.htm"; } }

        /// <summary>
        /// 帐号验证
        /// </summary>
        public static string authAccount { get { return PrintServerUri + ":8082/selectAuth.htm"; } }

        /// <summary>
        /// 标签格式
        /// </summary>
        public static string PrintTypes { get { return PrintServerUri + ":8082/selectLabelType.htm"; } }

        /// <summary>
        /// 标签地址：{0} 格式文件，{1} 打印方式，{2} 逗号分隔的订单号
        /// </summary>
        public static string printUrl { get { return PrintServerUri + ":8089/order/FastRpt/PDF_NEW.aspx?Format={0}&PrintType={1}&order_id={2}"; } }

        /// <summary>
        /// 帐号已保存（customer_userid、customer_id）时返回 true，否则打开登录窗口。
        /// </summary>
        public static bool Verification()
        {
            // May be null when no account is stored for Company.
            var account = new CusIdAndToken().CusIdToken;
            // Only the first two entries, customer_userid and customer_id, are needed, so a stored
            // array with fewer than two entries counts as not logged in.
            if (account != null && account.Length >= 2)
            {
                return true;
            }
            // Without a usable stored account, the outcome of the login window is returned.
            return LoginWindow.Login();
        }

        /// <summary>
        /// 解析接口返回的 JSON
        /// </summary>
        public static JObject GetResult(string result)
        {
            // JObject.Parse throws when the reply is not a JSON object, for example a JSON array
            // or a plain-text error page.
            return JObject.Parse(result);
        }

        /// <summary>
        /// 以参数请求地址并解析返回的 JSON
        /// </summary>
        public static JObject CreateUrl(string url, NameValueCollection pars)
        {
            // Only values are URL-encoded and keys go in as they are; for example {a: "x y", b:
            // "1&2"} gives "a=x+y&b=1%262". An empty collection yields an empty query, so the URL
            // ends in "?". A key with several values is sent as one comma-joined value, as the
            // NameValueCollection indexer returns it.
            string query = string.Join("&", pars.AllKeys.Select(k => k + "=" + HttpUtility.UrlEncode(pars[k])));
            // A new WebClient is used and disposed for each request; DownloadString throws
            // WebException on network or HTTP failure, so nothing is parsed in that case.
            using (WebClient client = new WebClient())
            {
                return GetResult(client.DownloadString(url + "?" + query));
            }
        }

        /// <summary>
        /// 订单标签地址
        /// </summary>
        public static string GetPrintLableUrl(string formatPath, string printType, string[] orderIds)
        {
            // For example, orderIds {"10","11"} put "order_id=10,11" at the end of printUrl; the
            // three values are inserted without URL encoding.
            return string.Format(printUrl, formatPath, printType, string.Join(",", orderIds));
        }

        /// <summary>
        /// 创建订单的 JSON：每个申报品一条 orderInvoiceParam，重量为申报品重量之和（为 0 时用订单重量）。
        /// </summary>
        public static string GetRequestString(HualeiSystemOrder order)
        {
            // Null when not logged in; customer_id and customer_userid then stay null in the JSON.
            string[] account = new CusIdAndToken().CusIdToken;

            HualeiOrderForJson json = new HualeiOrderForJson();
            json.consignee_address = order.BuyerAddress;
            json.consignee_city = order.BuyerCity;
            json.consignee_mobile = order.BuyerPhone;
            json.consignee_name = order.BuyerName;
            // The same fixed value is sent for every order.
            json.trade_type = "QQZS";
            json.consignee_postcode = order.BuyerPostCode;
            json.consignee_state = order.BuyerState;
            json.consignee_telephone = order.BuyerTelePhone;
            json.order_customerinvoicecode = order.CustomerInvoiceCode;
            json.order_insurance = order.OrderInsurance;
            // Channel must be chosen first, or this line throws; HualeiSystemOrder reports a
            // missing Channel through its IDataErrorInfo members.
            json.product_id = order.Channel.Id;
            if (account != null && account.Length >= 2)
            {
                // Index 1 is customer_id and index 0 is customer_userid, in the order
                // CusIdAndToken stores them.
                json.customer_id = account[1];
                json.customer_userid = account[0];
            }
            // BuyerCountry is null when reset found no country with the receiver's code, and this
            // line then throws.
            json.country = order.BuyerCountry.Code;

            double weight = 0.0;
            var products = new List<HualeiOrderProductForJson>();
            foreach (var item in order.OrderProduct)
            {
                // A null product weight adds 0 to the sum, while invoice_weight below still
                // carries the null.
                weight += item.InvoiceWeight == null ? 0.0 : (double)item.InvoiceWeight;
                products.Add(new HualeiOrderProductForJson
                {
                    invoice_amount = item.InvoiceAmount,
                    invoice_pcs = item.InvoicePcs,
                    invoice_title = item.InvoiceTitle,
                    invoice_weight = item.InvoiceWeight,
                    sku = item.Sku,
                    sku_code = item.ProductMessage,
                });
            }
            json.orderInvoiceParam = products;
            // Example: product weights 0.2 and null give 0.2; if every product weight is null or
            // 0, or there are no products, the sum is exactly 0.0 and the order's Weight is sent
            // instead.
            json.weight = weight != 0.0 ? weight : order.Weight;
            return SerializeHelper.Serialize(json, SerializeType.Json);
        }
    }
}
