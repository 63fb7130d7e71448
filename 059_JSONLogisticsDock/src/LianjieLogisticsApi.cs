/*
 * Supplies the Lianjie client over the Niumen interface. The EUB flag goes unchanged to the
 * NiumenLogisticsApi base, and ServiceUrl is the only override.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// 义乌联捷快递物流API（牛门接口）
    /// </summary>
    class LianjieLogisticsApi : NiumenLogisticsApi
    {
        public LianjieLogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        /// <summary>
        /// 服务地址（未知，占位）
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.lianjie.example";
            }
        }
    }
}
