/*
 * Wraps a LogisticsOrder2 as an editable, bindable order for the Imlb2c service, alongside two
 * read-only lookup types for channels and warehouses. Imlb2cOrder copies receiver, tracking,
 * remark and product data from its source in Reset. The constructor calls Reset, and callers can
 * call it again to restore the mapped fields. Each property setter raises PropertyChanged only
 * when the stored value actually changes. Validation goes through IDataErrorInfo: the indexer
 * checks the receiver name and the shipping channel, and Error joins those two messages. Products
 * become OrderProduct items, which carry their own validation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using JSON.GTA.Logistics;

namespace JSON.GTA.Logistics.Imlb2c
{
    /// <summary>
    /// Imlb2c订单
    /// </summary>
    public class Imlb2cOrder : System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// Copying the delegate to a local before the null test means a handler removed on another
        /// thread between the test and the call cannot cause a call on null.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            var propertyChanged = _propertyChanged;

            if (propertyChanged != null)
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// This is the single combined delegate behind the custom PropertyChanged accessors;
        /// NonSerialized keeps subscribers out of field-based serialization of the order.
        /// </summary>
        [NonSerialized]
        private System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// 为订单信息提供通知更改
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            // Add and remove rebuild the delegate with Delegate.Combine and Delegate.Remove.
            // Removing a handler that was never added leaves the list unchanged, and removing the
            // last one sets the field back to null.
            [System.Diagnostics.DebuggerNonUserCode]
            add
            {
                _propertyChanged = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Combine(_propertyChanged, value);
            }
            [System.Diagnostics.DebuggerNonUserCode]
            remove
            {
                _propertyChanged = (System.ComponentModel.PropertyChangedEventHandler)Delegate.Remove(_propertyChanged, value);
            }
        }

        /// <summary>
        /// 原始订单
        /// </summary>
        public LogisticsOrder2 Source { get; private set; }

        /// <summary>
        /// The setter compares by reference, so assigning a new collection raises ContainProduct
        /// even when its contents are equal. Items added to or removed from the same collection are
        /// reported only by the ObservableCollection's own events.
        /// </summary>
        private ObservableCollection<OrderProduct> _containProduct;

        /// <summary>
        /// 包含商品
        /// </summary>
        public ObservableCollection<OrderProduct> ContainProduct
        {
            get { return _containProduct; }
            set
            {
                if (this._containProduct != value)
                {
                    this._containProduct = value;
                    this.OnPropertyChanged("ContainProduct");
                }
            }
        }

        /// <summary>
        /// 初始化一个新的Imlb2c订单。
        /// </summary>
        /// <param name="order">订单数据</param>
        public Imlb2cOrder(LogisticsOrder2 order)
        {
            // A null order has to be rejected here because Reset dereferences Source straight
            // away.
            if (order == null)
            {
                throw new ArgumentNullException("data");
            }

            Source = order;
            // On a new order every field starts at its default, so Reset raises PropertyChanged
            // for each mapped value that is non-null.
            Reset();
        }

        /// <summary>
        /// 重置订单数据
        /// </summary>
        public void Reset()
        {
            // Source.Receiver, Receiver.Country and Source.OldLogistics must be non-null, as they
            // are read without checks. Reset overwrites only the mapped fields. Shipping_method,
            // Verify, ForceVerify, Consignee_company, Consignee_email, DoorNo, ErrorMessage,
            // IsSubmitted and Warehouse keep whatever callers set.
            Reference_no = Source.Number;
            Consignee_name = Source.Receiver.Name;
            Consignee_countrycode = Source.Receiver.Country.Code;
            Consignee_province = Source.Receiver.Province;
            Consignee_city = Source.Receiver.City;
            Consignee_street1 = Source.Receiver.Street1;
            Consignee_street2 = Source.Receiver.Street2;
            Consignee_postcode = Source.Receiver.Postcode;
            Consignee_telephone = Source.Receiver.Tel;
            Consignee_mobile = Source.Receiver.Mobile;
            TrackNum = Source.OldLogistics.TrackingNumber;
            Remark = Source.Remark;

            // When the source has no products (null or empty), ContainProduct is not touched, so
            // it stays null on a new order and is not cleared on a later Reset. Otherwise each
            // product is wrapped in a new OrderProduct and the whole collection is replaced.
            if (Source.Products != null && Source.Products.Count() > 0)
            {
                ContainProduct = new ObservableCollection<OrderProduct>(Source.Products.Select(p => new OrderProduct(p)).ToArray());
            }
        }

        /// <summary>
        /// Reset fills this from Source.Number.
        /// </summary>
        private string reference_no;
        /// <summary>
        /// （必填）客户订单号
        /// </summary>
        public string Reference_no
        {
            get { return reference_no; }
            set
            {
                if (reference_no != value)
                {
                    reference_no = value;
                    this.OnPropertyChanged("Reference_no");
                }
            }
        }

        /// <summary>
        /// Compared by reference, and Imlb2cChannel does not override equality, so two separate
        /// channel objects with the same Code count as a change.
        /// </summary>
        private Imlb2cChannel shipping_method;
        /// <summary>
        /// （必填）发货方式对应在Imlb2c的渠道代码数据
        /// </summary>
        public Imlb2cChannel Shipping_method
        {
            get { return shipping_method; }
            set
            {
                // Assigning null is allowed; the indexer then reports the missing channel.
                if (this.shipping_method != value)
                {
                    this.shipping_method = value;
                    this.OnPropertyChanged("Shipping_method");
                }
            }
        }

        /// <summary>
        /// Reset fills this from Source.OldLogistics.TrackingNumber.
        /// </summary>
        private string _trackNum;
        /// <summary>
        /// 跟踪号
        /// </summary>
        public string TrackNum
        {
            get { return this._trackNum; }
            set
            {
                if (this._trackNum != value)
                {
                    this._trackNum = value;
                    this.OnPropertyChanged("TrackNum");
                }
            }
        }

        /// <summary>
        /// 订单生成方式(1新建并审核,0新建不审核)
        /// </summary>
        public static Dictionary<int, string> Verifys = new Dictionary<int, string>() { { 0, "新建不审核" }, { 1, "新建并审核" } };

        /// <summary>
        /// Starts as default(KeyValuePair), with Key 0 and a null Value. Assigning the pair with
        /// key 0 from Verifys is therefore ignored and Value stays null, while the pair with key 1
        /// is stored and raises Verify.
        /// </summary>
        private KeyValuePair<int, string> _verify;

        /// <summary>
        /// 订单生成方式(1新建并审核,0新建不审核)
        /// </summary>
        public KeyValuePair<int, string> Verify
        {
            get { return _verify; }
            set
            {
                // Only the Key is compared, so a pair with the same Key but different text is
                // neither stored nor reported.
                if (_verify.Key != value.Key)
                {
                    _verify = value;
                    this.OnPropertyChanged("Verify");
                }
            }
        }

        /// <summary>
        /// 强制生成(1是强制;0非强制)
        /// </summary>
        public static Dictionary<int, string> ForceVerifys = new Dictionary<int, string>() { { 0, "不强制" }, { 1, "强制" } };

        /// <summary>
        /// Starts as default with Key 0 and a null Value, and uses the same Key-only comparison as
        /// Verify, so picking the key 0 entry of ForceVerifys leaves Value null.
        /// </summary>
        private KeyValuePair<int, string> _forceVerify;

        /// <summary>
        /// 强制生成(1是强制;0非强制)
        /// </summary>
        public KeyValuePair<int, string> ForceVerify
        {
            get { return _forceVerify; }
            set
            {
                if (_forceVerify.Key != value.Key)
                {
                    _forceVerify = value;
                    this.OnPropertyChanged("ForceVerify");
                }
            }
        }


        /// <summary>
        /// The indexer reads this property, so a blank or whitespace-only name makes the
        /// "Consignee_name" column and Error report a message.
        /// </summary>
        private string consignee_name;
        /// <summary>
        /// 收件人姓名 (必填)
        /// </summary>
        public string Consignee_name
        {
            get { return consignee_name; }
            set
            {
                if (this.consignee_name != value)
                {
                    this.consignee_name = value;
                    this.OnPropertyChanged("Consignee_name");
                }

            }
        }

        /// <summary>
        /// Reset does not set this, so it stays null unless a caller assigns it.
        /// </summary>
        private string consignee_company;
        /// <summary>
        /// 收件人公司
        /// </summary>
        public string Consignee_company
        {
            get { return consignee_company; }
            set
            {
                if (this.consignee_company != value)
                {
                    this.consignee_company = value;
                    this.OnPropertyChanged("Consignee_company");
                }
            }
        }

        /// <summary>
        /// Reset takes this from Source.Receiver.Country.Code, the code rather than a country name.
        /// </summary>
        private string consignee_countrycode;
        /// <summary>
        /// 收件人国家（至少填到省）两位国家简码
        /// </summary>
        public string Consignee_countrycode
        {
            get { return consignee_countrycode; }
            set
            {
                if (this.consignee_countrycode != value)
                {
                    this.consignee_countrycode = value;
                    this.OnPropertyChanged("Consignee_countrycode");
                }
            }
        }

        /// <summary>
        /// Reset copies Source.Receiver.Province unchanged.
        /// </summary>
        private string consignee_province;
        /// <summary>
        /// 收件人省份简码
        /// </summary>
        public string Consignee_province
        {
            get { return consignee_province; }
            set
            {
                if (this.consignee_province != value)
                {
                    this.consignee_province = value;
                    this.OnPropertyChanged("Consignee_province");
                }
            }
        }

        private string consignee_city;
        /// <summary>
        /// 收件人城市（在澳大利亚地址时非必填。其它情况为必填。）
        /// </summary>
        public string Consignee_city
        {
            get { return consignee_city; }
            set
            {
                if (this.consignee_city != value)
                {
                    this.consignee_city = value;
                    this.OnPropertyChanged("Consignee_city");
                }
            }
        }

        /// <summary>
        /// Reset copies Source.Receiver.Street1 here and Street2 into Consignee_street2.
        /// </summary>
        private string consignee_street1;
        /// <summary>
        /// 收件人详细地址（至少填到城市）
        /// </summary>
        public string Consignee_street1
        {
            get { return consignee_street1; }
            set
            {
                if (consignee_street1 != value)
                {
                    consignee_street1 = value;
                    OnPropertyChanged("Consignee_street1");
                }
            }
        }

        private string consignee_street2;
        /// <summary>
        /// 收件人地址行2
        /// </summary>
        public string Consignee_street2
        {
            get { return consignee_street2; }
            set
            {
                if (consignee_street2 != value)
                {
                    consignee_street2 = value;
                    OnPropertyChanged("Consignee_street2");
                }
            }
        }

        /// <summary>
        /// Reset does not set this, so it stays null unless a caller assigns it.
        /// </summary>
        private string _doorNo;
        /// <summary>
        /// 门牌号
        /// </summary>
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

        private string _remark;
        /// <summary>
        ///备注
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
        /// Reset copies Source.Receiver.Postcode unchanged.
        /// </summary>
        private string consignee_postcode;
        /// <summary>
        /// 收件人邮编
        /// </summary>
        public string Consignee_postcode
        {
            get { return consignee_postcode; }
            set
            {
                if (consignee_postcode != value)
                {
                    consignee_postcode = value;
                    OnPropertyChanged("Consignee_postcode");
                }
            }
        }

        /// <summary>
        /// Reset fills this from Receiver.Tel, and fills the mobile number separately from
        /// Receiver.Mobile.
        /// </summary>
        private string consignee_telephone;
        /// <summary>
        /// 收件人电话
        /// </summary>
        public string Consignee_telephone
        {
            get { return consignee_telephone; }
            set
            {
                if (consignee_telephone != value)
                {
                    consignee_telephone = value;
                    OnPropertyChanged("Consignee_telephone");
                }
            }
        }


        private string consignee_mobile;
        /// <summary>
        /// 收件人手机号码
        /// </summary>
        public string Consignee_mobile
        {
            get { return consignee_mobile; }
            set
            {
                if (consignee_mobile != value)
                {
                    consignee_mobile = value;
                    OnPropertyChanged("Consignee_mobile");
                }
            }
        }

        /// <summary>
        /// Reset does not set this, so it stays null unless a caller assigns it.
        /// </summary>
        private string consignee_email;
        /// <summary>
        /// 收件人邮箱
        /// </summary>
        public string Consignee_email
        {
            get { return consignee_email; }
            set
            {
                if (consignee_email != value)
                {
                    consignee_email = value;
                    OnPropertyChanged("Consignee_email");
                }
            }
        }

        /// <summary>
        /// 错误消息
        /// </summary>
        string _errorMessage;
        /// <summary>
        /// 获取或设置当前任务错误提示消息。
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    // HasErrorMessage is computed from ErrorMessage, so its change is raised here
                    // by hand; without it, bindings on HasErrorMessage would not refresh.
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                    OnPropertyChanged("HasErrorMessage");
                }
            }
        }

        /// <summary>
        /// 是否有错误消息
        /// </summary>
        public bool HasErrorMessage
        {
            // Null, empty and whitespace-only messages all count as no error; for example, "  "
            // gives false.
            get { return !string.IsNullOrWhiteSpace(ErrorMessage); }
        }

        /// <summary>
        /// Neither the constructor nor Reset touches this flag, so it keeps whatever a caller last
        /// set.
        /// </summary>
        bool _isSubmitted;
        /// <summary>
        /// 是否已经提交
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
        /// 表示此任务属性的发现错误信息。
        /// </summary>
        public string Error
        {
            get
            {
                // Only these two columns are collected. A blank name and a null channel give both
                // messages on two lines; a valid order gives an empty string, because blank
                // entries are filtered out before the join.
                string[] errors = new string[] { this["Consignee_name"], this["Shipping_method"] };
                return string.Join(Environment.NewLine, errors.Where(e => !string.IsNullOrWhiteSpace(e)));
            }
        }

        /// <summary>
        /// 仓库
        /// </summary>
        public object Warehouse { get; internal set; }

        /// <summary>
        /// iMLB2C规则验证
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get
            {
                // Any column other than these two falls through to an empty string, which
                // IDataErrorInfo bindings treat as valid. Address, phone and postcode fields are
                // therefore never flagged here.
                switch (columnName)
                {
                    case "Consignee_name":
                        if (string.IsNullOrWhiteSpace(Consignee_name))
                            return global::JSON.GTA.Logistics.Imlb2c.Properties.Resources.NotNull;
                        break;
                    case "Shipping_method":
                        // A channel whose Code is null, empty or whitespace counts the same as no
                        // channel.
                        if (Shipping_method == null || string.IsNullOrWhiteSpace(Shipping_method.Code))
                            return "所选物流渠道不能为空";
                        break;
                }
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Imlb2c物流渠道
    /// </summary>
    public class Imlb2cChannel
    {
        /// <summary>
        /// 初始化一个新的Imlb2c物流渠道
        /// </summary>
        /// <param name="code">渠道代码</param>
        /// <param name="cn_name">中文名</param>
        /// <param name="en_name">英文名（可空）</param>
        /// <param name="warehouse_code">仓库代码</param>
        public Imlb2cChannel(string code, string cn_name, string en_name, string warehouse_code)
        {
            // All four values are fixed at construction because the setters are private. The name
            // and code are stored as given, including null.
            this.Code = code;
            this.Name = cn_name;
            this.Name_en = en_name;
            this.Warehouse_code = warehouse_code;
        }

        /// <summary>
        /// 渠道代码
        /// </summary>
        public string Code { get; private set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 英文名称(可为空)
        /// </summary>
        public string Name_en { get; private set; }

        /// <summary>
        /// 仓库代码
        /// </summary>
        public string Warehouse_code { get; private set; }
    }

    /// <summary>
    /// Imlb2c仓库
    /// </summary>
    public class Imlb2cWareHouse
    {
        /// <summary>
        /// 初始化一个新的仓库
        /// </summary>
        /// <param name="id">仓库Id</param>
        /// <param name="code">仓库代码</param>
        /// <param name="desc">仓库描述</param>
        public Imlb2cWareHouse(long id, string code, string desc)
        {
            // Id and code are fixed after construction, while Warehouse_desc keeps a public setter
            // and can be changed later.
            this.Warehouse_id = id;
            this.Warehouse_code = code;
            this.Warehouse_desc = desc;
        }

        /// <summary>
        /// 仓库ID
        /// </summary>
        public long Warehouse_id { get; private set; }

        /// <summary>
        /// 仓库代码
        /// </summary>
        public string Warehouse_code { get; private set; }

        /// <summary>
        /// 仓库描述
        /// </summary>
        public string Warehouse_desc { get; set; }
    }
}
