/*
 * Wraps one LogisticsOrder2 as an editable, bindable order. The constructor rejects null and calls
 * Reset, which copies the receiver fields, takes the EORI from the saved account, picks the
 * default battery type and builds one OrderProduct per source product. Each setter raises
 * PropertyChanged only when the stored value changes. Validation follows IDataErrorInfo: the
 * indexer checks one named column, and Error runs a fixed set of those checks and joins the
 * non-blank messages with newlines. Reset does not set Warehouse or Channel, so a fresh order
 * fails validation until both are assigned.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.OneWorld
{
    /// <summary>
    /// 提交到万欧的包裹：收件人、仓库、渠道、带电类型、EORI和报关产品，按字段校验。
    /// </summary>
    public class OneWorldOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Marks the subscriber list as non-serialized, so serializing an order does not try to
        /// include the objects listening to it.
        /// </summary>
        [field: NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Explicit accessors let OnPropertyChanged work directly with the backing delegate.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged { add { _propertyChanged += value; } remove { _propertyChanged -= value; } }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// 带电类型
        /// </summary>
        public static List<MyTypes> BatteryTypes
        {
            get
            {
                // Each read builds a new list with new MyTypes objects, so an item taken from one
                // read is not the same object as the matching item from another read.
                return new List<MyTypes>
                {
                    new MyTypes { Name = "不带电", Value = "0" },
                    new MyTypes { Name = "带电", Value = "1" },
                };
            }
        }

        public OneWorldOrder(LogisticsOrder2 source)
        {
            // Checked before anything is stored, because Reset dereferences Source at once.
            if (source == null)
                throw new ArgumentNullException("source");
            this.Source = source;
            // Must follow the Source assignment, since Reset reads every value from Source.
            this.Reset();
        }

        /// <summary>
        /// 原始数据
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        /// <summary>
        /// 从原始数据重新填写；仓库、渠道由映射选定，不在此重置
        /// </summary>
        public void Reset()
        {
            this.RefNo = Source.Number;
            // With no earlier logistics record, TrackNo becomes null rather than empty.
            this.TrackNo = Source.OldLogistics == null ? null : Source.OldLogistics.TrackingNumber;
            this.Remark = Source.Remark;
            // Source.Receiver must not be null; every receiver field below is read from it.
            this.ShippName = Source.Receiver.Name;
            this.Company = Source.Receiver.Company;
            this.Recipient_address1 = Source.Receiver.Street1;
            this.Recipient_address2 = Source.Receiver.Street2;
            this.Recipient_city = Source.Receiver.City;
            this.Recipient_province = Source.Receiver.Province;
            this.Recipient_postcode = Source.Receiver.Postcode;
            this.Country = Source.Receiver.Country;
            // A blank Tel falls back to Mobile; for example, Tel "  " with Mobile "123" gives
            // "123".
            this.Tel = string.IsNullOrWhiteSpace(Source.Receiver.Tel) ? Source.Receiver.Mobile : Source.Receiver.Tel;
            this.Email = Source.Receiver.Email;
            // 登录窗口保存的第三项是 EORI
            var account = Helper.GetAccount();
            // The account array needs at least three entries; a null or shorter array leaves Eori
            // as an empty string.
            this.Eori = account != null && account.Length > 2 ? account[2] : string.Empty;
            // The first entry is the no-battery type with Value "0", so every reset starts from
            // that.
            this.BatteryType = BatteryTypes.First();
            // A null product list becomes an empty collection, which then fails the OrderProducts
            // check instead of throwing.
            this.OrderProducts = new ObservableCollection<OrderProduct>(
                (Source.Products ?? new ReadOnlyCollection<LogisticsProduct2>(new LogisticsProduct2[0])).Select(p => new OrderProduct(p)));
            // Clears any message left by an earlier submission.
            this.ErrorMessage = string.Empty;
        }

        private ObservableCollection<OrderProduct> _orderProducts;
        private MyTypes _warehouse;
        private MyTypes _channel;
        private MyTypes _batteryType;
        private string _refNo;
        private string _trackNo;
        private string _remark;
        private string _shippName;
        private string _company;
        private string _recipient_address1;
        private string _recipient_address2;
        private string _recipient_city;
        private string _recipient_province;
        private string _recipient_postcode;
        private Country2 _country;
        private string _tel;
        private string _email;
        private string _eori;
        private bool _isSubmitted;
        private string _errorMessage;

        /// <summary>
        /// 报关产品
        /// </summary>
        public ObservableCollection<OrderProduct> OrderProducts { get => _orderProducts; set { if (_orderProducts != value) { _orderProducts = value; OnPropertyChanged("OrderProducts"); } } }
        /// <summary>
        /// 仓库
        /// </summary>
        public MyTypes Warehouse { get => _warehouse; set { if (_warehouse != value) { _warehouse = value; OnPropertyChanged("Warehouse"); } } }
        /// <summary>
        /// 物流渠道
        /// </summary>
        public MyTypes Channel { get => _channel; set { if (_channel != value) { _channel = value; OnPropertyChanged("Channel"); } } }
        /// <summary>
        /// 带电类型
        /// </summary>
        public MyTypes BatteryType { get => _batteryType; set { if (_batteryType != value) { _batteryType = value; OnPropertyChanged("BatteryType"); } } }
        /// <summary>
        /// 参考号（订单号）
        /// </summary>
        public string RefNo { get => _refNo; set { if (_refNo != value) { _refNo = value; OnPropertyChanged("RefNo"); } } }
        /// <summary>
        /// 原跟踪号
        /// </summary>
        public string TrackNo { get => _trackNo; set { if (_trackNo != value) { _trackNo = value; OnPropertyChanged("TrackNo"); } } }
        public string Remark { get => _remark; set { if (_remark != value) { _remark = value; OnPropertyChanged("Remark"); } } }
        /// <summary>
        /// 收件人
        /// </summary>
        public string ShippName { get => _shippName; set { if (_shippName != value) { _shippName = value; OnPropertyChanged("ShippName"); } } }
        public string Company { get => _company; set { if (_company != value) { _company = value; OnPropertyChanged("Company"); } } }
        public string Recipient_address1 { get => _recipient_address1; set { if (_recipient_address1 != value) { _recipient_address1 = value; OnPropertyChanged("Recipient_address1"); } } }
        public string Recipient_address2 { get => _recipient_address2; set { if (_recipient_address2 != value) { _recipient_address2 = value; OnPropertyChanged("Recipient_address2"); } } }
        public string Recipient_city { get => _recipient_city; set { if (_recipient_city != value) { _recipient_city = value; OnPropertyChanged("Recipient_city"); } } }
        public string Recipient_province { get => _recipient_province; set { if (_recipient_province != value) { _recipient_province = value; OnPropertyChanged("Recipient_province"); } } }
        public string Recipient_postcode { get => _recipient_postcode; set { if (_recipient_postcode != value) { _recipient_postcode = value; OnPropertyChanged("Recipient_postcode"); } } }
        public Country2 Country { get => _country; set { if (_country != value) { _country = value; OnPropertyChanged("Country"); } } }
        public string Tel { get => _tel; set { if (_tel != value) { _tel = value; OnPropertyChanged("Tel"); } } }
        public string Email { get => _email; set { if (_email != value) { _email = value; OnPropertyChanged("Email"); } } }
        /// <summary>
        /// 收件人税号（EORI）
        /// </summary>
        public string Eori { get => _eori; set { if (_eori != value) { _eori = value; OnPropertyChanged("Eori"); } } }
        /// <summary>
        /// Neither IsSubmitted nor ErrorMessage takes part in validation; both only carry
        /// submission state to the view.
        /// </summary>
        public bool IsSubmitted { get => _isSubmitted; set { if (_isSubmitted != value) { _isSubmitted = value; OnPropertyChanged("IsSubmitted"); } } }
        public string ErrorMessage { get => _errorMessage; set { if (_errorMessage != value) { _errorMessage = value; OnPropertyChanged("ErrorMessage"); } } }

        /// <summary>
        /// 订单各字段和各产品的错误信息，全部通过时为空
        /// </summary>
        public string Error
        {
            get
            {
                // Only these eight columns are checked; fields such as Tel, Email, Eori, Remark
                // and Recipient_postcode are never validated here.
                var errors = new[] {
                    this["Warehouse"], this["Channel"], this["BatteryType"], this["ShippName"],
                    this["Recipient_address1"], this["Recipient_city"], this["Country"], this["OrderProducts"]
                };
                // If only the warehouse is missing, the result is just the warehouse message; when
                // everything passes, it is an empty string.
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Unknown column names fall through to the empty string, so the view treats them
                // as valid.
                switch (columnName)
                {
                    case "Warehouse":
                        if (Warehouse == null) return "请选择仓库";
                        break;
                    case "Channel":
                        if (Channel == null) return "请选择物流渠道";
                        break;
                    case "BatteryType":
                        if (BatteryType == null) return "请选择带电类型";
                        break;
                    case "ShippName":
                        if (string.IsNullOrWhiteSpace(ShippName)) return "收件人不能为空";
                        break;
                    case "Recipient_address1":
                        if (string.IsNullOrWhiteSpace(Recipient_address1)) return "收件人地址不能为空";
                        break;
                    case "Recipient_city":
                        if (string.IsNullOrWhiteSpace(Recipient_city)) return "收件人城市不能为空";
                        break;
                    case "Country":
                        if (Country == null) return "收件人国家不能为空";
                        break;
                    case "OrderProducts":
                        // OrderProducts must not be null here; Reset always assigns a collection,
                        // even an empty one.
                        if (OrderProducts.Count == 0) return "至少要有一个报关产品";
                        // Each product's own Error is added as its own entry, so two failing
                        // products give two lines, and valid products add nothing.
                        return string.Join(Environment.NewLine, OrderProducts.Select(p => p.Error).Where(e => !string.IsNullOrWhiteSpace(e)));
                }
                return string.Empty;
            }
        }
    }
}
