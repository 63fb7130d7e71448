/*
 * Static helpers that all depend on the Company field, which MainLogistics sets and which
 * CreateOrder, LoginWindow and the request code read. They choose the service endpoint by sandbox
 * mode and company, read the stored key/token pair and prompt for it when it is missing, build XML
 * fragments and a SOAP envelope by string formatting, and map numeric result codes to messages.
 */
using System.Linq;
using System.Text;

namespace JSON.GTA.Logistics.EKT
{
    public static class Helper
    {
        /// <summary>
        /// Shared across the whole process. Instances for different companies overwrite it, which
        /// is why MainLogistics assigns it again before each call.
        /// </summary>
        public static LogisticsCompany Company;
        /// <summary>
        /// Sandbox mode and Company together select one of four endpoints. Any other Company value
        /// yields an empty string.
        /// </summary>
        public static string GetUri()
        {
            if (LogisticsHelper.IsSandBox())
            {
                switch (Company)
                {
                    case LogisticsCompany.ECTRACK: return "http://oms.eccang.com/default/svc/web-service/";
                    case LogisticsCompany.SPEED: return "http://ru.gdwse.com/default/svc/wsdl/";
                    default: return string.Empty;
                }
            }
            else
            {
                switch (Company)
                {
                    case LogisticsCompany.ECTRACK: return "http://oms.007ekt.com/default/svc/web-service/";
                    case LogisticsCompany.SPEED: return "http://ru.gdwse.com/default/svc/web-service/";
                    default: return string.Empty;
                }
            }

        }

        public static string[] GetAccountPwd()
        {
            return LogisticsClientHelper.Read(Company);
        }

        /// <summary>
        /// Passes only when the stored credentials have exactly two entries, key then token.
        /// Otherwise it returns whether the login dialog was confirmed and saved.
        /// </summary>
        public static bool ValidationLogin()
        {
            var temp = LogisticsClientHelper.Read(Company);
            if (temp != null && temp.Length == 2)
            {
                return true;
            }
            return LoginWindow.ShowWindow();
        }

        /// <summary>
        /// Wraps content in a method-named element inside a SOAP Body and Envelope. Content is
        /// appended raw, so it must already be valid, escaped XML. For example, ("Ping",
        /// "&lt;a/&gt;") yields the envelope around a Ping element that contains &lt;a/&gt;.
        /// </summary>
        public static string AddHeadAndEnd(string method, string content)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\">");
            sb.AppendFormat("<s:Body xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">");
            sb.AppendFormat("<{0} xmlns=\"http://tempuri.org/\">", method);
            sb.Append(content);
            sb.AppendFormat("</{0}></s:Body></s:Envelope>", method);
            return sb.ToString();
        }

        /// <summary>
        /// Non-blank content is wrapped as-is without escaping, and blank or null content gives a
        /// self-closing tag: ("Sku", "A1") gives &lt;Sku&gt;A1&lt;/Sku&gt;, and ("Sku", " ") gives
        /// &lt;Sku /&gt;.
        /// </summary>
        public static string GetStringBuilder(string key, string content)
        {
            if (!string.IsNullOrWhiteSpace(content))
            {
                return string.Format("<{0}>{1}</{0}>", key, content);
            }
            else
            {
                return string.Format("<{0} />", key);
            }
        }

        /// <summary>
        /// Codes 0 to 5 have fixed messages. Any other code, negative ones included, falls to the
        /// default message.
        /// </summary>
        public static string GetErrorMsg(int errorCode)
        {
            switch (errorCode)
            {
                case 0: return "执行成功";
                case 1: return "验证失败";
                case 2: return "操作失败";
                case 3: return "当前帐号上传中";
                case 4: return "数据不附合要求,如调整状态时,只能调整到已经确认";
                case 5: return "客户参考号重复";
                default: return "未知错误";
            }
        }
    }
}
