/*
 * Wraps a LogisticsOrder2 as an editable, change-notifying shipment order for this courier. The
 * constructor stores the source order and then calls Reset. Reset copies the order number,
 * tracking number, weight, remark, receiver address and phones into bindable properties, and
 * builds one OrderProduct per source product. Every setter raises PropertyChanged only when the
 * stored value really changes, so a bound view refreshes once per real edit. Calling Reset again
 * drops edits to the copied fields and reloads them from Source. Validation through IDataErrorInfo
 * checks only that the consignee name is not blank, while ErrorMessage and IsSubmitted hold
 * per-order state that Reset never touches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace JSON.GTA.Logistics.HY_express
{
    public class HYOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// The attribute targets the event's backing field, so the subscribed handlers are left out
        /// when the object goes through a serializer that honours NonSerialized.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raising the event with no subscribers would throw NullReferenceException, so the null
        /// check makes a change with no listeners silent instead.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The private setter means only the constructor assigns Source, and each later Reset reads
        /// from this same order.
        /// </summary>
        public LogisticsOrder2 Source
        {
            get;
            private set;
        }

        private System.Collections.ObjectModel.ObservableCollection<OrderProduct> _containProduct;
        /// <summary>
        /// This stays null after construction when the source has no products. A later Reset with
        /// no products leaves the previous collection in place rather than clearing it.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<OrderProduct> ContainProduct
        {
            get
            {
                return _containProduct;
            }

            set
            {
                if(_containProduct != value)
                {
                    _containProduct = value;
                    OnPropertyChanged("ContainProduct");
                }
            }
        }

        /// <summary>
        /// A null order is rejected before anything is stored, so every instance has a Source that
        /// Reset can read.
        /// </summary>
        public HYOrder(LogisticsOrder2 order)
        {
            if(null == order)
            {
                throw new ArgumentNullException("data");
            }

            this.Source = order;

            // This must come after Source is assigned, because every value Reset sets is read from
            // Source.
            this.Reset();
        }

        /// <summary>
        /// The dictionary is shared by all instances; the key is the mail cargo type code and the
        /// value is its display label. Reset selects the entry with key 4.
        /// </summary>
        public static Dictionary<int, string> Mail_cargo_types = new Dictionary<int, string>()
        {
            { 1, "Gif礼品"},
            { 2, "CommercialSample 商品货样"},
            { 3, "Document 文件"},
            { 4, "Other 其他"},
        };

        /// <summary>
        /// Source.OldLogistics, Source.Receiver and Receiver.Country must be non-null, or this
        /// throws NullReferenceException partway through, leaving some fields updated.
        /// Shipping_method, Consignee_company, Consignee_email, ErrorMessage and IsSubmitted are
        /// not reloaded and keep their current values.
        /// </summary>
        public void Reset()
        {
            this.Reference_no = this.Source.Number;//订单号
            this.TrackNum = this.Source.OldLogistics.TrackingNumber;//物流单号
            // A declared weight of exactly 0 becomes 0.2. Any other value, for example 1.5, is
            // cast to float unchanged.
            this.Order_weight = this.Source.DeclareWeight == 0 ? 0.2f : (float) this.Source.DeclareWeight;
            // FirstOrDefault returns the key 4 pair. Without that entry it would give the default
            // pair (0, null).
            this.Mail_cargo_type = Mail_cargo_types.FirstOrDefault(s => s.Key == 4);
            // The piece count goes back to 1 on every Reset, whatever was entered before.
            this.Order_pieces = 1;
            this.Order_info = this.Source.Remark;
            this.Consignee_name = this.Source.Receiver.Name;//收件人姓名
            this.Consignee_countrycode = this.Source.Receiver.Country.Code;//国家
            this.Consignee_province = this.Source.Receiver.Province;//省份
            this.Consignee_city = this.Source.Receiver.City;//市
            this.Consignee_street = this.Source.Receiver.Street;//街道
            this.Consignee_postcode = this.Source.Receiver.Postcode;//邮编
            // Tel is used only when it is not blank and longer than 4 characters. For example,
            // "1234" or "  " falls back to Mobile, so telephone and mobile can end up equal.
            if (string.IsNullOrWhiteSpace(this.Source.Receiver.Tel) || this.Source.Receiver.Tel.Length <= 4)
            {
                this.Consignee_telephone = this.Source.Receiver.Mobile;
            }
            else
            {
                this.Consignee_telephone = this.Source.Receiver.Tel;
            }
            this.Consignee_mobile = this.Source.Receiver.Mobile;//手机号码

            // The products are wrapped and copied with ToArray into a brand new collection, so
            // bound views see one ContainProduct change rather than item-level events.
            if (this.Source.Products != null && this.Source.Products.Count() > 0)
            {
                this.ContainProduct = new System.Collections.ObjectModel.ObservableCollection<OrderProduct>(
                                        this.Source.Products.Select(p => new OrderProduct(p)).ToArray()
                                        );
            }
        }

        // 下单参考号
        private string reference_no;
        public string Reference_no
        {
            get { return this.reference_no; }
            set
            {
                if(this.reference_no != value)
                {
                    this.reference_no = value;
                    this.OnPropertyChanged("Reference_no");
                }
            }
        }
        private string _trackNum;
        public string TrackNum
        {
            get { return _trackNum; }
            set
            {
                if(_trackNum != value)
                {
                    _trackNum = value;
                    OnPropertyChanged("TrackNum");
                }
            }
        }
        // 下单方式
        private MyType shipping_method;
        public MyType Shipping_method
        {
            get { return this.shipping_method; }
            set
            {
                if (this.shipping_method != value)
                {
                    this.shipping_method = value;
                    this.OnPropertyChanged("Shipping_method");
                }
            }
        }
        // 预计订单重量：单位克
        private float order_weight;
        public float Order_weight
        {
            get { return this.order_weight; }
            set
            {
                if (this.order_weight != value)
                {
                    this.order_weight = value;
                    this.OnPropertyChanged("Order_weight");
                }
            }
        }
        // 邮包件数，默认为 1（一统单可能出现多个邮包的情况）
        private int order_pieces;
        public int Order_pieces
        {
            get { return this.order_pieces; }
            set
            {
                if (this.order_pieces != value)
                {
                    this.order_pieces = value;
                    this.OnPropertyChanged("Order_pieces");
                }
            }
        }
        // 邮件类别
        private KeyValuePair<int, string> mail_cargo_type;
        /// <summary>
        /// Only the Key is compared. A pair with the same key but a different label is ignored and
        /// the old label stays.
        /// </summary>
        public KeyValuePair<int, string> Mail_cargo_type
        {
            get { return this.mail_cargo_type; }
            set
            {
                if (this.mail_cargo_type.Key != value.Key)
                {
                    this.mail_cargo_type = value;
                    this.OnPropertyChanged("Mail_cargo_type");
                }
            }
        }

        // 描述
        private string order_info;
        public string Order_info
        {
            get { return this.order_info; }
            set
            {
                if (this.order_info != value)
                {
                    this.order_info = value;
                    this.OnPropertyChanged("Order_info");
                }
            }
        }
        // 收件人姓名 30
        private string consignee_name;
        public string Consignee_name
        {
            get { return this.consignee_name; }
            set
            {
                if (this.consignee_name != value)
                {
                    this.consignee_name = value;
                    this.OnPropertyChanged("Consignee_name");
                }
            }
        }
        // 收件人公司 50
        private string consignee_company;
        public string Consignee_company
        {
            get { return this.consignee_company; }
            set
            {
                if (this.consignee_company != value)
                {
                    this.consignee_company = value;
                    this.OnPropertyChanged("Consignee_company");
                }
            }
        }

        // 收件地国家二字简码
        private string consignee_countrycode;
        public string Consignee_countrycode
        {
            get { return this.consignee_countrycode; }
            set
            {
                if (this.consignee_countrycode != value)
                {
                    this.consignee_countrycode = value;
                    this.OnPropertyChanged("Consignee_countrycode");
                }
            }
        }
        // 收件地省,请查看行邮城市和行邮国家接口速查表中的省份英文名称
        private string consignee_province;
        public string Consignee_province
        {
            get { return this.consignee_province; }
            set
            {
                if (this.consignee_province != value)
                {
                    this.consignee_province = value;
                    this.OnPropertyChanged("Consignee_province");
                }
            }
        }
        // 收件地市,请查看行邮城市和行邮国家接口速查表中的城市英文名称
        private string consignee_city;
        public string Consignee_city
        {
            get { return this.consignee_city; }
            set
            {
                if (this.consignee_city != value)
                {
                    this.consignee_city = value;
                    this.OnPropertyChanged("Consignee_city");
                }
            }
        }
        // 收件人街道 150
        private string consignee_street;
        public string Consignee_street
        {
            get { return this.consignee_street; }
            set
            {
                if (this.consignee_street != value)
                {
                    this.consignee_street = value;
                    this.OnPropertyChanged("Consignee_street");
                }
            }
        }
        // 收件人邮编
        private string consignee_postcode;
        public string Consignee_postcode
        {
            get { return this.consignee_postcode; }
            set
            {
                if (this.consignee_postcode != value)
                {
                    this.consignee_postcode = value;
                    this.OnPropertyChanged("Consignee_postcode");
                }
            }
        }
        // 收件人电话
        private string consignee_telephone;
        public string Consignee_telephone
        {
            get { return this.consignee_telephone; }
            set
            {
                if (this.consignee_telephone != value)
                {
                    this.consignee_telephone = value;
                    this.OnPropertyChanged("Consignee_telephone");
                }
            }
        }
        // 收件人手机号码 30
        private string consignee_mobile;
        public string Consignee_mobile
        {
            get { return this.consignee_mobile; }
            set
            {
                if (this.consignee_mobile != value)
                {
                    this.consignee_mobile = value;
                    this.OnPropertyChanged("Consignee_mobile");
                }
            }
        }
        // 收件人邮箱地址 50
        private string consignee_email;
        public string Consignee_email
        {
            get { return this.consignee_email; }
            set
            {
                if (this.consignee_email != value)
                {
                    this.consignee_email = value;
                    this.OnPropertyChanged("Consignee_email");
                }
            }
        }

        /// <summary>
        /// HasErrorMessage is computed from this field, so its change is raised here too. Without
        /// it, views bound to HasErrorMessage would not refresh.
        /// </summary>
        private string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        /// <summary>
        /// A null, empty or whitespace-only message counts as no error.
        /// </summary>
        public bool HasErrorMessage
        {
            get
            {
                return !string.IsNullOrWhiteSpace(this.ErrorMessage);
            }
        }

        private bool _isSubmitted;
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
        /// Runs the indexer for each validated property (only Consignee_name) and joins the
        /// non-blank messages with newlines. It returns an empty string when the order is valid.
        /// </summary>
        public string Error
        {
            get
            {
                string[] validationProperties = new string[] { this["Consignee_name"] };

                return string.Join(Environment.NewLine,
                    from e in validationProperties
                    where !string.IsNullOrWhiteSpace(e)
                    select e);
            }
        }

        /// <summary>
        /// A blank Consignee_name yields the NotNull resource text. Every other column name, known
        /// or not, yields an empty string, meaning no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "Consignee_name" && string.IsNullOrWhiteSpace(Consignee_name))
                {
                    return Properties.Resources.NotNull;
                }
                return string.Empty;
            }
        }
    }
}
