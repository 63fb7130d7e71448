/*
 * Binds this carrier to the Niumen interface by subclassing NiumenLogisticsApi; only ServiceUrl is
 * overridden, and isEUB is passed unchanged to the base constructor.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// 浙江雪球物流API（牛门接口）
    /// </summary>
    class ZJXQLogisticsApi : NiumenLogisticsApi
    {
        public ZJXQLogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        /// <summary>
        /// 服务地址（未知，占位）
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.zjxq.example";
            }
        }
    }
}
