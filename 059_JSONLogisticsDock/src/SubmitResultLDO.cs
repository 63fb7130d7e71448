namespace JSON.LogisticsDock
{
    /// <summary>
    /// 物流商返回参数
    /// </summary>
    public class SubmitResultLDO
    {
        /// <summary>
        /// TrackNo can be set only here. The other fields stay null unless a carrier fills them.
        /// Gdwise sets only the track number.
        /// </summary>
        public SubmitResultLDO(string trackNo) { TrackNo = trackNo; }

        /// <summary>
        /// 物流跟踪号
        /// </summary>
        public string TrackNo { get; private set; }

        /// <summary>
        /// 揽件账户Id
        /// </summary>
        public string PostAccountId { get; set; }

        /// <summary>
        /// 揽件地址
        /// </summary>
        public string PostAccountAddress { get; set; }

        /// <summary>
        /// 揽件方联系人
        /// </summary>
        public string PostAccountName { get; set; }

        /// <summary>
        /// 处理邮局
        /// </summary>
        public string ReturnPostOffice { get; set; }

        /// <summary>
        /// 运输方式
        /// </summary>
        public string ShippingWay { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        public string Weight { get; set; }
    }
}
