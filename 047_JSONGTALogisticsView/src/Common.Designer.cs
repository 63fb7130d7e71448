using JSON.GTA.API.Contract;
using JSON.GTA.Controls;
using JSON.GTA.ControlLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

namespace JSON.GTA.Logistics.View
{
    #region 发货打印MVVM
    public class FrmLogisticsOrderPrintViewModel : ViewModelBase
    {
        private System.Collections.Generic.Dictionary<JSON.GTA.API.Contract.LogisticsClientAccount, System.Collections.Generic.List<JSON.GTA.Logistics.View.LogisticsOrder>> _logisticsOrderDictionary;
        private JSON.GTA.Logistics.View.LogisticsOrderGroupByAccount _logisticsOrderGroupByAccount;
        private JSON.GTA.Logistics.View.PrintLogisticsOrdersHeader _currentLogisticsOrdersHeader;

        public JSON.GTA.API.Contract.LogisticsClientAccount LogisticsClientAccount { get; private set; }

        public JSON.GTA.Logistics.View.LogisticsOrderGroupByAccount LogisticsOrderGroupByAccount
        {
            get { return _logisticsOrderGroupByAccount; }
            set
            {
                if (_logisticsOrderGroupByAccount != value)
                {
                    _logisticsOrderGroupByAccount = value;
                    this.OnPropertyChanged("LogisticsOrderGroupByAccount");
                }
            }
        }

