/*
 * Supplies the LaoLuo client over the Niumen interface. It passes the EUB flag to
 * NiumenLogisticsApi and overrides nothing except the service address.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// 老罗国际物流物流API（牛门接口）
    /// </summary>
    class LaoLuoLogisticsApi : NiumenLogisticsApi
    {
        public LaoLuoLogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        /// <summary>
        /// 服务地址（未知，占位）
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.laoluo.example";
            }
        }
    }
}
