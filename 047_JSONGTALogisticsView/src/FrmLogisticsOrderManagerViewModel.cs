/*
 * Sorts incoming orders into groups by logistics rule and drives a window that shows one group at
 * a time and submits its orders. The constructor creates the collections. Initialize runs
 * FilterLogisticsOrder on a thread-pool thread, then uses the dispatcher to build one header, one
 * items view model and one list of order view models per rule. Choosing a header selects the items
 * view model with the same rule, and that sets LogisticsRule, which is the key the submit, clear
 * and remove paths use to find their list in _logisticsOrderViewModelDictionary. The header's
 * total and finished counts are changed on submit, return, removal and clearing, and results go
 * out through NotifySubmited.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;

namespace JSON.GTA.Logistics.View
{
    /// <summary>
    /// "淘宝物流订单提交"弹出窗口的ViewModel
    /// </summary>
    public class FrmLogisticsOrderManagerViewModel : ViewModelBase
    {
        /// <summary>
        /// Dispatcher of the UI thread. Initialize uses it to run the building of headers and bound
        /// collections on that thread, because the callback runs on a thread-pool thread.
        /// </summary>
        Dispatcher _dispatcher = null;

        /// <summary>
        /// 实体类型
        /// </summary>
        private ShopType _shopType;

        // 物流规则
        public LogisticsRule LogisticsRule { get; private set; }

        /// <summary>
        /// 物流地址信息类型
        /// </summary>
        LogisticsAddressType _logisticsAddressType;

        /// <summary>
        /// 物流规则 与 物流订单 的关系
        /// </summary>
        private Dictionary<LogisticsRule, List<LogisticsOrderViewModel>> _logisticsOrderViewModelDictionary;

        /// <summary>
        /// Backing field for the selected header; its LogisticsRule decides which items view model
        /// is shown.
        /// </summary>
        SubmitLogisticsOrdersHeader _currentLogisticsOrdersHeader;
        /// <summary>
        /// 当前物流订单头
        /// </summary>
        public SubmitLogisticsOrdersHeader CurrentLogisticsOrdersHeader
        {
            get
            {
                return _currentLogisticsOrdersHeader;
            }
            set
            {
                // Compares references, so choosing the same header object again does not repeat
                // the lookup or raise a notification.
                if (!ReferenceEquals(_currentLogisticsOrdersHeader, value))
                {
                    _currentLogisticsOrdersHeader = value;
                    OnPropertyChanged("CurrentLogisticsOrdersHeader");

                    // The busy flag is raised first. The lookup then runs on a thread-pool thread
                    // through the delegate's BeginInvoke, and the completion callback lowers the
                    // flag again.
                    IsWaitting = true;
                    Action logisticsOrderItemWork = delegate()
                    {
                        // Takes the first items view model whose rule equals the header's rule,
                        // compared with ==. Assigning it runs that property's setter, which also
                        // updates LogisticsRule, CurrentCompany and CurrentLogisticsWay.
                        LogisticsOrderItemsViewModel = LogisticsOrderItemsViewModels.FirstOrDefault(p => p.LogisticsRule == _currentLogisticsOrdersHeader.LogisticsRule);
                    };
                    // The completion callback only clears IsWaitting. It does not call EndInvoke,
                    // so it never reads the outcome of the lookup.
                    logisticsOrderItemWork.BeginInvoke(delegate(IAsyncResult result)
                    {
                        IsWaitting = false;
                    }
                    ,null);
                }
            }
        }

        private bool _isWaitting;

        /// <summary>
        /// 是否等待更新
        /// </summary>
        public bool IsWaitting
        {
            get
            {
                return _isWaitting;
            }
            set
            {
                // Change notification is raised only when the value really changes, so setting the
                // flag to the value it already has does nothing.
                if (_isWaitting != value)
                {
                    _isWaitting = value;
                    OnPropertyChanged("IsWaitting");
                }
            }
        }

        private string _progressMessage;

        /// <summary>
        /// 提示信息
        /// </summary>
        public string ProgressMessage
        {
            get
            {
                return _progressMessage;
            }
            set
            {
                // Initialize sets this to an empty string once loading ends.
                if (_progressMessage != value)
                {
                    _progressMessage = value;
                    OnPropertyChanged("ProgressMessage");
                }
            }
        }

        private string _currentCompany;

        /// <summary>
        /// 当前物流公司
        /// </summary>
        public string CurrentCompany
        {
            get
            {
                return _currentCompany;
            }
            set
            {
                // Display text for the current group, filled from the rule by the
                // LogisticsOrderItemsViewModel setter.
                if (_currentCompany != value)
                {
                    _currentCompany = value;
                    OnPropertyChanged("CurrentCompany");
                }
            }
        }

        private string _currentLogisticsWay;

        /// <summary>
        /// 当前物流方式
        /// </summary>
        public string CurrentLogisticsWay
        {
            get
            {
                return _currentLogisticsWay;
            }
            set
            {
                // Display text of the current rule's LogisticsWayName, filled by the
                // LogisticsOrderItemsViewModel setter.
                if (_currentLogisticsWay != value)
                {
                    _currentLogisticsWay = value;
                    OnPropertyChanged("CurrentLogisticsWay");
                }
            }
        }

        LogisticsOrderItemsViewModel _logisticsOrderItemsViewModel;
        /// <summary>
        /// 当前物流订单列表模型，用于显示在DataGrid控件中
        /// </summary>
        public LogisticsOrderItemsViewModel LogisticsOrderItemsViewModel
        {
            get
            {
                return _logisticsOrderItemsViewModel;
            }
            set
            {
                // Compares references. The order inside matters: LogisticsRule is updated before
                // the notification, so a listener that reacts to it already sees the matching
                // rule, company and way.
                if (!ReferenceEquals(_logisticsOrderItemsViewModel, value))
                {
                    _logisticsOrderItemsViewModel = value;
                    LogisticsRule = _logisticsOrderItemsViewModel.LogisticsRule;
                    // The rule stores its company as a number. It is cast to the LogisticsCompany
                    // enum to get the display name.
                    CurrentCompany = ((LogisticsCompany)_logisticsOrderItemsViewModel.LogisticsRule.LogisticsCompany).GetDisplayName();
                    CurrentLogisticsWay = _logisticsOrderItemsViewModel.LogisticsRule.LogisticsWayName;
                    OnPropertyChanged("LogisticsOrderItemsViewModel");
                }
            }
        }

        private bool _canSubmit;
        /// <summary>
        /// 一键提交按钮是否可用
        /// </summary>
        public bool CanSubmit
        {
            get
            {
                return _canSubmit;
            }
            set
            {
                // Raises a notification only on a real change. The doc comment ties this to the
                // enabled state of the one-click submit button.
                if (_canSubmit != value)
                {
                    _canSubmit = value;
                    OnPropertyChanged("CanSubmit");
                }
            }
        }

        /// <summary>
        /// 通知订单已提交
        /// </summary>
        public event Action<LogisticsSubmitReslut> NotifySubmited;

        private SubmitParameterBase _submitParameters;
        public SubmitParameterBase SubmitParameters
        {
            get
            {
                return _submitParameters;
            }
            set
            {
                if (!ReferenceEquals(_submitParameters, value))
                {
                    // Read at submit time and copied onto each submitted order. It replaces the
                    // parameters that FilterLogisticsOrder attached to those orders.
                    _submitParameters = value;
                    OnPropertyChanged("SubmitParameters");
                }
            }
        }

        private ICommand _submitSelectedLogisticsOrderCommand;
        /// <summary>
        /// 已选择物流单提交命令
        /// </summary>
        public ICommand SubmitSelectedLogisticsOrderCommand
        {
            get
            {
                // Created lazily on the first get. Every later get returns the same
                // DelegateCommand instance, so bindings all share one command.
                return _submitSelectedLogisticsOrderCommand ?? (_submitSelectedLogisticsOrderCommand = new DelegateCommand()
                {
                    ExecuteCommand = new Action<object>(X =>
                    {
                        try
                        {
                            List<LogisticsOrderViewModel> logisticsOrders = new List<LogisticsOrderViewModel>();
                            // TryGetValue always overwrites the out variable. The list created on
                            // the line above is replaced by the stored list for the current rule,
                            // or by null when that rule has no entry.
                            _logisticsOrderViewModelDictionary.TryGetValue(LogisticsRule, out logisticsOrders);
                            List<LogisticsOrderViewModel> selectedLogisticsOrders = logisticsOrders.Where(p => p.IsSelected).ToList();

                            // With nothing selected, a message is shown and no order is touched.
                            if (selectedLogisticsOrders.Count == 0)
                            {
                                MessageBoxHelper.ShowMessage("请选择一个要提交的物流订单！");
                                return;
                            }

                            // Each selected order gets the window's current parameters, sender and
                            // pickup, so what is sent matches what the window shows at the moment
                            // of submitting.
                            foreach(var order in selectedLogisticsOrders)
                            {
                                order.LogisticsOrder.SubmitParameters = SubmitParameters;
                                order.LogisticsOrder.Sender = Sender;
                                order.LogisticsOrder.Pickup = Pickup;
                            }

                            // The submission itself is handed to the current items view model,
                            // which receives the same selection, rule and values.
                            LogisticsOrderItemsViewModel.SubmitSelectedLogisticsOrder(selectedLogisticsOrders, LogisticsRule, SubmitParameters,Sender,Pickup);
                        }
                        catch (Exception ex)
                        {
                            // Any exception along this path is shown as its full text in a dialog,
                            // and the command then ends.
                            MessageBoxHelper.ShowDialogMessage(ex.ToString());
                        }
                    }
                    )
                });
            }
        }

        private bool _selectedAll;
        /// <summary>
        /// 全选/全不选
        /// </summary>
        public bool SelectedAll
        {
            get
            {
                return _selectedAll;
            }
            set
            {
                if (_selectedAll != value)
                {
                    _selectedAll = value;
                    OnPropertyChanged("SelectedAll");
                    // The select-all state is forwarded to the current items view model only when
                    // it changes. Switching groups does not re-apply it.
                    LogisticsOrderItemsViewModel.IsSelectAll = value;
                }
            }
        }

        private ICommand _removeSubmitedLogisticsOrdersCommand;
        /// <summary>
        /// 清除成功执行的物流订单
        /// </summary>
        public ICommand RemoveSubmitedLogisticsOrdersCommand
        {
            get
            {
                return _removeSubmitedLogisticsOrdersCommand ?? (_removeSubmitedLogisticsOrdersCommand = new DelegateCommand()
                {
                    ExecuteCommand = new Action<object>(X =>
                    {
                        try
                        {
                            List<LogisticsOrderViewModel> logisticsOrders = new List<LogisticsOrderViewModel>();
                            // Looks up the order list stored for the current rule. The clear below
                            // removes orders from this same stored list.
                            _logisticsOrderViewModelDictionary.TryGetValue(LogisticsRule,out logisticsOrders);

                            // The filter keeps the orders whose IsSubmited flag is set. The
                            // counts below are taken from this list.
                            List<LogisticsOrderViewModel> submittedLogisticsOrders = logisticsOrders.Where(p => p.IsSubmited).ToList();

                            // When nothing has been submitted, the method returns before any list
                            // or count is changed.
                            if (submittedLogisticsOrders.Count == 0)
                            {
                                return;
                            }
                            // First removes the orders from the displayed items view model, then
                            // from the stored list, so that later lookups by rule no longer return
                            // them.
                            LogisticsOrderItemsViewModel.RemoveSubmitedLogisticsOrder(submittedLogisticsOrders);
                            submittedLogisticsOrders.ForEach(p =>
                            {
                                if (p.IsSubmited)
                                {
                                    logisticsOrders.Remove(p);
                                }
                            });
                            // Both counts drop by the number cleared. For example, Total 10 and
                            // Finished 4 with 3 submitted orders cleared become Total 7 and
                            // Finished 1.
                            CurrentLogisticsOrdersHeader.TotalCount = CurrentLogisticsOrdersHeader.TotalCount - submittedLogisticsOrders.Count;
                            CurrentLogisticsOrdersHeader.FinishedCount = CurrentLogisticsOrdersHeader.FinishedCount - submittedLogisticsOrders.Count;
                        }
                        catch (Exception ex)
                        {
                            MessageBoxHelper.ShowDialogMessage(ex.ToString());
                        }
                    }
                    )
                });
            }
        }

        private string _parmBtnName;

        /// <summary>
        /// 参数按钮显示的名称
        /// </summary>
        public string ParmBtnName
        {
            get
            {
                return _parmBtnName;
            }
            set
            {
                // Button caption. It is set only through IsShowParmView.
                if (_parmBtnName != value)
                {
                    _parmBtnName = value;
                    OnPropertyChanged("ParmBtnName");
                }
            }
        }

        private ICommand _showParmViewCommand;
        /// <summary>
        /// 显示拉取订单参数界面
        /// </summary>
        public ICommand ShowParmViewCommand
        {
            get
            {
                return _showParmViewCommand ?? (_showParmViewCommand = new DelegateCommand()
                {
                    ExecuteCommand = new Action<object>(X =>
                    {
                        // Flips the visibility of the parameter panel each time the command runs.
                        if (IsShowParmView)
                        {
                            IsShowParmView = false;
                        }
                        else
                        {
                            IsShowParmView = true;
                        }
                    }
                    )
                });
            }
        }

        private bool _isShowParmView;
        /// <summary>
        /// 是否显示参数界面
        /// </summary>
        public bool IsShowParmView
        {
            get {
                return _isShowParmView;
            }
            set
            {
                // There is no change check here, so every assignment raises a notification and
                // rewrites the button caption to match the new state.
                _isShowParmView = value;
                OnPropertyChanged("IsShowParmView");
                if (IsShowParmView)
                {
                    ParmBtnName = "隐藏参数";
                }
                else
                {
                    ParmBtnName = "显示参数";
                }
            }
        }

        private LogisticsAddress _sender;

        /// <summary>
        /// 发件人
        /// </summary>
        public LogisticsAddress Sender
        {
            get
            {
                return _sender;
            }
            set
            {
                // Compared by reference. This is copied onto orders when they are submitted, not
                // when it is chosen.
                if(!ReferenceEquals(_sender,value))
                {
                    _sender = value;
                    OnPropertyChanged("Sender");
                }
            }
        }

        private LogisticsAddress _pickup;

        /// <summary>
        /// 取件人
        /// </summary>
        public LogisticsAddress Pickup
        {
            get
            {
                return _pickup;
            }
            set
            {
                // Compared by reference. Like Sender, it is applied to orders only at submit time.
                if(!ReferenceEquals(_pickup,value))
                {
                    _pickup = value;
                    OnPropertyChanged("Pickup");
                }
            }
        }

        private bool _hasSender;

        /// <summary>
        /// 显示预设后会通知UI有无Sender
        /// </summary>
        public bool HasSender
        {
            get
            {
                return _hasSender;
            }
            set
            {
                // There is no equality check, so every assignment notifies the UI, even when the
                // value is the same.
                _hasSender = value;
                OnPropertyChanged("HasSender");
            }
        }

        private bool _hasPickUp;

        /// <summary>
        /// 显示预设后会通知UI有无PickUp
        /// </summary>
        public bool HasPickUp
        {
            get
            {
                return _hasPickUp;
            }
            set
            {
                // Set by FrmLogisticsOrderManagerViewModel_NotifyIsPickupChanged. Every assignment
                // raises a notification.
                _hasPickUp = value;
                OnPropertyChanged("HasPickUp");
            }
        }

        private ICommand _addSenderCommand;

        // 添加发件人
        public ICommand AddSenderCommand
        {
            get
            {
                // Always executable. It opens the address dialog in AddAddress, which picks sender
                // or pickup mode from _logisticsAddressType rather than from the command that was
                // used.
                return _addSenderCommand ?? (_addSenderCommand = new DelegateCommand
                {
                    CanExecuteCommand = x => true,
                    ExecuteCommand = x =>
                    {
                        AddAddress();
                    }
                });
            }
        }

        private ICommand _editSenderCommand;

        // 编辑发件人
        public ICommand EditSenderCommand
        {
            get
            {
                // Always executable. The command parameter must be a LogisticsAddress; null or any
                // other type is ignored.
                return _editSenderCommand ?? (_editSenderCommand = new DelegateCommand
                {
                    CanExecuteCommand = x=>true,
                    ExecuteCommand = x =>
                    {
                        LogisticsAddress la = x as LogisticsAddress;
                        if (la != null)
                        {
                            EditAddress(la);
                        }
                    }
                });
            }
        }

        private ICommand _deleteSenderCommand;

        // 删除发件人
        public ICommand DeleteSenderCommand
        {
            get
            {
                // It has no CanExecute delegate. Deletion asks for confirmation first, then
                // deletes by SeqId through the API and reloads the list for _logisticsAddressType.
                return _deleteSenderCommand ?? (_deleteSenderCommand = new DelegateCommand
                {
                    ExecuteCommand = x =>
                    {
                        try
                        {
                            var la = x as LogisticsAddress;
                            if (la != null)
                            {
                                // The address is deleted only when the user answers yes. Declining
                                // leaves both the server and the list unchanged.
                                if (MessageBoxHelper.ConfirmYesNo("提示", "确定删除：" + la.Name + " ?"))
                                {
                                    ApiClient.GetLogisticsClient().DeleteAddress(la.SeqId);
                                    UpdateAddressList(_logisticsAddressType);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBoxHelper.ShowDialogMessage(ex.ToString());
                        }
                    }
                });
            }
        }

        private ICommand _addPickupCommand;

        // 添加取件人
        public ICommand AddPickupCommand
        {
            get
            {
                // Runs the same AddAddress as AddSenderCommand, so both commands open the same
                // dialog mode.
                return _addPickupCommand ?? (_addPickupCommand = new DelegateCommand
                {
                    CanExecuteCommand = x => true,
                    ExecuteCommand = x =>
                    {
                        AddAddress();
                    }
                });
            }
        }

        private ICommand _editPickupCommand;

        // 编辑取件人
        public ICommand EditPickupCommand
        {
            get
            {
                // Works like EditSenderCommand: a parameter that is not a LogisticsAddress is
                // ignored.
                return _editPickupCommand ?? (_editPickupCommand = new DelegateCommand
                {
                    CanExecuteCommand = x => true,
                    ExecuteCommand = x =>
                    {
                        LogisticsAddress la = x as LogisticsAddress;
                        if (la != null)
                        {
                            EditAddress(la);
                        }
                    }
                });
            }
        }

        private ICommand _deletePickupCommand;

        // 删除取件人
        public ICommand DeletePickupCommand
        {
            get
            {
                // Follows the same steps as DeleteSenderCommand: confirm, delete by SeqId, then
                // reload the list of the current address type.
                return _deletePickupCommand ?? (_deletePickupCommand = new DelegateCommand
                {
                    ExecuteCommand = x =>
                    {
                        try
                        {
                            var la = x as LogisticsAddress;
                            if (la != null)
                            {
                                if (MessageBoxHelper.ConfirmYesNo("提示", "确定删除：" + la.Name + " ?"))
                                {
                                    ApiClient.GetLogisticsClient().DeleteAddress(la.SeqId);
                                    UpdateAddressList(_logisticsAddressType);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBoxHelper.ShowDialogMessage(ex.ToString());
                        }
                    }
                });
            }
        }

        /// <summary>
        /// 订单集合模型列表
        /// </summary>
        public ObservableCollection<LogisticsOrderItemsViewModel> LogisticsOrderItemsViewModels { get; private set; }

        // 物流地址列表
        public ObservableCollection<LogisticsAddress> AddressList { get; private set; }

        /// <summary>
        /// 物流方式列表
        /// </summary>
        public ObservableCollection<string> LogisticsWays { get; private set; }

        /// <summary>
        /// 物流订单集合 用于筛选
        /// </summary>
 	    public ObservableCollection<LogisticsOrderViewModel> LogisticsOrders { get; private set; }

        /// <summary>
        /// 物流订单头集合
        /// </summary>
        public ObservableCollection<SubmitLogisticsOrdersHeader> LogisticsOrdersHeaders { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="logisticsRules"></param>
        /// <param name="logisticsOrders"></param>
        public FrmLogisticsOrderManagerViewModel(List<LogisticsRule> logisticsRules,List<LogisticsOrder2> logisticsOrders, ShopType shopType,Dispatcher dispatcher, Action<bool> close)
        {
            // The collections are created before Initialize runs, because its callback adds into
            // them later.
            _dispatcher = dispatcher;
            _shopType = shopType;

            // 发件/取件的地址信息
            AddressList = new ObservableCollection<LogisticsAddress>();

            LogisticsOrdersHeaders = new ObservableCollection<SubmitLogisticsOrdersHeader>();

            _logisticsOrderViewModelDictionary = new Dictionary<LogisticsRule, List<LogisticsOrderViewModel>>();

            LogisticsOrderItemsViewModels = new ObservableCollection<LogisticsOrderItemsViewModel>();

            // Returns at once. Headers and order lists appear later, once the background filter
            // has finished.
            Initialize(logisticsRules,logisticsOrders,shopType,dispatcher,close);
        }

        private void Initialize(List<LogisticsRule> logisticsRules, List<LogisticsOrder2> logisticsOrders, ShopType shopType, Dispatcher dispatcher, Action<bool> close)
        {
             // The busy flag stays raised until the callback has built the groups or reported an
             // error.
             IsWaitting = true;
            // Wraps FilterLogisticsOrder so it can run through the delegate's BeginInvoke.
            Func<Dictionary<LogisticsRule, List<LogisticsOrder>>> async = () => 
            {
                return FilterLogisticsOrder(logisticsRules, logisticsOrders);
            };
            // FilterLogisticsOrder runs on a thread-pool thread through the delegate's
            // BeginInvoke. EndInvoke in the callback returns its dictionary, or rethrows any
            // exception it raised; that error is shown and the waiting state cleared.
            async.BeginInvoke((result) =>
            {
                Dictionary<LogisticsRule, List<LogisticsOrder>> logisticsOrderDictionary;
                try
                {
                    logisticsOrderDictionary = async.EndInvoke(result);
                }
                catch (Exception ex)
                {
                    // When filtering fails, the busy flag is cleared and the error is shown. No
                    // header or group is built.
                    IsWaitting = false;
                    MessageBoxHelper.ShowDialogMessage(ex.ToString());
                    return;
                }
                // The callback runs on a thread-pool thread, so CheckAccess is normally false.
                // Invoke then runs the building synchronously on the UI thread, where the bound
                // ObservableCollections must be changed.
                if (!_dispatcher.CheckAccess())
                {
                    _dispatcher.Invoke(new Action(delegate()
                    {
                        // 根据签收规则设置进度
                        foreach (LogisticsRule logisticsRule in logisticsOrderDictionary.Keys)
                        {
                            SubmitLogisticsOrdersHeader logisticsOrder = new SubmitLogisticsOrdersHeader(logisticsRule, logisticsOrderDictionary[logisticsRule].Count);
                            // A rule with a blank title, such as the default rule that
                            // FilterLogisticsOrder makes for unmatched orders, gets the fixed
                            // title. LogisticsOrderItemsViewModel_NotifySubmit tests for this
                            // title to refuse submission.
                            if (string.IsNullOrWhiteSpace(logisticsRule.Title))
                            {
                                logisticsOrder.RuleName = "未分配的订单";
                                logisticsRule.Title = "未分配的订单";
                            }
                            else
                            {
                                logisticsOrder.RuleName = logisticsRule.Title;
                            }

                            // The counts are set explicitly: nothing is finished yet, and the
                            // total is the number of orders grouped under this rule.
                            logisticsOrder.FinishedCount = 0;
                            logisticsOrder.TotalCount = logisticsOrderDictionary[logisticsRule].Count;
                            LogisticsOrdersHeaders.Add(logisticsOrder);

                            // Wraps every grouped order in a LogisticsOrderViewModel. This list is
                            // handed to the items view model and also kept in the dictionary under
                            // the rule.
                            List<LogisticsOrderViewModel> logisticsOrderViewModels = new List<LogisticsOrderViewModel>();
                            foreach (var p in logisticsOrderDictionary[logisticsRule])
                            {
                                LogisticsOrderViewModel logisticsOrderViewModelItem = new LogisticsOrderViewModel(p);
                                logisticsOrderViewModels.Add(logisticsOrderViewModelItem);
                            }

                            // The header passed in is the one added just above for this rule,
                            // found by comparing its rule.
                            LogisticsOrderItemsViewModel logisticsOrderViewModel = new LogisticsOrderItemsViewModel(logisticsRule,
                                LogisticsOrdersHeaders.FirstOrDefault(p => p.LogisticsRule == logisticsRule), logisticsOrderViewModels,
                                shopType,dispatcher);

                            LogisticsOrderItemsViewModels.Add(logisticsOrderViewModel);
                            // Dictionary.Add throws on a duplicate key. The keys come from another
                            // dictionary's keys, so each rule appears once.
                            _logisticsOrderViewModelDictionary.Add(logisticsRule, logisticsOrderViewModels);

                            // This runs inside the loop. The first pass selects the first header,
                            // and later passes assign that same object, which the setter's
                            // reference check ignores. With three rules, the lookup runs only
                            // once.
                            if (LogisticsOrdersHeaders.Count > 0)
                            {
                                CurrentLogisticsOrdersHeader = LogisticsOrdersHeaders.First();
                            }
                        }
                    }));
                }
                // This runs after the synchronous Invoke has returned, so the groups are fully
                // built before the busy flag is cleared.
                IsWaitting = false;
                ProgressMessage = string.Empty;
            }
            ,null);
        }

        /// <summary>
        /// 物流订单筛选
        /// </summary>
        /// <param name="logisticsOrders"></param>
        /// <param name="logisticsRules"></param>
        /// <returns></returns>
        private Dictionary<LogisticsRule, List<LogisticsOrder>> FilterLogisticsOrder(List<LogisticsRule> logisticsRules, List<LogisticsOrder2> logisticsOrders)
        {
            // Tests every order against every rule's filter using the order's Source. A match
            // yields a new LogisticsOrder bound to that rule's company, so an order matching two
            // rules appears in both groups. For example, with rules R1 and R2, order A matching
            // both, B matching R2 and C matching none, the result is R1:[A], R2:[A,B] and
            // default:[C].
            Dictionary<LogisticsRule, List<LogisticsOrder>> logisticsOrderDictionary = new Dictionary<LogisticsRule, List<LogisticsOrder>>();
            // A fresh default rule is made on each call. All orders that match no rule are
            // collected under it.
            LogisticsRule logisticsRuleDefault = new LogisticsRule();
            List<LogisticsOrder> logisticsOrderDefault = new List<LogisticsOrder>();
            int nums = logisticsOrders.Count;
            int num = 0;

            foreach (var logisticsOrder in logisticsOrders)
            {
                bool shouldAdd = false;
                for (int index = 0; index < logisticsRules.Count; index++)
                {
                    // The order's Source is what the rule filter judges. Every rule is checked,
                    // and the loop does not stop at the first match.
                    if (logisticsRules[index].LogisticsRuleFilter.Filter(logisticsOrder.Source))
                    {
                        shouldAdd = true;
                        var newLogisticsOrder = new LogisticsOrder(logisticsOrder, (LogisticsCompany)logisticsRules[index].LogisticsCompany);
                        // Adds to the rule's existing list when the rule is already a key, and
                        // otherwise starts a new list under it.
                        if (logisticsOrderDictionary.Keys.Contains(logisticsRules[index]))
                        {
                            List<LogisticsOrder> logisticsOrder3s;
                            logisticsOrderDictionary.TryGetValue(logisticsRules[index], out logisticsOrder3s);
                            logisticsOrder3s.Add(newLogisticsOrder);
                        }
                        else
                        {
                            List<LogisticsOrder> logisticsOrder3s = new List<LogisticsOrder>();
                            logisticsOrder3s.Add(newLogisticsOrder);
                            logisticsOrderDictionary.Add(logisticsRules[index], logisticsOrder3s);
                        }
                    }
                }

                // 未分配的订单
                if (!shouldAdd)
                {
                   // An unmatched order is created with the UNKNOWN company.
                   LogisticsOrder newLogisticsOrder = new LogisticsOrder(logisticsOrder, LogisticsCompany.UNKNOWN);
                    // The first unmatched order stores logisticsOrderDefault under the default
                    // rule. Later unmatched orders are appended to that same list through the
                    // lookup.
                    if (logisticsOrderDictionary.Keys.Contains(logisticsRuleDefault))
                    {
                        List<LogisticsOrder> logisticsOrder3s;
                        logisticsOrderDictionary.TryGetValue(logisticsRuleDefault, out logisticsOrder3s);
                        logisticsOrder3s.Add(newLogisticsOrder);
                    }
                    else
                    {
                        logisticsOrderDefault.Add(newLogisticsOrder);
                        logisticsOrderDictionary.Add(logisticsRuleDefault, logisticsOrderDefault);
                    }
                }
                num++;
            }

            // A second pass attaches per-rule submission data once every order has been grouped.
            foreach (var key in logisticsOrderDictionary.Keys)
            {
                List<LogisticsOrder> logisticsOrder3s;
                logisticsOrderDictionary.TryGetValue(key, out logisticsOrder3s);


                // Rules whose company is UNKNOWN are skipped. For the others, one parameter object
                // is built from the rule's LogisticsSubmitParameter, and all orders of that rule
                // share that same object by reference.
                if (key.LogisticsCompany != (int)LogisticsCompany.UNKNOWN)
                {
                    // 添加参数
                    SubmitParameterBase submitParameters = LogisticsBLL.CreateInstance((LogisticsCompany)key.LogisticsCompany).CreateSubmitParameters(key.LogisticsSubmitParameter);

                    // 添加地址
                    foreach (var p in logisticsOrder3s)
                    {
                        // Each order takes its parameters, sender, pickup and way from its rule.
                        // The window's values can replace the first three at submit time.
                        p.SubmitParameters = submitParameters;
                        p.Sender = key.Sender;
                        p.Pickup = key.Pickup;
                        p.LogisticsWay = key.LogisticsWay;
                    }
                }
            }
            return logisticsOrderDictionary;
        }

        private void FrmLogisticsOrderManagerViewModel_NotifyIsPickupChanged(bool hasPickup)
        {
            // Passes the received flag straight to HasPickUp so the UI can show or hide pickup
            // data.
            HasPickUp = hasPickup;
        }

        /// <summary>
        /// 订单提交成功时的操作
        /// </summary>
        /// <param name="logisticsOrderViewModel"></param>
        private void LogisticsOrderItemsViewModel_NotifySubmit(LogisticsOrderViewModel logisticsOrderViewModel)
        {
            // The unassigned group is recognised by the fixed title that Initialize gives it. Such
            // orders are refused, and a message is shown instead.
            if (CurrentLogisticsOrdersHeader.RuleName == "未分配的订单")
            {
                MessageBoxHelper.ShowDialogMessage("未指定物流！");
                return;
            }

            // The business object is chosen by the order's company. The account and the rule come
            // from the window's current LogisticsRule.
            LogisticsBLL logisticsBLL = LogisticsBLL.CreateInstance(logisticsOrderViewModel.LogisticsOrder.Company);
            logisticsBLL.Account = this.LogisticsRule.Account;
            logisticsBLL.LogisticsRule = this.LogisticsRule;

            // The window's current parameters, sender and pickup are written over the values
            // FilterLogisticsOrder set, before the work is queued.
            logisticsOrderViewModel.LogisticsOrder.SubmitParameters = SubmitParameters;
            logisticsOrderViewModel.LogisticsOrder.Sender = Sender;
            logisticsOrderViewModel.LogisticsOrder.Pickup = Pickup;

            // Runs on a thread-pool thread and nothing waits for it. On success the order is
            // marked submitted, subscribers get the result, and the finished count of the header
            // current when the work runs goes up by one.
            Action submitAction = delegate()
            {
                LogisticsSubmitReslut logisticsSubmitReslut = null;
                try
                {
                    logisticsSubmitReslut = logisticsBLL.Sumbit(logisticsOrderViewModel.LogisticsOrder);

                    logisticsOrderViewModel.IsSubmited = true;

                    if (NotifySubmited != null)
                    {
                        NotifySubmited.Invoke(logisticsSubmitReslut);
                    }
                    CurrentLogisticsOrdersHeader.FinishedCount++;
                }
                catch (Exception ex)
                {
                    // On failure only the error message is stored on the order. IsSubmited and the
                    // counts stay unchanged.
                    logisticsOrderViewModel.ErrorMessage = ex.Message;
                }
            };
            // No completion callback is given, so any error is handled only by the try/catch
            // inside the action.
            submitAction.BeginInvoke(null, null);
        }

        private void LogisticsOrderItemsViewModel_NotifyRemoved(LogisticsOrderViewModel logisticsOrderViewModel)
        {
            // The order is removed from the displayed collection first, then from the stored list
            // of the current rule.
            LogisticsOrderItemsViewModel.LogisticsOrders.Remove(logisticsOrderViewModel);

            /// 移除已经显示的物流订单视图模型
            List<LogisticsOrderViewModel> logisticsOrders = new List<LogisticsOrderViewModel>();
            // Uses the current LogisticsRule as the key, so this handler assumes the removed order
            // belongs to the group being shown.
            _logisticsOrderViewModelDictionary.TryGetValue(LogisticsRule, out logisticsOrders);
            logisticsOrders.Remove(logisticsOrderViewModel);

            // 修改运单头统计信息
            CurrentLogisticsOrdersHeader.TotalCount--;

            // 修改当前计数
            if (logisticsOrderViewModel.IsSubmited)
            {
                // The finished count is lowered only for orders whose IsSubmited flag is set,
                // which is the same flag the clear command tests.
                CurrentLogisticsOrdersHeader.FinishedCount--;
            }
        }

        /// <summary>
        /// 订单已经处理
        /// </summary>
        /// <param name="logisticsSubmitReslut"></param>
        private void LogisticsOrderItemsViewModel_NotifyReturn(LogisticsSubmitReslut logisticsSubmitReslut)
        {
            // Forwards a result reported by the items view model to subscribers, then counts one
            // more finished order on the current header.
            if (NotifySubmited != null)
            {
                NotifySubmited.Invoke(logisticsSubmitReslut);
            }
            CurrentLogisticsOrdersHeader.FinishedCount++;
        }

        private void AddAddress()
        {
            try
            {
                // The dialog opens in pickup mode when the current address type is pickup. Only an
                // OK result (true, not false or null) reloads the list.
                if (new SenderLogisticsAddress(this._logisticsAddressType == LogisticsAddressType.PickupLogisticsAddress).ShowDialog() == true)
                {
                    UpdateAddressList(_logisticsAddressType);
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowDialogMessage(ex.ToString());
            }
        }

        private void EditAddress(LogisticsAddress addr)
        {
            try
            {
                // Opens the same dialog prefilled with the given address. The list is reloaded
                // only when the dialog returns true.
                if (new SenderLogisticsAddress(addr, this._logisticsAddressType == LogisticsAddressType.PickupLogisticsAddress).ShowDialog() == true)
                {
                    UpdateAddressList(_logisticsAddressType);
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowDialogMessage(ex.ToString());
            }
        }

        private void UpdateAddressList(LogisticsAddressType logisticsAddressType)
        {
            // The list is cleared before the API call, so it stays empty if GetAddresses throws.
            // ToList reads all results before any is added.
            AddressList.Clear();
            ApiClient.GetLogisticsClient().GetAddresses(logisticsAddressType).ToList().ForEach(p => AddressList.Add(p));
        }
    }
}
