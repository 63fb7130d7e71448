/*
 * Wraps one LogisticsOrder2 as an editable order for a carrier. Reset copies the receiver,
 * numbers, channel and products from Source into change-notifying properties, optionally merging
 * products that share an English name, and fills the derived totals. A bound view can edit these
 * copies and listen for PropertyChanged, which each setter raises only when the value differs.
 * Validation runs through IDataErrorInfo: the indexer checks one named field, and Error gathers
 * the failures of eight fields, plus each product's own Error, into one text. This class never
 * writes to Source, so Reset can be called again to rebuild the copies from it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.DranoRo.Entity
{
    /// <summary>
    /// 提交到物流商的订单：收件人、渠道、订单类型、尺寸重量和报关产品，按字段校验。
    /// </summary>
    public class BOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Kept for Reset, so a later Reset merges products the same way the constructor did.
        /// </summary>
        private readonly bool _merge;

        /// <summary>
        /// 新建订单
        /// </summary>
        /// <param name="order">接口类</param>
        /// <param name="merge">是否合并英文品名相同的产品</param>
        public BOrder(LogisticsOrder2 order, bool merge)
        {
            // Source must be set before Reset runs, because Reset reads every value from it; a
            // null order stops construction here with ArgumentNullException.
            if (order == null)
                throw new ArgumentNullException("order");
            Source = order;
            _merge = merge;
            Reset();
        }

        /// <summary>
        /// 原始数据
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        /// <summary>
        /// 从原始数据重新填写订单；已选的渠道为订单的第三方渠道
        /// </summary>
        public void Reset()
        {
            // Reset requires Source.Receiver to be non-null, since each receiver field is read
            // from it directly.
            CustomerOrderNo = Source.Number;
            // TrackNum is null when there is no previous logistics record.
            TrackNum = Source.OldLogistics == null ? null : Source.OldLogistics.TrackingNumber;
            ReceiverName = Source.Receiver.Name;
            CompanyName = Source.Receiver.Company;
            Address1 = Source.Receiver.Street1;
            Address2 = Source.Receiver.Street2;
            City = Source.Receiver.City;
            State = Source.Receiver.Province;
            Zip = Source.Receiver.Postcode;
            Email = Source.Receiver.Email;
            Country = Source.Receiver.Country == null ? null : Source.Receiver.Country.Code;
            // Tel and Phone each fall back to the other number. With a blank Tel and Mobile "555",
            // both become "555"; with both set, Tel keeps Tel and Phone keeps Mobile.
            Tel = string.IsNullOrWhiteSpace(Source.Receiver.Tel) ? Source.Receiver.Mobile : Source.Receiver.Tel;
            Phone = string.IsNullOrWhiteSpace(Source.Receiver.Mobile) ? Source.Receiver.Tel : Source.Receiver.Mobile;
            // The channel is overwritten only when the source has a third-party channel; otherwise
            // the currently selected PostType stays as it was. Reset never touches OrderType.
            if (Source.ThirdChannel != null)
                PostType = new BPostType(Source.ThirdChannel.ChannelName, Source.ThirdChannel.ChannelCode);

            // Products are gathered into a plain list first and wrapped in one new collection
            // afterwards, so ProductList raises a single change for the whole rebuild.
            var products = new List<BOrderProduct>();
            if (Source.Products != null)
            {
                foreach (var item in Source.Products)
                {
                    // With merging on, an item whose TradeNameEn equals the PkgEnName of a product
                    // already in the list adds its Quantity to the first such product's Num
                    // instead of becoming a new product. For example, if an earlier product has
                    // PkgEnName "Cup" and Num 2, and a later item has TradeNameEn "Cup" and
                    // Quantity 3, that product's Num becomes 5 and no second product is added.
                    var same = _merge ? products.FirstOrDefault(p => p.PkgEnName == item.TradeNameEn) : null;
                    if (same != null)
                        same.Num += item.Quantity;
                    else
                        products.Add(new BOrderProduct(item));
                }
            }
            // The ProductList setter compares by reference, so this new collection always raises a
            // change.
            ProductList = new ObservableCollection<BOrderProduct>(products);
            // ActualWeight starts from the declared weight, and the three dimensions below start
            // at zero on every Reset.
            ActualWeight = Source.DeclareWeight;
            // TotalPrice is set once here from the merged products, counting a missing UnitPrice
            // as 0: 2.5 x 4 plus null x 1 gives 10. Later edits to the products do not change it
            // until the next Reset or a direct set.
            TotalPrice = products.Sum(p => (p.UnitPrice ?? 0d) * p.Num);
            LengthDu = 0;
            WidthDu = 0;
            HeightDu = 0;
            // Clearing ErrorMessage drops any earlier submit failure text; IsSubmitted is not
            // cleared here.
            ErrorMessage = string.Empty;
        }

        private ObservableCollection<BOrderProduct> _productList;
        /// <summary>
        /// 报关产品
        /// </summary>
        public ObservableCollection<BOrderProduct> ProductList
        {
            get { return _productList; }
            set { if (_productList != value) { _productList = value; OnPropertyChanged("ProductList"); } }
        }

        private BPostType _postType;
        /// <summary>
        /// 物流渠道
        /// </summary>
        public BPostType PostType
        {
            get { return _postType; }
            set { if (_postType != value) { _postType = value; OnPropertyChanged("PostType"); } }
        }

        /// <summary>
        /// OrderType reuses BPostType as a name-and-code pair. Nothing in this class sets it, and
        /// validation rejects null, so it must be chosen before the order passes.
        /// </summary>
        private BPostType _orderType;
        /// <summary>
        /// 订单类型（快件订单 1、快递制单 2、仓储订单 3）
        /// </summary>
        public BPostType OrderType
        {
            get { return _orderType; }
            set { if (_orderType != value) { _orderType = value; OnPropertyChanged("OrderType"); } }
        }

        private string _customerOrderNo;
        /// <summary>
        /// 客户单号
        /// </summary>
        public string CustomerOrderNo
        {
            get { return _customerOrderNo; }
            set { if (_customerOrderNo != value) { _customerOrderNo = value; OnPropertyChanged("CustomerOrderNo"); } }
        }

        private string _trackNum;
        /// <summary>
        /// 跟踪号
        /// </summary>
        public string TrackNum
        {
            get { return _trackNum; }
            set { if (_trackNum != value) { _trackNum = value; OnPropertyChanged("TrackNum"); } }
        }

        private string _receiverName;
        /// <summary>
        /// 收件人
        /// </summary>
        public string ReceiverName
        {
            get { return _receiverName; }
            set { if (_receiverName != value) { _receiverName = value; OnPropertyChanged("ReceiverName"); } }
        }

        private string _companyName;
        /// <summary>
        /// 收件人公司
        /// </summary>
        public string CompanyName
        {
            get { return _companyName; }
            set { if (_companyName != value) { _companyName = value; OnPropertyChanged("CompanyName"); } }
        }

        private string _address1;
        /// <summary>
        /// 地址一
        /// </summary>
        public string Address1
        {
            get { return _address1; }
            set { if (_address1 != value) { _address1 = value; OnPropertyChanged("Address1"); } }
        }

        private string _address2;
        /// <summary>
        /// 地址二
        /// </summary>
        public string Address2
        {
            get { return _address2; }
            set { if (_address2 != value) { _address2 = value; OnPropertyChanged("Address2"); } }
        }

        private string _city;
        public string City
        {
            get { return _city; }
            set { if (_city != value) { _city = value; OnPropertyChanged("City"); } }
        }

        private string _state;
        /// <summary>
        /// 省州
        /// </summary>
        public string State
        {
            get { return _state; }
            set { if (_state != value) { _state = value; OnPropertyChanged("State"); } }
        }

        private string _zip;
        /// <summary>
        /// 邮编
        /// </summary>
        public string Zip
        {
            get { return _zip; }
            set { if (_zip != value) { _zip = value; OnPropertyChanged("Zip"); } }
        }

        private string _email;
        public string Email
        {
            get { return _email; }
            set { if (_email != value) { _email = value; OnPropertyChanged("Email"); } }
        }

        private string _country;
        /// <summary>
        /// 国家代码
        /// </summary>
        public string Country
        {
            get { return _country; }
            set { if (_country != value) { _country = value; OnPropertyChanged("Country"); } }
        }

        private string _tel;
        /// <summary>
        /// 电话（为空时用手机）
        /// </summary>
        public string Tel
        {
            get { return _tel; }
            set { if (_tel != value) { _tel = value; OnPropertyChanged("Tel"); } }
        }

        private string _phone;
        /// <summary>
        /// 手机（为空时用电话）
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set { if (_phone != value) { _phone = value; OnPropertyChanged("Phone"); } }
        }

        /// <summary>
        /// 总重：产品重量乘以数量之和
        /// </summary>
        public double TotalWeight
        {
            // TotalWeight is computed on every read, counting a missing Weight as 0: 0.3 x 2 plus
            // null x 5 gives 0.6. No PropertyChanged is raised for it, so bound views see a new
            // value only when they read it again.
            get { return ProductList.Sum(p => (p.Weight ?? 0d) * p.Num); }
        }

        private double _totalPrice;
        /// <summary>
        /// 总价
        /// </summary>
        public double TotalPrice
        {
            get { return _totalPrice; }
            set { if (_totalPrice != value) { _totalPrice = value; OnPropertyChanged("TotalPrice"); } }
        }

        private double _actualWeight;
        /// <summary>
        /// 实重
        /// </summary>
        public double ActualWeight
        {
            get { return _actualWeight; }
            set { if (_actualWeight != value) { _actualWeight = value; OnPropertyChanged("ActualWeight"); } }
        }

        private double _lengthDu;
        /// <summary>
        /// 长
        /// </summary>
        public double LengthDu
        {
            get { return _lengthDu; }
            set { if (_lengthDu != value) { _lengthDu = value; OnPropertyChanged("LengthDu"); } }
        }

        private double _widthDu;
        /// <summary>
        /// 宽
        /// </summary>
        public double WidthDu
        {
            get { return _widthDu; }
            set { if (_widthDu != value) { _widthDu = value; OnPropertyChanged("WidthDu"); } }
        }

        private double _heightDu;
        /// <summary>
        /// 高
        /// </summary>
        public double HeightDu
        {
            get { return _heightDu; }
            set { if (_heightDu != value) { _heightDu = value; OnPropertyChanged("HeightDu"); } }
        }

        private bool _isSubmitted;
        /// <summary>
        /// 是否已提交
        /// </summary>
        public bool IsSubmitted
        {
            get { return _isSubmitted; }
            set { if (_isSubmitted != value) { _isSubmitted = value; OnPropertyChanged("IsSubmitted"); } }
        }

        private string _errorMessage;
        /// <summary>
        /// 提交失败的信息
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { if (_errorMessage != value) { _errorMessage = value; OnPropertyChanged("ErrorMessage"); } }
        }

        /// <summary>
        /// 订单各字段和各产品的错误信息，全部通过时为空
        /// </summary>
        public string Error
        {
            // Fields are checked in a fixed order, and only non-blank messages are joined with
            // newlines. Zip, Tel and the other unlisted fields are never checked, and an empty
            // string means the order passes.
            get
            {
                var errors = new[] {
                    this["PostType"],
                    this["OrderType"],
                    this["CustomerOrderNo"],
                    this["ReceiverName"],
                    this["Address1"],
                    this["City"],
                    this["Country"],
                    this["ProductList"],
                };
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// Returns the message for one field name, or an empty string when that field is valid or
        /// the name is not one of the eight this switch knows.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "PostType":
                        if (PostType == null)
                            return "请选择物流方式";
                        break;
                    case "OrderType":
                        if (OrderType == null)
                            return "请选择订单类型";
                        break;
                    case "CustomerOrderNo":
                        if (string.IsNullOrWhiteSpace(CustomerOrderNo))
                            return "订单号不能为空";
                        break;
                    case "ReceiverName":
                        if (string.IsNullOrWhiteSpace(ReceiverName))
                            return "收件人不能为空";
                        break;
                    case "Address1":
                        if (string.IsNullOrWhiteSpace(Address1))
                            return "收件人地址不能为空";
                        break;
                    case "City":
                        if (string.IsNullOrWhiteSpace(City))
                            return "收件人城市不能为空";
                        break;
                    case "Country":
                        if (string.IsNullOrWhiteSpace(Country))
                            return "收件人国家不能为空";
                        break;
                    // This case returns directly. An empty list gives its own message; otherwise
                    // the product Error texts that are not blank are joined with newlines, which
                    // yields an empty string when every product passes.
                    case "ProductList":
                        if (ProductList.Count == 0)
                            return "至少要有一个报关产品";
                        return string.Join(Environment.NewLine, ProductList.Select(p => p.Error).Where(e => !string.IsNullOrWhiteSpace(e)));
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The event uses an explicit backing field so that NonSerialized can mark it, so binary
        /// serialization skips the subscriber list.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached. Every setter calls this after
        /// storing the new value, so handlers read the updated value.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
