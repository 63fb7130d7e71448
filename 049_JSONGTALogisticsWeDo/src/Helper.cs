/*
 * Static state and helpers shared by the WeDo windows: the logged-in account, a login check that
 * loads saved credentials or falls back to the login window, and a path builder under the
 * application data folder.
 */
using JSON.GTA.ControlLibrary;
using JSON.LogisticsDock;

namespace JSON.GTA.Logistics.WeDo
{
    public static class Helper
    {
        /// <summary>
        /// 登录的账户
        /// </summary> 
        public static LogisticsAccountLDO Account;


        /// <summary>
        /// 验证登录
        /// </summary>
        /// <returns></returns>
        public static bool ValidationLogin()
        {
            // Once Account is set, later calls return true without reading storage again.
            if (Account == null)
            {
                //否则弹出账户设置窗口
                string[] accountInfo = LogisticsClientHelper.Read(LogisticsCompany.WeDo);
                // Saved data is accepted with a name and an optional key. For example, a one-entry
                // array gives a null SecretKey.
                if (accountInfo != null 
                    && accountInfo.Length >= 1 && accountInfo.Length <= 2
                    && !string.IsNullOrWhiteSpace(accountInfo[0]))
                {
                    if (Account == null)
                        Account = new LogisticsAccountLDO();

                    Account.Name = accountInfo[0];
                    Account.SecretKey = accountInfo.Length > 1 ? accountInfo[1] : null;

                    return true;
                }
                else
                {
                    // The login dialog's result becomes the return value.
                    return LoginWindow.ShowWindow();
                }
            }

            return true;
        }

       public static string GetFileName(string fileName)
        {
            return System.IO.Path.Combine(AppUtility.DataPath, fileName);
        }
    }
}
