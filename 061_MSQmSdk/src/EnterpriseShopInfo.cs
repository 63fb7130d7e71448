/*
 * Wraps one enterprise shop's authorization record in the same status, code, message and error
 * link envelope used by the authorization reply; the data block holds tokens, expiry, account,
 * identity and enable flags.
 */
namespace MS.Qm.Sdk
{
    public class EnterpriseShopInfo
    {
        public bool Status { get; set; }
        public object Code { get; set; }
        public object Message { get; set; }
        public DataInfo Data { get; set; }
        public class DataInfo
        {
            public int ShopId { get; set; }
            public string Platform { get; set; }
            public bool Authrized { get; set; }
            /// <summary>
            /// Both times are kept as strings; nothing here parses them.
            /// </summary>
            public string LastUpdatedTime { get; set; }
            public string ExpiredTime { get; set; }
            public string AccessToken { get; set; }
            public string RefreshToken { get; set; }
            /// <summary>
            /// A stored flag, not computed from ExpiredTime here.
            /// </summary>
            public bool NeedReAuthrize { get; set; }
            public string AuthrizeAccount { get; set; }
            public int EnterpriseId { get; set; }
            public string ShopIdentity { get; set; }
            public int LastUpdatedUserId { get; set; }
            public string AuthrizeCode { get; set; }
            public string ShopName { get; set; }
            public bool Enabled { get; set; }
            public string AliUserId { get; set; }
            public string Locale { get; set; }
            public string SP { get; set; }
        }
        public object ErrorLink { get; set; }
    }
}
