/*
 * Supplies the ADAEub client over the Niumen interface. It passes the EUB flag unchanged to the
 * NiumenLogisticsApi base and overrides only the service address.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// ADAEub物流API（牛门接口）
    /// </summary>
    class ADAEubLogisticsApi : NiumenLogisticsApi
    {
        public ADAEubLogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        /// <summary>
        /// 服务地址（未知，占位）
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.adaeub.example";
            }
        }
    }
}
