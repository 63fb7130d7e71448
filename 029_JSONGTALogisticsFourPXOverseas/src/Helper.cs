/*
 * Shared helpers for the overseas-warehouse module: building the service URI template once and
 * checking that credentials exist before a request is made.
 */
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.FourPXOverseas
{
    internal static class Helper
    {
        private static string dir = string.Empty;

        /// <summary>
        /// Computed a single time when the type initializes, so the sandbox choice is fixed for the
        /// rest of the process; {0} is the operation, {1} the customer id, {2} the token.
        /// </summary>
        public static readonly string FourPXSeasUri = GetServiceUri();

        private const string server = "/api/service/woms/order/{0}?customerId={1}&token={2}&language=en_US";

        /// <summary>
        /// 验证验权文件
        /// </summary>
        /// <returns></returns>
        public static bool Verification()
        {
            var str = LogisticsClientHelper.Read(LogisticsCompany.FourPXEms);
            // Short-circuits: the login dialog is shown only when the stored value is missing or
            // does not hold exactly two entries.
            return (str != null && str.Length == 2) || InputTakenDialog.Login();
        }

        /// <summary>
        /// 获取服务端链接
        /// </summary>
        /// <returns></returns>
        public static string GetServiceUri()
        {
            string requestUrl;
            // The sandbox flag only switches the host; the path and query template are the same
            // for both hosts.
            if (LogisticsHelper.IsSandBox())
            {
                requestUrl = string.Format("{0}{1}", "https://apisandbox.4px.com", server);
            }
            else
            {
                requestUrl = string.Format("{0}{1}", "https://openapi.4px.com", server);
            }
            return requestUrl;
        }
    }
}
