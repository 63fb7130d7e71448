/*
 * Static helpers for the Veldevex module. They read the stored account pair, build the SOAP client
 * for the public service, and persist the upload flag to a text file.
 */
using System;
using System.Text;
using System.ServiceModel;
using System.Xml;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using JSON.GTA.Logistics.Veldevex.QServiceReference;
using JSON.GTA.API.Contract;
using System.IO;

namespace JSON.GTA.Logistics.Veldevex
{
    public static class Helper
    {
        public static bool IsUpload { get; set; }

        /// <summary>
        /// Returns the stored account only when it has exactly two entries, token and key; any
        /// other result counts as no account and gives null.
        /// </summary>
        public static string[] GetAccount()
        {
            string[] account = LogisticsClientHelper.Read(LogisticsCompany.Veldevex);
            if (account != null && account.Length == 2)
                return account;
            return null;
        }

        /// <summary>
        /// When there is no valid account, opens the login window and returns whether the user
        /// saved one.
        /// </summary>
        public static bool ValidationLogin()
        {
            var account = GetAccount();
            if (account != null && account.Length == 2)
            {
                return true;
            }
            return LoginWindow.ShowWindow();
        }

        /// <summary>
        /// Builds the binding in code with text messages in UTF-8, buffered transfer and no
        /// transport security. The buffer and message size limits are raised to int.MaxValue so
        /// large replies are not rejected on size.
        /// </summary>
        public static PublicServiceSoapClient Create()
        {
            //binding
            BasicHttpBinding httpBinding = new BasicHttpBinding();
            httpBinding.AllowCookies = false;
            httpBinding.BypassProxyOnLocal = false;
            httpBinding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            httpBinding.MaxBufferSize = int.MaxValue;
            httpBinding.MaxBufferPoolSize = int.MaxValue;
            httpBinding.MaxReceivedMessageSize = int.MaxValue;
            httpBinding.MessageEncoding = WSMessageEncoding.Text;
            httpBinding.TextEncoding = System.Text.Encoding.UTF8;
            httpBinding.TransferMode = TransferMode.Buffered;
            httpBinding.UseDefaultWebProxy = true;
            httpBinding.ReaderQuotas = new XmlDictionaryReaderQuotas { MaxDepth = 32, MaxStringContentLength = int.MaxValue, MaxArrayLength = 16384, MaxBytesPerRead = 4096, MaxNameTableCharCount = 16384 };
            httpBinding.Security = new BasicHttpSecurity { Mode = BasicHttpSecurityMode.None };
            httpBinding.Security.Transport = new HttpTransportSecurity { ClientCredentialType = HttpClientCredentialType.None, ProxyCredentialType = HttpProxyCredentialType.None, Realm = "" };
            httpBinding.Security.Message = new BasicHttpMessageSecurity { ClientCredentialType = BasicHttpMessageCredentialType.UserName, AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default };
            return new PublicServiceSoapClient(httpBinding, new EndpointAddress(@"http://203.0.113.10:8221/webservice/PublicService.asmx"));
        }

        /// <summary>
        /// The flag file sits in a Logistics folder beside the executable; CreateOrder reads it
        /// only when it exists.
        /// </summary>
        public static string path = Path.Combine(AppUtility.ExecPath, "Logistics", "IsUpload.txt");

        public static string GetReadLine()
        {
            try
            {
                // Returns the whole file text; any read exception passes to the caller.
                var result = File.ReadAllText(path);
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void Writes(string content)
        {
            // The file is written before parsing, so content that isn't True or False is still
            // saved and then makes bool.Parse throw.
            File.WriteAllText(path, content);
            Helper.IsUpload = bool.Parse(content);
        }
    }
}
