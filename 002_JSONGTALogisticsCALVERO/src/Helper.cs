/*
 * Keeps the CALVERO server endpoints and the calls that use them: every URL is built from one
 * server root plus port 8082 for the JSON interfaces or port 8089 for the label page. CreateUrl
 * sends a GET with an encoded query string and parses the reply as a JSON object. Verification
 * reads the saved account through CusIdAndToken and falls back to LoginWindow.Login, whose
 * successful login saves the account so the next check passes without a dialog.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Web;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.CALVERO
{
    /// <summary>
    /// 华磊系统接口地址和帐号验证。
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// 插件注册的物流公司，帐号按它保存。
        /// </summary>
        public static readonly LogisticsCompany Company = LogisticsCompany.CALVERO;

        /// <summary>
        /// 服务器地址（不含端口）
        /// </summary>
        public static readonly string PrintServerUri = "http://203.0.113.61";

        /// <summary>
        /// 渠道列表
        /// </summary>
        public static readonly string ChannelsUrl = PrintServerUri + ":8082/getProductList.htm";

        /// <summary>
        /// 创建订单
        /// </summary>
        public static readonly string orderUrl = PrintServerUri + ":8082/createOrderApi.htm";

        /// <summary>
        /// 预报订单
        /// </summary>
        public static readonly string PostOrderUrl = PrintServerUri + ":8082/postOrderApi.htm";

        /// <summary>
        /// 帐号验证
        /// </summary>
        public static readonly string authAccount = PrintServerUri + ":8082/selectAuth.htm";

        /// <summary>
        /// 标签格式
        /// </summary>
        public static readonly string PrintTypes = PrintServerUri + ":8082/selectLabelType.htm";

        /// <summary>
        /// 标签地址：{0} 格式文件，{1} 打印方式，{2} 逗号分隔的订单号
        /// </summary>
        public static readonly string printUrl = PrintServerUri + ":8089/order/FastRpt/PDF_NEW.aspx?Format={0}&PrintType={1}&order_id={2}";

        /// <summary>
        /// 帐号已保存（customer_userid、customer_id）时返回 true，否则打开登录窗口。
        /// </summary>
        public static bool Verification()
        {
            var account = new CusIdAndToken().CusIdToken;
            // Two entries are enough, because requests need only customer_userid and customer_id;
            // user name and password at entries 2 and 3 are used only to prefill the login form.
            if (account != null && account.Length >= 2)
            {
                return true;
            }
            // Returns true only when the dialog closes with DialogResult true, which happens after
            // a successful login has saved the account.
            return LoginWindow.Login();
        }

        /// <summary>
        /// 解析接口返回的 JSON
        /// </summary>
        public static JObject GetResult(string result)
        {
            // Throws if the reply is not a JSON object, for example an array or an HTML error
            // page.
            return JObject.Parse(result);
        }

        /// <summary>
        /// 以参数请求地址并解析返回的 JSON
        /// </summary>
        public static JObject CreateUrl(string url, NameValueCollection pars)
        {
            // Only values are URL-encoded, not keys, and keys keep their insertion order; for
            // example a user name "a b" becomes "username=a+b". An empty collection leaves the URL
            // ending in "?".
            string query = string.Join("&", pars.AllKeys.Select(k => k + "=" + HttpUtility.UrlEncode(pars[k])));
            using (WebClient client = new WebClient())
            {
                // Errors from the request or from parsing are not caught here, so they reach the
                // caller.
                return GetResult(client.DownloadString(url + "?" + query));
            }
        }

        /// <summary>
        /// 订单标签地址
        /// </summary>
        public static string GetPrintLableUrl(string formatPath, string printType, string[] orderIds)
        {
            // The parts are inserted without encoding; for example "a.frx", "1" and ["101","102"]
            // give ...Format=a.frx&PrintType=1&order_id=101,102.
            return string.Format(printUrl, formatPath, printType, string.Join(",", orderIds));
        }
    }
}
