/*
 * Holds the editable state of one warehouse shipping order for a trade order and package: the
 * products to choose from, the chosen product, domestic hand-over details, addresses, box size and
 * declared goods. Each setter raises a change notification. Products flow from
 * AllLogisticsService, minus hidden IDs, into LogisiticsServices, and from there, filtered by
 * SearchText, into SearchLogistics, from which WarehouseCarrierService is chosen. Choosing a
 * product or toggling pickup rewrites the domestic company and tracking fields through
 * RefreshDomesticInfo, and the chosen product's express flag rewrites the separators in the
 * receiver's phone. DefaultItemHelper keeps saved defaults in a small config file, which both
 * constructors apply through GetDefaultItem.
 */
#region using
using System;
using System.Collections.Generic;
using System.Linq;
using JSON.GTA.Verification;
using System.ComponentModel.DataAnnotations;
using System.Collections.ObjectModel;
using System.ComponentModel;
#endregion

namespace JSON.GTA.Entity.Warehouse
{
    /// <summary>
    /// 仓储订单实体
    /// </summary>
    public class WarehouseOrder : VerifyObject<WarehouseOrder>
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="logisticsServices">仓储物流产品</param>
        /// <param name="currentShop">当前店铺</param>
        public WarehouseOrder(long tradeOrderId, long packageId, IList<OnlineLogisticsService> logisticsServices, string[] hiddenLogisticsService, OnlineShop currentShop)
        {
            // This constructor needs at least one product; the second constructor accepts none.
            if (logisticsServices == null || logisticsServices.Count == 0)
                throw new ArgumentNullException("logisticsServices");
            this.TradeOrderId = tradeOrderId;
            this.PackageId = packageId;
            // The second OrderBy re-sorts the whole list by Warehouse. LINQ's OrderBy is stable,
            // so the name order from the first sort survives inside each warehouse, giving
            // warehouse first, then name.
            this.AllLogisticsService = new ReadOnlyCollection<OnlineLogisticsService>(
                logisticsServices.OrderBy(s => s.LogisticsServiceName).OrderBy(s => s.Warehouse).ToArray());
            // Assigning HiddenLogisticsService runs HiddenLogistics, which builds
            // LogisiticsServices itself, so only one of the two branches is needed.
            if (hiddenLogisticsService != null && hiddenLogisticsService.Length > 0) HiddenLogisticsService = hiddenLogisticsService;
            else LogisiticsServices = new ObservableCollection<OnlineLogisticsService>(AllLogisticsService);
            GetDefaultItem();
            this.CurrentShop = currentShop;
        }

        /// <summary>
        /// For an order whose product is already fixed: the list holds that one product or is
        /// empty, and AllLogisticsService stays null. PacketLogisticsNames and PacketCode are set
        /// only here.
        /// </summary>
        public WarehouseOrder(long tradeOrderId, long packageId, OnlineLogisticsService logistics, OnlineShop currentShop, string packetLogisticsNames, string packetCode)
        {
            this.TradeOrderId = tradeOrderId;
            this.PackageId = packageId;
            if (logistics == null)
                LogisiticsServices = new ObservableCollection<OnlineLogisticsService>();
            else
                LogisiticsServices = new ObservableCollection<OnlineLogisticsService>(new List<OnlineLogisticsService> { logistics });
            GetDefaultItem();
            this.CurrentShop = currentShop;
            this.PacketLogisticsNames = packetLogisticsNames;
            this.PacketCode = packetCode;
        }

        /// <summary>
        /// 交易订单来源
        /// </summary>
        public const string TradeOrderFrom = "ESCROW";

        /// <summary>
        /// 仓储订单序号
        /// </summary>
        private int _index;

        /// <summary>
        /// Like the other plain properties here, the setter returns early on an unchanged value, so
        /// PropertyChanged fires only on a real change.
        /// </summary>
        public int Index
        {
            get { return _index; }
            set
            {
                if (_index == value)
                    return;
                _index = value;
                OnPropertyChanged("Index");
            }
        }
        /// <summary>
        /// 仓储地址
        /// </summary>
        private WarehouseAddressInfo _warehouseAddress;
        public WarehouseAddressInfo WarehouseAddress
        {
            get { return _warehouseAddress; }
            set
            {
                if (_warehouseAddress == value)
                    return;
                _warehouseAddress = value;
                OnPropertyChanged("WarehouseAddress");
            }
        }

