/*
 * Defines the per-carrier parameter types used for submitting and printing, plus small data
 * carriers for channels, query conditions and submit results. The parameter classes derive from
 * ViewModelBase, so their changes can be raised to bound views. Chukou1's warehouse list is kept
 * out of JSON, so only the real settings are persisted. SmtOnlineDeliverySubmitParameter also
 * raises a plain event when the pickup choice flips.
 */
using System;
using System.Collections.Generic;
using JSON.GTA.ControlLibrary;
using Newtonsoft.Json;

namespace JSON.GTA.Logistics.View
{
    /// <summary>
    /// 物流下单参数，保存在物流规则中（JSON），各物流公司的参数由此派生
    /// </summary>
    public class SubmitParameterBase : ViewModelBase
    {
    }

    /// <summary>
    /// 标签打印参数
    /// </summary>
    public class PrintParameterBase : ViewModelBase
    {
        /// <summary>
        /// 标签类型
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// 是否同时打印报关单
        /// </summary>
        public bool IsInvoice { get; set; }
    }

    /// <summary>
    /// 出口易下单参数
    /// </summary>
    public class Chukou1SubmitParameter : SubmitParameterBase
    {
        /// <summary>
        /// Backing field for Locations; it is private and the property carries JsonIgnore, so
        /// Newtonsoft's default settings write neither one.
        /// </summary>
        private Dictionary<string, string> _locations;

        /// <summary>
        /// 可选的仓库（代码、名称），由账号读出，不保存
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, string> Locations
        {
            get { return _locations; }
            // Raises the Locations change on every assignment, even when the same dictionary is
            // set again, so views refresh after the list is reloaded.
            set
            {
                _locations = value;
                OnPropertyChanged("Locations");
            }
        }
    }

    /// <summary>
    /// 速卖通线上发货下单参数
    /// </summary>
    public class SmtOnlineDeliverySubmitParameter : SubmitParameterBase
    {
        private bool _isPickup;

        /// <summary>
        /// 是否上门揽收（需要揽件地址）
        /// </summary>
        public event Action<bool> NotifyIsPickupChanged;

        public bool IsPickup
        {
            get { return _isPickup; }
            set
            {
                // Assigning the current value does nothing; a real change first raises
                // PropertyChanged and then passes the new value to any NotifyIsPickupChanged
                // subscribers.
                if (_isPickup != value)
                {
                    _isPickup = value;
                    OnPropertyChanged("IsPickup");
                    if (NotifyIsPickupChanged != null)
                        NotifyIsPickupChanged(value);
                }
            }
        }
    }

    /// <summary>
    /// 物流渠道
    /// </summary>
    public class LogisticsChannel
    {
        public string Name { get; set; }

        /// <summary>
        /// 渠道代码
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 仓库代码
        /// </summary>
        public string WHCode { get; set; }

        public string WHName { get; set; }
    }

    /// <summary>
    /// 打印标签、查询物流时的订单条件
    /// </summary>
    public class LogisitcsQueryCondition
    {
        public string Number { get; set; }

        public string TrackingNumber { get; set; }

        /// <summary>
        /// 物流商的单号
        /// </summary>
        public string Other1 { get; set; }
    }

    /// <summary>
    /// 订单提交结果
    /// </summary>
    public class LogisticsSubmitReslut
    {
        public LogisticsSubmitReslut(LogisticsOrder2 order, LogisticsCompany company, LogisticsResult2 result)
        {
            // All three values are set only here; with private setters, nothing else in the class
            // changes them afterwards.
            Order = order;
            Company = company;
            Result = result;
        }

        /// <summary>
        /// 已提交的店铺订单
        /// </summary>
        public LogisticsOrder2 Order { get; private set; }

        public LogisticsCompany Company { get; private set; }

        /// <summary>
        /// 物流商返回的跟踪号等
        /// </summary>
        public LogisticsResult2 Result { get; private set; }
    }
}
