/*
 * An editable order for the Winit create-order window, seeded from a LogisticsOrder2 and bound to
 * the UI through change notifications. Reset copies the recipient, reference number, weight and
 * products from Source. Warehouse, pickup method, pickup addresses, seller ID, door number, error
 * text and submit state are set separately and survive a Reset. Assigning a new list of pickup
 * addresses also selects its first entry. Validation checks the recipient name, warehouse and
 * pickup address, and Error joins their messages into one pre-submit check.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.WinitMinPacket
{
    /// <summary>
    /// 创建订单窗口中的一张订单：收件人、产品清单、仓库、揽收方式与揽收地址
    /// </summary>
    public class WinitOrder : INotifyPropertyChanged, IDataErrorInfo
    {
        #region
        /// <summary>
        /// Backs the explicit event accessors. NonSerialized keeps subscribed handlers out of any
        /// serialized form of the order.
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
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// The order this one was built from. Reset reads it again, so it must stay set; the
        /// constructor rejects null.
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        /// <summary>
        /// 店铺平台（ShopType 的名称），为 "Ebay" 时产品须填交易ID和条目ID
        /// </summary>
        public string StoreType { get; private set; }

        /// <summary>
        /// storeType is handed to every OrderProduct that Reset creates. data.Receiver and
        /// data.Products must be non-null, because Reset dereferences both without checks.
        /// </summary>
        public WinitOrder(LogisticsOrder2 data, string storeType)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            this.Source = data;
            this.StoreType = storeType;
            Reset();
        }

        /// <summary>
        /// Overwrites the recipient fields, RefNo, DeclareWeight and the product list with values
        /// from Source, discarding any edits to them. Each assignment raises PropertyChanged only
        /// when its value actually changes.
        /// </summary>
        public void Reset()
        {
            RefNo = Source.Number;
            Recipient_province = Source.Receiver.Province;
            // When the source has no province, the city is used instead. For example, a blank
            // Province and City "X" give "X" for both Recipient_province and Recipient_city.
            if (string.IsNullOrWhiteSpace(Recipient_province))
            {
                Recipient_province = Source.Receiver.City;
            }
            ShippName = Source.Receiver.Name;
            Recipient_city = Source.Receiver.City;
            Recipient_address1 = Source.Receiver.Street1;
            Recipient_address2 = Source.Receiver.Street2;
            Recipient_postcode = Source.Receiver.Postcode;
            // Joins the non-blank phone numbers with a pipe. Tel "123" with Mobile "456" gives
            // "123|456"; Mobile "456" alone gives "456"; both blank give an empty string.
            Tel = string.Join("|", new string[] { Source.Receiver.Tel, Source.Receiver.Mobile }.Where(t => !string.IsNullOrWhiteSpace(t)));
            Email = Source.Receiver.Email;
            Country = Source.Receiver.Country;
            DeclareWeight = Source.DeclareWeight;
            // Each Reset replaces the collection with a new one, so per-product edits are lost and
            // bindings see an OrderProducts change. LINQ Select throws if Source.Products is null.
            OrderProducts = new ObservableCollection<OrderProduct>(Source.Products.Select(p => new OrderProduct(p, StoreType)));
        }

        ObservableCollection<OrderProduct> _orderProducts;
        public ObservableCollection<OrderProduct> OrderProducts
        {
            get { return _orderProducts; }
            set
            {
                // ObservableCollection does not overload !=, so this compares references. Only a
                // different collection instance raises the event.
                if (_orderProducts != value)
                {
                    _orderProducts = value;
                    OnPropertyChanged("OrderProducts");
                }
            }
        }

        string _refNo;
        public string RefNo
        {
            get { return _refNo; }
            set
            {
                if (_refNo != value)
                {
                    _refNo = value;
                    OnPropertyChanged("RefNo");
                }
            }
        }

        MyTypes _warehouse;
        /// <summary>
        /// 仓库（Code 为下单时的仓库编码）
        /// </summary>
        public MyTypes Warehouse
        {
            get { return _warehouse; }
            set
            {
                if (_warehouse != value)
                {
                    _warehouse = value;
                    OnPropertyChanged("Warehouse");
                }
            }
        }

        MyTypes _deliveryWay;
        /// <summary>
        /// 揽收方式
        /// </summary>
        public MyTypes DeliveryWay
        {
            get { return _deliveryWay; }
            set
            {
                if (_deliveryWay != value)
                {
                    _deliveryWay = value;
                    OnPropertyChanged("DeliveryWay");
                }
            }
        }

        ObservableCollection<MyTypes> _addessList;
        /// <summary>
        /// 揽收方式可用的揽收地址；取得新列表时选中第一个
        /// </summary>
        public ObservableCollection<MyTypes> AddessList
        {
            get { return _addessList; }
            set
            {
                if (_addessList != value)
                {
                    _addessList = value;
                    OnPropertyChanged("AddessList");
                    // A new list [A, B] selects A. A null or empty list sets Addess to null, which
                    // makes the Addess check in the indexer fail. Reassigning the same list
                    // instance changes nothing, so the current choice is kept.
                    Addess = value == null ? null : value.FirstOrDefault();
                }
            }
        }

        MyTypes _addess;
        /// <summary>
        /// 揽收地址（Name 为地址编码）
        /// </summary>
        public MyTypes Addess
        {
            get { return _addess; }
            set
            {
                if (_addess != value)
                {
                    _addess = value;
                    OnPropertyChanged("Addess");
                }
            }
        }

        string _ebaySellerId;
        /// <summary>
        /// 卖家ID
        /// </summary>
        public string EbaySellerId
        {
            get { return _ebaySellerId; }
            set
            {
                if (_ebaySellerId != value)
                {
                    _ebaySellerId = value;
                    OnPropertyChanged("EbaySellerId");
                }
            }
        }

        /// <summary>
        /// Reset copies this from Source.DeclareWeight; no range check is applied to it anywhere in
        /// this class.
        /// </summary>
        double _declareWeight;
        /// <summary>
        /// 包裹重量
        /// </summary>
        public double DeclareWeight
        {
            get { return _declareWeight; }
            set
            {
                if (_declareWeight != value)
                {
                    _declareWeight = value;
                    OnPropertyChanged("DeclareWeight");
                }
            }
        }

        Country2 _country;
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

        string recipient_province;
        public string Recipient_province
        {
            get { return recipient_province; }
            set
            {
                if (recipient_province != value)
                {
                    recipient_province = value;
                    OnPropertyChanged("Recipient_province");
                }
            }
        }

        string recipient_city;
        public string Recipient_city
        {
            get { return recipient_city; }
            set
            {
                if (recipient_city != value)
                {
                    recipient_city = value;
                    OnPropertyChanged("Recipient_city");
                }
            }
        }

        string _shippName;
        public string ShippName
        {
            get { return _shippName; }
            set
            {
                if (_shippName != value)
                {
                    _shippName = value;
                    OnPropertyChanged("ShippName");
                }
            }
        }

        string _email;
        public string Email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }

        string recipient_address1;
        public string Recipient_address1
        {
            get { return recipient_address1; }
            set
            {
                if (recipient_address1 != value)
                {
                    recipient_address1 = value;
                    OnPropertyChanged("Recipient_address1");
                }
            }
        }

        string recipient_address2;
        public string Recipient_address2
        {
            get { return recipient_address2; }
            set
            {
                if (recipient_address2 != value)
                {
                    recipient_address2 = value;
                    OnPropertyChanged("Recipient_address2");
                }
            }
        }

        string _doorNo;
        public string DoorNo
        {
            get { return _doorNo; }
            set
            {
                if (_doorNo != value)
                {
                    _doorNo = value;
                    OnPropertyChanged("DoorNo");
                }
            }
        }

        string recipient_postcode;
        public string Recipient_postcode
        {
            get { return recipient_postcode; }
            set
            {
                if (recipient_postcode != value)
                {
                    recipient_postcode = value;
                    OnPropertyChanged("Recipient_postcode");
                }
            }
        }

        string tel;
        public string Tel
        {
            get { return tel; }
            set
            {
                if (tel != value)
                {
                    tel = value;
                    OnPropertyChanged("Tel");
                }
            }
        }

        string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                    // HasErrorMessage is computed from ErrorMessage, so its change is announced
                    // here too. Without this, bindings on HasErrorMessage would not refresh.
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        public bool HasErrorMessage
        {
            get { return !string.IsNullOrWhiteSpace(ErrorMessage); }
        }

        bool _isSubmitted;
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
        /// 收件人、仓库、揽收地址的错误，每条一行；没有错误时为空字符串
        /// </summary>
        public string Error
        {
            get
            {
                // Checks run in the fixed order name, warehouse, pickup address. For example, a
                // blank ShippName and a null Addess give the name message, a newline, then the
                // address message.
                return string.Join(Environment.NewLine, new[]
                {
                    this["ShippName"],
                    this["Warehouse"],
                    this["Addess"]
                }.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Only these three names are validated. DeliveryWay, the contact fields and the
                // products are never checked here, and any other name falls through to an empty
                // string.
                switch (columnName)
                {
                    case "ShippName":
                        if (string.IsNullOrWhiteSpace(ShippName))
                        {
                            return "收件人名字不能为空";
                        }
                        break;
                    case "Warehouse":
                        if (Warehouse == null)
                        {
                            return "仓库不能为空";
                        }
                        break;
                    case "Addess":
                        if (Addess == null)
                        {
                            return "揽收地址不能为空";
                        }
                        break;
                }
                return string.Empty;
            }
        }
    }
}
