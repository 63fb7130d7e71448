/*
 * Holds one lazily created shared instance that carries this carrier's settings: the country list
 * loaded from an XML file, the registration types taken from an enum, and the saved account id,
 * password and token. The private constructor loads the country list first and then reads the
 * saved credentials. SetAccount replaces the credentials and writes them back through
 * LogisticsClientHelper under LogisticsCompany.XMGJ, the same key the constructor reads.
 * CheckAccount, and everything that depends on it, looks only at the token.
 */
using JSON.GTA.Logistics.GaldeTra.Entity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace JSON.GTA.Logistics.GaldeTra
{
    /// <summary>
    /// 公共类
    /// </summary>
    internal class Common
    {
        /// <summary>
        /// 返回配置的动态实例
        /// </summary>
        public static Common Current { get; private set; }

        /// <summary>
        /// 静态构造，只配置一次
        /// </summary>
        static Common()
        {
            // Runs once, the first time Common is touched, so every caller shares this one
            // instance; an exception thrown while building it surfaces as a
            // TypeInitializationException.
            Common.Current = new Common();
        }

        /// <summary>
        /// Maps channel codes to their display names; the codes are the keys, so each code can
        /// appear only once.
        /// </summary>
        public Dictionary<String, String> SmtWayDic = new Dictionary<string, string>()
        {
            {"RMPR","英国专线一类挂号"},
            {"FTNAP","飞特新澳宝"},
            {"FGEX","飞特全球速递专线"},
            {"FTAER","飞特航空经济小包挂号"},
            {"DEAM-R","香港德国专线挂号"},
            {"EU-PACKET-R","欧邮宝挂号"}
        };

        private Common()
        {
            // The carrier's data files are looked up relative to the executable, under
            // Logistics/Flytexpress.
            String path = Path.Combine(AppUtility.ExecPath, "Logistics", "Flytexpress");

            // The country list is loaded outside the try block, so a failure here stops
            // construction of Current.
            this.CountryList = Country2Collection.Create(Path.Combine(path, "CountryList.xml"));
            // Lists every value of XPRegType in declaration order, as a read-only collection.
            this.RegTypeList = new ReadOnlyCollection<XPRegType>((from item in Enum.GetValues(typeof(XPRegType)).Cast<XPRegType>() select item).ToArray());

            try
            {
                // Values come back in the order SetAccount saves them: id, password, token.
                var values = LogisticsClientHelper.Read(LogisticsCompany.XMGJ);

                if (values.Length >= 2)
                {
                    this.AccountId = values[0];
                    this.AccountPassword = values[1];
                    // Any exception from reading the saved values is swallowed, so construction
                    // still completes and the credential properties keep whatever they hold at
                    // that point.
                    this.LableToken = values[2];
                }
            }
            catch { }
        }

        /// <summary>
        /// 帐号
        /// </summary>
        public string AccountId { get; private set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string AccountPassword { get; private set; }

        /// <summary>
        /// 获取或设置登录的Toke
        /// </summary>
        public string LableToken { get; private set; }

        /// <summary>
        /// 设置客户密码 验证码
        /// </summary>
        /// <param name="accountId">用户名</param>
        /// <param name="password">密码</param>
        /// <param name="token">验证码</param>
        public void SetAccount(String accountId, String password, String token)
        {
            // Only the token is required; the account id and password may be empty, as Login
            // passes them.
            if (String.IsNullOrWhiteSpace(token))
            {
                throw new ArgumentNullException("token");
            }

            this.AccountId = accountId;
            this.AccountPassword = password;
            this.LableToken = token;

            // Persists immediately, so the new token is in place for the next start.
            LogisticsClientHelper.Save(LogisticsCompany.XMGJ, new string[] { this.AccountId, this.AccountPassword, this.LableToken });
        }

        /// <summary>
        /// 检查登录信息是否有效
        /// </summary>
        /// <returns></returns>
        public Boolean CheckAccount()
        {
            // The account id and password are not checked; a non-blank token alone counts as
            // logged in.
            return !String.IsNullOrWhiteSpace(this.LableToken);
        }

        /// <summary>
        /// 获取可用国家
        /// </summary>
        public Country2Collection CountryList { get; private set; }

        /// <summary>
        /// 挂号方式
        /// </summary>
        public ReadOnlyCollection<XPRegType> RegTypeList { get; private set; }

        /// <summary>
        /// 获取oms提交地址
        /// </summary>
        /// <returns></returns>
        public static String GetSubmitUri()
        {
            // The {0} placeholder takes the API operation name, for example "addOrUpdateOrder" in
            // GetSubmitData.
            return "https://ishipper.harpost.com/ishipper/openapi/user/1.2/{0}";
        }
    }
}
