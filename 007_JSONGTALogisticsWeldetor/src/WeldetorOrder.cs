/*
 * Editable view model for one outgoing Weldetor order, built from a LogisticsOrder2 and bound to
 * the order form. reset copies receiver details, quantity, weight and products from the source
 * into change-notifying properties. It also picks a default pay, pack and cargo code. Validation
 * runs through IDataErrorInfo: the indexer checks one property by name, and Error gathers the
 * messages of twelve checked properties into one newline-separated string. Three dictionaries map
 * the labels offered to the user to the codes sent to the service.
 */
namespace JSON.GTA.Logistics.Weldetor
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using JSON.GTA.API.Contract;

    public class WeldetorOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        public WeldetorOrder(LogisticsOrder2 order)
        {
            // The source must be non-null, and reset then also reads Receiver, Receiver.Country
            // and OldLogistics, so each of those must be set as well or construction throws.
            if (order == null)
            {
                throw new ArgumentNullException("data");
            }
            this.Source = order;
            reset();
        }

        /// <summary>
        /// Can be called again to discard edits: every property it assigns is reloaded from Source.
        /// Channel and Reccorp keep their current values, and ContainProduct and Sku also keep
        /// theirs when Source has no products.
        /// </summary>
        public void reset()
        {
            this.Refernumb = Source.Number;
            this.ReName = Source.Receiver.Name;
            this.Billid = Source.OldLogistics.TrackingNumber;
            this.Count = Source.Quantity;
            this.Weight = Source.DeclareWeight;
            this.Remark = Source.Remark;
            // The landline number is preferred; the mobile number is used only when Tel is null,
            // empty or whitespace.
            if (string.IsNullOrWhiteSpace(Source.Receiver.Tel))
                this.Rectel = Source.Receiver.Mobile;
            else
                this.Rectel = Source.Receiver.Tel;
            this.RecEmail = Source.Receiver.Email;
            this.RecPost = Source.Receiver.Postcode;
            this.Recaddr = Source.Receiver.Street;
            this.ReProvince = Source.Receiver.Province;
            this.ReCity = Source.Receiver.City;
            // The country is matched by code against the shared Country2Collection. No match
            // leaves Country null, which the "Country" check in the indexer then reports.
            this.Country = Country2Collection.Current.FirstOrDefault(p => p.Code == Source.Receiver.Country.Code);
            if (Source.Products != null && Source.Products.Count() > 0)
            {

                // Each source product is wrapped by a new OrderProduct, and the wrappers are
                // placed in a fresh collection that replaces any earlier one.
                this.ContainProduct = new ObservableCollection<OrderProduct>(Source.Products.Select(p => new OrderProduct(p)).ToArray());
                string productsInfo = string.Empty;
                foreach (var item in Source.Products)
                {
                    // Every SKU code is followed by a semicolon; for example, codes A and B give
                    // "A;B;", and a product with a null code adds just ";".
                    productsInfo += string.Format("{0};", item.SkuCode);
                }
                this.Sku = productsInfo;
            }
            // The properties hold codes, not labels, because the defaults come from Values: each
            // is the first code in its table's enumeration.
            this.PackType = PackTypes.Values.FirstOrDefault();
            this.PayType = PayTypes.Values.FirstOrDefault();
            this.CargoType = CargoTypes.Values.FirstOrDefault();

        }
        #region INotifyPropertyChanged 成员
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Explicit accessors keep handlers in _propertyChanged, the delegate OnPropertyChanged
        /// invokes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private ObservableCollection<OrderProduct> _containProduct;
        private string _sku;
        private string _billid;
        private string _refernumb;
        private Channels _channel;
        private string _reName;
        private string _recaddr;
        private string _rectel;
        private string _reccorp;
        private string _reProvince;
        private string _reCity;
        private string _recPost;
        private string _recEmail;
        private Country2  _country;
        private double _weight;
        private int _count;
        private string _remark;
        private string _payType;
        private string _PackType;
        private string _cargoType;
        private bool _isSubmitted;
        private string _errorMessage;
        /// <summary>
        /// Each table maps a label shown to the user to the code the service expects. Every order
        /// builds its own instances, which the PayTypes, PackTypes and CargoTypes properties expose
        /// directly, so changes made through them affect only this order.
        /// </summary>
        private Dictionary<string, string> _payTypes = new Dictionary<string, string>
        { { "预付", "PP" }
        };
        private Dictionary<string, string> _packTypes = new Dictionary<string, string>
        {
            { "WPX","WPX"}, 
            {"DOC", "DOC" }
         };
        private Dictionary<string, string> _cargoTypes = new Dictionary<string, string>
        {
                      {"内置电池", "NZDC" },
                      {"配套电池", "PTDC" },
                      {"电池", "DC" },
                      {"手机", "SJ" },
                      {"液体", "YT" },
                      {"正常", "ZC" },
                      {"磁性", "CX" },
                      {"仿牌", "FP" },
                      {"仿牌手机", "FPSJ" },
                      {"粉末", "FM" },
                      {"国内仿牌", "GNFP" },
                      {"锂金属电池", "LJSDC" },
                      {"名牌", "MP" },
                      {"配套电子", "PTDZ" },
                      {"普通手机", "PTSJ" },
                      {"内置电子", "NZDZ" }
         };


        /// <summary>
        /// Kept so reset can reload the editable properties from the original order at any time.
        /// </summary>
        public LogisticsOrder2 Source
        {
            get;
            private set;
        }
        /// <summary>
        /// 物品
        /// </summary>        
        public ObservableCollection<OrderProduct> ContainProduct
        {
            get { return _containProduct; }
            set
            {
                // Like every setter in this class, this one raises PropertyChanged only when the
                // new value differs from the stored one, so assigning the same value again sends
                // no notification to bindings.
                if (_containProduct != value)
                {
                    _containProduct = value;
                    OnPropertyChanged("ContainProduct");
                }
            }
        }

        /// <summary>
        /// Sku
        /// </summary>        
        public string Sku
        {
            get { return _sku; }
            set
            {
                if (_sku != value)
                {
                    _sku = value;
                    OnPropertyChanged("Sku");
                }
            }
        }
        /// <summary>
        /// 快递单号
        /// </summary>        
        public string Billid
        {
            get { return _billid; }
            set
            {
                if (_billid != value)
                {
                    _billid = value;
                    OnPropertyChanged("Billid");
                }
            }
        }
        /// <summary>
        /// 参考编号
        /// </summary>        
        public string Refernumb
        {
            get { return _refernumb; }
            set
            {
                if (_refernumb != value)
                {
                    _refernumb = value;
                    OnPropertyChanged("Refernumb");
                }
            }
        }
        /// <summary>
        /// 物流渠道
        /// </summary>        
        public Channels Channel
        {
            get { return _channel; }
            set
            {
                if (_channel != value)
                {
                    _channel = value;
                    OnPropertyChanged("Channel");
                }
            }
        }
        /// <summary>
        /// 收件人姓名
        /// </summary>        
        public string ReName
        {
            get { return _reName; }
            set
            {
                if (_reName != value)
                {
                    _reName = value;
                    OnPropertyChanged("ReName");
                }
            }
        }
        /// <summary>
        /// 收件人地址
        /// </summary>        
        public string Recaddr
        {
            get { return _recaddr; }
            set
            {
                if (_recaddr != value)
                {
                    _recaddr = value;
                    OnPropertyChanged("Recaddr");
                }
            }
        }
        /// <summary>
        /// 电话
        /// </summary>        
        public string Rectel
        {
            get { return _rectel; }
            set
            {
                if (_rectel != value)
                {
                    _rectel = value;
                    OnPropertyChanged("Rectel");
                }
            }
        }
        /// <summary>
        /// 公司名称
        /// </summary>        
        public string Reccorp
        {
            get { return _reccorp; }
            set
            {
                if (_reccorp != value)
                {
                    _reccorp = value;
                    OnPropertyChanged("Reccorp");
                }
            }
        }

        /// <summary>
        /// 收件人省份/州
        /// </summary>        
        public string ReProvince
        {
            get { return _reProvince; }
            set
            {
                if (_reProvince != value)
                {
                    _reProvince = value;
                    OnPropertyChanged("ReProvince");
                }
            }
        }


        /// <summary>
        /// 收件人城市
        /// </summary>        
        public string ReCity
        {
            get { return _reCity; }
            set
            {
                if (_reCity != value)
                {
                    _reCity = value;
                    OnPropertyChanged("ReCity");
                }
            }
        }

        /// <summary>
        /// 收件人邮编
        /// </summary>        
        public string RecPost
        {
            get { return _recPost; }
            set
            {
                if (_recPost != value)
                {
                    _recPost = value;
                    OnPropertyChanged("RecPost");
                }
            }
        }
        /// <summary>
        /// Email
        /// </summary>        
        public string RecEmail
        {
            get { return _recEmail; }
            set
            {
                if (_recEmail != value)
                {
                    _recEmail = value;
                    OnPropertyChanged("RecEmail");
                }
            }
        }
        /// <summary>
        /// 目的地国家
        /// </summary>        
        public Country2 Country
        {
            get { return _country; }
            set
            {
                if (_country != value)
                {
                    _country = value;
                    OnPropertyChanged("Country");
                }
            }
        }
        /// <summary>
        /// 重 量(单位:千克)
        /// </summary>        
        public double Weight
        {
            // Filled from DeclareWeight; the indexer rejects only negative values, so a weight of
            // 0 passes validation.
            get { return _weight; }
            set
            {
                if (_weight != value)
                {
                    _weight = value;
                    OnPropertyChanged("Weight");
                }
            }
        }
        /// <summary>
        /// 数量
        /// </summary>        
        public int Count
        {
            get { return _count; }
            // Filled from the source Quantity; the indexer requires at least 1.
            set
            {
                if (_count != value)
                {
                    _count = value;
                    OnPropertyChanged("Count");
                }
            }
        }
        /// <summary>
        /// 备注
        /// </summary>        
        public string Remark
        {
            get { return _remark; }
            set
            {
                if (_remark != value)
                {
                    _remark = value;
                    OnPropertyChanged("Remark");
                }
            }
        }
        /// <summary>
        /// 运费支付方式(预付:PP)
        /// </summary>        
        public string PayType
        {
            get { return _payType; }
            set
            {
                if (_payType != value)
                {
                    _payType = value;
                    OnPropertyChanged("PayType");
                }
            }
        }
        /// <summary>
        /// 包装类型(WPX)
        /// </summary>        
        public string PackType
        {
            get { return _PackType; }
            set
            {
                if (_PackType != value)
                {
                    _PackType = value;
                    OnPropertyChanged("PackType");
                }
            }
        }
        /// <summary>
        /// 货物类型
        /// </summary>        
        public string CargoType
        {
            get { return _cargoType; }
            set
            {
                if (_cargoType != value)
                {
                    _cargoType = value;
                    OnPropertyChanged("CargoType");
                }
            }
        }
        /// <summary>
        /// 运费支付方式
        /// </summary>
        public Dictionary<string, string> PayTypes { get { return _payTypes; } }
        /// <summary>
        /// 包装类型
        /// </summary>
        public Dictionary<string, string> PackTypes { get { return _packTypes; } }
        /// <summary>
        /// 货物类型
        /// </summary>
        public Dictionary<string, string> CargoTypes { get { return _cargoTypes; } }

        public bool IsSubmitted
        {
            get { return _isSubmitted; }
            set
            {
                if (_isSubmitted != value)
                {
                    _isSubmitted = value;
                    this.OnPropertyChanged("IsSubmitted");
                }
            }
        }
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                    // HasErrorMessage is computed from ErrorMessage and has no setter of its own,
                    // so its change is announced here too; without this, bound views would keep
                    // showing the old flag.
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }
        /// <summary>
        /// 是否包含错误信息
        /// </summary>
        public bool HasErrorMessage
        {
            // A null, empty or whitespace-only message counts as no error.
            get { return !string.IsNullOrWhiteSpace(this.ErrorMessage); }
        }

        public string Error
        {
            get
            {
                // Each listed name is checked through the indexer below. Sku, Billid, Reccorp,
                // Rectel, RecEmail and Remark are not validated, so they never add to this text.
                string[] errors = new[]{
                      this["Refernumb"],this["PayType"],
                      this["PackType"],this["Count"],
                      this["Weight"],this["Country"],
                      this["Channel"],this["ReName"],
                      this["Recaddr"],this["ReProvince"],
                      this["ReCity"],this["RecPost"]
                };
                // Blank results are dropped, so an order that passes every check yields an empty
                // string, and two failing checks yield two lines.
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Returns the message for one property name, or an empty string when that property
                // passes or the name is not listed.
                switch (columnName)
                {
                    case "Refernumb":
                        // Only null is rejected here, so an empty reference number passes; the
                        // receiver fields below use IsNullOrWhiteSpace and also reject blanks.
                        if (this.Refernumb == null)
                            return "订单号不能为空！";
                        break;
                    case "PayType":
                        if (this.PayType == null)
                            return "支付类型不能为空！";
                        break;
                    case "PackType":
                        if (this.PackType == null)
                            return "订包装类型不能为空！";
                        break;
                    case "Count":
                        // Count must be at least 1, so 0 and negative quantities fail.
                        if (this.Count < 1)
                            return "数量不能小于1";
                        break;
                    case "Weight":
                        // Only negative weights fail; 0 and any positive value pass.
                        if (this.Weight < 0)
                            return "重量不能小于0";
                        break;
                    case "Country":
                        if (this.Country == null)
                            return "国家不能为空！";
                        break;
                    case "Channel":
                        // Channel is never set by reset, so a fresh order fails this check until a
                        // channel is chosen.
                        if (this.Channel == null)
                            return "物流渠道不能为空！";
                        break;
                    case "ReName":
                        if (string.IsNullOrWhiteSpace(ReName))
                        {
                            return "收件人姓名不能为空！";
                        }
                        else if (this.ReName.Length > 60)
                        {
                            // Names longer than 60 characters are rejected; a name of exactly 60
                            // passes.
                            return Weldetor.Properties.Resources.ContactLength;
                        }
                        break;
                    case "Recaddr":
                        if (string.IsNullOrWhiteSpace(this.Recaddr))
                        {
                            return "收件人地址不能为空！";
                        }
                        else if (this.Recaddr.Length > 499)
                        {
                            // Addresses of up to 499 characters pass; 500 or more are rejected.
                            return Weldetor.Properties.Resources.RecipientAddressBeyond;
                        }
                        break;
                    case "ReProvince":
                        if (string.IsNullOrWhiteSpace(this.ReProvince))
                            return "收件人省份/州不能为空！";
                        break;
                    case "ReCity":
                        if (string.IsNullOrWhiteSpace(this.ReCity))
                            return "收件人城市不能为空！";
                        break;
                    case "RecPost":
                        if (string.IsNullOrWhiteSpace(this.RecPost))
                            return "收件人邮编不能为空！";
                        break;

                }
                // Reached both when the named property passes and when the name has no case, so
                // unknown names never report an error.
                return string.Empty;
            }
        }

        #endregion
    }
}
