/*
 * Models a channel's sender address as two bindable snapshots, one correct and one erroneous, so
 * they can be compared side by side. RightOrErrorAddr pairs each value (contact name, address,
 * telephone, ZIP) with a flag that marks it as wrong. Every setter raises PropertyChanged only
 * when the stored value actually changes, so a bound view refreshes without redundant
 * notifications.
 */
namespace JSON.GTA.Logistics.SoldaLio
{
  public  class GtaErrorMatchAddr
    {
        public string ChannelName { get; set; }
        public RightOrErrorAddr CorrectSenderAddr { get; set; }
        public RightOrErrorAddr ErrorSenderAddr { get; set; }
    }

  public class RightOrErrorAddr :System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Backing delegate for the explicit event accessors; OnPropertyChanged reads and invokes
        /// it directly.
        /// </summary>
        private System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        protected void OnPropertyChanged(string propertyName)
        {
            // Skips raising when nobody has subscribed, since invoking a null delegate would
            // throw.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        private string _contactName;
        public  string ContactName             //联系人姓名
        {
            get
            {
                return _contactName;
            }
            set
            {
                // String inequality here compares contents, so assigning an equal string held in a
                // different object neither stores it nor notifies.
                if (_contactName != value)
                {
                    _contactName = value;
                    // The name passed must match the property name exactly, or bindings listening
                    // for it are not refreshed.
                    this.OnPropertyChanged("ContactName");
                }
            } 
        } 
        private bool _iscontactNameError;
        public  bool IsContactNameError     //联系人姓名是否有误
        {
            get { return _iscontactNameError; }
            set
            {
                if (_iscontactNameError != value)
                {
                    _iscontactNameError = value;
                    this.OnPropertyChanged("IsContactNameError");
                }
            }
        } 
        private string _address; 
        public  string Address  //地址
        {
            get {return  _address;}
            set
            {
                if (_address != value)
                {
                    _address = value;
                    this.OnPropertyChanged("Address");
                }
            }

        } 
        /// <summary>
        /// Unlike the telephone, ZIP and name flags, which start false, this one starts true, so a
        /// new instance shows the address as wrong until something clears it.
        /// </summary>
        private bool _isAddrError=true;
        public bool IsAddrError   //地址是否有误 //先默认地址错误
        {
            get { return _isAddrError; }
            set
            {
                if (_isAddrError != value)
                {
                    _isAddrError = value;
                    this.OnPropertyChanged("IsAddrError");
                }
            }
        } 
        private string _tel;
        public string Tel //电话
        {
            get { return  _tel; }
            set
            {
                if (_tel != value)
                {
                    _tel = value;
                    this.OnPropertyChanged("Tel");
                }
            }
        } 
        private bool _isTelError;
        public bool IsTelError    //电话是否有误
        {
            get { return _isTelError; }
            set
            {
                if (_isTelError != value)
                {
                    _isTelError = value;
                    this.OnPropertyChanged("IsTelError");
                }
            }
        } 
        private bool _isZIPError;
        public bool IsZIPError //邮编是否有误
        {
            get { return _isZIPError; }
            set
            {
                if (_isZIPError != value)
                {
                    _isZIPError = value;
                    this.OnPropertyChanged("IsZIPError");
                }    
            }
        } 
        private string _zIP;
        public string ZIP    //邮编
        {
            get { return  _zIP; }
            set
            {
                if (_zIP != value)
                {
                    _zIP = value;
                    this.OnPropertyChanged("ZIP");
                }    
            }
        }

    }
}
