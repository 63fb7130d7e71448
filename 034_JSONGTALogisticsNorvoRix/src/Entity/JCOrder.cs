/*
 * Holds one order as the carrier form edits it. Reset copies the order number, tracking number,
 * receiver, third-party channel and products from the LogisticsOrder2 source. Every property
 * raises PropertyChanged only when its value actually changes. The IDataErrorInfo indexer
 * validates a single field at a time, and Error runs it over the required fields and every
 * product, joining the messages with newlines; the result is empty when everything passes.
 * IsSubmitted and ErrorMessage are state set by the submitting code, and Reset clears only
 * ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.NorvoRix.Entity
{
    /// <summary>
    /// 提交到佳成的订单：收件人、配送方式、包装类型、计重方式、尺寸重量和报关产品，按字段校验。
    /// </summary>
    public class JCOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// 新建订单
        /// </summary>
        /// <param name="order">接口类</param>
        public JCOrder(LogisticsOrder2 order)
        {
            // Reset reads Source immediately, so a null order is rejected before any field is
            // filled.
            if (order == null)
                throw new ArgumentNullException("order");
            Source = order;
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
            CustomerOrderNo = Source.Number;
            // OldLogistics may be absent, in which case the tracking number stays null.
            TrackNum = Source.OldLogistics == null ? null : Source.OldLogistics.TrackingNumber;
            // Receiver is read without a null check, so the source order must carry a receiver.
            ReceiverName = Source.Receiver.Name;
            CompanyName = Source.Receiver.Company;
            Address = Source.Receiver.Street;
            Address1 = Source.Receiver.Street1;
            Address2 = Source.Receiver.Street2;
            City = Source.Receiver.City;
            State = Source.Receiver.Province;
            Zip = Source.Receiver.Postcode;
            Email = Source.Receiver.Email;
            // Only the country code is kept; a missing country leaves it null, which the Country
            // rule then reports.
            Country = Source.Receiver.Country == null ? null : Source.Receiver.Country.Code;
            // A whitespace-only mobile counts as empty: Mobile " " with Tel "123" gives "123".
            Phone = string.IsNullOrWhiteSpace(Source.Receiver.Mobile) ? Source.Receiver.Tel : Source.Receiver.Mobile;
            // Without a third-party channel, PostType keeps its previous value; DeclareType and
            // IsReturn are never touched here, so a Reset does not undo those choices.
            if (Source.ThirdChannel != null)
                PostType = new JCPostType(Source.ThirdChannel.ChannelName, Source.ThirdChannel.ChannelCode);

            var products = new List<JCOrderProduct>();
            if (Source.Products != null)
            {
                foreach (var item in Source.Products)
                {
                    // 单位取商品自己的单位
                    var unit = new JCPostType(item.Unit, item.Unit);
                    // Each product gets a one-entry unit list holding that same object, so the
                    // unit picker offers only the product's own unit and it starts selected.
                    products.Add(new JCOrderProduct(item) { Uints = new List<JCPostType> { unit }, Unit = unit });
                }
            }
            // A new collection replaces the old one, which raises ProductList changed so bound
            // lists rebind.
            ProductList = new ObservableCollection<JCOrderProduct>(products);
            // Missing weights count as zero: weights 0.5 and null with quantities 2 and 3 give
            // 0.5*2 + 0*3 = 1.0.
            TotalWeight = products.Sum(p => (p.Weight ?? 0d) * p.Num);
            // Dimensions do not come from the source, so every Reset starts them at zero.
            Length = 0;
            Width = 0;
            Height = 0;
            // Clears the last submit failure but leaves IsSubmitted as it was.
            ErrorMessage = string.Empty;
        }

        private ObservableCollection<JCOrderProduct> _productList;
        /// <summary>
        /// 报关产品
        /// </summary>
        public ObservableCollection<JCOrderProduct> ProductList
        {
            get { return _productList; }
            // Every setter follows this pattern of assigning and notifying only on a real change.
            // Strings compare by value, while JCPostType compares by reference unless that type
            // defines its own operator.
            set { if (_productList != value) { _productList = value; OnPropertyChanged("ProductList"); } }
        }

        private JCPostType _postType;
        /// <summary>
        /// 配送方式
        /// </summary>
        public JCPostType PostType
        {
            get { return _postType; }
            set { if (_postType != value) { _postType = value; OnPropertyChanged("PostType"); } }
        }

        private JCPostType _declareType;
        /// <summary>
        /// 包装类型
        /// </summary>
        public JCPostType DeclareType
        {
            get { return _declareType; }
            set { if (_declareType != value) { _declareType = value; OnPropertyChanged("DeclareType"); } }
        }

        private JCPostType _isReturn;
        /// <summary>
        /// 计重方式
        /// </summary>
        public JCPostType IsReturn
        {
            get { return _isReturn; }
            set { if (_isReturn != value) { _isReturn = value; OnPropertyChanged("IsReturn"); } }
        }

        private string _customerOrderNo;
        /// <summary>
        /// 客户订单号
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

        private string _address;
        /// <summary>
        /// 完整地址
        /// </summary>
        public string Address
        {
            get { return _address; }
            set { if (_address != value) { _address = value; OnPropertyChanged("Address"); } }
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

        private string _phone;
        /// <summary>
        /// 电话（手机为空时用固话）
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set { if (_phone != value) { _phone = value; OnPropertyChanged("Phone"); } }
        }

        private double _totalWeight;
        /// <summary>
        /// 总重量，初始为产品重量乘以数量之和
        /// </summary>
        public double TotalWeight
        {
            get { return _totalWeight; }
            // Doubles compare exactly, so assigning the same computed value again raises nothing.
            set { if (_totalWeight != value) { _totalWeight = value; OnPropertyChanged("TotalWeight"); } }
        }

        private double _length;
        /// <summary>
        /// 长
        /// </summary>
        public double Length
        {
            get { return _length; }
            set { if (_length != value) { _length = value; OnPropertyChanged("Length"); } }
        }

        private double _width;
        /// <summary>
        /// 宽
        /// </summary>
        public double Width
        {
            get { return _width; }
            set { if (_width != value) { _width = value; OnPropertyChanged("Width"); } }
        }

        private double _height;
        /// <summary>
        /// 高
        /// </summary>
        public double Height
        {
            get { return _height; }
            set { if (_height != value) { _height = value; OnPropertyChanged("Height"); } }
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
            get
            {
                // Only these nine fields have rules, and Zip, Phone, Email, State and TrackNum are
                // never checked. The array order fixes the order of the messages.
                var errors = new[] {
                    this["PostType"],
                    this["DeclareType"],
                    this["IsReturn"],
                    this["CustomerOrderNo"],
                    this["ReceiverName"],
                    this["Address"],
                    this["City"],
                    this["Country"],
                    this["ProductList"],
                };
                // Blank entries are dropped, so a valid order yields an empty string, while a
                // missing PostType and City give their two messages on two lines.
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Any column name without a case falls through to the empty string, so those bound
                // fields never show an error.
                switch (columnName)
                {
                    case "PostType":
                        if (PostType == null)
                            return "请选择配送方式";
                        break;
                    case "DeclareType":
                        if (DeclareType == null)
                            return "请选择包装类型";
                        break;
                    case "IsReturn":
                        if (IsReturn == null)
                            return "请选择计重方式";
                        break;
                    case "CustomerOrderNo":
                        if (string.IsNullOrWhiteSpace(CustomerOrderNo))
                            return "订单号不能为空";
                        break;
                    case "ReceiverName":
                        if (string.IsNullOrWhiteSpace(ReceiverName))
                            return "收件人不能为空";
                        break;
                    case "Address":
                        if (string.IsNullOrWhiteSpace(Address))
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
                    case "ProductList":
                        // Reset always assigns a collection here, so Count is read directly.
                        if (ProductList.Count == 0)
                            return "至少要有一个报关产品";
                        // With products present, the result is their own Error texts joined by
                        // newlines, or empty when all pass; this case returns instead of breaking.
                        return string.Join(Environment.NewLine, ProductList.Select(p => p.Error).Where(e => !string.IsNullOrWhiteSpace(e)));
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The attribute sits on an explicit backing field, with custom add and remove, so that
        /// subscribers are skipped by formatters that honour NonSerialized.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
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
    }
}
