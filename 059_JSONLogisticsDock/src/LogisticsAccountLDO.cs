namespace JSON.LogisticsDock
{
    /// <summary>
    /// 物流商账户：各物流商自行决定用哪几项（Id/SecretKey，或Name/Password，速卖通以Password存accessToken、SecretKey存refreshToken）
    /// </summary>
    public class LogisticsAccountLDO
    {
        /// <summary>
        /// 账户Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 账户名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 授权密钥
        /// </summary>
        public string SecretKey { get; set; }
    }
}
