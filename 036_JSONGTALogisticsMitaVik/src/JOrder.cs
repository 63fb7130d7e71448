/*
 * Wraps one LogisticsOrder2 as an editable, bindable order for a WPF form. The constructor merges
 * product lines that share a SKU, keeps the source, and then calls Reset. Reset copies the
 * receiver, reference, tracking and remark fields from the source into properties that raise
 * PropertyChanged when their value really changes. IDataErrorInfo checks the required fields one
 * by one through the indexer. Error gathers every non-empty message into one newline-separated
 * text, so the form can show errors per field and in total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.MitaVik.Entity;
namespace JSON.GTA.Logistics.MitaVik
{
    /// <summary>
    /// 订单对象
    /// </summary>
    public class JOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        #region ==============字段==============
        /// <summary>
        /// Holds the merged product lines built once by the constructor. ProductList gets a new
        /// collection that holds the same JOrderProduct instances.
        /// </summary>
        private ObservableCollection<JOrderProduct> _orderProduct;
        private JType _orderType;//产品类型
        private JType _depot;//仓库代码
        private JType _model;//渠道名称
        private JRegType _insuraned;//保险
        private JType _postType;
        private bool _isSubmitted;
        private string _referNo;
        private string _trackNum;
        private string _memo;
        private string _errorMessage;
        private string _receiverName;
        private string _receiverAddr;
        private string _receiverCity;
        private string _receiverPostcode;
        private string _receiverProvince;
        private string _receiverCountry;
        private string _receiverPhone;
        private string _receiverSms;
        private ObservableCollection<JOrderProduct> _productList;
        #endregion
        #region ==============属性==============
        /// <summary>
        /// 原始数据
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void Reset()
        {
            // Reset needs Source.Receiver, Source.Receiver.Country and Source.OldLogistics to be
            // non-null, or it throws NullReferenceException. It also sets Insuraned back to
            // JRegType.投保 on every call.
            ReceiverName = Source.Receiver.Name;
            ReceiverAddr = Source.Receiver.Street;
            ReceiverCity = Source.Receiver.City;
            ReceiverProvince = Source.Receiver.Province;
            // Only the country's Code is kept, so ReceiverCountry and its check hold a code, not a
            // display name.
            ReceiverCountry = Source.Receiver.Country.Code;
            ReceiverPostcode = Source.Receiver.Postcode;
            // The landline is preferred unless it is blank or has 4 characters or fewer. Then the
            // mobile number is used instead. For example, Tel "1234" gives the Mobile value, while
            // Tel "12345" is kept.
            ReceiverPhone = string.IsNullOrWhiteSpace(Source.Receiver.Tel) || Source.Receiver.Tel.Length <= 4 ? Source.Receiver.Mobile : Source.Receiver.Tel;
            // This mirrors the rule above: the mobile is preferred and the landline is the
            // fallback. So an order with only a usable Tel gets that number in both fields, and
            // both checks pass.
            ReceiverSms = string.IsNullOrWhiteSpace(Source.Receiver.Mobile) || Source.Receiver.Mobile.Length <= 4 ? Source.Receiver.Tel : Source.Receiver.Mobile;
            //订单参数

            Insuraned = JRegType.投保;

            Memo = Source.Remark;
            ReferNo = Source.Number;
            TrackNum = Source.OldLogistics.TrackingNumber;
            // An order without products still gets an empty list, never null, so bindings and
            // loops over ProductList need no null check.
            ProductList = OrderProduct == null ? new ObservableCollection<JOrderProduct>() : new ObservableCollection<JOrderProduct>(OrderProduct);

        }
        /// <summary>
        /// 订单产品
        /// </summary>
        public ObservableCollection<JOrderProduct> OrderProduct
        {
            get
            {
                return this._orderProduct;
            }
            set
            {
                if (this._orderProduct != value)
                {
                    this._orderProduct = value;
                    this.OnPropertyChanged("Order");
                }
            }
        }
        /// <summary>
        /// 产品类型JOrderType
        /// </summary>
        public JType OrderType
        {
            get
            {
                return this._orderType;
            }
            set
            {
                if (this._orderType != value)
                {
                    this._orderType = value;
                }
            }
        }
        /// <summary>
        /// A linear search by exact, case-sensitive SKU match. It returns the first match, or false
        /// with data set to null. Because the constructor calls it once per source line, merging
        /// takes time that grows with the square of the line count.
        /// </summary>
        private bool TryGetValue(List<JOrderProduct> datas, string name, out JOrderProduct data)
        {
            foreach (var c in datas)
            {
                if (c.Sku == name)
                {
                    data = c;
                    return true;
                }
            }
            data = null;
            return false;
        }
        /// <summary>
        /// 仓库代码
        /// </summary>
        public JType Depot
        {
            get
            {
                return this._depot;
            }
            set
            {
                if (this._depot != value)
                {
                    this._depot = value;
                    this.OnPropertyChanged("_depot");
                }
            }
        }
        /// <summary>
        /// 运输渠道
        /// </summary>
        public JType Model
        {
            get
            {
                return _model;
            }
            set
            {
                if (_model != value)
                {
                    _model = value;
                    this.OnPropertyChanged("Model");
                }
            }
        }
        /// <summary>
        /// 保险
        /// </summary>
        public JRegType Insuraned
        {
            get
            {
                return _insuraned;
            }
            set
            {
                if (_insuraned != value)
                {
                    _insuraned = value;
                    this.OnPropertyChanged("Insuraned");
                }
            }
        }
        /// <summary>
        /// 邮寄类型
        /// </summary>
        public JType PostType
        {
            get
            {
                return _postType;
            }
            set
            {
                if (_postType != value)
                {
                    _postType = value;
                    this.OnPropertyChanged("PostType");
                }
            }
        }
        /// <summary>
        /// 单据是否已经提交过了
        /// </summary>
        public bool IsSubmitted
        {
            get
            {
                return _isSubmitted;
            }
            set
            {
                if (_isSubmitted != value)
                {
                    _isSubmitted = value;
                    this.OnPropertyChanged("IsSubmitted");
                }
            }
        }
        /// <summary>
        /// 参考号
        /// </summary>
        public string ReferNo
        {
            get
            {
                return this._referNo;
            }
            set
            {
                if (_referNo != value)
                {
                    this._referNo = value;
                    this.OnPropertyChanged("ReferNo");
                }
            }
        }
        /// <summary>
        /// 物流单号
        /// </summary>
        public string TrackNum
        {
            get { return _trackNum; }
            set
            {
                if (_trackNum != value)
                {
                    _trackNum = value;
                    this.OnPropertyChanged("TrackNum");
                }
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get
            {
                return this._memo;
            }
            set
            {
                if (_memo != value)
                {
                    this._memo = value;
                    this.OnPropertyChanged("Memo");
                }
            }
        }
        /// <summary>
        /// Setting a new message also raises HasErrorMessage. That property is computed and has no
        /// setter to raise its own notification.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return this._errorMessage;
            }
            set
            {
                if (_errorMessage != value)
                {
                    this._errorMessage = value;
                    this.OnPropertyChanged("ErrorMessage");
                    this.OnPropertyChanged("HasErrorMessage");
                }
            }
        }
        /// <summary>
        /// True only when the message has visible text. A message of spaces counts as no error.
        /// </summary>
        public bool HasErrorMessage
        {
            get
            {
                return !string.IsNullOrWhiteSpace(this.ErrorMessage);
            }
        }

        /// <summary>
        /// 收货人
        /// </summary>
        public string ReceiverName
        {
            get
            {
                return _receiverName;
            }
            set
            {
                if (_receiverName != value)
                {
                    _receiverName = value;
                    this.OnPropertyChanged("ReceiverName");
                }
            }
        }
        /// <summary>
        /// 收货地址
        /// </summary>
        public string ReceiverAddr
        {
            get
            {
                return _receiverAddr;
            }
            set
            {
                if (_receiverAddr != value)
                {
                    _receiverAddr = value;
                    this.OnPropertyChanged("ReceiverAddr");
                }
            }
        }
        /// <summary>
        /// 收货人城市
        /// </summary>
        public string ReceiverCity
        {
            get
            {
                return _receiverCity;
            }
            set
            {
                if (_receiverCity != value)
                {
                    _receiverCity = value;
                    this.OnPropertyChanged("ReceiverCity");
                }
            }
        }

        /// <summary>
        /// 收货人邮编
        /// </summary>
        public string ReceiverPostcode
        {
            get { return _receiverPostcode; }
            set
            {
                if (_receiverPostcode != value)
                {
                    _receiverPostcode = value;
                    this.OnPropertyChanged("ReceiverPostcode");
                }
            }
        }
        /// <summary>
        /// 收货人省 州
        /// </summary>
        public string ReceiverProvince
        {
            get
            {
                return _receiverProvince;
            }
            set
            {
                if (_receiverProvince != value)
                {
                    _receiverProvince = value;
                    this.OnPropertyChanged("ReceiverProvince");
                }
            }
        }
        /// <summary>
        /// 收货人国家
        /// </summary>
        public string ReceiverCountry
        {
            get
            {
                return _receiverCountry;
            }
            set
            {
                if (_receiverCountry != value)
                {
                    _receiverCountry = value;
                    this.OnPropertyChanged("ReceiverCountry");
                }
            }
        }
        /// <summary>
        /// 收货人固定电话
        /// </summary>
        public string ReceiverPhone
        {
            get
            {
                return _receiverPhone;
            }
            set
            {
                if (_receiverPhone != value)
                {
                    _receiverPhone = value;
                    this.OnPropertyChanged("ReceiverPhone");
                }
            }
        }
        /// <summary>
        /// 收货人手机
        /// </summary>
        public string ReceiverSms
        {
            get
            {
                return _receiverSms;
            }
            set
            {
                if (_receiverSms != value)
                {
                    _receiverSms = value;
                    this.OnPropertyChanged("ReceiverSms");
                }
            }
        }

        /// <summary>
        /// 产品列表
        /// </summary>
        public ObservableCollection<JOrderProduct> ProductList { get { return _productList; } set { if (_productList != value) { _productList = value; this.OnPropertyChanged("ProductList"); } } }

        #endregion
        #region ==============构造==============
        /// <summary>
        /// A null order is rejected at once, because Reset and the merge both read from it.
        /// </summary>
        public JOrder(LogisticsOrder2 order)
        {
            if (order == null) { throw new ArgumentNullException("data"); }
            this.Source = order;
            // With null or empty Products, OrderProduct stays null, and Reset then gives
            // ProductList an empty collection.
            if (order.Products != null && order.Products.Count != 0)
            {
                var ds = new List<JOrderProduct>();
                foreach (var c in order.Products)
                {
                    JOrderProduct item;
                    // Lines are merged by SKU in order of first appearance. For example, A×2, B×1,
                    // A×3 becomes A×5, B×1.
                    if (this.TryGetValue(ds, c.SkuCode, out item))
                    {
                        // The quantity is added to the first JOrderProduct made for that SKU, and
                        // its Quantity setter raises a change for each merge.
                        item.Quantity += c.Quantity;
                    }
                    else
                    {
                        ds.Add(new JOrderProduct(c));
                    }
                }
                // This must come before Reset, because Reset copies OrderProduct into ProductList.
                this.OrderProduct = new ObservableCollection<JOrderProduct>(ds);
            }
            this.Reset();
        }
        #endregion
        #region ==============错误状态==============
        /// <summary>
        /// Messages keep the fixed order of the array, and empty ones are dropped by the filter.
        /// When every field is valid, the result is an empty string.
        /// </summary>
        public string Error
        {
            get
            {
                return string.Join(Environment.NewLine,
                     new string[]{
                          this["Model"],
                          this["Depot"],
                          this["ReferNo"],
                          this["ReceiverName"],
                          this["ReceiverAddr"],
                          this["ReceiverCity"],
                          this["ReceiverPostcode"],
                          this["ReceiverProvince"],
                          this["ReceiverCountry"],
                          this["ReceiverPhone"],
                          this["ReceiverSms"]}.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// WPF calls this per bound property name. An empty string means valid, and names with no
        /// case also give an empty string. Product lines are not checked here; each JOrderProduct
        /// checks itself.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Model":
                        // A channel that is not yet chosen, or one with a blank Value, gives the
                        // message.
                        if (this.Model == null || string.IsNullOrWhiteSpace(this.Model.Value)) { return "运输渠道名称不能为空"; }
                        break;
                    case "ReferNo":
                        // IsNullOrWhiteSpace treats null, "" and whitespace-only text alike as
                        // missing.
                        if (string.IsNullOrWhiteSpace(this.ReferNo)) { return "参考号不能为空"; }
                        break;
                    case "ReceiverName":
                        if (string.IsNullOrWhiteSpace(this.ReceiverName)) { return "接收人姓名不能为空"; }
                        break;
                    case "ReceiverAddr":
                        if (string.IsNullOrWhiteSpace(this.ReceiverAddr)) { return "收件人地址不能为空"; }
                        break;
                    case "ReceiverCity":
                        if (string.IsNullOrWhiteSpace(this.ReceiverCity)) { return "收件城市不能为空"; }
                        break;
                    case "ReceiverPostcode":
                        if (string.IsNullOrWhiteSpace(this.ReceiverPostcode)) { return "收件邮编不能为空"; }
                        break;
                    case "ReceiverProvince":
                        if (string.IsNullOrWhiteSpace(this.ReceiverProvince)) { return "收件省州不能为空"; }
                        break;
                    case "ReceiverCountry":
                        if (string.IsNullOrWhiteSpace(this.ReceiverCountry)) { return "收件国家不能为空"; }
                        break;
                    case "ReceiverPhone":
                        // The phone and mobile checks run on the values Reset chose. An error
                        // appears only when the source's Tel and Mobile are both blank, or the
                        // field is cleared in the form.
                        if (string.IsNullOrWhiteSpace(this.ReceiverPhone)) { return "收件电话不能为空"; }
                        break;
                    case "ReceiverSms":
                        if (string.IsNullOrWhiteSpace(this.ReceiverSms)) { return "收件手机不能为空"; }
                        break;
                }
                return string.Empty;
            }
        }
        #endregion


        /// <summary>
        /// Keeps the handler list out of serialized state for formatters that honour this
        /// attribute.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Explicit add and remove store subscribers in the private delegate, which
        /// OnPropertyChanged invokes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the delegate is null, so a change before any binding is attached
            // simply does nothing.
            if (this._propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
