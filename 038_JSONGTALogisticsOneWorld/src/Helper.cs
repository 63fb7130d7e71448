/*
 * Static helpers for account storage and API access. They read the stored account, choose the
 * sandbox or production base address, build the authorization header text and check the login
 * state. GetAuthorization and ValidationLogin both build on GetAccount, and GetError turns an API
 * error code into a display message.
 */
using JSON.GTA.Logistics;
using System;

namespace JSON.GTA.Logistics.OneWorld
{
    public static class Helper
    {
        /// <summary>
        /// Gets the account.
        /// </summary>
        /// <returns></returns>
        public static string[] GetAccount()
        {
            string[] userInfo = LogisticsClientHelper.Read(LogisticsCompany.OneWorld);
            // An account counts only if it has at least two entries and a non-blank first one;
            // anything else reads as no account.
            if (userInfo != null && userInfo.Length >= 2 && !string.IsNullOrWhiteSpace(userInfo[0]))
                return userInfo;
            return null;
        }
        /// <summary>
        /// Gets the URL.
        /// </summary>
        /// <returns></returns>
        public static string GetUrl()
        {
            // LogisticsHelper.IsSandBox decides between the sandbox and production base address.
            if (LogisticsHelper.IsSandBox())
            {
                return "https://api-sbx.oneworldexpress.cn/api/";
            }
            else { return "https://api.oneworldexpress.cn/api/"; }
        }
        /// <summary>
        /// Gets the authorization.
        /// </summary>
        /// <returns></returns>
        public static string GetAuthorization()
        {
            var acc = GetAccount();
            // The text is the scheme name followed by "first;second;ticks". Because
            // DateTime.Now.Ticks is included, each call gives a different value.
            return String.Format("Hc-OweDeveloper {0};{1};{2}", acc[0], acc[1], DateTime.Now.Ticks);
        }

        /// <summary>
        /// Validates the login.
        /// </summary>
        /// <returns></returns>
        public static bool ValidationLogin()
        {
            // With no usable account, the login dialog decides the result; otherwise true is
            // returned at once.
            if (GetAccount() == null)
                return LoginWindow.ShowWindow();
            return true;
        }

        /// <summary>
        /// Gets the error info.
        /// </summary>
        /// <param name="code">The error code.</param>
        /// <returns></returns>
        public static String GetError(String code)
        {
            var str = String.Empty;
            // Any code not listed falls into the default message, and the code is always included
            // in the output.
            switch (code)
            {
                case "1001": str = "缺少参数"; break;
                case "1007": str = "访问令牌过期"; break;
                case "1008": str = "访问令牌吊销"; break;
                case "1009": str = "授权码已过期"; break;
                case "1010": str = "访问令牌兑换"; break;
                case "4000": str = "越权存取"; break;
                case "9000": str = "未知错误"; break;
                default: str = "位置错误"; break;
            }
            return String.Format("错误代码：{0},错误信息：{1}",code,str);
        }
    }
}
