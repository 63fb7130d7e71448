/*
 * Static helpers for the HY express SOAP service. They build a client and call its single
 * ServiceEntrance method with a token, key, method name and JSON parameters. They also read and
 * check the stored credentials, and convert objects to JSON and base64 text to bytes.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Text;
using System.Xml;
using JSON.GTA.Logistics.HY_express.Service;

namespace JSON.GTA.Logistics.HY_express
{
    public static class Helper
    {
        /// <summary>
        /// Builds a new client on each call over a plain-HTTP BasicHttpBinding with security mode
        /// None. Buffer and message size limits are int.MaxValue so large responses fit, while the
        /// reader quotas still cap XML depth at 32 and array length at 16384.
        /// </summary>
        public static PublicServiceSoapClient Create()
        {
            string uri = "http://203.0.113.10/webservice/PublicService.asmx";

            var binding = new BasicHttpBinding()
            {
                AllowCookies = false,
                BypassProxyOnLocal = false,
                HostNameComparisonMode = System.ServiceModel.HostNameComparisonMode.StrongWildcard,
                MaxBufferSize = int.MaxValue,
                MaxBufferPoolSize = int.MaxValue,
                MaxReceivedMessageSize = int.MaxValue,
                MessageEncoding = WSMessageEncoding.Text,
                TextEncoding = Encoding.UTF8,
                TransferMode = TransferMode.Buffered,
                UseDefaultWebProxy = true,
                ReaderQuotas = new XmlDictionaryReaderQuotas()
                {
                    MaxDepth = 32,
                    MaxStringContentLength = int.MaxValue,
                    MaxArrayLength = 16384,
                    MaxBytesPerRead = 4096,
                    MaxNameTableCharCount = 16384
                },
                Security = new BasicHttpSecurity()
                {
                    Mode = BasicHttpSecurityMode.None,
                    Transport = new HttpTransportSecurity()
                    {
                        ClientCredentialType = HttpClientCredentialType.None,
                        ProxyCredentialType = HttpProxyCredentialType.None,
                        Realm = string.Empty
                    }
                }
            };
            var address = new EndpointAddress(uri);

            return new PublicServiceSoapClient(binding, address);
        }

        public static string ExecMethod(string appToken, string appKey, string serviceMethod, string paramsJson)
        {
            // Each call creates its own client through Create. serviceMethod selects the remote
            // operation, and the service's string reply is returned unchanged.
            return Create().ServiceEntrance(appToken, appKey, serviceMethod, paramsJson);
        }

        public static string[] GetCusPas()
        {
            // Stored credentials for HY express. ValidationLogin treats them as usable only when
            // there are exactly two entries.
            return LogisticsClientHelper.Read(LogisticsCompany.HY_express);
        }

        public static bool ValidationLogin()
        {
            // Accepts stored credentials only when there are exactly two entries and neither is
            // blank. Otherwise it shows the login window and returns that window's result.
            var cp = GetCusPas();

            if (cp != null && cp.Length == 2 && !string.IsNullOrWhiteSpace(cp[0]) && !string.IsNullOrWhiteSpace(cp[1]))
                return true;
            else
                return LoginWindow.ShowWindow();
        }

        public static string ObjectToJson<T>(T value)
        {
           // The serializer is built for the compile-time type T, so the argument should be passed
           // as its concrete type. The output bytes are decoded as UTF-8.
           var serializer = new DataContractJsonSerializer(typeof(T));

            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static byte[] DecodeBase64(string code)
        {
            // Convert.FromBase64String throws FormatException for text that is not valid base64.
            return Convert.FromBase64String(code);
        }
    }
}
