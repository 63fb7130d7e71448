/*
 * Holds the shared settings: per-company login credentials, and the sender address kept as JSON
 * under the program folder. It also maps each supported company to its submit URL template.
 * Credentials are read and saved through LogisticsClientHelper as an array of account id, password
 * and token. Lookups that name no company use MainWindow.Company, so that static field must be set
 * before the login window or a submission reads or saves credentials.
 */
using JSON.GTA.Logistics.DranoRo.Entity;
using System;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.DranoRo
{
    /// <summary>
    /// 公共类
    /// </summary>
    class Common
    {
        /// <summary>
        /// 当前实例
        /// </summary>
        public static Common Current
        {
            get;
            private set;
        }


        /// <summary>
        /// 获取登录凭证信息
        /// </summary>
        /// <returns>accountId,password,token</returns>
        public static string[] GetAccount(LogisticsCompany company = LogisticsCompany.NotSet)
        {
            try
            {
                // NotSet means the company currently held in MainWindow.Company.
                if (company == LogisticsCompany.NotSet)
                {
                    company = MainWindow.Company;
                    return LogisticsClientHelper.Read(company);
                }
                else
                {
                    return LogisticsClientHelper.Read(company);
                }
            }
            catch
            {

                // Any read failure returns null instead of throwing, so every caller must check
                // for null.
                return null;
            }

        }

        /// <summary>
        /// 保存登录信息，并记录登陆方式
        /// </summary>
        public void SetAccount(string accountId, string password, string token)
        {
            // The account id and password must not be blank. The token may be empty, and the login
            // window always passes an empty one.
            if (string.IsNullOrWhiteSpace(accountId))
                throw new ArgumentNullException("accountId");

            if (string.IsNullOrWhiteSpace(password))
                throw new ArgumentNullException("password");
            // Saved in the order accountId, password, token. GetAccount returns the same order,
            // and callers read the entries by index 0 and 1.
            LogisticsClientHelper.Save(MainWindow.Company, new[] { accountId, password, token });
        }

        /// <summary>
        /// 验证是否填写了账号信息
        /// </summary>
        public static bool CheckAccount(LogisticsCompany company = LogisticsCompany.NotSet)
        {
            string[] strs = null;
            if (company != LogisticsCompany.NotSet)
            {
                strs = Common.GetAccount(company);
            }
            else
            {
                strs = Common.GetAccount();
            }
            // Only the number of entries is checked here, so two blank entries still pass.
            // ValidationLogin also rejects blank values.
            if (strs != null && strs.Length >= 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取寄件人信息
        /// </summary>
        public static SendAddressInfo ReadAddess()
        {
            return SerializeHelper.Deserialize<SendAddressInfo>(SaveUrl, SerializeType.Json);
        }

        /// <summary>
        /// 保存寄件人信息
        /// </summary>
        public static bool WriteAddess(SendAddressInfo info)
        {
            try
            {
                // Returns true or throws; it never returns false. A failure is thrown again
                // carrying only the original message, which AddressInfo shows to the user.
                SerializeHelper.Serialize<SendAddressInfo>(info, SaveUrl, SerializeType.Json);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 寄件人信息保存地址
        /// </summary>
        public static string SaveUrl = System.IO.Path.Combine(AppUtility.ExecPath, "Logistics", "Setting", "DranoRoSnderAddess.json");


        /// <summary>
        /// 预报单地址
        /// </summary>
        public static string GetSubmitUri(LogisticsCompany companyName)
        {
            // Each template has a {0} placeholder for the service method name, for example
            // submitOrderForecast when an order is submitted.
            switch (companyName)
            {
                case LogisticsCompany.貝易8101:
                    return "http://carrier-a.example/PostInterfaceService?method={0}";
                case LogisticsCompany.優聯國際貿易_1:
                    return "http://203.0.113.10:8888/PostInterfaceService?method={0}";
                case LogisticsCompany.SUD:
                    return "http://carrier-b.example/PostInterfaceService?method={0}";

                case  LogisticsCompany.凌天曉物流:
                    return "http://carrier-c.example/PostInterfaceService?method={0}";
                case  LogisticsCompany.SZNF:
                    return "http://carrier-d.example/PostInterfaceService?method={0}";
                case LogisticsCompany.中貨航湖南航空口岸物流有限公司长沙分公司:
                    return "http://carrier-e.example/PostInterfaceService?method={0}";
                // A company not listed gets an empty template, which string.Format leaves empty.
                default:
                    return "";
            }
        }
    }
}
