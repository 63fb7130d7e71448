/*
 * Supplies the IML packet client over the Niumen interface. All work is inherited from
 * NiumenLogisticsApi, which receives the EUB flag, and only ServiceUrl is overridden.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// IML中俄快递物流API（牛门接口）
    /// </summary>
    class IMLPacketLogisticsApi : NiumenLogisticsApi
    {
        public IMLPacketLogisticsApi(bool isEUB) : base(isEUB)
        {
        }

        /// <summary>
        /// 服务地址（未知，占位）
        /// </summary>
        protected override string ServiceUrl
        {
            get
            {
                return "http://www.imlpacket.example";
            }
        }
    }
}
