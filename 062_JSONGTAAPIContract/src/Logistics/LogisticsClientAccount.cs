/*
 * Serializable record of a user's own credentials for one carrier, kept on the software server and
 * keyed by SeqId; the carrier is a LogisticsCompany value.
 */
using System;
using JSON.GTA.Logistics;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 保存在软件服务器上的物流账号（用户自己的授权信息）
    /// </summary>
    [Serializable]
    public class LogisticsClientAccount
    {
        public LogisticsClientAccount()
        {
        }

        /// <summary>
        /// The number is cast directly, so a value that matches no named LogisticsCompany member is
        /// kept as that number.
        /// </summary>
        public LogisticsClientAccount(int logisticsCompany)
        {
            LogisticsCompany = (LogisticsCompany)logisticsCompany;
        }

        public long SeqId { get; set; }

        public LogisticsCompany LogisticsCompany { get; set; }

        public long AccountId { get; set; }

        public string AccountName { get; set; }

        public string AccountPassword { get; set; }

        public string AccountSecretKey { get; set; }

        public string AccountOther1 { get; set; }

        public string AccountOther2 { get; set; }
    }
}
