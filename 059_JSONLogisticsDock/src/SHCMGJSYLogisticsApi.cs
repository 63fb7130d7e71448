/*
 * Binds this carrier to the Niumen interface by subclassing NiumenLogisticsApi; the only override
 * is the service address, and isEUB is handed unchanged to the base constructor.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// 上海驰鸣国际速运物流API（牛门接口）
    /// </summary>
    class SHCMGJSYLogisticsApi : NiumenLogisticsApi
    {
        public SHCMGJSYLogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        /// <summary>
        /// 服务地址（未知，占位）
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.shcmgjsy.example";
            }
        }
    }
}
