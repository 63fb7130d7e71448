namespace JSON.GTA.DHGate.Entity
{
    /// <summary>
    /// 收件人
    /// </summary>
    public class DHReceiver
    {
        /// <summary>
        /// 名
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// 姓
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// 电子邮件
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// 地址1
        /// </summary>
        public string AddressLine1 { get; set; }

        /// <summary>
        /// 地址2
        /// </summary>
        public string AddressLine2 { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// 州/省
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 国家
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 邮编
        /// </summary>
        public string PostalCode { get; set; }
    }
}
