/*
 * Supplies the ADA client over the Niumen interface. Its constructor forwards the EUB flag to
 * NiumenLogisticsApi, and its one override is the service address.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// ADA物流API（牛门接口）
    /// </summary>
    class ADALogisticsApi : NiumenLogisticsApi
    {
        public ADALogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        /// <summary>
        /// 服务地址（未知，占位）
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.ada.example";
            }
        }
    }
}
