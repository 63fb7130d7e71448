/*
 * Supplies the COSEX client over the Niumen interface. The constructor passes the EUB flag to
 * NiumenLogisticsApi, and ServiceUrl is the only member overridden.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// 阿曼斯-COSEX物流API（牛门接口）
    /// </summary>
    class COSEXLogisticsApi : NiumenLogisticsApi
    {
        public COSEXLogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        /// <summary>
        /// 服务地址（未知，占位）
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.cosex.example";
            }
        }
    }
}
