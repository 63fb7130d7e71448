/*
 * Turns a batch of shop orders into carrier order objects and submits them through the carrier
 * API. The constructor builds one NiumenLogisticsOrderLDO per source order. Once the owning view
 * has loaded, a worker thread fetches the carrier's channels, and the callback stores them in
 * Channels and maps each order's old shipping way onto a channel. Single and batch submits both
 * run through submit. It checks the order and the login, adds a postcode check for one company and
 * channel, may blank product links, calls the API and writes the result back into the matching
 * source order. IsWaiting and WaitMessage are set around the channel fetch and the submits, and
 * change notifications go through a hand-written PropertyChanged accessor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Extensions;
using JSON.GTA.Utilities;
using JSON.LogisticsDock;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace JSON.GTA.Logistics.SyveDor
{
    class LogisticsOrdersViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The window this model serves; it is closed by setting DialogResult to false when
        /// channels cannot be loaded or the user declines to re-enter the account.
        /// </summary>
        private LogisticsOrdersView _owner;
        LogisticsApi _logisticsApi = null;
        /// <summary>
        /// The original orders, kept so Reset, MappingWays and submit can find an order by Number
        /// and so submit can write NewLogistics back onto it.
        /// </summary>
        private ReadOnlyCollection<LogisticsOrder2> Source { get; set; }
        private ShopType ShopType { get; set; }
        private ReadOnlyCollection<LogisticsChannelLDO> _channels;
        public ReadOnlyCollection<LogisticsChannelLDO> Channels
        {
            get { return _channels; }
            set
            {
                if (_channels != value)
                {
                    _channels = value;
                    OnPropertyChanged("Channels");
                }
            }
        }
        public LogisticsCompany Company { get; set; }

        private bool _isCdek;
        /// <summary>
        /// In the shown code this flag is only set in the constructor, where it starts false and
        /// IsNoCdek is set to its opposite.
        /// </summary>
        public bool IsCdek
        {
            get { return _isCdek; }
            set
            {
                if (_isCdek != value)
                {
                    _isCdek = value;
                    OnPropertyChanged("IsCdek");
                }
            }
        }

        private bool _isNoCdek;

        public bool IsNoCdek
        {
            get { return _isNoCdek; }
            set
            {
                if (_isNoCdek != value)
                {
                    _isNoCdek = value;
                    OnPropertyChanged("IsNoCdek");
                }
            }
        }

        public LogisticsOrdersViewModel(LogisticsOrdersView createOrder, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type, LogisticsCompany company)
        {
            _owner = createOrder;
            Source = datas;
            ShopType = ShopType.ShopNC;
            ShopType = type;
            Company = company;
            IsCdek = false;
            IsNoCdek = !IsCdek;

            // One API service is created per view model and reused for the channel fetch and every
            // submit.
            _logisticsApi = LogisticsApi.CreateLogisticsService(company.ToEmun<LogisticsCompanyLDO>(), false);

            //初始化订单
            List<NiumenLogisticsOrderLDO> lst = new List<NiumenLogisticsOrderLDO>();
            foreach (LogisticsOrder2 o in datas)
            {
                // Each order is converted with the postal area looked up from the receiver's
                // postcode for this company, so Orders holds one item per source order with the
                // same Number.
                NiumenLogisticsOrderLDO order = o.ConverterToNiumenLDO(company, AccountHelper.GetPostArea(o.Receiver.Postcode, company));
                lst.Add(order);
            }
            this.Orders = new ObservableCollection<NiumenLogisticsOrderLDO>(lst);

            // The channel fetch is deferred until the window has loaded, so its callback can show
            // dialogs and close the window.
            createOrder.Loaded += owner_Loaded;
        }

        /// <summary>
        /// Builds a fresh order object from the source order with this Number, so edits made to the
        /// displayed copy are dropped; Orders itself is not changed here.
        /// </summary>
        public NiumenLogisticsOrderLDO Reset(string number)
        {
            LogisticsOrder2 o = Source.FirstOrDefault(p => p.Number == number);
            return o.ConverterToNiumenLDO(this.Company, AccountHelper.GetPostArea(o.Receiver.Postcode, this.Company));
        }

        void owner_Loaded(object sender, RoutedEventArgs e)
        {

            // GetLogisticsWays runs on a worker thread, and GetLogisticsWayCallback receives
            // either its list or the exception it raised.
            ThreadProxy.Execute<List<LogisticsChannelLDO>>(GetLogisticsWays, GetLogisticsWayCallback, null);

        }

        private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                if (obj.Error is UnlicensedException)
                {
                    // If the user accepts and the account dialog returns true, the fetch restarts
                    // with this same callback, so the loop repeats until the credentials work or
                    // the user backs out.
                    if (MessageBoxHelper.Confirm("你输入的账号或密钥不正确，是否重新输入？"))
                    {
                        AccountView account = new AccountView(Company);
                        if (account.ShowDialog() == true)
                        {
                            ThreadProxy.Execute<List<LogisticsChannelLDO>>(GetLogisticsWays, GetLogisticsWayCallback, null);
                            return;
                        }
                        else if (_owner.IsOpen())
                        {
                            _owner.DialogResult = false;
                            return;
                        }
                    }
                    else if (_owner.IsOpen())
                    {
                        _owner.DialogResult = false;
                        return;
                    }
                }
                else
                {
                    MessageBoxHelper.ShowDialogMessage(obj.Error.Message, null);
                    if (_owner.IsOpen())
                    {
                        _owner.DialogResult = false;
                        return;
                    }
                }
            }
            else
            {
                List<LogisticsChannelLDO> ways = obj.Result as List<LogisticsChannelLDO>;
                // An empty list also comes back when login validation fails in GetLogisticsWays,
                // so that case closes the window without a message.
                if (ways == null || ways.Count < 1)
                {
                    _owner.DialogResult = false;
                    return;
                }
                this.Channels = new ReadOnlyCollection<LogisticsChannelLDO>(ways);
                MappingWays();
            }
        }

        /// <summary>
        /// Builds a map from old shipping way to new channel name. The distinct old ways of all
        /// source orders and every channel name are passed to LogisticsHelper.Mapping. For example,
        /// if three orders used old way "A" and the map gives "A" → "X", all three get the channel
        /// named "X".
        /// </summary>
        internal void MappingWays()
        {

            string[] oldwaylst = this.Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray();
            string[] newwaylst = this.Channels.Select(c => c.Name).ToArray();
            LogisticsHelper helper = new LogisticsHelper();
            var result = helper.Mapping(this.ShopType, this.Company, oldwaylst, newwaylst, true);
            if (result != null)
            {
                foreach (var order in this.Orders)
                {
                    // Each displayed order is matched to its source by Number, and its old way is
                    // looked up in the map to find the channel by name. The map has to contain
                    // every old way and map it to an existing channel name, or the indexer or
                    // First throws.
                    order.LogisticsWay = this.Channels.First(t => t.Name == result[this.Source.First(tt => tt.Number == order.Number).OldLogistics.ShippingWay]);
                }
            }
        }


        /// <summary>
        /// Runs on the worker thread. The finally block clears the wait state whether the call
        /// returns or throws.
        /// </summary>
        private List<LogisticsChannelLDO> GetLogisticsWays()
        {
            IsWaiting = true;
            WaitMessage = Lang.LoadingShippingWays;
            try
            {

                if (AccountHelper.ValidationLogin(Company))
                {
                    return _logisticsApi.GetChannels(AccountHelper.GetAccountLDO(Company)).ToList();
                }
                // When login validation fails, an empty list is returned instead of an exception,
                // and the callback treats that as a failure.
                return new List<LogisticsChannelLDO>();
            }
            catch (Exception ex)
            {
                // Only the message is carried into the callback's error; the inner exception and
                // its stack are not kept.
                throw new Exception(ex.Message);
            }
            finally
            {
                IsWaiting = false;
                WaitMessage = string.Empty;
            }
        }

        public ObservableCollection<NiumenLogisticsOrderLDO> Orders { get; private set; }

        private IList<Country2> _countrys;
        /// <summary>
        /// Reads Country2Collection.Current on first access and returns that cached list
        /// afterwards.
        /// </summary>
        public IList<Country2> Countrys
        {
            get
            {
                if (_countrys == null)
                {
                    _countrys = Country2Collection.Current;
                }
                return _countrys;
            }
        }

        /// <summary>
        /// Handlers are held in this delegate field, which the add and remove accessors combine and
        /// remove explicitly.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged = (PropertyChangedEventHandler)System.Delegate.Combine(_propertyChanged, value); }
            remove { _propertyChanged = (PropertyChangedEventHandler)System.Delegate.Remove(_propertyChanged, value); }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private bool _isWaiting;
        public bool IsWaiting
        {
            get
            {
                return _isWaiting;
            }
            set
            {
                if (_isWaiting != value)
                {
                    _isWaiting = value;
                    OnPropertyChanged("IsWaiting");
                }
            }
        }

        private string _waitMessage;
        public string WaitMessage
        {
            get { return _waitMessage; }
            set
            {
                if (_waitMessage != value)
                {
                    _waitMessage = value;
                    OnPropertyChanged("WaitMessage"); ;
                }
            }
        }

        /// <summary>
        /// Submits one order. Any exception from submit is stored in the order's ErrorMessage and
        /// the result is false. The wait state is cleared in both cases because the catch handles
        /// every exception.
        /// </summary>
        public Boolean Submit(NiumenLogisticsOrderLDO order)
        {
            bool suc = false;
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            try
            {
                suc = submit(order);
            }
            catch (Exception ex)
            {
                order.ErrorMessage = ex.Message;
            }
            IsWaiting = false;
            WaitMessage = string.Empty;
            return suc;
        }

        private bool submit(NiumenLogisticsOrderLDO order)
        {

            // The API is not called, and the result is false, if the order still reports a
            // validation error or the login is invalid.
            if (string.IsNullOrWhiteSpace(order.Error) && AccountHelper.ValidationLogin(Company))
            {

                // The extra checks apply only when both the company and the channel's Value are
                // 俄罗斯专线.
                if (Company == LogisticsCompany.俄罗斯专线 && order.LogisticsWay.Value == "俄罗斯专线")
                {
                    if (order.CountryCode != "RU")
                    {
                        throw new Exception("物流提交错误,该渠道只能提交到俄罗斯国家");
                    }

                    bool unExits = true;
                    // The spreadsheet is read from the folder of the executing assembly. If it is
                    // missing, unExits stays true and the order is refused.
                    string excelpath = GetPostAreaExcel();
                    if (File.Exists(excelpath))
                    {
                        using (System.IO.FileStream readstream = new System.IO.FileStream(excelpath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                        {
                            HSSFWorkbook hssfworkbook = new HSSFWorkbook(readstream);
                            ISheet fileSheet = hssfworkbook.GetSheetAt(0);
                            // Row 0 is skipped. Each later row's first cell is compared as text
                            // with the order's postcode, and the first match ends the search.
                            for (int i = 1; i <=fileSheet.LastRowNum; i++)
                            {
                                IRow row = fileSheet.GetRow(i);
                                try
                                {
                                    if (row.GetCell(0).ToString() == order.Postcode)
                                    {
                                        unExits = false;
                                        break;
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                    if (unExits)
                    {
                        throw new Exception("收件人邮编地区较偏远,物流公司不支持提交该地区,如有疑问请咨询【示例货运】");
                    }
                }
                var state = string.Empty;//商品链接是否发送
                // The flag text comes from a file. When the file is absent it defaults to "True".
                // Any other value, including "true" because the comparison is case-sensitive,
                // blanks the image and product links of every item before sending.
                if (File.Exists(ProductExtensionMethod.path))
                {
                    state = ProductExtensionMethod.GetReadLine();
                }
                else
                {
                    state = "True";
                }
                if (state != "True")
                {
                    foreach (var item in order.ProductList)
                    {
                        item.ImageUri = "";
                        item.ProductUri = "";
                    }
                }
                var suc = _logisticsApi.SubmitOrder(AccountHelper.GetAccountLDO(Company), order);
                // Records the result on the source order: the tracking number, the channel name,
                // the declared value and weight totals, and PostAccountId. For items with value 5
                // × quantity 3 and 2 × 1, the declared value is 17.
                this.Source.First(t => t.Number == order.Number).NewLogistics = new LogisticsResult2(suc.TrackNo, order.LogisticsWay.Name, (double)order.ProductList.Sum(t => t.DeclareValue * t.Quantity), (double)order.ProductList.Sum(t => t.DeclareWeight * t.Quantity), suc.PostAccountId);
                order.IsSubmited = true;
                order.ErrorMessage = string.Empty;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Overwritten by every GetPostAreaExcel call.
        /// </summary>
        private static string dir = string.Empty;
        public static string GetPostAreaExcel()
        {
            dir = GetDirectoryName();
            return Path.Combine(dir, "QShi_Postcode.xls");
        }
        private static string GetDirectoryName()
        {
            return (Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
        }

        /// <summary>
        /// Each order is submitted on its own. A failure is written to that order's ErrorMessage
        /// and the loop continues. The result is true if at least one order was submitted.
        /// </summary>
        internal bool Submit(NiumenLogisticsOrderLDO[] datas)
        {
            bool suc = false;
            IsWaiting = true;
            WaitMessage = Lang.SubmittingOrder;
            foreach (NiumenLogisticsOrderLDO order in datas)
            {
                try
                {
                    if (submit(order))
                    {
                        suc = true;
                    }
                }
                catch (Exception ex)
                {
                    order.ErrorMessage = ex.Message;
                }
            }
            IsWaiting = false;
            return suc;
        }
    }
}
