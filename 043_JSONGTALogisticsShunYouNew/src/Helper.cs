/*
 * Holds the company value that all of these static helpers share, and derives from it the stored
 * credential pair, the send-address file path and the API URI template. Company must be set before
 * any other member is used. Each switch handles only the ShunYouNew case and returns an empty
 * string for any other company.
 */
using System.IO;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.ShunYouNew
{
    public static class Helper
    {
        public static LogisticsCompany Company;
        public static bool ValidationLogin()
        {
            var auth = LogisticsClientHelper.Read(Company);

            // Credentials count as present only when exactly two non-blank entries exist;
            // otherwise the login dialog's result decides.
            if (auth != null && auth.Length == 2 && !string.IsNullOrWhiteSpace(auth[0]) && !string.IsNullOrWhiteSpace(auth[1]))
            {
                return true;
            }
            else
            {
                return LoginWindow.ShowWindow();
            }
        }

        public static string[] GetCusPas()
        {
            return LogisticsClientHelper.Read(Company);
        }

        public static string GetSendFileName()
        {
            switch (Company)
            {
                case LogisticsCompany.ShunYouNew:
                    return Path.Combine(AppUtility.DataPath, "ShunYouNewSendAddress.xml");
            }
            return string.Empty;
        }

        /// <summary>
        /// The returned template has a {0} slot that callers fill with the API method name.
        /// </summary>
        public static string CreadOrderUri()
        {
            switch (Company)
            {
                case LogisticsCompany.ShunYouNew:
                    if (LogisticsHelper.IsSandBox())
                        return "http://api.sandbox.sunyou.hk/logistics/{0}";
                    else
                        return "http://api.sypost.com/logistics/{0}";
            }
            return string.Empty;
        }
    }
}
