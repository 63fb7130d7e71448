/*
 * Supplies the CDWZ client over the Niumen interface. It hands the EUB flag to the
 * NiumenLogisticsApi base and overrides nothing but the service address.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// 畅达五洲(CDEK)物流API（牛门接口）
    /// </summary>
    class CDWZLogisticsApi : NiumenLogisticsApi
    {
        public CDWZLogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        /// <summary>
        /// 服务地址（未知，占位）
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.cdwz.example";
            }
        }
    }
}