        /// <summary>
        /// 箱数
        /// </summary>
        private int _packageNum = 1;

        /// <summary>
        /// The box count starts at 1.
        /// </summary>
        public int PackageNum
        {
            get { return _packageNum; }
            set
            {
                if (_packageNum == value)
                    return;
                _packageNum = value;
                OnPropertyChanged("PackageNum");
            }
        }

        /// <summary>
        /// 不退货时是否销毁
        /// </summary>
        private UndeliverableDecision _isRefund = UndeliverableDecision.Destruction;

        /// <summary>
        /// 高
        /// </summary>
        private long _height;

        public long Height
        {
            get { return _height; }
            set
            {
                if (_height == value)
                    return;

                _height = value;
                OnPropertyChanged("Height");
            }
        }

        /// <summary>
        /// 长
        /// </summary>
        private long _length;

        public long Length
        {
            get { return _length; }
            set
            {
                if (_length == value)
                    return;

                _length = value;
                OnPropertyChanged("Length");
            }
        }

        /// <summary>
        /// 宽
        /// </summary>
        private long _width;
        public long Width
        {
            get { return _width; }
            set
            {
                if (_width == value)
                    return;

                _width = value;
                OnPropertyChanged("Width");
            }
        }

        /// <summary>
        /// 获取默认项
        /// </summary>
        private void GetDefaultItem()
        {
            string[] vs = DefaultItemHelper.Read();
            if (vs != null && vs.Length >= 3)
            {
                //是否退回

                try
                {
                    // A line that does not parse as a number throws, and the empty catch keeps
                    // whatever was applied before it.
                    long isRefund = -1;
                    // GetValue returns false for -1, which marks a line as having no default. The
                    // value goes through byte, so 0 gives Sendback and 1 gives Destruction.
                    if (GetValue(vs[0], out isRefund))
                    {
                        IsRefund = (UndeliverableDecision)(byte)isRefund;
                        isRefund = -1;
                    }
                    if (GetValue(vs[1], out isRefund))
                    {
                        //是否上门揽收
                        IsPickup = isRefund == 1;
                    }
                    // The ID setter replaces DomesticLogisticsCompany with an empty string, or
                    // with 自送 for -10000, so a real ID here overrides the name written by the
                    // pickup step.
                    if (GetValue(vs[2], out isRefund))
                    {
                        DomesticLogisticsCompanyId = isRefund;
                    }
                    else
                    {
                        DomesticLogisticsCompanyId = -1;
                        if (vs.Length == 4)
                            DomesticLogisticsCompany = vs[vs.Length - 1];
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        bool GetValue(string data, out long value)
        {
            // long.Parse throws on null or non-numeric text; the catch in GetDefaultItem absorbs
            // it.
            value = long.Parse(data);
            return value != -1;
        }

        /// <summary>
        /// Rebuilds LogisiticsServices from AllLogisticsService, which also refills
        /// SearchLogistics, then removes each hidden ID from both lists. Only the first product
        /// with a given ID is removed, and an ID that is absent or already removed is skipped.
        /// </summary>
        public void HiddenLogistics()
        {
            LogisiticsServices = new ObservableCollection<OnlineLogisticsService>(AllLogisticsService);
            if (HiddenLogisticsService != null && HiddenLogisticsService.Length > 0)
            {
                foreach (string hiddenName in HiddenLogisticsService)
                {
                    if (this.LogisiticsServices.Contains(l => l.LogisticsServiceId == hiddenName))
                    {
                        var hidden = this.LogisiticsServices.FirstOrDefault(l => l.LogisticsServiceId == hiddenName);
                        this.LogisiticsServices.RemoveForThread(hidden);
                        this.SearchLogistics.RemoveForThread(hidden);
                    }
                }
            }
        }

        /// <summary>
        /// 当前店铺
        /// </summary>
        public OnlineShop CurrentShop { get; private set; }

        #region 发件人地址

        /// <summary>
        /// 发件人地址
        /// </summary>
        private Address _sendAddress;

        [Required(ErrorMessageResourceName = "WarehouseSendAddress", ErrorMessageResourceType = typeof(RSEntity))]
        public Address SendAddress
        {
            get { return _sendAddress; }
            set
            {
                if (_sendAddress == value)
                    return;
                _sendAddress = value;
                OnPropertyChanged("SendAddress");
            }
        }

        #endregion

        #region 上门揽收地址

        /// <summary>
        /// 上门揽收地址
        /// </summary>
        private Address _pickupAddress;

        /// <summary>
        /// The attribute names IsPickup and true, which ties its Required check to pickup being on;
        /// IsPickup's setter raises PickupAddress when the flag changes.
        /// </summary>
        [ValidateIf("IsPickup", true, typeof(RequiredAttribute),
       ErrorMessageResourceName = "WarehousePickAddress", ErrorMessageResourceType = typeof(RSEntity))]
        public Address PickupAddress
        {
            get { return _pickupAddress; }
            set
            {
                if (_pickupAddress == value)
                    return;
                _pickupAddress = value;
                OnPropertyChanged("PickupAddress");
            }
        }

        #endregion

        #region 退货地址

        /// <summary>
        /// 退货地址
        /// </summary>
        private Address _refundAddress;

        /// <summary>
        /// IsSupportRefund always returns true, so the condition named here always holds.
        /// </summary>
        [ValidateIf("IsSupportRefund", true, typeof(RequiredAttribute),
            ErrorMessageResourceName = "WarehouseRefundAddress", ErrorMessageResourceType = typeof(RSEntity))]
        public Address RefundAddress
        {
            get { return _refundAddress; }
            set
            {
                if (_refundAddress == value)
                    return;
                _refundAddress = value;
                OnPropertyChanged("RefundAddress");
            }
        }

        #endregion

        /// <summary>
        /// TradeOrderId
        /// </summary>
        public long TradeOrderId { get; private set; }

        public string PacketLogisticsNames { get; private set; }

        public string PacketCode { get; private set; }

        /// <summary>
        /// PackageId
        /// </summary>
        public long PackageId { get; set; }
        /// <summary>
        /// 物流产品
        /// </summary>
        private ObservableCollection<OnlineLogisticsService> _logisiticsServices;

        public ObservableCollection<OnlineLogisticsService> LogisiticsServices
        {
            get { return _logisiticsServices; }
            set
            {
                // The comparison is by reference: assigning a new collection refills
                // SearchLogistics, but adding to or removing from the current one does not.
                if (_logisiticsServices == value)
                    return;

                _logisiticsServices = value;
                OnPropertyChanged("LogisiticsServices");

                // Each assignment replaces the contents of SearchLogistics with the new list.
                if (SearchLogistics == null)
                    SearchLogistics = new ObservableCollection<OnlineLogisticsService>();
                SearchLogistics.ClearForThread();
                foreach (OnlineLogisticsService l in value)
                    SearchLogistics.AddForThread(l);
            }
        }

        private ObservableCollection<OnlineLogisticsService> _searchLogistics;

        public ObservableCollection<OnlineLogisticsService> SearchLogistics
        {
            get { return _searchLogistics; }
            set
            {
                if (_searchLogistics == value)
                    return;

                _searchLogistics = value;
                OnPropertyChanged("SearchLogistics");
            }
        }

        private string _searchText;

        public string SearchText
        {
            get { return _searchText; }
            set
            {
                if (_searchText != value)
                {
                    _searchText = value;
                    OnPropertyChanged("SearchText");

                    // The current selection is captured before SearchLogistics is cleared, so it
                    // can be kept if it still matches the filter.
                    string sel = WarehouseCarrierService;
                    if (SearchLogistics == null)
                        SearchLogistics = new ObservableCollection<OnlineLogisticsService>();
                    SearchLogistics.ClearForThread();
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        foreach (OnlineLogisticsService l in LogisiticsServices)
                            SearchLogistics.AddForThread(l);
                    }
                    else
                    {
                        // Matches against each product's ToString text, ignoring case under the
                        // current culture, so warehouse, name, address and timeliness can all be
                        // searched. For example, "上海" keeps every product whose warehouse is
                        // "S上海仓".
                        foreach (OnlineLogisticsService l in LogisiticsServices.WhereForThread(l => l.ToString().IndexOf(value, StringComparison.CurrentCultureIgnoreCase) > -1))
                            SearchLogistics.AddForThread(l);
                    }
                    // If the old selection drops out of the filtered list, the first match becomes
                    // the selection. If nothing matches, the selection is cleared.
                    if (sel == null || !SearchLogistics.Contains(l => l.LogisticsServiceId == sel))
                    {
                        var first = SearchLogistics.FirstOrDefaultForThread(l => true);
                        this.WarehouseCarrierService = first == null ? null : first.LogisticsServiceId;
                    }
                    else
                        this.WarehouseCarrierService = sel;
                }
            }
        }

        /// <summary>
        /// 全部的物流产品
        /// </summary>
        public ReadOnlyCollection<OnlineLogisticsService> AllLogisticsService { get; set; }

        /// <summary>
        /// 隐藏物流产品
        /// </summary>
        private string[] _hiddenLogisticsService;

        /// <summary>
        /// Assigning a different array reapplies the hiding at once; changing elements of the
        /// current array has no effect until HiddenLogistics is called.
        /// </summary>
        public string[] HiddenLogisticsService
        {
            get { return _hiddenLogisticsService; }
            set
            {
                if (_hiddenLogisticsService == value)
                    return;

                _hiddenLogisticsService = value;
                OnPropertyChanged("HiddenLogisticsService");
                HiddenLogistics();
            }

        }

        private string _warehouseCarrierService;
        /// <summary>
        /// 选择的物流产品
        /// </summary>
        [
        Required(ErrorMessageResourceName = "WarehouseWarehouseOrderWarehouseCarrierServiceRequired", ErrorMessageResourceType = typeof(RSEntity))
        ]
        public string WarehouseCarrierService
        {
            get { return _warehouseCarrierService; }
            set
            {
                if (_warehouseCarrierService != value)
                {
                    _warehouseCarrierService = value;
                    OnPropertyChanged("WarehouseCarrierService");

                    // RefreshDomesticInfo runs before the lookup because, with pickup on, Is4PX
                    // reads this new ID to choose the tracking number.
                    RefreshDomesticInfo();

                    // The express flag drops to false and is raised again only when the ID is
                    // found in LogisiticsServices. An unknown or null ID therefore leaves the flag
                    // false and the phone in its hyphen form.
                    IsExpressLogisticsService = false;
                    if (LogisiticsServices != null)
                    {
                        var logService = LogisiticsServices.FirstOrDefault(t => t.LogisticsServiceId == value);
                        if (logService != null)
                        {
                            var service = LogisiticsServices.FirstOrDefault(t => t.LogisticsServiceId == value);
                            if (service != null)
                            {
                                // The display text is the product's ToString, the same text that
                                // SearchText filters on.
                                LogisticsServiceDisplay = service.ToString();

                                // NoChinaPost is false for products whose name contains 中国邮政 or
                                // 经济小包, and true for every other product found.
                                if (service.LogisticsServiceName.Contains("中国邮政") || service.LogisticsServiceName.Contains("经济小包"))
                                    NoChinaPost = false;
                                else
                                    NoChinaPost = true;

                                OnPropertyChanged("NoChinaPost");
                            }
                            // Switching between two express products turns the flag off and then
                            // on, so the phone goes through both replacements and ends up with
                            // commas.
                            IsExpressLogisticsService = logService.IsExpressLogisticsService;
                        }
                    }
                }
            }
        }

        private string _logisticsServiceDisplay;
        /// <summary>
        /// 选择的物流产品
        /// </summary>
        [
        Required(ErrorMessageResourceName = "WarehouseWarehouseOrderWarehouseCarrierServiceRequired", ErrorMessageResourceType = typeof(RSEntity))
        ]
        public string LogisticsServiceDisplay
        {
            get { return _logisticsServiceDisplay; }
            set
            {
                if (_logisticsServiceDisplay != value)
                {
                    _logisticsServiceDisplay = value;

                    OnPropertyChanged("LogisticsServiceDisplay");
                }
            }
        }

        private bool _isExpressLogisticsService;

        /// <summary>
        /// 是否是快递产品
        /// </summary>
        public bool IsExpressLogisticsService
        {
            get { return this._isExpressLogisticsService; }
            set
            {
                if (_isExpressLogisticsService != value)
                {
                    _isExpressLogisticsService = value;
                    // Express products get comma-separated phone numbers and others
                    // hyphen-separated: "12-34" becomes "12,34" when an express product is chosen,
                    // and changes back when a non-express one is chosen.
                    if (value)
                        PhoneReplace("-", ",");
                    else
                        PhoneReplace(",", "-");
                    OnPropertyChanged("IsExpressLogisticsService");
                }
            }
        }

        #region replace

        /// <summary>
        /// Does nothing when there is no receiver or the phone is blank; otherwise every occurrence
        /// is replaced.
        /// </summary>
        void PhoneReplace(string oldChar, string newChar)
        {
            if (Receiver != null && !string.IsNullOrWhiteSpace(Receiver.Phone))
                Receiver.Phone = Receiver.Phone.Replace(oldChar, newChar);
        }

        #endregion

        private bool _noChinaPost;
        public bool NoChinaPost
        {
            get { return this._noChinaPost; }
            set
            {
                if (_noChinaPost != value)
                {
                    this._noChinaPost = value;
                    OnPropertyChanged("NoChinaPost");
                    // IsSupportRefund is raised as well, so anything bound to it is re-read.
                    OnPropertyChanged("IsSupportRefund");
                }
            }
        }

        /// <summary>
        /// True when the selected product ID starts with SGP; RefreshDomesticInfo then uses 4PX as
        /// the tracking number.
        /// </summary>
        private bool Is4PX() { return !string.IsNullOrWhiteSpace(WarehouseCarrierService) && WarehouseCarrierService.IndexOf("SGP") == 0; }

        /// <summary>
        /// A case-insensitive match against E_PACKET; with no selection the result is false.
        /// </summary>
        public bool IsEUB { get { return string.Compare(WarehouseCarrierService, "E_PACKET", true) == 0; } }

        /// <summary>
        /// 是否上门取货
        /// </summary>
        private bool _isPickup;

        public bool IsPickup
        {
            get { return _isPickup; }
            set
            {
                if (_isPickup == value)
                    return;
                _isPickup = value;

                // PickupAddress is raised because its validation attribute depends on this flag.
                // RefreshDomesticInfo then rewrites the domestic company and tracking fields.
                OnPropertyChanged("IsPickup");
                OnPropertyChanged("PickupAddress");
                RefreshDomesticInfo();
            }
        }

        /// <summary>
        /// Marker company name used while pickup is on. RefreshDomesticInfo clears the company only
        /// while it still holds exactly this text.
        /// </summary>
        const string PickupDomesticLogisticsCompany = "上门揽收";

        private void RefreshDomesticInfo()
        {
            if (IsPickup)
            {
                // Setting the ID to -1 can run its setter, which empties the company name, so the
                // pickup name must be written after it.
                DomesticLogisticsCompanyId = -1;
                DomesticLogisticsCompany = PickupDomesticLogisticsCompany;
                if (Is4PX())
                {
                    DomesticTrackingNo = "4PX";
                }
                else
                {
                    DomesticTrackingNo = "None";
                }
            }
            else
            {
                // Leaving pickup clears only the marker name, so a company entered by the user is
                // kept; the tracking number set during pickup is not reset.
                if (DomesticLogisticsCompany == PickupDomesticLogisticsCompany)
                    DomesticLogisticsCompany = string.Empty;
            }
        }

        /// <summary>
        /// 快递退回/原物处理是否支持
        /// </summary>
        public bool IsSupportRefund
        {
            // Constant true, so the ValidateIf on RefundAddress always sees its condition met.
            get { return true; }
        }

        #region 海外退件处理（   0-退回、1-销毁 ）
        /// <summary>
        /// 海外退件处理（   0-退回、1-销毁 ）
        /// </summary>
        public UndeliverableDecision IsRefund
        {
            get { return _isRefund; }
            set
            {
                if (_isRefund == value)
                    return;
                _isRefund = value;

                // RefundAddress and IsSupportRefund are raised too, so bindings that depend on the
                // decision are re-read.
                OnPropertyChanged("IsRefund");
                OnPropertyChanged("IsSupportRefund");
                OnPropertyChanged("RefundAddress");
            }
        }
        #endregion

        /// <summary>
        /// Stored as a byte so GetDefaultItem can cast the saved number; Restore is another name
        /// for Sendback (0).
        /// </summary>
        public enum UndeliverableDecision : byte
        {
            [Display(Name = "退回")]
            Sendback = 0,
            Restore = Sendback,
            [Display(Name = "销毁")]
            Destruction = 1,
        }

        /// <summary>
        /// 国内物流公司
        /// </summary>
        private long _domesticLogisticsCompanyId = -1;

        /// <summary>
        /// Defaults to -1, the value that means no company ID in the saved defaults and while
        /// pickup is on.
        /// </summary>
        public long DomesticLogisticsCompanyId
        {
            get { return _domesticLogisticsCompanyId; }
            set
            {
                if (_domesticLogisticsCompanyId != value)
                {
                    _domesticLogisticsCompanyId = value;
                    OnPropertyChanged("DomesticLogisticsCompanyId");
                    // -10000 selects self delivery: company 自送, tracking None, and pickup turned
                    // off. Turning pickup off keeps 自送, because RefreshDomesticInfo clears only
                    // the pickup marker. Any other new ID empties the company name.
                    if (_domesticLogisticsCompanyId == -10000)
                    {
                        DomesticLogisticsCompany = "自送";
                        DomesticTrackingNo = "None";
                        IsPickup = false;
                    }
                    else
                        DomesticLogisticsCompany = "";
                }
            }
        }

        /// <summary>
        /// 国内物流公司
        /// </summary>
        private string _domesticLogisticsCompany;
        [CustomValidation(typeof(Validation), "ValidationWarehouseOrderDomesticLogisticsCompany",
    ErrorMessageResourceName = "WarehouseWarehouseOrderDomesticLogisticsCompanyRequired", ErrorMessageResourceType = typeof(RSEntity))]
        public string DomesticLogisticsCompany
        {
            get { return _domesticLogisticsCompany; }
            set
            {
                if (_domesticLogisticsCompany != value)
                {
                    _domesticLogisticsCompany = value;
                    OnPropertyChanged("DomesticLogisticsCompany");
                }
            }
        }

        /// <summary>
        /// 国内物流运单号
        /// </summary>
        private string _domesticTrackingNo;
        /// <summary>
        /// Required, 1 to 32 characters. RefreshDomesticInfo and the -10000 ID fill it with 4PX or
        /// None, so those paths pass validation without user input.
        /// </summary>
        [
        Required(ErrorMessageResourceName = "WarehouseWarehouseOrderDomesticTrackingNoRequired", ErrorMessageResourceType = typeof(RSEntity)),
        StringLength(32, ErrorMessageResourceName = "WarehouseWarehouseOrderDomesticTrackingNoRange", ErrorMessageResourceType = typeof(RSEntity), MinimumLength = 1),
        ]
        public string DomesticTrackingNo
        {
            get { return _domesticTrackingNo; }
            set
            {
                if (_domesticTrackingNo != value)
                {
                    _domesticTrackingNo = value;
                    OnPropertyChanged("DomesticTrackingNo");
                }
            }
        }

        /// <summary>
        /// 申报产品
        /// </summary>
        private ObservableCollection<DeclareProduct> _declareProducts;
        /// <summary>
        /// Validation needs between 1 and 9999 products and also checks each item.
        /// </summary>
        [
        ValidateCollection,
        CollectionCountRange(1, 9999, ErrorMessageResourceName = "WarehouseWarehouseOrderDeclareProductsRequired", ErrorMessageResourceType = typeof(RSEntity))
        ]
        public ObservableCollection<DeclareProduct> DeclareProducts
        {
            get { return _declareProducts; }
            set
            {
                if (_declareProducts != value)
                {
                    // Hooks each current item and the collection itself, so DeclareWeigth,
                    // ProductNum and DeclareAmount are announced again when any product or the
                    // list changes.
                    foreach (var p in value) p.PropertyChanged += Item_PropertyChanged;
                    value.CollectionChanged += Value_CollectionChanged;
                    _declareProducts = value;
                    OnPropertyChanged("DeclareProducts");
                }
            }
        }

        void Value_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only added items are hooked, but the totals are announced again on every change,
            // removals included.
            if (e.NewItems != null)
                foreach (DeclareProduct p in e.NewItems) p.PropertyChanged += Item_PropertyChanged;
            OnPropertyChanged("DeclareWeigth");
            OnPropertyChanged("ProductNum");
            OnPropertyChanged("DeclareAmount");
        }

        void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("DeclareWeigth");
            OnPropertyChanged("ProductNum");
            OnPropertyChanged("DeclareAmount");
        }

        private double _declareWeigth;

        /// <summary>
        /// 报关重量
        /// </summary>
        public double DeclareWeigth
        {
            // Computed on each read as the sum of the products' weights; reading it before
            // DeclareProducts is assigned throws from Sum.
            get { return DeclareProducts.Sum(s => s.ProductWeight); }
            set
            {
                if (_declareWeigth != value)
                {
                    _declareWeigth = value;
                    OnPropertyChanged("DeclareWeigth");
                }
            }
        }

        private double _declareAmount;
        /// <summary>
        /// 报关金额
        /// </summary>
        public double DeclareAmount
        {
            // Summed from the products on each read, in the same way as DeclareWeigth.
            get { return DeclareProducts.Sum(s => s.ProductDeclareAmount); }
            set
            {
                if (_declareAmount != value)
                {
                    _declareAmount = value;
                    OnPropertyChanged("DeclareAmount");
                }
            }
        }

        private int _productNum;
        /// <summary>
        /// 总数量
        /// </summary>
        public int ProductNum
        {
            // Total of the products' quantities, computed on each read in the same way as
            // DeclareWeigth.
            get { return this.DeclareProducts.Sum(s => s.ProductNum); }
            set
            {
                if (_productNum != value)
                {
                    _productNum = value;
                    OnPropertyChanged("ProductNum");
                }
            }
        }

        /// <summary>
        /// 收件人地址
        /// </summary>
        private Address _receiver;
        /// <summary>
        /// Required and validated as a whole object; its Phone is rewritten when the express flag
        /// changes.
        /// </summary>
        [Required(ErrorMessageResourceName = "WarehouseWarehouseOrderReceiverRequired", ErrorMessageResourceType = typeof(RSEntity))]
        [ValidateObject]
        public Address Receiver
        {
            get { return _receiver; }
            set
            {
                if (_receiver == value)
                    return;
                _receiver = value;
                OnPropertyChanged("Receiver");
            }
        }
        #region 备注

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        public string Remark
        {
            get { return _remark; }
            set
            {
                if (_remark == value)
                    return;
                _remark = value;

                OnPropertyChanged("Remark");
            }
        }

        /// <summary>
        /// 留言给客户
        /// </summary>
        private string _message;

        public string Message
        {
            get { return _message; }
            set
            {
                if (_message == value)
                    return;
                _message = value;

                OnPropertyChanged("Message");
            }
        }

        #endregion

        private WarehouseSubmitStatus _submitStatus;
        public WarehouseSubmitStatus SubmitStatus
        {
            get { return _submitStatus; }
            set
            {
                if (_submitStatus != value)
                {
                    _submitStatus = value;
                    OnPropertyChanged("SubmitStatus");
                }
            }
        }
    }
    /// <summary>
    /// 物流订单帮助类
    /// </summary>
    public static class DefaultItemHelper
    {
        /// <summary>
        /// 名称
        /// </summary>
        public const string configFileName = "DefaluteItem";


