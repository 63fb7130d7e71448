/*
 * Acts as the WPF view model for one group of logistics orders that share a single logistics rule.
 * The constructor copies the orders, deserializes the rule's JSON into the carrier's
 * submit-parameter type and loads the matching address list. Address commands open dialogs or
 * delete through the API client, then reload addresses in the background and reselect Pickup and
 * Sender by their remembered SeqIds on the dispatcher. Submit commands collect orders from a
 * ListView and check them through per-order ErrorMessage and this class's IDataErrorInfo members.
 * They then submit unsubmitted orders one at a time on a background delegate, raising
 * NotifySubmited and updating the shared header counts. After a run with successes, submitted
 * orders can be removed, which lowers the header counts and may raise RequestClose.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace JSON.GTA.Logistics.View
{
    public class LogisticsOrderGroupByLogisticsRule : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// SeqId of the last non-null Sender, kept so UpdateAddressList can reselect the same entry
        /// after reloading; assigning null to Sender leaves the old id here.
        /// </summary>
        private long _senderId;
        /// <summary>
        /// SeqId of the last non-null Pickup, used the same way as _senderId when the address list
        /// is reloaded.
        /// </summary>
        private long _pickupId;
        /// <summary>
        /// Set before a background submit run starts and cleared in its completion callback; while
        /// it is true, further calls to SubmitLogisticsOrders return without doing anything.
        /// </summary>
        private bool _isSubmitting;
        private ShopType _shopType;
        /// <summary>
        /// UI dispatcher passed to the constructor; background callbacks marshal changes to bound
        /// collections through it.
        /// </summary>
        private Dispatcher _dispatcher;
        /// <summary>
        /// Chosen in the constructor from the carrier's IsEUB flag, and used for every later
        /// address load, add and edit; it keeps its default value when the rule's company is None.
        /// </summary>
        private LogisticsAddressType _logisticsAddressType;
        /// <summary>
        /// Header object shared with the caller: FinishedCount goes up once per successful
        /// submission, and TotalCount and FinishedCount each go down once per removed order.
        /// </summary>
        private SubmitLogisticsOrdersHeader _currentLogisticsOrdersHeader;
        private bool _isWaitting;
        private string _progressMessage;
        private string _currentCompany;
        private string _currentLogisticsWay;
        private SubmitParameterBase _submitParameters;
        private LogisticsAddress _sender;
        private LogisticsAddress _pickup;
        private bool _hasSender;
        private bool _hasPickUp;
        private ICommand _addSenderCommand;
        private ICommand _editSenderCommand;
        private ICommand _deleteSenderCommand;
        private ICommand _addPickupCommand;
        private ICommand _editPickupCommand;
        private ICommand _deletePickupCommand;
        /// <summary>
        /// 当前选择的物流订单
        /// </summary>
        private LogisticsOrderViewModel _currentLogisticsOrderViewModel;
        private ICommand _submitAllLogisticsOrderCommand;
        private ICommand _submitSelectedLogisticsOrderCommand;
        private ICommand _removeSubmitedLogisticsOrdersCommand;
        private ICommand _resetCommand;
        /// <summary>
        /// Raised from the background submit thread, once for each order that submits without an
        /// exception, carrying that call's result.
        /// </summary>
        public event Action<LogisticsSubmitReslut> NotifySubmited;
        /// <summary>
        /// Raised with this group's rule after submitted orders are removed, even when there were
        /// none to remove.
        /// </summary>
        public event Action<LogisticsRule> NotifyRemoved;
        /// <summary>
        /// Raised with true when the order list is empty after a removal and the user agrees to
        /// close.
        /// </summary>
        public event Action<bool> RequestClose;
        public LogisticsRule LogisticsRule { get; private set; }
        /// <summary>
        /// True while a background submit run or address reload is in progress.
        /// </summary>
        public bool IsWaitting
        {
            get
            {
                return _isWaitting;
            }
            set
            {
                if (_isWaitting != value)
                {
                    _isWaitting = value;
                    this.OnPropertyChanged("IsWaitting");
                }
            }
        }
        /// <summary>
        /// Shows submit progress as "index/count"; for example, the second of three pending orders
        /// shows "2/3". It is cleared when the run ends.
        /// </summary>
        public string ProgressMessage
        {
            get
            {
                return _progressMessage;
            }
            set
            {
                if (_progressMessage != value)
                {
                    _progressMessage = value;
                    this.OnPropertyChanged("ProgressMessage");
                }
            }
        }
        /// <summary>
        /// Display name of the rule's company; the submit commands compare it with the display name
        /// of LogisticsCompany.None.
        /// </summary>
        public string CurrentCompany
        {
            get
            {
                return _currentCompany;
            }
            set
            {
                if (_currentCompany != value)
                {
                    _currentCompany = value;
                    this.OnPropertyChanged("CurrentCompany");
                }
            }
        }
        public string CurrentLogisticsWay
        {
            get
            {
                return _currentLogisticsWay;
            }
            set
            {
                if (_currentLogisticsWay != value)
                {
                    _currentLogisticsWay = value;
                    this.OnPropertyChanged("CurrentLogisticsWay");
                }
            }
        }
        public SubmitParameterBase SubmitParameters
        {
            get
            {
                return _submitParameters;
            }
            set
            {
                if (_submitParameters != value)
                {
                    _submitParameters = value;
                    this.OnPropertyChanged("SubmitParameters");
                }
            }
        }
        /// <summary>
        /// Setting a non-null address also records its SeqId in _senderId, so a later reload can
        /// find it again.
        /// </summary>
        public LogisticsAddress Sender
        {
            get
            {
                return _sender;
            }
            set
            {
                if (_sender != value)
                {
                    _sender = value;
                    if (_sender != null)
                        _senderId = _sender.SeqId;
                    this.OnPropertyChanged("Sender");
                }
            }
        }
        /// <summary>
        /// Same as Sender: a non-null value records its SeqId in _pickupId.
        /// </summary>
        public LogisticsAddress Pickup
        {
            get
            {
                return _pickup;
            }
            set
            {
                if (_pickup != value)
                {
                    _pickup = value;
                    if (_pickup != null)
                        _pickupId = _pickup.SeqId;
                    this.OnPropertyChanged("Pickup");
                }
            }
        }
        /// <summary>
        /// Whether the carrier needs a sender address; the indexer reports a missing Sender only
        /// while this is true. Unlike most setters here, it raises the notification even when the
        /// value is unchanged.
        /// </summary>
        public bool HasSender
        {
            get
            {
                return _hasSender;
            }
            set
            {
                _hasSender = value;
                this.OnPropertyChanged("HasSender");
            }
        }
        /// <summary>
        /// Set from the carrier's HasPackup flag in the constructor, and afterwards also by the
        /// submit parameter's NotifyIsPickupChanged event for that parameter type.
        /// </summary>
        public bool HasPickUp
        {
            get
            {
                return _hasPickUp;
            }
            set
            {
                _hasPickUp = value;
                this.OnPropertyChanged("HasPickUp");
            }
        }
        /// <summary>
        /// 增加寄件人地址
        /// </summary>
        public ICommand AddSenderCommand
        {
            get
            {
                // The command is built on first access and cached. Adding a sender and adding a
                // pickup both call AddAddress with the same address type, because sender and
                // pickup are picked from the same AddressList.
                return _addSenderCommand ?? (_addSenderCommand = new DelegateCommand
                {
                    CanExecuteCommand = (x) =>
                    {
                        return true;
                    },
                    ExecuteCommand = (x) =>
                    {
                        AddAddress();
                    }
                });
            }
        }
        /// <summary>
        /// 编辑寄件人地址
        /// </summary>
        public ICommand EditSenderCommand
        {
            get
            {
                return _editSenderCommand ?? (_editSenderCommand = new DelegateCommand
                {
                    CanExecuteCommand = (x) =>
                    {
                        return true;
                    },
                    ExecuteCommand = (x) =>
                    {
                        // Does nothing unless the command parameter is a LogisticsAddress.
                        if (x is LogisticsAddress)
                            EditAddress(x as LogisticsAddress);
                    }
                });
            }
        }
        /// <summary>
        /// 删除寄件人地址
        /// </summary>
        public ICommand DeleteSenderCommand
        {
            get
            {
                return _deleteSenderCommand ?? (_deleteSenderCommand = new DelegateCommand
                {
                    ExecuteCommand = (x) =>
                    {
                        // After the user confirms, the address is deleted on the server and the
                        // whole list is reloaded. Any exception, including one from the delete
                        // call, is shown in a dialog.
                        try
                        {
                            LogisticsAddress logisticsAddress = x as LogisticsAddress;
                            if (logisticsAddress != null)
                            {
                                if (MessageBoxHelper.ConfirmYesNo("提示", "确定删除：" + logisticsAddress.Name + " ?"))
                                {
                                    ApiClient.GetLogisticsClient().DeleteAddress(logisticsAddress.SeqId);
                                    this.UpdateAddressList(_logisticsAddressType);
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
        /// 增加揽件地址
        /// </summary>
        public ICommand AddPickupCommand
        {
            get
            {
                // Works exactly like AddSenderCommand, because both kinds of address come from one
                // shared list.
                return _addPickupCommand ?? (_addPickupCommand = new DelegateCommand
                {
                    CanExecuteCommand = (x) =>
                    {
                        return true;
                    },
                    ExecuteCommand = (x) =>
                    {
                        AddAddress();
                    }
                });
            }
        }
        /// <summary>
        /// 编辑揽件地址
        /// </summary>
        public ICommand EditPickupCommand
        {
            get
            {
                return _editPickupCommand ?? (_editPickupCommand = new DelegateCommand
                {
                    CanExecuteCommand = (x) =>
                    {
                        return true;
                    },
                    ExecuteCommand = (x) =>
                    {
                        if (x is LogisticsAddress)
                            EditAddress(x as LogisticsAddress);
                    }
                });
            }
        }
        /// <summary>
        /// 删除揽件地址
        /// </summary>
        public ICommand DeletePickupCommand
        {
            get
            {
                return _deletePickupCommand ?? (_deletePickupCommand = new DelegateCommand
                {
                    ExecuteCommand = (x) =>
                    {
                        try
                        {
                            // Same flow as DeleteSenderCommand: confirm, delete by SeqId, then
                            // reload the shared address list.
                            LogisticsAddress logisticsAddress = x as LogisticsAddress;
                            if (logisticsAddress != null)
                            {
                                if (MessageBoxHelper.ConfirmYesNo("提示", "确定删除：" + logisticsAddress.Name + " ?"))
                                {
                                    ApiClient.GetLogisticsClient().DeleteAddress(logisticsAddress.SeqId);
                                    this.UpdateAddressList(_logisticsAddressType);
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
        /// 前端显示的物流订单集合
        /// </summary>
        public ObservableCollection<LogisticsOrderViewModel> LogisticsOrderViewModels { get; private set; }
        /// <summary>
        /// 当前选择的物流订单
        /// </summary>
        public LogisticsOrderViewModel CurrentLogisticsOrderViewModel
        {
            get
            {
                return _currentLogisticsOrderViewModel;
            }
            set
            {
                if (_currentLogisticsOrderViewModel != value)
                {
                    _currentLogisticsOrderViewModel = value;
                    this.OnPropertyChanged("CurrentLogisticsOrderViewModel");
                }
            }
        }
        public ICommand SubmitAllLogisticsOrderCommand
        {
            get
            {
                return _submitAllLogisticsOrderCommand ?? (_submitAllLogisticsOrderCommand = new DelegateCommand
                {
                    ExecuteCommand = (x) =>
                    {
                        // Takes every item the ListView currently holds. If the parameter is not a
                        // ListView, the list stays empty and the later submit run has nothing to
                        // send.
                        List<LogisticsOrderViewModel> selectedLogisticsOrders = new List<LogisticsOrderViewModel>();
                        ListView sourceListView = x as ListView;
                        // A rule with no company (the unassigned group) has no carrier to submit to. Both submit
                        // commands stop here before collecting any orders.
                        if (CurrentCompany == (LogisticsCompany.None.GetDisplayName()))
                        {
                            MessageBoxHelper.ShowMessage("未分配物流订单！");
                            return;
                        }
                        if (sourceListView != null)
                        {
                            for (int i = 0; i < sourceListView.Items.Count; i++)
                            {
                                LogisticsOrderViewModel viewmodel = sourceListView.Items[i] as LogisticsOrderViewModel;
                                if (viewmodel != null)
                                {
                                    // Copies the order's validation text into ErrorMessage, so the
                                    // check in SubmitLogisticsOrders sees it and the list can show
                                    // it. This also overwrites any message left by an earlier
                                    // failed submit.
                                    viewmodel.ErrorMessage = viewmodel.Error;
                                    selectedLogisticsOrders.Add(viewmodel);
                                }
                            }
                        }

                        this.SubmitLogisticsOrders(selectedLogisticsOrders);
                    }
                });
            }
        }
        /// <summary>
        /// Works like SubmitAllLogisticsOrderCommand but only takes the ListView's selected items;
        /// an empty selection shows a message and stops.
        /// </summary>
        public ICommand SubmitSelectedLogisticsOrderCommand
        {
            get
            {
                return _submitSelectedLogisticsOrderCommand ?? (_submitSelectedLogisticsOrderCommand = new DelegateCommand
                {
                    ExecuteCommand = (x) =>
                    {
                        List<LogisticsOrderViewModel> selectedLogisticsOrders = new List<LogisticsOrderViewModel>();
                        ListView sourceListView = x as ListView;
                        if (CurrentCompany == (LogisticsCompany.None.GetDisplayName()))
                        {
                            MessageBoxHelper.ShowMessage("未分配物流订单！");
                            return;
                        }
                        if (sourceListView != null)
                        {
                            if (sourceListView.SelectedItems.Count == 0)
                            {
                                MessageBoxHelper.ShowMessage("请选择一个要提交的物流订单！");
                                return;
                            }
                            for (int i = 0; i < sourceListView.SelectedItems.Count; i++)
                            {
                                LogisticsOrderViewModel viewmodel = sourceListView.SelectedItems[i] as LogisticsOrderViewModel;
                                if (viewmodel != null)
                                {
                                    viewmodel.ErrorMessage = viewmodel.Error;
                                    selectedLogisticsOrders.Add(viewmodel);
                                }
                            }
                        }

                        this.SubmitLogisticsOrders(selectedLogisticsOrders);
                    }
                });
            }
        }
        /// <summary>
        /// Checks first, then submits. The batch is blocked if any order has a non-blank
        /// ErrorMessage or if this group's Error is non-empty, and both messages are shown
        /// together. The orders are then submitted one by one on a thread-pool delegate, and a
        /// completion callback resets state and offers to remove the submitted orders.
        /// </summary>
        private void SubmitLogisticsOrders(List<LogisticsOrderViewModel> selectedLogisticsOrders)
        {
            string hasError = string.Empty;
            // One incomplete order blocks the whole batch, including orders that are already
            // complete.
            if (selectedLogisticsOrders.Any(p => !string.IsNullOrWhiteSpace(p.ErrorMessage)))
            {
                hasError = "订单有未完成项" + Environment.NewLine;
            }
            if (!string.IsNullOrWhiteSpace(hasError) || !string.IsNullOrWhiteSpace(this.Error))
            {
                MessageBoxHelper.ShowDialogMessage(hasError + this.Error);
                return;
            }

            if (_isSubmitting)
            {
                return;
            }
            _isSubmitting = true;
            // Captured by the background action and read in the completion callback to decide
            // whether to offer removal.
            int finishedCount = 0;
            Action tempAction = () =>
            {
                int index = 0;
                _isSubmitting = true;
                // Counted once at the start; for example, five orders with two already submitted
                // give count 3 and progress from "1/3" to "3/3".
                int count = selectedLogisticsOrders.Where(p => !p.IsSubmited).Count();
                this.IsWaitting = true;
                foreach (var item in selectedLogisticsOrders)
                {
                    if (!item.IsSubmited)
                    {
                        index += 1;
                        ProgressMessage = index.ToString() + "/" + count.ToString();
                        // A new carrier object is created for each order from the order's own
                        // company, but it is given this group's account and rule.
                        LogisticsBLL logisticsBll = LogisticsBLL.CreateInstance(item.LogisticsOrder.Company);
                        logisticsBll.Account = this.LogisticsRule.Account;
                        logisticsBll.LogisticsRule = this.LogisticsRule;
                        // The group's current logistics way, submit parameters, sender and pickup
                        // replace the order's own values just before it is sent.
                        item.LogisticsOrder.LogisticsWay = LogisticsRule.LogisticsWay;
                        item.LogisticsOrder.SubmitParameters = this.SubmitParameters;
                        item.LogisticsOrder.Sender = this.Sender;
                        item.LogisticsOrder.Pickup = this.Pickup;
                        LogisticsSubmitReslut submitReslut = null;
                        try
                        {
                            // If the submit call throws, the following lines are skipped. The
                            // exception message goes to the order's ErrorMessage and the order
                            // stays unsubmitted, so a later run retries it, while the loop moves
                            // on to the next order.
                            submitReslut = logisticsBll.Sumbit(item.LogisticsOrder);
                            finishedCount++;
                            NotifySubmited?.Invoke(submitReslut);
                            item.IsSubmited = true;
                            _currentLogisticsOrdersHeader.FinishedCount++;
                        }
                        catch (Exception ex)
                        {
                            item.ErrorMessage = ex.Message;
                        }
                        ProgressMessage = index.ToString() + "/" + count.ToString();
                    }
                }
            };
            // Runs the action on a thread-pool thread. The callback runs once the action has
            // finished, and EndInvoke rethrows any exception that escaped the loop so it can be
            // shown.
            tempAction.BeginInvoke((result) =>
            {
                try
                {
                    tempAction.EndInvoke(result);
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowDialogMessage(ex.ToString());
                }
                // These are reset whether the run succeeded or not, so the next submit is allowed
                // again.
                IsWaitting = false;
                _isSubmitting = false;
                ProgressMessage = string.Empty;
                // Removal is offered only when at least one order was submitted during this run.
                if (finishedCount > 0)
                {
                    if (MessageBoxHelper.ConfirmYesNo("是否移除已提交的订单"))
                    {
                        // The callback runs off the UI thread, so removal is marshalled to the
                        // dispatcher, because LogisticsOrderViewModels is bound to the view.
                        if (!_dispatcher.CheckAccess())
                        {
                            _dispatcher.Invoke(
                                new Action(() =>
                                {
                                    this.RemoveSumitedLogisticsOrders();
                                }));
                        }
                    }
                }
            }, null);
        }
        private string AccountToString(LogisticsClientAccount account)
        {
            string result = string.Empty;
            if (account != null)
            {
                if (account.AccountId > 0)
                {
                    result += "ID:" + account.AccountId + " ";
                }
                if (!string.IsNullOrWhiteSpace(account.AccountName))
                {
                    result += "账户名:" + account.AccountName + " ";
                }
                if (!string.IsNullOrWhiteSpace(account.AccountOther1))
                {
                    result += "其他1:" + account.AccountOther1 + " ";
                }
                if (!string.IsNullOrWhiteSpace(account.AccountOther2))
                {
                    result += "其他2:" + account.AccountOther2 + " ";
                }
                if (!string.IsNullOrWhiteSpace(account.AccountPassword))
                {
                    result += "密码:" + account.AccountPassword + " ";
                }
                if (!string.IsNullOrWhiteSpace(account.AccountSecretKey))
                {
                    result += "授权码:" + account.AccountSecretKey;
                }
            }
            return result;
        }
        public ICommand RemoveSubmitedLogisticsOrdersCommand
        {
            get
            {
                // Removes every order already marked as submitted; any exception is shown in a
                // dialog.
                return _removeSubmitedLogisticsOrdersCommand ?? (_removeSubmitedLogisticsOrdersCommand = new DelegateCommand
                {
                    ExecuteCommand = (x) =>
                    {
                        try
                        {
                            this.RemoveSumitedLogisticsOrders();
                        }
                        catch (Exception ex)
                        {
                            MessageBoxHelper.ShowDialogMessage(ex.ToString());
                        }
                    }
                });
            }
        }
        public ICommand ResetCommand
        {
            get
            {
                return _resetCommand ?? (_resetCommand = new DelegateCommand
                {
                    ExecuteCommand = (x) =>
                    {
                        try
                        {
                            // Resets the selected order only if it has not been submitted and the
                            // user confirms.
                            if (!CurrentLogisticsOrderViewModel.IsSubmited && MessageBoxHelper.ConfirmYesNo("是否重置当前订单信息"))
                                CurrentLogisticsOrderViewModel.Reset();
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
        /// One list holds the candidates for both Pickup and Sender; it is filled by the
        /// constructor and refilled by UpdateAddressList.
        /// </summary>
        public ObservableCollection<LogisticsAddress> AddressList { get; private set; }

        /// <summary>
        /// Joins the indexer's messages for Pickup and Sender with newlines and skips blank ones.
        /// If both addresses are required and missing, the result is two lines; otherwise it can be
        /// one line or empty.
        /// </summary>
        public string Error
        {
            get
            {
                string[] propertyNames = new string[] { "Pickup", "Sender" };
                string error = string.Join(
                    Environment.NewLine,
                    propertyNames
                        .Select(e => this[e])
                        .Where(e => !string.IsNullOrWhiteSpace(e)));
                return error;
            }
        }
        /// <summary>
        /// Returns a message only when the named address is required (HasPickUp or HasSender) and
        /// still null. Any other column name, or a satisfied address, gives an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "Pickup")
                {
                    if (HasPickUp && Pickup == null)
                    {
                        return "揽件地址不能为空";
                    }
                }
                if (columnName == "Sender")
                {
                    if (HasSender && Sender == null)
                    {
                        return "寄件人地址不能为空";
                    }
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// The incoming orders are copied into the observable collection, and the first one is
        /// selected, or null if there are none. Submit parameters, addresses and the Has flags are
        /// then worked out from the rule's company.
        /// </summary>
        public LogisticsOrderGroupByLogisticsRule(LogisticsRule logisticsRule, SubmitLogisticsOrdersHeader logisticsOrdersHeader, List<LogisticsOrderViewModel> logisticsOrderViewModels, ShopType shopType, Dispatcher dispatcher)
        {
            _currentLogisticsOrdersHeader = logisticsOrdersHeader;
            this.LogisticsRule = logisticsRule;
            _dispatcher = dispatcher;
            _shopType = shopType;
            AddressList = new ObservableCollection<LogisticsAddress>();
            LogisticsOrderViewModels = new ObservableCollection<LogisticsOrderViewModel>();
            logisticsOrderViewModels.ForEach(p =>
            {
                LogisticsOrderViewModels.Add(p);
            });
            CurrentLogisticsOrderViewModel = LogisticsOrderViewModels.FirstOrDefault();
            // The rule stores the company as an int, which is cast to the enum to get its display
            // name.
            CurrentCompany = ((LogisticsCompany)LogisticsRule.LogisticsCompany).GetDisplayName();
            CurrentLogisticsWay = LogisticsRule.LogisticsWayName;
            // For the unassigned group (company None), these default parameters are kept and no addresses are
            // loaded. Both HasPickUp and HasSender stay false, so Error is always empty.
            SubmitParameterBase submitParameters = new SubmitParameterBase();
            AddressList.Clear();
            HasPickUp = false;
            HasSender = false;
            if (logisticsRule.LogisticsCompany != (int)LogisticsCompany.None)
            {
                // The carrier object is used only to decide the parameter type, the address type
                // and which addresses are required.
                var logisticsBll = LogisticsBLL.CreateInstance((LogisticsCompany)logisticsRule.LogisticsCompany);
                SubmitParameterBase submitSubmitParameters = logisticsBll.CreateSubmitParameters();
                // The rule's JSON is deserialized into the concrete type of the fresh parameter
                // object, so carrier-specific fields are kept; the fresh object is used only for
                // its type.
                submitParameters = (SubmitParameterBase)JsonConvert.DeserializeObject(logisticsRule.LogisticsSubmitParameter, submitSubmitParameters.GetType());
                // For this parameter type, toggling pickup inside the parameters updates
                // HasPickUp, which in turn changes what Error reports.
                if (submitParameters is SmtOnlineDeliverySubmitParameter)
                {
                    ((SmtOnlineDeliverySubmitParameter)submitParameters).NotifyIsPickupChanged += FrmLogisticsOrderManagerViewModel_NotifyIsPickupChanged;
                }
                this._logisticsAddressType = logisticsBll.IsEUB ? LogisticsAddressType.EUBAddress : LogisticsAddressType.SFAddress;
                // This first load runs synchronously on the constructing thread, unlike later
                // reloads, which go through UpdateAddressList.
                ApiClient.GetLogisticsClient().GetAddresses(_logisticsAddressType).ToList().ForEach(p =>
                {
                    AddressList.Add(p);
                });
                if (logisticsBll.HasPackup)
                {
                    HasPickUp = true;
                    // Reselects the rule's saved pickup by SeqId. If it is not in the list, Pickup
                    // stays null, and Error reports it as missing because HasPickUp is true.
                    Pickup = AddressList.FirstOrDefault(p => p.SeqId == logisticsRule.Pickup.SeqId);
                }
                else
                {
                    HasPickUp = false;
                }
                if (logisticsBll.HasSender)
                {
                    HasSender = true;
                    // Same lookup for the sender; a non-null match also records _senderId for
                    // later reloads.
                    Sender = AddressList.FirstOrDefault(p => p.SeqId == logisticsRule.Sender.SeqId);
                }
                else
                {
                    HasSender = false;
                }
            }
            // Assigned last, so for company None the default parameters set earlier are the ones
            // published.
            SubmitParameters = submitParameters;
        }
        /// <summary>
        /// 移除已提交订单
        /// </summary>
        private void RemoveSumitedLogisticsOrders()
        {
            // Submitted orders are gathered into a separate list first, and then removed from the
            // live collection one by one.
            ObservableCollection<LogisticsOrderViewModel> submitOrders = new ObservableCollection<LogisticsOrderViewModel>();
            this.LogisticsOrderViewModels.ToList().ForEach(t =>
            {
                if (t.IsSubmited)
                {
                    submitOrders.Add(t);
                }
            });
            if (submitOrders != null)
            {
                foreach (var item in submitOrders)
                {
                    LogisticsOrderViewModels.Remove(item);
                    // Each removal lowers both header counts, matching the FinishedCount increment
                    // made when the order was submitted.
                    _currentLogisticsOrdersHeader.TotalCount--;
                    _currentLogisticsOrdersHeader.FinishedCount--;
                }
                this.NotifyRemoved?.Invoke(LogisticsRule);
                // When the group becomes empty, the user is asked whether the window should close.
                if (LogisticsOrderViewModels.Count == 0)
                {
                    if (MessageBoxHelper.ConfirmYesNo("是否关闭当前窗口"))
                    {
                        this.RequestClose?.Invoke(true);
                    }
                }
            }
        }
        /// <summary>
        /// Opens the address dialog in EUB mode when the group's address type is EUB, and reloads
        /// the list only when the dialog returns true.
        /// </summary>
        private void AddAddress()
        {
            try
            {
                SenderLogisticsAddress senderLogisticsAddress = new SenderLogisticsAddress(_logisticsAddressType == LogisticsAddressType.EUBAddress);
                if (senderLogisticsAddress.ShowDialog() == true)
                    this.UpdateAddressList(_logisticsAddressType);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowDialogMessage(ex.ToString());
            }
        }
        /// <summary>
        /// Same as AddAddress, but the dialog starts from the given address.
        /// </summary>
        private void EditAddress(LogisticsAddress addr)
        {
            try
            {
                SenderLogisticsAddress senderLogisticsAddress = new SenderLogisticsAddress(addr, _logisticsAddressType == LogisticsAddressType.EUBAddress);
                if (senderLogisticsAddress.ShowDialog() == true)
                    this.UpdateAddressList(_logisticsAddressType);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowDialogMessage(ex.ToString());
            }
        }
        /// <summary>
        /// Fetches the addresses on a thread-pool delegate. If that fails, the waiting flag is
        /// cleared, the error is shown and the list is left unchanged. Otherwise the list is
        /// replaced and Pickup and Sender are reselected on the dispatcher.
        /// </summary>
        private void UpdateAddressList(LogisticsAddressType logisticsAddressType)
        {
            this.IsWaitting = true;
            var tempAction = new Func<List<LogisticsAddress>>(() =>
            {
                List<LogisticsAddress> logisticsAddresses = new List<LogisticsAddress>();
                logisticsAddresses = ApiClient.GetLogisticsClient().GetAddresses(logisticsAddressType).ToList();
                return logisticsAddresses;
            });
            tempAction.BeginInvoke((result) =>
            {
                List<LogisticsAddress> logisticsAddresses;
                try
                {
                    logisticsAddresses = tempAction.EndInvoke(result);
                }
                catch (Exception ex)
                {
                    IsWaitting = false;
                    MessageBoxHelper.ShowDialogMessage(ex.ToString());
                    return;
                }
                if (!_dispatcher.CheckAccess())
                {
                    _dispatcher.Invoke(
                        new Action(() =>
                        {
                            // The whole list is replaced rather than merged, so the old address
                            // objects are dropped.
                            AddressList.Clear();
                            logisticsAddresses.ForEach((p) =>
                            {
                                AddressList.Add(p);
                            });
                            // Reselects by the remembered ids. If an address was deleted, the
                            // lookup gives null and the property becomes null, but the stored id
                            // is kept because the setters ignore nulls.
                            this.Pickup = AddressList.FirstOrDefault(p => p.SeqId == _pickupId);
                            this.Sender = AddressList.FirstOrDefault(p => p.SeqId == _senderId);
                        }));
                }
                // Cleared after a successful reload; the failure path clears it earlier, before
                // returning.
                IsWaitting = false;
            }, null);
        }
        /// <summary>
        /// Handler for the parameter's NotifyIsPickupChanged event, subscribed in the constructor;
        /// it copies the new flag into HasPickUp.
        /// </summary>
        private void FrmLogisticsOrderManagerViewModel_NotifyIsPickupChanged(bool hasPickup)
        {
            HasPickUp = hasPickup;
        }
    }
}
