/*
 * Supplies the FuXin client over the Niumen interface. It forwards the EUB flag to the
 * NiumenLogisticsApi base and overrides only the service address.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// 福鑫国际物流API（牛门接口）
    /// </summary>
    class FuXinLogisticsApi : NiumenLogisticsApi
    {
        public FuXinLogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        /// <summary>
        /// 服务地址（未知，占位）
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.fuxin.example";
            }
        }
    }
}
