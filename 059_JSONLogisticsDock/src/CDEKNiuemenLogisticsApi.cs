/*
 * Supplies the CDEK client over the Niumen interface. Behaviour comes from NiumenLogisticsApi: the
 * EUB flag goes to the base, and only ServiceUrl is overridden here.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// 大飞国际CDEK俄罗斯快递物流API（牛门接口）
    /// </summary>
    class CDEKNiuemenLogisticsApi : NiumenLogisticsApi
    {
        public CDEKNiuemenLogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        /// <summary>
        /// 服务地址（未知，占位）
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.cdekniuemen.example";
            }
        }
    }
}
