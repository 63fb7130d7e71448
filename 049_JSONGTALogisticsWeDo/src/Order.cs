/*
 * Wraps a LogisticsOrder2 as an editable order for data binding. The constructor stores the source
 * and fills the properties through reset. Each setter raises PropertyChanged only when its value
 * actually changes. The indexer returns per-field validation messages, and Error joins them into
 * one text. Receiver fields are copied into a SenderAddress and products are wrapped as
 * OrderProduct items. The declared weight falls back to the sum of product weights. ErrorMessage
 * and HasErrorMessage carry a separate message that is set from outside.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace JSON.GTA.Logistics.WeDo
{
    /// <summary>
    /// 订单
    /// </summary>
    [Serializable]
    public class Order : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// The event's backing field is kept out of serialization, so subscribers such as bound
        /// views are not written along with the order.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called by every setter after its field changes. It does nothing while there are no
        /// subscribers.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// A null source throws ArgumentNullException. RecvAddress is created once here, before
        /// reset, because reset writes into its members rather than replacing it.
        /// </summary>
        public Order(LogisticsOrder2 data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            this.Source = data;

            if (this.RecvAddress == null)
            {
                this.RecvAddress = new SenderAddress();
            }

            this.reset();
        }

        /// <summary>
        /// Overwrites the editable fields with values from Source, so calling it again discards
        /// edits to them. Channel, Currency, PackageType and the other fields not listed here are
        /// left untouched. Products are replaced only when Source has at least one.
        /// </summary>
        public void reset()
        {

            this.RefrenceId = this.Source.Number;
            this.Country = this.Source.Receiver.Country;
            this.RecvAddress.Address1 = this.Source.Receiver.Street1;
            this.RecvAddress.Address2 = this.Source.Receiver.Street2;
            this.RecvAddress.City = this.Source.Receiver.City;
            // Company and Name both take the receiver's name.
            this.RecvAddress.Company = this.Source.Receiver.Name;
            this.RecvAddress.Email = this.Source.Receiver.Email;
            this.RecvAddress.Mobile = this.Source.Receiver.Mobile;
            this.RecvAddress.Name = this.Source.Receiver.Name;
            this.RecvAddress.Phone = this.Source.Receiver.Tel;
            this.RecvAddress.PostCode = this.Source.Receiver.Postcode;
            this.RecvAddress.Province = this.Source.Receiver.Province;
            this.Notes = this.Source.Remark;

            if (this.Source.Products != null && this.Source.Products.Count > 0)
            {
                this.ContainProduct = new ObservableCollection<OrderProduct>(this.Source.Products.Select(p =>
                {
                    OrderProduct product = new OrderProduct(p);
                    return product;
                }).ToArray());

            }

            // Sums DelcareWeigth over the products. weightTemp is nullable, so a single null
            // product weight makes the whole sum null.
            double? weightTemp = 0.0;
            this.ContainProduct.ToList().ForEach(t =>
            {
                weightTemp = weightTemp + t.DelcareWeigth;
            });

            // A source DeclareWeight of zero selects the product sum. For example, products of 120
            // and 80 with DeclareWeight 0 give Weight 200, while DeclareWeight 350 gives 350.
            this.Weight = this.Source.DeclareWeight == 0 ? (double)weightTemp : this.Source.DeclareWeight;
            this.TotalValue = this.Source.DeclareValue;//包裹申报价值
        }

        private string _refrenceId;
        /// <summary>
        /// 订单参考号
        /// </summary>
        public string RefrenceId
        {
            get { return _refrenceId; }
            set
            {
                // The equality check suppresses notifications for unchanged values, so reset
                // raises events only for fields whose values differ.
                if (_refrenceId != value)
                {
                    _refrenceId = value;
                    OnPropertyChanged("RefrenceId");
                }
            }
        }

        private string _salesOrderId;
        /// <summary>
        /// 商城订单Id
        /// </summary>
        public string SalesOrderId
        {
            get { return _salesOrderId; }
            set
            {
                if (_salesOrderId != value)
                {
                    _salesOrderId = value;
                    OnPropertyChanged("SalesOrderId");
                }
            }
        }

        /// <summary>
        /// Not filled by reset, so it stays null until chosen, and the Channel check reports it
        /// until then.
        /// </summary>
        private TransportWay _channel;
        /// <summary>
        /// 运输方式（渠道）
        /// </summary>
        public TransportWay Channel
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

        private Country2 _country;
        /// <summary>
        /// 包裹要寄往的国家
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

        private double _weight;
        /// <summary>
        /// 申报重量 (g)
        /// </summary>
        public double Weight
        {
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

        private string _trackNumber;
        /// <summary>
        /// 物流追踪号码
        /// </summary>
        public string TrackNumber
        {
            get { return _trackNumber; }
            set
            {
                if (_trackNumber != value)
                {
                    _trackNumber = value;
                    OnPropertyChanged("TrackNumber");
                }
            }
        }

        private double _totalValue;
        /// <summary>
        /// 包裹申报价值
        /// </summary>
        public double TotalValue
        {
            get { return _totalValue; }
            set
            {
                if (_totalValue != value)
                {
                    _totalValue = value;
                    OnPropertyChanged("TotalValue");
                }
            }
        }

        /// <summary>
        /// Not filled by reset. A new value is pushed to every product's CurrencyCode, so all
        /// products follow the order's currency.
        /// </summary>
        private string _currency;
        /// <summary>
        /// 申报币种
        /// </summary>
        public string Currency
        {
            get { return _currency; }
            set
            {
                if (_currency != value)
                {
                    _currency = value;
                    OnPropertyChanged("Currency");
                    this.ContainProduct.ToList().ForEach(t =>
                    {
                        t.CurrencyCode = _currency;
                    });
                }
            }
        }

        private int _packageType;
        /// <summary>
        /// 包裹类型
        /// </summary>
        public int PackageType
        {
            get { return _packageType; }
            set
            {
                if (_packageType != value)
                {
                    _packageType = value;
                    OnPropertyChanged("PackageType");
                }
            }
        }

        private int _returnWay;
        /// <summary>
        /// 退件方式
        /// </summary>
        public int ReturnWay
        {
            get { return _returnWay; }
            set
            {
                if (_returnWay != value)
                {
                    _returnWay = value;
                    OnPropertyChanged("ReturnWay");
                }
            }
        }

        private int _pickWay;
        /// <summary>
        /// 取件方式
        /// </summary>
        public int PickWay
        {
            get { return _pickWay; }
            set
            {
                if (_pickWay != value)
                {
                    _pickWay = value;
                    OnPropertyChanged("PickWay");
                }
            }
        }

        private string _whCode;
        /// <summary>
        /// 仓库编码
        /// </summary>
        public string WhCode
        {
            get { return _whCode; }
            set
            {
                if (_whCode != value)
                {
                    _whCode = value;
                    OnPropertyChanged("WhCode");
                }
            }
        }

        private string _notes;
        /// <summary>
        /// 备注
        /// </summary>
        public string Notes
        {
            get { return _notes; }
            set
            {
                if (_notes != value)
                {
                    _notes = value;
                    OnPropertyChanged("Notes");
                }
            }
        }

        private bool _isSubmitted;
        /// <summary>
        /// 是否已提交
        /// </summary>
        public bool IsSubmitted
        {
            get { return _isSubmitted; }
            set
            {
                if (_isSubmitted != value)
                {
                    _isSubmitted = value;
                    OnPropertyChanged("IsSubmitted");
                }
            }
        }



        /// <summary>
        /// Replacing the collection raises ContainProduct. Additions and removals inside it are
        /// reported by the ObservableCollection itself.
        /// </summary>
        private ObservableCollection<OrderProduct> _containProduct;
        public ObservableCollection<OrderProduct> ContainProduct
        {
            get { return _containProduct; }
            set
            {
                if (_containProduct != value)
                {
                    _containProduct = value;
                    OnPropertyChanged("ContainProduct");
                }
            }
        }

        /// <summary>
        /// Fixed by the constructor and read by reset each time it runs.
        /// </summary>
        public LogisticsOrder2 Source
        {
            get;
            private set;
        }

        /// <summary>
        /// The setter is private, so the instance created in the constructor stays the one that
        /// bindings see for the life of the order.
        /// </summary>
        public SenderAddress RecvAddress
        {
            get;
            private set;
        }

        /// <summary>
        /// Runs the indexer for five fields and joins the non-blank messages with newlines. The
        /// result is empty when all five pass, and the address part keeps its own trailing line
        /// breaks.
        /// </summary>
        public string Error
        {
            get
            {
                string[] errorLines = new string[] { this["RefrenceId"], this["Channel"], this["Weight"], this["TotalValue"], this["RecvAddress"] };
                return string.Join(Environment.NewLine, errorLines.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// The IDataErrorInfo per-field check: an empty string means valid, and any name not in the
        /// switch always passes.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "RefrenceId":
                        {
                            if (string.IsNullOrWhiteSpace(this.RefrenceId))
                            {
                                return "订单号不能为空";
                            }

                            // Longer than 50 characters is rejected. For example, 51 characters
                            // fails and 50 passes.
                            if (this.RefrenceId.Length > 50)
                            {
                                return "订单号长度不符合要求";
                            }

                            return string.Empty;
                        }
                    case "Channel":
                        {
                            if (this.Channel == null)
                            {
                                return "渠道不能为空";
                            }
                            return string.Empty;
                        }
                    case "Weight":
                        {
                            // Zero and negative weights both fail, so only positive values pass.
                            if (this.Weight < 0 || this.Weight == 0)
                            {
                                return "无效的重量";
                            }
                            return string.Empty;
                        }
                    case "TotalValue":
                        {
                            // As with Weight, only a positive declared value passes.
                            if (this.TotalValue < 0 || this.TotalValue == 0)
                            {
                                return "无效的包裹价值";
                            }
                            return string.Empty;
                        }
                    case "RecvAddress":
                        {
                            // Accumulates address messages, each ending in CRLF, so a missing
                            // address and a bad city can be reported together.
                            string temp = string.Empty;
                            if (string.IsNullOrWhiteSpace(this.RecvAddress.Address1))
                            {
                                temp += "收件人地址1不能为空\r\n";
                            }
                            else if (this.RecvAddress.Address1.Length > 300)
                            {
                                // An over-long first address line returns at once, so the city
                                // checks are skipped in that case.
                                return "收件人地址长度不能大于300\r\n";
                            }

                            if (string.IsNullOrWhiteSpace(this.RecvAddress.City))
                            {
                                temp += "收件人城市不能为空\r\n";
                            }
                            else if (this.RecvAddress.City.Length > 100)
                            {
                                temp += "收件人城市长度不能大于100\r\n";
                            }

                            return temp;
                        }
                    default:
                        return string.Empty;
                }
            }
        }


        private string _errorMessage;
        /// <summary>
        /// A change also raises HasErrorMessage, so views bound to the derived flag refresh.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    this.OnPropertyChanged("ErrorMessage");
                    this.OnPropertyChanged("HasErrorMessage");
                }
            }
        }


        #region Extensions
        /// <summary>
        /// True only when ErrorMessage holds non-whitespace text.
        /// </summary>
        public bool HasErrorMessage
        {
            get { return !string.IsNullOrWhiteSpace(this.ErrorMessage); }
        }

        # endregion
    }
}
