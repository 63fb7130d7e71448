namespace JSON.GTA.Logistics.WeDo
{
    /// <summary>
    /// 运输方式（渠道）
    /// </summary>
    [System.Serializable]
    public class TransportWay
    {
        /// <summary>
        /// 渠道简码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 渠道名称
        /// </summary>
        public string Name { get; set; }
    }
}
