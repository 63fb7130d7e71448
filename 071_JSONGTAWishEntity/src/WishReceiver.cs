namespace JSON.GTA.Wish.Entity
{
    /// <summary>
    /// 收件人
    /// </summary>
    public class WishReceiver
    {
        /// <summary>
        /// 收件人姓名
        /// </summary>
        public string ReceiverName { get; set; }

        /// <summary>
        /// 街道1
        /// </summary>
        public string Street1 { get; set; }

        /// <summary>
        /// 街道2
        /// </summary>
        public string Street2 { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// 州/省
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 国家代码
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// 国家英文名
        /// </summary>
        public string CountryName { get; set; }

        /// <summary>
        /// 国家中文名
        /// </summary>
        public string CountryCnName { get; set; }

        /// <summary>
        /// 邮编
        /// </summary>
        public string ZipCode { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string PhoneNumber { get; set; }
    }
}
