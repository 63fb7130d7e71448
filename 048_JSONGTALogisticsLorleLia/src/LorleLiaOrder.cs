/*
 * Editable view of one store order in the LorleLia submit window. The constructor keeps the
 * original LogisticsOrder2 as Source, and reset copies the recipient, reference, remark and
 * product lines from it into change-notifying properties. Each setter raises PropertyChanged only
 * when the value actually changes. Channel, insurance type and partition template are chosen by
 * the user and survive reset. IDataErrorInfo reports the required fields per column and combined
 * in Error. IsSubmitted is what CreateOrder uses to pick the rows it removes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.LorleLia
{
    /// <summary>
    /// 下单窗口中可编辑的订单：Source 保持不变，reset 从它重新取值
    /// </summary>
    public class LorleLiaOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// The handler field is declared by hand so that it can carry NonSerialized, which keeps
        /// subscribers such as views out of any serialization of the order.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        private string _trNum;
        private string _refNo;
        private MyTypes _insureType;
        private Country2 _country;
        private string _state;
        private string _city;
        private string _zip;
        private string _addr;
        private string _fullName;
        private string _tel;
        private string _email;
        private string _memo;
        private ObdenexChannel _channel;
        private PartitionTemplate _partitionTemplate;
        private ObservableCollection<OrderProduct> _containProduct;
        private string _errorMessage;
        private bool _isSubmitted;

        public LorleLiaOrder(LogisticsOrder2 order)
        {
            // Source must exist because reset reads from it straight away.
            if (order == null)
                throw new ArgumentNullException("order");
            Source = order;
            reset();
        }

        /// <summary>
        /// 从 Source 重新取收件人、备注和订单行；派送方式、投保类型和提交结果不变
        /// </summary>
        public void reset()
        {
            // Only the old logistics record supplies a tracking number; without one, TrNum is
            // cleared.
            TrNum = Source.OldLogistics == null ? null : Source.OldLogistics.TrackingNumber;
            RefNo = Source.Number;
            Country = Source.Receiver.Country;
            State = Source.Receiver.Province;
            City = Source.Receiver.City;
            Zip = Source.Receiver.Postcode;
            Addr = Source.Receiver.Street;
            FullName = Source.Receiver.Name;
            // The mobile number is preferred; a blank mobile falls back to the landline number.
            Tel = string.IsNullOrWhiteSpace(Source.Receiver.Mobile) ? Source.Receiver.Tel : Source.Receiver.Mobile;
            Email = Source.Receiver.Email;
            Memo = Source.Remark;
            // A null product list yields an empty collection. A new collection replaces the old
            // one rather than clearing it, so bindings receive a ContainProduct change.
            ContainProduct = new ObservableCollection<OrderProduct>((Source.Products ?? new ReadOnlyCollection<LogisticsProduct2>(new LogisticsProduct2[0])).Select(p => new OrderProduct(p)));
        }

        /// <summary>
        /// Explicit accessors route subscriptions to the NonSerialized field above.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public LogisticsOrder2 Source { get; private set; }

        /// <summary>
        /// 跟踪号
        /// </summary>
        public string TrNum
        {
            get { return _trNum; }
            // As in every setter here, assigning an equal value raises no notification.
            set { if (_trNum != value) { _trNum = value; OnPropertyChanged("TrNum"); } }
        }

        /// <summary>
        /// 客户参考号
        /// </summary>
        public string RefNo
        {
            get { return _refNo; }
            set { if (_refNo != value) { _refNo = value; OnPropertyChanged("RefNo"); } }
        }

        /// <summary>
        /// 投保类型
        /// </summary>
        public MyTypes InsureType
        {
            get { return _insureType; }
            set { if (_insureType != value) { _insureType = value; OnPropertyChanged("InsureType"); } }
        }

        public Country2 Country
        {
            get { return _country; }
            set { if (_country != value) { _country = value; OnPropertyChanged("Country"); } }
        }

        public string State
        {
            get { return _state; }
            set { if (_state != value) { _state = value; OnPropertyChanged("State"); } }
        }

        public string City
        {
            get { return _city; }
            set { if (_city != value) { _city = value; OnPropertyChanged("City"); } }
        }

        public string Zip
        {
            get { return _zip; }
            set { if (_zip != value) { _zip = value; OnPropertyChanged("Zip"); } }
        }

        public string Addr
        {
            get { return _addr; }
            set { if (_addr != value) { _addr = value; OnPropertyChanged("Addr"); } }
        }

        public string FullName
        {
            get { return _fullName; }
            set { if (_fullName != value) { _fullName = value; OnPropertyChanged("FullName"); } }
        }

        public string Tel
        {
            get { return _tel; }
            set { if (_tel != value) { _tel = value; OnPropertyChanged("Tel"); } }
        }

        public string Email
        {
            get { return _email; }
            set { if (_email != value) { _email = value; OnPropertyChanged("Email"); } }
        }

        public string Memo
        {
            get { return _memo; }
            set { if (_memo != value) { _memo = value; OnPropertyChanged("Memo"); } }
        }

        /// <summary>
        /// 派送方式
        /// </summary>
        public ObdenexChannel Channel
        {
            get { return _channel; }
            set { if (_channel != value) { _channel = value; OnPropertyChanged("Channel"); } }
        }

        /// <summary>
        /// 模块区域
        /// </summary>
        public PartitionTemplate PartitionTemplate
        {
            get { return _partitionTemplate; }
            set { if (_partitionTemplate != value) { _partitionTemplate = value; OnPropertyChanged("PartitionTemplate"); } }
        }

        public ObservableCollection<OrderProduct> ContainProduct
        {
            get { return _containProduct; }
            set { if (_containProduct != value) { _containProduct = value; OnPropertyChanged("ContainProduct"); } }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { if (_errorMessage != value) { _errorMessage = value; OnPropertyChanged("ErrorMessage"); } }
        }

        public bool IsSubmitted
        {
            get { return _isSubmitted; }
            set { if (_isSubmitted != value) { _isSubmitted = value; OnPropertyChanged("IsSubmitted"); } }
        }

        /// <summary>
        /// 派送方式、投保类型、国家、收件人和地址必填
        /// </summary>
        public string Error
        {
            get
            {
                // Runs the indexer for the five required columns in a fixed order and keeps the
                // non-blank messages, one per line. For example, a missing Channel and a blank
                // Addr give two lines, and a complete order gives an empty string.
                var errors = new[] { this["Channel"], this["InsureType"], this["Country"], this["FullName"], this["Addr"] };
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Names other than the five listed, such as City or Tel, fall through to
                // string.Empty, which IDataErrorInfo treats as valid.
                switch (columnName)
                {
                    case "Channel":
                        if (Channel == null)
                            return "派送方式不能为空";
                        break;
                    case "InsureType":
                        if (InsureType == null)
                            return "投保类型不能为空";
                        break;
                    case "Country":
                        if (Country == null)
                            return "国家不能为空";
                        break;
                    case "FullName":
                        // Whitespace-only names and addresses count as empty; Country is checked
                        // only for null.
                        if (string.IsNullOrWhiteSpace(FullName))
                            return "收件人不能为空";
                        break;
                    case "Addr":
                        if (string.IsNullOrWhiteSpace(Addr))
                            return "收货地址不能为空";
                        break;
                }
                return string.Empty;
            }
        }
    }
}
