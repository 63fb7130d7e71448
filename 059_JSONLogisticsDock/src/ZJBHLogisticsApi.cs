/*
 * Binds one carrier to the Niumen interface via NiumenLogisticsApi; the service address is the
 * only override, and isEUB passes unchanged to the base constructor.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// 浙江百恒国际物流API（牛门接口）
    /// </summary>
    class ZJBHLogisticsApi : NiumenLogisticsApi
    {
        public ZJBHLogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        /// <summary>
        /// 服务地址（未知，占位）
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.zjbh.example";
            }
        }
    }
}
