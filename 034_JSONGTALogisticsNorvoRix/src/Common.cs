/*
 * Holds the carrier account as one shared instance. It is loaded from LogisticsClientHelper
 * storage when first used and stored again by SetAccount after a login. Static helpers read and
 * write the sender address as JSON at SaveUrl. They also supply the submit URI template whose two
 * slots take a service name and a Base64 data body. CheckAccount tells callers whether all three
 * account values are present before they contact the carrier.
 */
using JSON.GTA.Logistics.NorvoRix.Entity;
using JSON.GTA.Utilities;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace JSON.GTA.Logistics.NorvoRix
{
    class Common
    {
        /// <summary>
        /// The path is under the executable's folder and is shared by ReadAddess and WriteAddess.
        /// </summary>
        public static string SaveUrl = Path.Combine(AppUtility.ExecPath, "Logistics\\Setting", "NorvoRixShipperAddess.json");

        public static Common Current { get; private set; }
        /// <summary>
        /// The static constructor runs once before Current is first read, so every caller shares
        /// one instance.
        /// </summary>
        static Common()
        {
            Current = new Common();
        }
        private Common()
        {
            // A read-only snapshot of every JCRegType value, in declaration order, for binding.
            this.RegTypeList = new ReadOnlyCollection<JCRegType>(Enum.GetValues(typeof(JCRegType)).Cast<JCRegType>().ToArray());
            try
            {
                // Stored values are positional: id, password, token. If fewer than three are
                // stored, or the read throws, all three stay null and CheckAccount returns false.
                var datas = LogisticsClientHelper.Read(LogisticsCompany.NorvoRixJson);
                if (datas.Length >= 3)
                {
                    this.AccountId = datas[0];
                    this.AccountPassword = datas[1];
                    this.LableToken = datas[2];
                }
            }
            catch { }
        }
        /// <summary>
        /// 获取账户Id
        /// </summary>
        public string AccountId { get; private set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string AccountPassword { get; private set; }
        /// <summary>
        /// 获取令牌
        /// </summary>
        public string LableToken { get; private set; }

        /// <summary>
        /// A blank id or password is rejected, but a blank token is accepted. The properties are
        /// assigned before the save, so they keep the new values even if the save throws.
        /// </summary>
        public void SetAccount(string accountId, string password, string token)
        {
            if (String.IsNullOrWhiteSpace(accountId))
                throw new ArgumentNullException("accountId");

            if (String.IsNullOrWhiteSpace(password))
                throw new ArgumentNullException("password");

            this.AccountId = accountId;
            this.AccountPassword = password;
            this.LableToken = token;
            LogisticsClientHelper.Save(LogisticsCompany.NorvoRixJson, new string[] { this.AccountId, this.AccountPassword, this.LableToken });
        }

        public static SendAddressInfo ReadAddess()
        {
            return SerializeHelper.Deserialize<SendAddressInfo>(SaveUrl, JSON.GTA.Utilities.SerializeType.JSON);
        }

        public static bool WriteAddess(SendAddressInfo info)
        {
            try
            {
                SerializeHelper.Serialize(info, SaveUrl, SerializeType.JSON);
                return true;
            }
            catch (Exception ex)
            {
                // Only the message survives the rethrow; AddressInfo shows it in a message box.
                throw new System.Exception(ex.Message);
            }
        }
        /// <summary>
        /// 验证是否已经登录
        /// </summary>
        /// <returns></returns>
        public bool CheckAccount()
        {
            // All three values must be non-blank. ValidationLogin in NorvoRixLogistics checks only
            // the id and the password.
            return !String.IsNullOrWhiteSpace(this.AccountId) && !String.IsNullOrWhiteSpace(this.AccountPassword) && !String.IsNullOrWhiteSpace(this.LableToken);
        }
        /// <summary>
        /// 获取国家列表
        /// </summary>
        public Country2Collection CountryList
        {
            get;
            private set;
        }
        public ReadOnlyCollection<JCRegType> RegTypeList
        {
            get;
            private set;
        }
        /// <summary>
        /// 提交接口
        /// </summary>
        /// <returns></returns>
        public static string GetSubmitUri()
        {
            // {0} takes the service name, such as "login" or "submitOrderForecast", and {1} takes
            // the Base64 of the UTF-8 payload.
            return "http://api.jcex.com/JcexJson/api/notify/sendmsg?service={0}&data_body={1}";
        }
    }
}
