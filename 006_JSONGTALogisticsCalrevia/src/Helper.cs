/*
 * Gathers the Calrevia service plumbing: choosing the sandbox or live root address, building the
 * SOAP client for LogisticsService.svc, composing the label download URL, and checking that
 * credentials exist. GetCusPas reads the stored pair, whose first entry is the client id and
 * second the account key. ValidationLogin falls back to the login window when that pair is
 * incomplete.
 */
using System;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.Xml;
using System.Web;
using JSON.GTA.Logistics.Calrevia.Service;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.Calrevia
{
    public static class Helper
    {
        /// <summary>
        /// Builds a plain-text UTF-8 BasicHttpBinding with no message or transport security and
        /// buffer and message limits at Int32.MaxValue; a new client is returned on each call.
        /// </summary>
        public static LogisticsServiceClient Create()
        {
            var binding = new BasicHttpBinding();

            //设置Binding
            binding.AllowCookies = false;
            binding.BypassProxyOnLocal = false;
            binding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            binding.MaxBufferSize = Int32.MaxValue;
            binding.MaxBufferPoolSize = Int32.MaxValue;
            binding.MaxReceivedMessageSize = Int32.MaxValue;
            binding.MessageEncoding = WSMessageEncoding.Text;
            binding.TextEncoding = System.Text.Encoding.UTF8;
            binding.TransferMode = TransferMode.Buffered;
            binding.UseDefaultWebProxy = true;

            //设置客户端请求
            XmlDictionaryReaderQuotas readerQuotas = new XmlDictionaryReaderQuotas();
            // Only the string content length is raised to the maximum; depth, array, read and
            // name-table limits stay small.
            readerQuotas.MaxDepth = 32;
            readerQuotas.MaxStringContentLength = Int32.MaxValue;
            readerQuotas.MaxArrayLength = 16384;
            readerQuotas.MaxBytesPerRead = 4096;
            readerQuotas.MaxNameTableCharCount = 16384;
            binding.ReaderQuotas = readerQuotas;

            //权限
            binding.Security = new BasicHttpSecurity();
            binding.Security.Mode = BasicHttpSecurityMode.None;

            binding.Security.Transport = new HttpTransportSecurity();
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
            binding.Security.Transport.Realm = "";

            //设置Binding--路径
            string url = GetServiceUri() + "LogisticsService.svc";
            // The endpoint is the service root plus "LogisticsService.svc", which works because
            // GetServiceUri ends with a slash.
            var client = new
                    LogisticsServiceClient(
                    binding, new EndpointAddress(url)
                    );

            return client;
        }

        /// <summary>
        /// Example: client id 123, size "A4", numbers X1 and X2, invoice on gives root +
        /// "GenerateLabels.ashx?clientId=123&amp;type=A4&amp;Number=X1,X2&amp;HasInvoice=1"; a
        /// blank size omits type.
        /// </summary>
        internal static string GetLableUri(string labelSize, bool isInvoice, string[] logisticsNos)
        {
            var user = GetCusPas();
            var result = new StringBuilder();
            result.Append(GetServiceUri()).Append("GenerateLabels.ashx?clientId=" + user[0]);

            if (!string.IsNullOrWhiteSpace(labelSize))
                result.AppendFormat("&type={0}", labelSize);
            result.Append("&Number=").Append(HttpUtility.UrlDecode(string.Join(",", logisticsNos)));

            if (isInvoice)
                result.Append("&HasInvoice=1");
            return result.ToString();
        }

        /// <summary>
        /// Shortcut with no label size and no invoice flag.
        /// </summary>
        internal static string GetLableUri(params string[] logisticsNos)
        {
            return GetLableUri(null, false, logisticsNos);
        }

        /// <summary>
        /// 获取服务网站
        /// </summary>
        /// <returns></returns>
        public static string GetServiceUri()
        {
            // Sandbox mode switches to a local host; both roots end with "/" so paths can be
            // appended directly.
            if (LogisticsHelper.IsSandBox())
                return "http://localhost:8352/";
            else return "http://203.0.113.10:8099/";
        }

        public static string[] GetCusPas()
        {
            return LogisticsClientHelper.Read(LogisticsCompany.Calrevia);
        }

        public static bool ValidationLogin()
        {
            var user = GetCusPas();
            // Passes only with exactly two non-blank entries; otherwise the login window opens and
            // its confirmation result is returned, without rereading what was saved.
            if (user != null
                && user.Length == 2
                && !string.IsNullOrWhiteSpace(user[0])
                && !string.IsNullOrWhiteSpace(user[1])
                )
                return true;
            else return LoginWindow.ShowWindow();
        }
    }

    /// <summary>
    /// Holds a name and value pair of strings.
    /// </summary>
    public class MyType
    {
        public MyType(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }
    }
}
