using System;
using System.Configuration;
using System.Net;
using System.Text;
using MS.Qm.SDK;
using MS.Qm.SDK.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QimenCloud.Api;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// Shared state of the Qimen tools: the shop and user a tool acts for, the route switch, the
    /// relay URL formats (each takes the API or action name in {0}) and the gateway call.
    /// The formats and gateways come from the appSettings of the host program.
    /// </summary>
    public class QimenToolsBase
    {
        protected string _shopIdentity;
        protected UserInfo _userInfo;
        private readonly bool _forTest;

        public QimenToolsBase(string ShopIdentity, UserInfo user, bool forTest = false)
        {
            _shopIdentity = ShopIdentity;
            _userInfo = user;
            _forTest = forTest;
        }

        /// <summary>
        /// True sends calls through the Qimen gateway; false posts them to the relay URLs.
        /// </summary>
        public static bool IsQiMen { get; set; }

        public static string MsgUrl { get; set; } = ConfigurationManager.AppSettings["MsgUrl"];
        public static string ProductUrl { get; set; } = ConfigurationManager.AppSettings["ProductUrl"];
        public static string OtherUrl { get; set; } = ConfigurationManager.AppSettings["OtherUrl"];
        public static string OrderUrl { get; set; } = ConfigurationManager.AppSettings["OrderUrl"];
        public static string LogisticsUrl { get; set; } = ConfigurationManager.AppSettings["LogisticsUrl"];
        public static string ImageUrl { get; set; } = ConfigurationManager.AppSettings["ImageUrl"];
        public static string LableUrl { get; set; } = ConfigurationManager.AppSettings["LableUrl"];
        public static string LableUrlNew { get; set; } = ConfigurationManager.AppSettings["LableUrlNew"];
        public static string CaiNiaoUrl { get; set; } = ConfigurationManager.AppSettings["CaiNiaoUrl"];

        /// <summary>
        /// The Qimen gateway that Execute posts to; a tool made for test uses the test gateway.
        /// </summary>
        public static string GatewayUrl { get; set; } = ConfigurationManager.AppSettings["QimenGatewayUrl"];
        public static string TestGatewayUrl { get; set; } = ConfigurationManager.AppSettings["QimenTestGatewayUrl"];

        /// <summary>
        /// Posts the request's method and parameters as a form to the gateway and reads the reply
        /// ({"response":{...}}) into T, keeping the reply text in Body.
        /// throwSysError: a failure of the gateway itself (no reply, no JSON, or flag "failure"
        /// without a sub code) throws QimenSysException instead of coming back in the response.
        /// retry: the post is tried again on a network failure (safe for queries).
        /// timeout: seconds, 0 for the default.
        /// </summary>
        protected T Execute<T>(QimenCloudRequest<T> request, bool throwSysError = false, bool retry = false, int timeout = 0) where T : QimenCloudResponse, new()
        {
            var form = new StringBuilder("method=" + Uri.EscapeDataString(request.GetApiName()));
            foreach (var parameter in request.GetParameters())
            {
                form.Append("&" + Uri.EscapeDataString(parameter.Key) + "=" + Uri.EscapeDataString(parameter.Value));
            }
            string body;
            JObject reply;
            try
            {
                body = HttpHelper.HttpPost(_userInfo, _forTest ? TestGatewayUrl : GatewayUrl, form.ToString(), "application/x-www-form-urlencoded;charset=utf-8", retry ? 3 : 0, timeout > 0 ? timeout : 30);
                reply = JObject.Parse(body);
            }
            catch (Exception ex) when (ex is WebException || ex is JsonException)
            {
                var code = ex is WebException webEx ? ((webEx.Response as HttpWebResponse)?.StatusCode.ToString() ?? webEx.Status.ToString()) : "isp.invalid-response";
                if (throwSysError)
                {
                    throw new QimenSysException(code, ex.Message);
                }
                return new T { Flag = "failure", Code = code, Message = ex.Message };
            }
            var content = reply["response"] as JObject ?? reply["error_response"] as JObject ?? reply;
            var response = content.ToObject<T>(JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = CustomContractResolver.Instance }));
            response.Body = body;
            if (throwSysError && response.Flag == "failure" && string.IsNullOrEmpty(response.SubCode))
            {
                throw new QimenSysException(response.Code, response.Message);
            }
            return response;
        }
    }
}
