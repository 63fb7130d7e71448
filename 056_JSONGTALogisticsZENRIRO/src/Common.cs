/*
 * Keeps one shared instance, created in the static constructor, that carries the current logistics
 * company and its API account, and builds the per-company file path and submit address used across
 * the module. Credentials are read from and saved to LogisticsClientHelper as an array of account,
 * password and optional token. Callers set Company first and then call GetAccount, since several
 * members read Common.Current.Company.
 */
using JSON.GTA.Utilities;
using System;
using System.IO;
using System.Net.Cache;

namespace JSON.GTA.Logistics.ZENRIRO
{
    public class Common
    {
        /// <summary>
        /// Folders under the executable's path; SaveUrl holds the per-company address files.
        /// </summary>
        public static string SaveUrl, ConfigUrl;
        public static Common Current { get; private set; }

        static Common()
        {
            SaveUrl = Path.Combine(AppUtility.ExecPath, @"Logistics\Setting");
            ConfigUrl = Path.Combine(AppUtility.ExecPath, @"Logistics\Config");
            Common.Current = new Common();
        }
        private Common()
        {
            // Company still has its default value here, because nothing can set it before Current
            // exists; any failure, including a null read, is swallowed, so the shared instance is
            // always created, with the credentials left null.
            try
            {
                string[] values = LogisticsClientHelper.Read(this.Company);
                if (values.Length >= 2)
                {
                    this.AccountId = values[0];
                    this.AccountPassword = values[1];
                    if (values.Length >= 3)
                    {
                        this.LableToken = values[2];
                    }
                }
            }
            catch { }
        }

        public bool GetAccount(LogisticsCompany company)
        {
            string[] values = LogisticsClientHelper.Read(company);
            // A null read clears all three values on the shared instance and reports false; a read
            // of fewer than two entries returns true and changes nothing.
            if (values == null)
            {
                Common.Current.AccountId = string.Empty;
                Common.Current.AccountPassword = string.Empty;
                Common.Current.LableToken = string.Empty;
                return false;
            }
            if (values.Length >= 2)
            {
                // With exactly two entries the token keeps its earlier value: reading {id, pw}
                // after token t was loaded leaves LableToken as t.
                this.AccountId = values[0];
                this.AccountPassword = values[1];
                if (values.Length >= 3)
                {
                    this.LableToken = values[2];
                }
            }
            return true;
        }

        /// <summary>
        /// 当前物流公司
        /// </summary>
        public LogisticsCompany Company { get; set; }

        /// <summary>
        /// 客户号
        /// </summary>
        public string AccountId { get; private set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string AccountPassword { get; private set; }

        /// <summary>
        /// 用户Token
        /// </summary>
        public string LableToken { get; private set; }

        /// <summary>
        /// 设置帐号密码
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="password"></param>
        public void SetAccount(string accountId, string password, string token)
        {
            // Whitespace-only values count as missing too; the token is not checked, and all three
            // are saved, so the next read finds three entries.
            if (string.IsNullOrWhiteSpace(accountId))
            {
                throw new ArgumentNullException("accountId");
            }
            if (string.IsNullOrWhiteSpace(password))
            {
                throw new ArgumentNullException("password");
            }
            this.AccountId = accountId;
            this.AccountPassword = password;
            this.LableToken = token;
            LogisticsClientHelper.Save(this.Company, new string[] { this.AccountId, this.AccountPassword, this.LableToken });
        }

        //保存的json文件
        public static SendAddressInfo ReadAddess()
        {
            // The file name is the company's enum name plus ShipperAddess.json, e.g. GTA_ZENRIRO
            // gives SaveUrl\GTA_ZENRIROShipperAddess.json.
            return SerializeHelper.Deserialize<SendAddressInfo>(SaveUrl + string.Format("\\{0}ShipperAddess.json", Common.Current.Company.ToString()), SerializeType.Json);
        }
        //写入json文件
        public static bool WriteAddess(SendAddressInfo info)
        {
            try
            {
                SerializeHelper.Serialize(info, SaveUrl + string.Format("\\{0}ShipperAddess.json", Common.Current.Company.ToString()), SerializeType.Json);
            }
            catch (Exception ex)
            {
                // Any serializer error is re-raised as a plain Exception with the same message,
                // which AddressInfo shows to the user; success always returns true.
                throw new Exception(ex.Message);

            }
            return true;
        }


        /// <summary>
        /// 验证帐号
        /// </summary>
        public bool CheckAccount()
        {
            // Only the account and password are required; the token may be empty.
            return !string.IsNullOrWhiteSpace(this.AccountId) &&
                    !string.IsNullOrWhiteSpace(this.AccountPassword);
        }

        /// <summary>
        /// 根据物流商获取上传Uri
        /// </summary>
        /// <returns></returns>
        public static string GetSubmitUri()
        {
            // Each listed company maps to its service address; any other value yields an empty
            // string.
            switch (Common.Current.Company)
            {
                case LogisticsCompany.GTA_ZENRIRO: return @"http://203.0.113.10:8080/webservice/PublicService.asmx";
                case LogisticsCompany.GTA_UPS: return @"http://ykyx.rtb56.com/webservice/PublicService.asmx";
                case LogisticsCompany.GTA_UBI: return @"http://edi.ux-exp.com/OrderHandler.ashx";
                case LogisticsCompany.GTA_FedEx: return @"http://ywqs.rtb56.com/webservice/PublicService.asmx";
                case LogisticsCompany.GTA_YDH: return @"http://customer.ydhex.com/webservice/PublicService.asmx";
                default: return string.Empty;
            }
        }
    }
}
