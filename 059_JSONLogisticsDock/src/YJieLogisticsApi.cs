/*
 * Binds this carrier to the Niumen interface by subclassing NiumenLogisticsApi; it overrides only
 * the service address and forwards isEUB to the base constructor.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// 虞杰物流API（牛门接口）
    /// </summary>
    class YJieLogisticsApi : NiumenLogisticsApi
    {
        public YJieLogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        /// <summary>
        /// 服务地址（未知，占位）
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.yjie.example";
            }
        }
    }
}
