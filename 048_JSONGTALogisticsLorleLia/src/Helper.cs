using Newtonsoft.Json;

namespace JSON.GTA.Logistics.LorleLia
{
    /// <summary>
    /// 接口地址、OAuth 帐号（access_token 和 refresh_token）、供应商 Id 和分页参数。
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// 业务接口地址
        /// </summary>
        public static readonly string ServerUrl = "http://api.forwarder.example/";

        /// <summary>
        /// 申请的客户端密钥，货代提供
        /// </summary>
        public static readonly string Client_Secret = "YOUR_CLIENT_SECRET";

        /// <summary>
        /// 当前登录的帐号，未登录时为 null
        /// </summary>
        public static Account Account { get; set; }

        /// <summary>
        /// 当前帐号的供应商 Id，第一次下单时获取
        /// </summary>
        public static string SupplierId { get; set; }

        /// <summary>
        /// 授权（OAuth）地址
        /// </summary>
        public static string GetAccreditUrl()
        {
            return "http://auth.forwarder.example/";
        }

        /// <summary>
        /// 已授权时返回 true：先读取保存的 [refresh_token, access_token]，没有时打开授权窗口。
        /// </summary>
        public static bool ValidationLogin()
        {
            return LoadAccount() || Authorization.ShowWindow();
        }

        /// <summary>
        /// 读取授权窗口保存的 [refresh_token, access_token]，读到时设置 Account 并返回 true
        /// </summary>
        public static bool LoadAccount()
        {
            if (Account == null)
            {
                string[] tokens = LogisticsClientHelper.Read(LogisticsCompany.LorleLia);
                if (tokens != null && tokens.Length == 2 && !string.IsNullOrWhiteSpace(tokens[1]))
                {
                    Account = new Account(tokens[0], tokens[1]);
                }
            }
            return Account != null;
        }

        /// <summary>
        /// 列表接口的分页参数
        /// </summary>
        public static string GetPageJsonStr(int pageIndex, int pageSize, int totalCount)
        {
            return JsonConvert.SerializeObject(new { pageIndex = pageIndex, pageSize = pageSize, totalCount = totalCount });
        }
    }
}
