/*
 * Binds one carrier to the Niumen interface through NiumenLogisticsApi; only ServiceUrl is
 * overridden, and the isEUB flag goes unchanged to the base constructor.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// 宁波旭日物流API（牛门接口）
    /// </summary>
    class SyveDorLogisticsApi : NiumenLogisticsApi
    {
        public SyveDorLogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        /// <summary>
        /// 服务地址（未知，占位）
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.syvedor.example";
            }
        }
    }
}
