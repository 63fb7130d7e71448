namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 归档订单查询条件
    /// </summary>
    public class AliOrderArchiveSeach
    {
        /// <summary>
        /// Criteria for archived orders: ids, country code, buyer name.
        /// </summary>
        public long[] OrderIds { get; set; }

        public string CountryCode { get; set; }

        public string BuyerName { get; set; }
    }
}
