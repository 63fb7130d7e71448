/*
 * Binds one carrier to the Niumen interface by subclassing NiumenLogisticsApi; only the service
 * address is overridden, and isEUB is passed straight to the base constructor.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// 青石国际物流API（牛门接口）
    /// </summary>
    class QShiLogisticsApi : NiumenLogisticsApi
    {
        public QShiLogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        /// <summary>
        /// 服务地址（未知，占位）
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.qshi.example";
            }
        }
    }
}
