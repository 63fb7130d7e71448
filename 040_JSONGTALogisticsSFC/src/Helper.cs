/*
 * Static helpers for the ShipRate web service. They read the stored credentials, prompt for login
 * when the credentials are incomplete, build a ShipRateClient over basicHttp binding, and build
 * request headers either as a HeaderRequest object or as a raw SOAP string. Every helper that
 * needs credentials reads them again through LogisticsClientHelper.Read. The array's indexes are
 * used consistently: 0 is appKey, 1 is token and 2 is userId. Open asks a yes/no question before
 * handing a file to ProcessHelper.
 */
using JSON.GTA.Logistics.SFC.Service;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using System.Text;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.SFC.Properties;

namespace JSON.GTA.Logistics.SFC
{
    public static class Helper
    {
        /// <summary>
        /// Base service address. Create appends "?wsdl" to form the endpoint.
        /// </summary>
        public static readonly string SFCUrl = @"http://www.sendfromchina.com/ishipsvc/web-service";
        /// <summary>
        /// Format string: {0} takes the order code list, {1} the print type and {2} the print size.
        /// </summary>
        public static readonly string PrintLableUrl ="http://www.sendfromchina.com/api/label?orderCodeList={0}&printType={1}&print_type=pdf&printSize={2}";
        /// <summary>
        /// 创建一个Raw数据
        /// </summary>
        public static string ReaquestCountryData(string methodName)
        {
            // Returns null when ValidationLogin fails, which includes the case where the user
            // cancels the login window.
            if (ValidationLogin())
            {
                var values = CusIdAndToken();
                var sb = new StringBuilder();
                // methodName becomes both the opening and the closing element name of the SOAP
                // body call, with HeaderRequest nested inside it.
                sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body><" + methodName + " xmlns=\"http://www.example.org/ShipRate/\"><HeaderRequest xmlns=\"\">");
                sb.Append("<userId>" + values[2] + "</userId>");
                sb.Append("<appKey>" + values[0] + "</appKey>");
                sb.Append("<token>" + values[1] + "</token></HeaderRequest></" + methodName + "></soap:Body></soap:Envelope>");
                return sb.ToString();
            }
            return null;
        }


        public static ShipRateClient Create()
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.AllowCookies = false;
            binding.BypassProxyOnLocal = false;
            binding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            // The buffer and message size limits are set to int.MaxValue (2147483647), so large
            // responses are not rejected by the binding's size limits.
            binding.MaxBufferSize = 2147483647;
            binding.MaxBufferPoolSize = 2147483647L;
            binding.MaxReceivedMessageSize = 2147483647L;
            binding.MessageEncoding = WSMessageEncoding.Text;
            binding.TextEncoding = System.Text.Encoding.UTF8;
            binding.TransferMode = TransferMode.Buffered;
            binding.UseDefaultWebProxy = true;
            binding.ReaderQuotas = new XmlDictionaryReaderQuotas()
            {
                MaxDepth = 32,
                MaxStringContentLength = 2147483647,
                MaxArrayLength = 16384,
                MaxBytesPerRead = 4096,
                MaxNameTableCharCount = 16384
            };
            // Security mode None means no transport or message security, and the transport
            // settings below use no client or proxy credentials.
            binding.Security = new BasicHttpSecurity()
            {
                Mode = BasicHttpSecurityMode.None
            };
            binding.Security.Transport = new HttpTransportSecurity()
            {
                ClientCredentialType = HttpClientCredentialType.None,
                ProxyCredentialType = HttpProxyCredentialType.None,
                Realm = ""
            };


            EndpointAddress address = new EndpointAddress(SFCUrl+"?wsdl");

            // Each call returns a new client.
            return new ShipRateClient(
                binding,
                address);
        }

        internal static string[] CusIdAndToken()
        {
            return LogisticsClientHelper.Read(LogisticsCompany.SFC);
        }

        public static HeaderRequest CreateHeaderReaquest()
        {
            // Assumes the array holds at least three entries. Unlike ValidationLogin, it does not
            // check them.
            var values = CusIdAndToken();
            var headerRequest = new HeaderRequest();
            headerRequest.appKey = values[0];
            headerRequest.token = values[1];
            headerRequest.userId = values[2];
            return headerRequest;
        }

        internal static bool ValidationLogin()
        {
            var values = CusIdAndToken();
            // Requires exactly three non-blank values. Otherwise it shows LoginWindow and returns
            // that window's result instead of checking again.
            if (values == null || values.Length != 3 || string.IsNullOrWhiteSpace(values[0]) || string.IsNullOrWhiteSpace(values[1]) || string.IsNullOrWhiteSpace(values[2]))
            {
                return LoginWindow.ShowWindow();
            }
            return true;
        }

        public static void Open(string fileName)
        {
            // Uses a null owner for the prompt; the file opens only on yes.
            if (MessageBoxHelper.ConfirmYesNo("是否打开当前文档？", null))
            {
                ProcessHelper.OpenFile(fileName);
            }
        }

        
    }
}