        public JSON.GTA.Logistics.View.PrintLogisticsOrdersHeader CurrentLogisticsOrdersHeader
        {
            get { return _currentLogisticsOrdersHeader; }
            set
            {
                if (_currentLogisticsOrdersHeader != value)
                {
                    _currentLogisticsOrdersHeader = value;

                    this.LogisticsOrderGroupByAccount = LogisticsOrderGroupByAccounts.FirstOrDefault(p => p.Account == CurrentLogisticsOrdersHeader.Account);

                    this.OnPropertyChanged("CurrentLogisticsOrdersHeader");
                }
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<JSON.GTA.Logistics.View.LogisticsOrderGroupByAccount> LogisticsOrderGroupByAccounts { get; private set; }

        public System.Collections.ObjectModel.ObservableCollection<JSON.GTA.Logistics.View.PrintLogisticsOrdersHeader> LogisticsOrdersHeaders { get; private set; }

        public FrmLogisticsOrderPrintViewModel(Dictionary<LogisticsClientAccount, List<LogisticsOrder>> logisticsOrderDictionary)
        {
            this.LogisticsOrdersHeaders = new System.Collections.ObjectModel.ObservableCollection<PrintLogisticsOrdersHeader>();
            this.LogisticsOrderGroupByAccounts = new System.Collections.ObjectModel.ObservableCollection<LogisticsOrderGroupByAccount>();
            this._logisticsOrderDictionary = new Dictionary<LogisticsClientAccount, List<LogisticsOrder>>();

            foreach (var account in logisticsOrderDictionary.Keys)
            {
                var ordersHeader = new PrintLogisticsOrdersHeader(account);
                ordersHeader.NotifyCheckChanged += LogisticsOrdersHeader_NotifyCheckChanged;
                this.LogisticsOrdersHeaders.Add(ordersHeader);

                var logisticsOrders = new List<LogisticsOrder>();
                logisticsOrderDictionary.TryGetValue(account, out logisticsOrders);

                var group = new LogisticsOrderGroupByAccount(account, logisticsOrders);
                this.LogisticsOrderGroupByAccounts.Add(group);

                this._logisticsOrderDictionary.Add(account, logisticsOrders);

                if (LogisticsOrdersHeaders.Count > 0)
                {
                    this.LogisticsOrdersHeaders.First().IsSelected = true;
                }
            }
        }

        void LogisticsOrdersHeader_NotifyCheckChanged(PrintLogisticsOrdersHeader logisticsOrdersHeader)
        {
            this.CurrentLogisticsOrdersHeader = logisticsOrdersHeader;
        }
    }
    #endregion // 发货打印MVVM

    #region 物流单提交MVVM
    public class FrmLogisticsOrderSubmitViewModel : ViewModelBase
    {
        private Dictionary<JSON.GTA.API.Contract.LogisticsRule, List<LogisticsOrderViewModel>> _logisticsOrderViewModelDictionary;
        private Dispatcher _dispatcher;
        private JSON.GTA.Logistics.View.LogisticsOrderGroupByLogisticsRule _logisticsOrderGroupByLogisticsRule;
        private JSON.GTA.Logistics.View.SubmitLogisticsOrdersHeader _currentLogisticsOrdersHeader;
        private string _progressMessage;
        private bool _isWaitting;

        public JSON.GTA.API.Contract.LogisticsRule LogisticsRule { get; private set; }

        public event Action<LogisticsSubmitReslut> NotifySubmited;

        public JSON.GTA.Logistics.View.LogisticsOrderGroupByLogisticsRule LogisticsOrderGroupByLogisticsRule
        {
            get { return _logisticsOrderGroupByLogisticsRule; }
            set
            {
                if (_logisticsOrderGroupByLogisticsRule != value)
                {
                    _logisticsOrderGroupByLogisticsRule = value;
                    this.OnPropertyChanged("LogisticsOrderGroupByLogisticsRule");
                }
            }
        }

        public JSON.GTA.Logistics.View.SubmitLogisticsOrdersHeader CurrentLogisticsOrdersHeader
        {
            get { return _currentLogisticsOrdersHeader; }
            set
            {
                if (_currentLogisticsOrdersHeader != value)
                {
                    _currentLogisticsOrdersHeader = value;

                    this.LogisticsOrderGroupByLogisticsRule = LogisticsOrderGroupByLogisticsRules.FirstOrDefault(p => p.LogisticsRule == CurrentLogisticsOrdersHeader.LogisticsRule);

                    this.OnPropertyChanged("CurrentLogisticsOrdersHeader");
                }
            }
        }

        public string ProgressMessage
        {
            get { return _progressMessage; }
            set
            {
                if (_progressMessage != value)
                {
                    _progressMessage = value;
                    this.OnPropertyChanged("ProgressMessage");
                }
            }
        }

        public bool IsWaitting
        {
            get { return _isWaitting; }
            set
            {
                if (_isWaitting != value)
                {
                    _isWaitting = value;

                    this.OnPropertyChanged("IsWaitting");
                }
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<JSON.GTA.Logistics.View.LogisticsOrderGroupByLogisticsRule> LogisticsOrderGroupByLogisticsRules { get; private set; }

        public System.Collections.ObjectModel.ObservableCollection<JSON.GTA.Logistics.View.SubmitLogisticsOrdersHeader> LogisticsOrdersHeaders { get; private set; }

        public FrmLogisticsOrderSubmitViewModel(List<JSON.GTA.API.Contract.LogisticsRule> logisticsRules, List<JSON.GTA.Logistics.LogisticsOrder2> logisticsOrders, JSON.GTA.API.Contract.ShopType shopType, Dispatcher dispatcher, Action<bool> close)
        {
            this._dispatcher = dispatcher;

            this.LogisticsOrdersHeaders = new System.Collections.ObjectModel.ObservableCollection<SubmitLogisticsOrdersHeader>();
            this.LogisticsOrderGroupByLogisticsRules = new System.Collections.ObjectModel.ObservableCollection<LogisticsOrderGroupByLogisticsRule>();
            this._logisticsOrderViewModelDictionary = new Dictionary<JSON.GTA.API.Contract.LogisticsRule, List<LogisticsOrderViewModel>>();

            Initialize(logisticsRules, logisticsOrders, shopType, dispatcher, close);
        }

        void Initialize(List<JSON.GTA.API.Contract.LogisticsRule> logisticsRules, List<JSON.GTA.Logistics.LogisticsOrder2> logisticsOrders, JSON.GTA.API.Contract.ShopType shopType, Dispatcher dispatcher, Action<bool> close)
        {
            Func<Dictionary<JSON.GTA.API.Contract.LogisticsRule, List<LogisticsOrder>>> action = () =>
            {
                IsWaitting = true;

                return FilterLogisticsOrder(logisticsRules, logisticsOrders);
            };

            action.BeginInvoke((IAsyncResult result) =>
            {
                Dictionary<JSON.GTA.API.Contract.LogisticsRule, List<LogisticsOrder>> logisticsOrderDictionary;

                try
                {
                    logisticsOrderDictionary = action.EndInvoke(result);
                }
                catch (Exception ex)
                {
                    IsWaitting = false;
                    _dispatcher.BeginInvoke(new Action(() => MessageBoxHelper.ShowDialogMessage(ex.ToString())));
                    return;
                }

                if (!_dispatcher.CheckAccess())
                {
                    _dispatcher.Invoke(new Action(() =>
                    {
                        foreach (var logisticsRule in logisticsOrderDictionary.Keys)
                        {
                            var ordersHeader = new SubmitLogisticsOrdersHeader(logisticsRule, logisticsOrderDictionary[logisticsRule].Count);

                            if (string.IsNullOrWhiteSpace(logisticsRule.Title))
                            {
                                ordersHeader.RuleName = "未分配的订单";
                                logisticsRule.Title = "未分配的订单";
                            }
                            else
                            {
                                ordersHeader.RuleName = logisticsRule.Title;
                            }

                            ordersHeader.FinishedCount = 0;
                            ordersHeader.TotalCount = logisticsOrderDictionary[logisticsRule].Count;

                            this.LogisticsOrdersHeaders.Add(ordersHeader);

                            var logisticsOrdersFinal = new List<LogisticsOrderViewModel>();

                            foreach (var order in logisticsOrderDictionary[logisticsRule])
                            {
                                var vm = new LogisticsOrderViewModel(order);

                                logisticsOrdersFinal.Add(vm);
                            }

                            var group = new LogisticsOrderGroupByLogisticsRule(logisticsRule, this.LogisticsOrdersHeaders.FirstOrDefault(p => p.LogisticsRule == logisticsRule), logisticsOrdersFinal, shopType, dispatcher);
                            group.RequestClose += close;
                            this.LogisticsOrderGroupByLogisticsRules.Add(group);
                            group.NotifySubmited += LogisticsOrderGroupByLogisticsRule_NotifySubmited;
                            group.NotifyRemoved += LogisticsOrderGroupByLogisticsRule_NotifyRemoved;

                            this._logisticsOrderViewModelDictionary.Add(logisticsRule, logisticsOrdersFinal);

                            if (LogisticsOrdersHeaders.Count > 0)
                            {
                                this.CurrentLogisticsOrdersHeader = this.LogisticsOrdersHeaders.First();
                            }
                        }
                    }));
                }

                IsWaitting = false;
            }

            , null);

            ProgressMessage = string.Empty;
        }

        Dictionary<JSON.GTA.API.Contract.LogisticsRule, List<LogisticsOrder>> FilterLogisticsOrder(List<JSON.GTA.API.Contract.LogisticsRule> logisticsRules, List<JSON.GTA.Logistics.LogisticsOrder2> logisticsOrders)
        {
            var dic = new Dictionary<JSON.GTA.API.Contract.LogisticsRule, List<LogisticsOrder>>();
            var defaultLogisticsRule = new JSON.GTA.API.Contract.LogisticsRule();
            var defaultOrders = new List<LogisticsOrder>();

            var totalCount = logisticsOrders.Count;
            var finishedCount = 0;

            ProgressMessage = "处理进度：" + finishedCount.ToString() + "/" + totalCount.ToString();

            foreach (var order in logisticsOrders)
            {
                var isFound = false;

                for (int i = 0; i < logisticsRules.Count; i++)
                {
                    if (logisticsRules[i].LogisticsRuleFilter.Filter(order.Source))
                    {
                        isFound = true;

                        var newOrder = new JSON.GTA.Logistics.View.LogisticsOrder(order, (LogisticsCompany)logisticsRules[i].LogisticsCompany);

                        if (dic.Keys.Contains(logisticsRules[i]))
                        {
                            List<JSON.GTA.Logistics.View.LogisticsOrder> orders;
                            dic.TryGetValue(logisticsRules[i], out orders);

                            orders.Add(newOrder);
                        }
                        else
                        {
                            List<JSON.GTA.Logistics.View.LogisticsOrder> orders = new List<JSON.GTA.Logistics.View.LogisticsOrder> {newOrder};

                            dic.Add(logisticsRules[i], orders);
                        }

                        break;
                    }
                }

                if (!isFound)
                {
                    var newOrder = new JSON.GTA.Logistics.View.LogisticsOrder(order, LogisticsCompany.None);

                    if (dic.Keys.Contains(defaultLogisticsRule))
                    {
                        List<JSON.GTA.Logistics.View.LogisticsOrder> orders;
                        dic.TryGetValue(defaultLogisticsRule, out orders);

                        orders.Add(newOrder);
                    }
                    else
                    {
                        defaultOrders.Add(newOrder);

                        dic.Add(defaultLogisticsRule, defaultOrders);
                    }
                }

                finishedCount++;

                ProgressMessage = "处理进度：" + finishedCount.ToString() + "/" + totalCount.ToString();
            }

            foreach (var rule in dic.Keys)
            {
                List<JSON.GTA.Logistics.View.LogisticsOrder> orders;
                dic.TryGetValue(rule, out orders);

                if (rule.LogisticsCompany != 0)
                {
                    var submitParameterBase = JSON.GTA.Logistics.View.LogisticsBLL.CreateInstance((LogisticsCompany)rule.LogisticsCompany).CreateSubmitParameters(rule.LogisticsSubmitParameter);

                    foreach (var order in orders)
                    {
                        order.SubmitParameters = submitParameterBase;
                        order.Sender = rule.Sender;
                        order.Pickup = rule.Pickup;
                        order.LogisticsWay = rule.LogisticsWay;
                    }
                }
            }

            return dic;
        }

        void LogisticsOrderGroupByLogisticsRule_NotifyRemoved(JSON.GTA.API.Contract.LogisticsRule logisticsRule)
        {
            var orders = new List<LogisticsOrderViewModel>();

            _logisticsOrderViewModelDictionary.TryGetValue(logisticsRule, out orders);

            for (int i = orders.Count - 1; i >= 0; i--)
            {
                if (orders[i].IsSubmited)
                {
                    orders.Remove(orders[i]);
                }
            }
        }

        void LogisticsOrderGroupByLogisticsRule_NotifySubmited(LogisticsSubmitReslut logisticsSubmitReslut)
        {
            if (this.NotifySubmited != null)
                this.NotifySubmited(logisticsSubmitReslut);
        }
    }
    #endregion // 物流单提交MVVM

    #region 物流单配置管理MVVM
    public class LogisticsFileterRuleManagerViewModel : ViewModelBase
    {
        private JSON.GTA.API.Contract.ShopType _shopType;
        private Dispatcher _dispatcher;
        private int _pageSize;
        private int _pageIndex;
        private int _pageCount;

        public int PageSize
        {
            get { return _pageSize; }
            set
            {
                if (_pageSize != value)
                {
                    _pageSize = value;
                    this.OnPropertyChanged("PageSize");

                    this.PageCount = (this.AllLogisticsRules.Count - 1) / this.PageSize + 1;
                }
            }
        }

        public int PageIndex
        {
            get { return _pageIndex; }
            set
            {
                if (_pageIndex != value)
                {
                    _pageIndex = value;
                    this.OnPropertyChanged("PageIndex");

                    this.UpdateLogisticsRules();
                }
            }
        }

        public int PageCount
        {
            get { return _pageCount; }
            set
            {
                _pageCount = value;
                this.OnPropertyChanged("PageCount");

                this.UpdateLogisticsRules();
            }
        }

        System.Windows.Input.ICommand _addRuleCommand;
        public System.Windows.Input.ICommand AddRuleCommand
        {
            get
            {
                return _addRuleCommand ?? (_addRuleCommand = new DelegateCommand
                {
                    ExecuteCommand = x =>
                    {
                        try
                        {
                            if (this.AddRuleEvent != null)
                                this.AddRuleEvent(this);
                        }
                        catch(Exception ex)
                        {
                            MessageBoxHelper.ShowDialogMessage(ex.ToString());
                        }
                    }
                });
            }
        }

        System.Windows.Input.ICommand _editRuleCommand;
        public System.Windows.Input.ICommand EditRuleCommand
        {
            get
            {
                return _editRuleCommand ?? (_editRuleCommand = new DelegateCommand
                {
                    ExecuteCommand = x =>
                    {
                        try
                        {
                            System.Windows.Controls.ListViewItem listViewItem = x as System.Windows.Controls.ListViewItem;

                            if (listViewItem != null)
                            {
                                var logisticsRule = listViewItem.DataContext as JSON.GTA.API.Contract.LogisticsRule;

                                if (logisticsRule != null)
                                {
                                    if (EditRuleEvent != null)
                                        this.EditRuleEvent(this, logisticsRule);
                                }
                            }
                        }
                        catch(Exception ex)
                        {
                            MessageBoxHelper.ShowDialogMessage(ex.ToString());
                        }
                    }
                });
            }
        }

        System.Windows.Input.ICommand _deleteRuleCommand;
        public System.Windows.Input.ICommand DeleteRuleCommand
        {
            get
            {
                return _deleteRuleCommand ?? (_deleteRuleCommand = new DelegateCommand
                {
                    ExecuteCommand = x =>
                    {
                        try
                        {
                            System.Windows.Controls.ListViewItem listViewItem = x as System.Windows.Controls.ListViewItem;

                            if (listViewItem != null)
                            {
                                var logisticsRule = listViewItem.DataContext as JSON.GTA.API.Contract.LogisticsRule;

                                if (logisticsRule != null)
                                {
                                    if (EditRuleEvent != null && MessageBoxHelper.ConfirmYesNo("是否删除规则:" + logisticsRule.Title))
                                    {
                                        JSON.GTA.ApiClient.GetLogisticsClient().DeleteRule(logisticsRule.SeqId);

                                        UpdateAllLogisticsRules();
                                    }
                                }
                            }
                        }
                        catch(Exception ex)
                        {
                            MessageBoxHelper.ShowDialogMessage(ex.ToString());
                        }
                    }
                });
            }
        }

        System.Windows.Input.ICommand _onRulesCommand;
        public System.Windows.Input.ICommand OnRulesCommand
        {
            get
            {
                return _onRulesCommand ?? (_onRulesCommand = new DelegateCommand
                {
                    ExecuteCommand = x =>
                    {
                        try
                        {
                            var listView = x as System.Windows.Controls.ListView;

                            if (listView != null)
                            {
                                if (listView.SelectedItems.Count == 0)
                                {
                                    MessageBoxHelper.ShowMessage("请选择一个要启用的物流规则！");
                                    return;
                                }

                                for (int i = 0; i < listView.SelectedItems.Count; i++)
                                {
                                    var logisticsRule = listView.SelectedItems[i] as JSON.GTA.API.Contract.LogisticsRule;

                                    if (logisticsRule != null)
                                    {
                                        logisticsRule.IsEnabled = true;

                                        JSON.GTA.ApiClient.GetLogisticsClient().UpdateRule(logisticsRule);
                                    }
                                }

                                UpdateAllLogisticsRules();
                            }
                        }
                        catch(Exception ex)
                        {
                            MessageBoxHelper.ShowDialogMessage(ex.ToString());
                        }
                    }
                });
            }
        }
        
        System.Windows.Input.ICommand _offRulesCommand;
        public System.Windows.Input.ICommand OffRulesCommand
        {
            get
            {
                return _offRulesCommand ?? (_offRulesCommand = new DelegateCommand
                {
                    ExecuteCommand = x =>
                    {
                        try
                        {
                            var listView = x as System.Windows.Controls.ListView;

                            if (listView != null)
                            {
                                if (listView.SelectedItems.Count == 0)
                                {
                                    MessageBoxHelper.ShowMessage("请选择一个要禁用的物流规则！");
                                    return;
                                }

                                for (int i = 0; i < listView.SelectedItems.Count; i++)
                                {
                                    var logisticsRule = listView.SelectedItems[i] as JSON.GTA.API.Contract.LogisticsRule;

                                    if (logisticsRule != null)
                                    {
                                        logisticsRule.IsEnabled = false;

                                        JSON.GTA.ApiClient.GetLogisticsClient().UpdateRule(logisticsRule);
                                    }
                                }

                                UpdateAllLogisticsRules();
                            }
                        }
                        catch(Exception ex)
                        {
                            MessageBoxHelper.ShowDialogMessage(ex.ToString());
                        }
                    }
                });
            }
        }

        public bool IsWaitting
        {
            get { return _isWaitting; }
            set
            {
                if (_isWaitting != value)
                {
                    _isWaitting = value;

                    this.OnPropertyChanged("IsWaitting");
                }
            }
        }
        private bool _isWaitting;

        public string ProgressMessage
        {
            get { return _progressMessage; }
            set
            {
                if (_progressMessage != value)
                {
                    _progressMessage = value;
                    this.OnPropertyChanged("ProgressMessage");
                }
            }
        }
        private string _progressMessage;

        public List<JSON.GTA.API.Contract.LogisticsRule> AllLogisticsRules { get; private set; }

        public System.Collections.ObjectModel.ObservableCollection<JSON.GTA.API.Contract.LogisticsRule> LogisticsRules { get; private set; }

        public event Action<LogisticsFileterRuleManagerViewModel> AddRuleEvent;
        public event Action<LogisticsFileterRuleManagerViewModel, JSON.GTA.API.Contract.LogisticsRule> EditRuleEvent;

        public LogisticsFileterRuleManagerViewModel(JSON.GTA.API.Contract.ShopType shopType, Dispatcher dispatcher)
        {
            this._dispatcher = dispatcher;
            this._shopType = shopType;

            this.LogisticsRules = new System.Collections.ObjectModel.ObservableCollection<JSON.GTA.API.Contract.LogisticsRule>();
            this.AllLogisticsRules = new List<JSON.GTA.API.Contract.LogisticsRule>();

            PageSize = 20;
            PageIndex = 1;

            UpdateAllLogisticsRules();
        }

        public void UpdateAllLogisticsRules()
        {
            try
            {
                IsWaitting = true;

                Func<List<JSON.GTA.API.Contract.LogisticsRule>> action = () =>
                {
                    List<JSON.GTA.API.Contract.LogisticsRule> logisticsRules = new List<JSON.GTA.API.Contract.LogisticsRule>();

                    try
                    {
                        logisticsRules = JSON.GTA.ApiClient.GetLogisticsClient().GetRules(_shopType).ToList();
                    }
                    catch(Exception ex)
                    {
                        MessageBoxHelper.ShowDialogMessage(ex.ToString());
                    }

                    return logisticsRules;
                };

                action.BeginInvoke((IAsyncResult result) =>
                {
                    var logisticsRules = action.EndInvoke(result);

                    if (!_dispatcher.CheckAccess())
                    {
                        _dispatcher.Invoke(new Action(() =>
                        {
                            this.LogisticsRules.Clear();
                            this.AllLogisticsRules.Clear();

                            this.AllLogisticsRules = logisticsRules;

                            this.PageCount = (this.AllLogisticsRules.Count - 1) / this.PageSize + 1;
                        }));
                    }

                    IsWaitting = false;
                }

                , null);
            }
            catch(Exception ex)
            {
                MessageBoxHelper.ShowDialogMessage(ex.ToString());
            }
        }

        public void UpdateLogisticsRules()
        {
            if (PageIndex <= 0 || AllLogisticsRules.Count() <= 0)
                return;

            this.LogisticsRules.Clear();

            for (int i = (PageIndex - 1) * PageSize; i < PageSize * PageIndex && i < AllLogisticsRules.Count(); i++)
            {
                this.LogisticsRules.Add(this.AllLogisticsRules[i]);
            }
        }
    }
    #endregion // 物流单配置管理MVVM
}
