/*
 * Collects static helpers for working with the carrier's web service. They read the stored
 * credentials for this carrier, make sure a usable pair exists before a submit, build the SOAP
 * client, and turn numeric result codes into messages. ValidationLogin falls back to the login
 * window when the stored data is missing or incomplete.
 */
using JSON.GTA.Logistics.Etg56.Service;
using System.Text;
using System.ServiceModel;
using System.Xml;
using JSON.GTA.API.Contract;


namespace JSON.GTA.Logistics.Etg56 {
    /// <summary>
    /// 帮助类
    /// </summary>
    public static class Helper {



        public static string[] GetAccountPwd() {
            // Returns whatever LogisticsClientHelper stored for this carrier, without checking it.
            return LogisticsClientHelper.Read(LogisticsCompany.Etg56);
        }

        /// <summary>
        /// 验证当前登录信息
        /// </summary>
        /// <returns></returns>
        public static bool ValidationLogin() {
            var accpwd = LogisticsClientHelper.Read(LogisticsCompany.Etg56);
            // Credentials count as present only when exactly two entries exist and neither is
            // blank. Otherwise the login window is shown and its result is returned.
            if (accpwd!=null && accpwd.Length==2  && !string.IsNullOrWhiteSpace(accpwd[0]) && !string.IsNullOrWhiteSpace(accpwd[1])) {
                return true;
            }else{
                return LoginWindow.ShowWindow();
            }
        }


        /// <summary>
        /// 创建物流服务连接
        /// </summary>
        /// <returns>WebService连接</returns>
        public static ParcelOprWebServiceClient Create() {

            //创建绑定对象
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.AllowCookies = false;
            binding.BypassProxyOnLocal = false;
            binding.HostNameComparisonMode = System.ServiceModel.HostNameComparisonMode.StrongWildcard;
            // Buffer and message limits are raised to int.MaxValue so large responses are not
            // rejected by the binding's default 64 KB cap. In buffered mode MaxBufferSize must
            // equal MaxReceivedMessageSize, and both values match here.
            binding.MaxBufferSize = int.MaxValue;
            binding.MaxBufferPoolSize = int.MaxValue;
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MessageEncoding = System.ServiceModel.WSMessageEncoding.Text;
            binding.TextEncoding = Encoding.UTF8;
            binding.TransferMode = System.ServiceModel.TransferMode.Buffered;
            binding.UseDefaultWebProxy = true;

            //设置传输限制
            binding.ReaderQuotas = new XmlDictionaryReaderQuotas()
            {
                MaxDepth = 32,
                MaxStringContentLength = int.MaxValue,
                MaxArrayLength = 16384,
                MaxBytesPerRead = 4096,
                MaxNameTableCharCount = 16384
            };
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
            binding.Security.Message = new BasicHttpMessageSecurity()
            {
                ClientCredentialType = BasicHttpMessageCredentialType.UserName,
                AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default
            };

            //创建连接对象
            EndpointAddress address = new EndpointAddress("http://sys.etg56.com:8880/wb_lc/cxf/ParcelOprWebService?wsdl");
            // Each call builds a new client over a new binding, so the caller owns the returned
            // client and must close it.
            ParcelOprWebServiceClient client = new ParcelOprWebServiceClient(binding, address);
            return client;
        }

        /// <summary>
        /// 获得错误提示信息
        /// </summary>
        /// <param name="errorCode">错误码</param>
        /// <returns>错误信息</returns>
        public static string GetErrorMsg(int errorCode) {
            // Codes 0 to 5 map to fixed Chinese messages: 0 is success and 5 is a duplicate
            // customer reference number. Any other value, negative ones included, gets the
            // unknown-error text.
            switch (errorCode) {
                case 0:
                    return "执行成功";
                case 1:
                    return "验证失败";
                case 2:
                    return "操作失败";
                case 3:
                    return "当前帐号上传中";
                case 4:
                    return "数据不附合要求,如调整状态时,只能调整到已经确认";
                case 5:
                    return "客户参考号重复";
                default:
                    return "未知错误";
            }
        }
    }

}