        /// <summary>
        /// 读取
        /// </summary>
        /// <returns></returns>
        public static string[] Read()
        {
            // Returns the saved lines, or null when the file is missing or unreadable or has fewer
            // than three lines; in that case GetDefaultItem applies nothing.
            try
            {
                string[] value = System.IO.File.ReadAllLines(GetConfigFile(configFileName));
                if (value == null || value.Length < 3)
                    return null;
                return value;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取配置文件名
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        static string GetConfigFile(string name)
        {
            // For example, DefaluteItem becomes Config\DefaluteItem.config under
            // AppUtility.ExecPath.
            return System.IO.Path.Combine(GetConfigPath(), name + ".config");
        }

        /// <summary>
        /// 删除
        /// </summary>
        public static void Delete()
        {
            string configFile = GetConfigFile(configFileName);
            if (System.IO.File.Exists(configFile))
                System.IO.File.Delete(configFile);
        }

        /// <summary>
        /// 获取配置文件夹
        /// </summary>
        /// <returns></returns>
        public static string GetConfigPath()
        {
            // Creates the Config folder on first use, so Save has a folder to write into.
            string folder = System.IO.Path.Combine(AppUtility.ExecPath, "Config");
            if (!System.IO.Directory.Exists(folder))
                System.IO.Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="datas"></param>
        public static void Save(params string[] datas)
        {
            // Writes one value per line and overwrites the file. Callers must pass the values in
            // the order GetDefaultItem reads them: decision, pickup flag, company ID, then an
            // optional company name.
            System.IO.File.WriteAllLines(GetConfigFile(configFileName), datas);
        }
    }

    /// <summary>
    /// 国内物流公司
    /// </summary>
    public class WlbDomesticLogistics
    {
        /// <summary>
        /// An immutable company entry; the constructor takes the name before the code.
        /// </summary>
        public long Id { get; private set; }
        public string Code { get; private set; }
        public string Name { get; private set; }

        public WlbDomesticLogistics(long id, string name, string code)
        {
            this.Id = id;
            this.Name = name;
            this.Code = code;
        }
    }
}
