using System;
using System.ComponentModel;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 物流规则：符合筛选条件的订单交给哪家物流、哪个账号和渠道，用哪个发件、揽收地址和下单参数。
    /// </summary>
    [Serializable]
    public class LogisticsRule : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public long SeqId { get; set; }

        /// <summary>
        /// 规则名称
        /// </summary>
        public string Title { get; set; }

        public ShopType ShopType { get; set; }

        /// <summary>
        /// 物流公司（LogisticsCompany 的数值）
        /// </summary>
        public int LogisticsCompany { get; set; }

        /// <summary>
        /// 物流账号
        /// </summary>
        public LogisticsClientAccount Account { get; set; }

        /// <summary>
        /// 物流渠道代码
        /// </summary>
        public string LogisticsWay { get; set; }

        /// <summary>
        /// 物流渠道名称
        /// </summary>
        public string LogisticsWayName { get; set; }

        /// <summary>
        /// 发件地址
        /// </summary>
        public LogisticsAddress Sender { get; set; }

        /// <summary>
        /// 揽收地址
        /// </summary>
        public LogisticsAddress Pickup { get; set; }

        /// <summary>
        /// 下单参数（由物流的业务类解析）
        /// </summary>
        public string LogisticsSubmitParameter { get; set; }

        /// <summary>
        /// 打印参数（由物流的业务类解析）
        /// </summary>
        public string LogisticsPrintParameter { get; set; }

        /// <summary>
        /// 订单筛选条件，见 LogisticsRuleFilter
        /// </summary>
        public string OrderFilterRule { get; set; }

        /// <summary>
        /// 按 OrderFilterRule 筛选订单
        /// </summary>
        public LogisticsRuleFilter LogisticsRuleFilter
        {
            get { return new LogisticsRuleFilter(OrderFilterRule); }
        }

        /// <summary>
        /// 优先级，0 最高，999 最低
        /// </summary>
        public int PriorityLevel { get; set; }

        public bool IsEnabled { get; set; }

        /// <summary>
        /// 发货时填到平台的物流方式
        /// </summary>
        public string PlatformLogisticsWay { get; set; }

        /// <summary>
        /// 发货时填到平台的备注
        /// </summary>
        public string PlatformLogisticsRemark { get; set; }

        /// <summary>
        /// 发货时填到平台的查询网址
        /// </summary>
        public string PlatformTrackingWebsite { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }
    }
}
