/*
 * Wraps one LogisticsOrder2 as an editable CDEK order for a data-bound form. The constructor
 * stores the source and calls reset, which copies receiver fields and products from it and applies
 * defaults; calling reset again discards every edit. Each setter raises PropertyChanged only when
 * the value actually changes. The IDataErrorInfo indexer validates one property at a time, and
 * Error joins the messages of six checked properties. IsSubmitted and ErrorMessage are written
 * from outside, apart from reset clearing ErrorMessage.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics.CDEKSystem.Properties;

namespace JSON.GTA.Logistics.CDEKSystem
{
    /// <summary>
    /// 提交到CDEK的订单：收件人、地址、运费类型和报关产品
    /// </summary>
    public class CDEKSystemOrders : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// 运费类型：136 送到自提点（地址填自提点代码），137 送货上门
        /// </summary>
        public static readonly ReadOnlyCollection<MyTypes> Tariffs = new ReadOnlyCollection<MyTypes>(new[]
        {
            new MyTypes("136", "自提点（136）"),
            new MyTypes("137", "送货上门（137）"),
        });

        /// <summary>
        /// Null is rejected up front because reset reads Source.Receiver and the other source
        /// fields right away.
        /// </summary>
        public CDEKSystemOrders(LogisticsOrder2 order)
        {
            if (order == null)
                throw new ArgumentNullException("order");
            Source = order;
            reset();
        }

        public LogisticsOrder2 Source { get; private set; }

        /// <summary>
        /// 从原始数据重新填写订单
        /// </summary>
        public void reset()
        {
            // The order's own shop wins over the application's current shop; when both are null
            // ShopType keeps its previous value, which is the enum default on first construction.
            var shop = Source.CurrentShop ?? AppContext.CurrentShop;
            if (shop != null)
                ShopType = shop.ShopType;
            Number = Source.Number;
            RecipientName = Source.Receiver.Name;
            // Mobile is preferred, and Tel is used only when Mobile is null, empty or whitespace;
            // for example Mobile "  " with Tel "8123" gives "8123".
            Phone = string.IsNullOrWhiteSpace(Source.Receiver.Mobile) ? Source.Receiver.Tel : Source.Receiver.Mobile;
            PostCode = Source.Receiver.Postcode;
            Street = Source.Receiver.Street;
            RecCity = Source.Receiver.City;
            RecProvince = Source.Receiver.Province;
            // House and Flat start as "-", and the indexer checks neither of them, so they never
            // produce a validation error.
            House = "-";
            Flat = "-";
            // Defaults to the first tariff, code 136, under which Street may be empty.
            TariffType = TariffTypes[0];
            // A null product list becomes an empty collection, which the ContainProduct check
            // reports as an error; otherwise each product gets a new OrderProduct wrapper, so a
            // reset replaces any edited product rows.
            ContainProduct = new ObservableCollection<OrderProduct>(Source.Products == null ? new OrderProduct[0] : Source.Products.Select(p => new OrderProduct(p)).ToArray());
            // Only ErrorMessage is cleared; IsSubmitted keeps its value across a reset.
            ErrorMessage = string.Empty;
        }

        /// <summary>
        /// Instance view of the shared static list, so a binding can reach it through the order.
        /// </summary>
        public ReadOnlyCollection<MyTypes> TariffTypes
        {
            get { return Tariffs; }
        }

        private MyTypes _tariffType;
        /// <summary>
        /// 运费类型
        /// </summary>
        public MyTypes TariffType
        {
            get { return _tariffType; }
            // MyTypes shows no equality override, so this compares references; assigning the same
            // Tariffs entry again raises no event.
            set { if (_tariffType != value) { _tariffType = value; OnPropertyChanged("TariffType"); } }
        }

        /// <summary>
        /// 订单所属平台
        /// </summary>
        public ShopType ShopType { get; private set; }

        private string _number;
        /// <summary>
        /// 订单号
        /// </summary>
        public string Number
        {
            get { return _number; }
            set { if (_number != value) { _number = value; OnPropertyChanged("Number"); } }
        }

        private string _recipientName;
        public string RecipientName
        {
            get { return _recipientName; }
            set { if (_recipientName != value) { _recipientName = value; OnPropertyChanged("RecipientName"); } }
        }

        private string _phone;
        public string Phone
        {
            get { return _phone; }
            set { if (_phone != value) { _phone = value; OnPropertyChanged("Phone"); } }
        }

        private string _postCode;
        /// <summary>
        /// 收件人邮编（运费类型136时为自提点代码）
        /// </summary>
        public string PostCode
        {
            get { return _postCode; }
            set { if (_postCode != value) { _postCode = value; OnPropertyChanged("PostCode"); } }
        }

        private string _street;
        public string Street
        {
            get { return _street; }
            set { if (_street != value) { _street = value; OnPropertyChanged("Street"); } }
        }

        private string _recCity;
        public string RecCity
        {
            get { return _recCity; }
            set { if (_recCity != value) { _recCity = value; OnPropertyChanged("RecCity"); } }
        }

        private string _recProvince;
        public string RecProvince
        {
            get { return _recProvince; }
            set { if (_recProvince != value) { _recProvince = value; OnPropertyChanged("RecProvince"); } }
        }

        private string _house;
        /// <summary>
        /// 门牌号
        /// </summary>
        public string House
        {
            get { return _house; }
            set { if (_house != value) { _house = value; OnPropertyChanged("House"); } }
        }

        private string _flat;
        /// <summary>
        /// 房间号
        /// </summary>
        public string Flat
        {
            get { return _flat; }
            set { if (_flat != value) { _flat = value; OnPropertyChanged("Flat"); } }
        }

        private ObservableCollection<OrderProduct> _containProduct;
        public ObservableCollection<OrderProduct> ContainProduct
        {
            get { return _containProduct; }
            set { if (_containProduct != value) { _containProduct = value; OnPropertyChanged("ContainProduct"); } }
        }

        private bool _isSubmitted;
        public bool IsSubmitted
        {
            get { return _isSubmitted; }
            set { if (_isSubmitted != value) { _isSubmitted = value; OnPropertyChanged("IsSubmitted"); } }
        }

        private string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { if (_errorMessage != value) { _errorMessage = value; OnPropertyChanged("ErrorMessage"); } }
        }

        public string Error
        {
            get
            {
                // Checks run in this fixed order and blank messages are dropped, so an order with
                // an empty name and no products yields those two messages on separate lines;
                // Number, RecCity, RecProvince, House and Flat are never checked.
                var errors = new[] { this["RecipientName"], this["Phone"], this["PostCode"], this["Street"], this["TariffType"], this["ContainProduct"] };
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Names not listed below fall through to the empty string, meaning no error.
                switch (columnName)
                {
                    case "RecipientName":
                        if (string.IsNullOrWhiteSpace(RecipientName))
                            return string.Format("收件人{0}", Resources.NotNull);
                        break;
                    case "Phone":
                        if (string.IsNullOrWhiteSpace(Phone))
                            return string.Format("电话{0}", Resources.NotNull);
                        break;
                    case "PostCode":
                        if (string.IsNullOrWhiteSpace(PostCode))
                            return string.Format("邮编{0}", Resources.NotNull);
                        break;
                    // A null TariffType still demands a street, while the missing tariff itself is
                    // reported under TariffType.
                    case "Street":
                        // 136 sends the pickup-point code instead of an address.
                        if (string.IsNullOrWhiteSpace(Street) && (TariffType == null || TariffType.Id != "136"))
                            return string.Format("地址{0}", Resources.NotNull);
                        break;
                    case "TariffType":
                        if (TariffType == null)
                            return string.Format("运费类型{0}", Resources.NotNull);
                        break;
                    case "ContainProduct":
                        // An empty list gives one message; otherwise the product errors are joined
                        // by newlines, and an empty result means every product passed.
                        if (ContainProduct.Count == 0)
                            return string.Format("报关产品{0}", Resources.NotNull);
                        return string.Join(Environment.NewLine, ContainProduct.Select(p => p.Error).Where(e => !string.IsNullOrWhiteSpace(e)));
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// [NonSerialized] can only mark fields, so the event is backed by this explicit delegate
        /// field with custom add and remove accessors, which keeps subscribers out of serialized
        /// data.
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
            // With no subscribers the delegate is null and nothing is raised.
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
