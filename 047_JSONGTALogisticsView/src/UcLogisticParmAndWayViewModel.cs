/*
 * Backs an editor for a logistics rule: the user picks a carrier company, an account, a shipping
 * channel and sender and pickup addresses. The constructor loads the list of companies allowed for
 * the shop type, then either copies a saved rule or selects the first company. Assigning Company
 * rebuilds the carrier business object and, on a worker thread, reloads accounts, channels,
 * addresses and parameter objects. When a saved rule is being edited, that reload restores its
 * saved values. Assigning an account fetches that account's channels in the same background way.
 * Results are marshalled back through the stored Dispatcher, and the IDataErrorInfo members report
 * which required choices are still missing.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace JSON.GTA.Logistics.View
{
    using LogisticsCompanyType = LogisticsCompany;

    /// <summary>
    /// View model that extends LogisticsRule, so the rule's own properties hold the edited values.
    /// The Ex-suffixed properties wrap those base values and raise change notifications for
    /// binding.
    /// </summary>
    public class UcLogisticParmAndWayViewModel : LogisticsRule, IDataErrorInfo
    {
        /// <summary>
        /// Carrier-specific business object, recreated by LogisticsCompanyChanged each time a
        /// non-default company is chosen; account, channel and parameter calls all go through it.
        /// </summary>
        private LogisticsBLL _logisticsBLL;
        /// <summary>
        /// Address category used to load and refresh addresses: Domestic when the carrier business
        /// object reports IsEUB, otherwise Sendout.
        /// </summary>
        private LogisticsAddressType _logisticsAddressType;
        /// <summary>
        /// Conflict and Constraint are searched for together in exception text by the delete
        /// commands to tell "still in use" failures apart from other errors.
        /// </summary>
        private const string Conflict = "冲突";
        private const string Constraint = "约束";
        /// <summary>
        /// UI dispatcher. Background callbacks use it to touch the observable collections and the
        /// selection properties on the UI thread.
        /// </summary>
        private Dispatcher _dispatcher;
        /// <summary>
        /// Field order matters: the dispatcher and the three collections must exist before
        /// Initialize runs, because Initialize sets Company, which clears and refills those
        /// collections.
        /// </summary>
        public UcLogisticParmAndWayViewModel(Dispatcher dispatcher, ShopType shopType, LogisticsRule logisticsRule = null)
        {
            _dispatcher = dispatcher;
            // New rules start enabled and assume an account is needed until the chosen carrier
            // says otherwise.
            IsEnabled = true;
            HasAccount = true;
            // 999 is the top of the [0,999] range that the "PriorityLevelEx" validation accepts.
            this.PriorityLevelEx = 999;
            InitLogisticsList(shopType);
            LogisticsClientAccounts = new ObservableCollection<LogisticsClientAccount>();
            AddressList = new ObservableCollection<LogisticsAddress>();
            LogisticsChannels = new ObservableCollection<LogisticsChannel>();
            // Given a saved rule, its values are copied and its company reloads the lists; without
            // one, the first allowed company is selected, which also triggers the reload.
            if (logisticsRule != null)
            {
                Initialize(logisticsRule);
            }
            else if (this.LogisticsCompanys.Count() > 0)
            {
                try
                {
                    // Any exception while selecting the first company is ignored, which leaves the
                    // company unset.
                    this.Company = LogisticsCompanys.First();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Busy flag for the UI, raised and cleared by the background loads; it is written from
        /// worker threads as well as the UI thread.
        /// </summary>
        public bool IsWaitting
        {
            get { return _isWaitting; }
            set
            {
                if (_isWaitting != value)
                {
                    _isWaitting = value;
                    OnPropertyChanged("IsWaitting");
                }
            }
        }

        /// <summary>
        /// Exposes base.Title and raises a notification only when the text actually changes; the
        /// Company and LogisticsChannel setters rewrite it automatically.
        /// </summary>
        public new string TitleEx
        {
            get
            {
                return base.Title;
            }
            set
            {
                if (base.Title != value)
                {
                    base.Title = value;
                    OnPropertyChanged("TitleEx");
                }
            }
        }
        /// <summary>
        /// Exposes base.PriorityLevel with change notification; the validator checks it against
        /// 0..999.
        /// </summary>
        public new int PriorityLevelEx
        {
            get
            {
                return base.PriorityLevel;
            }
            set
            {
                if (base.PriorityLevel != value)
                {
                    base.PriorityLevel = value;
                    OnPropertyChanged("PriorityLevelEx");
                }
            }
        }

        /// <summary>
        /// Notification-raising flag, written by
        /// UcLogisticParmAndWayViewModel_NotifyIsEnablePickupChanged.
        /// </summary>
        public bool IsEnablePickup
        {
            get { return _isEnablePickup; }
            set
            {
                if (_isEnablePickup != value)
                {
                    _isEnablePickup = value;
                    OnPropertyChanged("IsEnablePickup");
                }
            }
        }
        /// <summary>
        /// Besides storing the sender, remembers its SeqId in _senderId so UpdateAddressList can
        /// reselect it after a refresh; assigning null keeps the last remembered id.
        /// </summary>
        public new LogisticsAddress SenderEx
        {
            get
            {
                return base.Sender;
            }
            set
            {
                base.Sender = value;
                if (base.Sender != null)
                {
                    _senderId = base.Sender.SeqId;
                }

                OnPropertyChanged("SenderEx");
            }
        }
        /// <summary>
        /// Same as SenderEx, but for the pickup address; the id goes to _pickupId.
        /// </summary>
        public new LogisticsAddress PickupEx
        {
            get
            {
                return base.Pickup;
            }
            set
            {
                base.Pickup = value;
                if (base.Pickup != null)
                {
                    _pickupId = base.Pickup.SeqId;
                }

                OnPropertyChanged("PickupEx");
            }
        }

        /// <summary>
        /// 是否有物流账号
        /// </summary>
        public bool HasAccount
        {
            get
            {
                return _hasAccount;
            }
            // Set by LogisticsCompanyChanged from the carrier's HasAccount; when false, the
            // account validation is skipped and channels come straight from the business object.
            set
            {
                if (_hasAccount != value)
                {
                    _hasAccount = value;
                    OnPropertyChanged("HasAccount");
                }

            }
        }
        /// <summary>
        /// 物流公司
        /// </summary>
        public LogisticsCompany Company
        {
            get
            {
                return _company;
            }
            set
            {
                // The title is replaced only while it still equals the automatic text for the old
                // company and channel, so a user-typed title survives. Example: old title "A-X"
                // (company A, channel X) becomes "B" when company B is chosen; a title edited to
                // "My rule" is kept. This check runs before _company changes because it compares
                // against the old company.
                if (TitleEx == null || TitleEx == DisplayHelper.GetDisplayName(_company) + (_logisticsChannel == null ? "" : "-" + _logisticsChannel.Name))
                {
                    TitleEx = DisplayHelper.GetDisplayName(value);
                }
                _company = value;
                OnPropertyChanged("Company");
                // Selecting the Default company only clears nothing and reloads nothing; every
                // other company rebuilds the business object and all lists.
                if (_company != LogisticsCompanyType.Default)
                {
                    LogisticsCompanyChanged(_company);
                }
            }
        }

        /// <summary>
        /// Carrier-specific submit parameters, created by the business object and, for a saved
        /// rule, filled from the LogisticsSubmitParameter JSON.
        /// </summary>
        public SubmitParameterBase LogisticsParameter
        {
            get
            {
                return _logisticsParameter;
            }
            set
            {
                if (_logisticsParameter != value)
                {
                    _logisticsParameter = value;
                    OnPropertyChanged("LogisticsParameter");
                }
            }
        }
        /// <summary>
        /// Carrier-specific print parameters; may be null when the business object provides none,
        /// and in that case no saved JSON is applied.
        /// </summary>
        public PrintParameterBase PrintParameter
        {
            get
            {
                return _printParameter;
            }
            set
            {
                if (_printParameter != value)
                {
                    _printParameter = value;
                    OnPropertyChanged("PrintParameter");
                }
            }
        }
        /// <summary>
        /// Tells the UI and the validator whether this carrier needs a sender address; set after
        /// each company reload.
        /// </summary>
        public bool HasSender
        {
            get { return _hasSender; }
            set
            {
                _hasSender = value;
                OnPropertyChanged("HasSender");
            }
        }
        /// <summary>
        /// Whether a pickup address is required. Set after each company reload, and also changed by
        /// SmtOnlineDeliverySubmitParameter through NotifyIsPickupChanged.
        /// </summary>
        public bool HasPickUp
        {
            get { return _hasPickUp; }
            set
            {
                _hasPickUp = value;
                OnPropertyChanged("HasPickUp");
            }
        }

        #region 命令

        /// <summary>
        /// 添加物流账户
        /// </summary>
        public ICommand AddAccountCommand
        {
            get
            {
                // The command is created lazily and cached in its field. The dialog receives the
                // current carrier business object, so a company must have been chosen first.
                return _addAccountCommand ?? (_addAccountCommand = new DelegateCommand
                {
                    ExecuteCommand = x =>
                    {
                        try
                        {
                            var winodw = new LoginClientAccount(_logisticsBLL);
                            var result = winodw.ShowDialog();
                            // The account list is reloaded only when the dialog returns true;
                            // cancel leaves it untouched.
                            if (result.HasValue && result == true)
                            {
                                UpdateLogisticsClientAccounts();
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
        /// 编辑物流账号
        /// </summary>
        public ICommand EditAccountCommand
        {
            get
            {
                return _editAccountCommand ?? (_editAccountCommand = new DelegateCommand
                {
                    ExecuteCommand = x =>
                    {
                        try
                        {
                            // The command parameter must be a LogisticsClientAccount; any other
                            // type throws and the exception is shown in a message box.
                            var logisticsClientAccount = (LogisticsClientAccount)x;
                            var winodw = new LoginClientAccount(_logisticsBLL, logisticsClientAccount);
                            var result = winodw.ShowDialog();
                            if (result.HasValue && result == true)
                            {
                                UpdateLogisticsClientAccounts();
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
        /// 删除物流账户
        /// </summary>
        public ICommand DeleteAccountCommand
        {
            get
            {
                return _deleteAccountCommand ?? (_deleteAccountCommand = new DelegateCommand
                {
                    ExecuteCommand = x =>
                    {
                        try
                        {
                            LogisticsClientAccount account = (LogisticsClientAccount)x;
                            if (account != null && MessageBoxHelper.ConfirmYesNo("提示",
                                "确定删除：" + account.AccountName + " ?"))
                            {
                                // Deletes on the server, then reloads the accounts, which
                                // reselects the remembered account or falls back to the first one.
                                ApiClient.GetLogisticsClient().DeleteAccount(account.SeqId);
                                UpdateLogisticsClientAccounts();
                            }

                        }
                        catch (Exception ex)
                        {
                            // The full exception text, including inner exceptions, is searched;
                            // when both markers appear, a specific "account in use" message is
                            // shown instead of the raw error.
                            if (ex.ToString().Contains(Conflict) && ex.ToString().Contains(Constraint))
                            {
                                MessageBoxHelper.ShowDialogMessage("此账户正在被使用，请勿删除");

                            }
                            else
                            {
                                MessageBoxHelper.ShowDialogMessage(ex.Message);
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// 添加寄件人
        /// </summary>
        public ICommand AddSenderCommand
        {
            get
            {
                return _addSenderCommand ?? (_addSenderCommand = new DelegateCommand
                {
                    ExecuteCommand = x =>
                    {
                        // Adding a sender and adding a pickup share AddAddress; both refresh the
                        // single AddressList.
                        AddAddress();
                    }
                });
            }
        }
        /// <summary>
        /// 编辑寄件人
        /// </summary>
        public ICommand EditSenderCommand
        {
            get
            {
                return _editSenderCommand ?? (_editSenderCommand = new DelegateCommand
                {
                    CanExecuteCommand = x =>
                    {
                        return true;
                    },
                    ExecuteCommand = x =>
                    {
                        // Non-address parameters are ignored silently.
                        var address = x as LogisticsAddress;
                        if (address != null)
                        {
                            EditAddress(address);
                        }
                    }
                });
            }
        }
        /// <summary>
        /// 删除寄件人
        /// </summary>
        public ICommand DeleteSenderCommand
        {
            get
            {
                return _deleteSenderCommand ?? (_deleteSenderCommand = new DelegateCommand
                {
                    ExecuteCommand = x =>
                    {
                        try
                        {
                            var address = x as LogisticsAddress;
                            if (address != null && MessageBoxHelper.ConfirmYesNo("提示", "确定删除：" + address.Name + " ?"))
                            {
                                ApiClient.GetLogisticsClient().DeleteAddress(address.SeqId);
                                // Refreshes with the carrier's address type, which reselects the
                                // remembered sender and pickup ids or falls back to the first
                                // address.
                                UpdateAddressList(_logisticsAddressType);
                            }


                        }
                        catch (Exception ex)
                        {

                            if (ex.ToString().Contains(Conflict) && ex.ToString().Contains(Constraint))
                            {
                                MessageBoxHelper.ShowDialogMessage("此寄件人地址正在被使用，请勿删除");

                            }
                            else
                            {
                                MessageBoxHelper.ShowDialogMessage(ex.Message);
                            }
                        }
                    }

                });
            }
        }

        /// <summary>
        /// 添加揽件人
        /// </summary>
        public ICommand AddPickupCommand
        {
            get
            {
                return _addPickupCommand ?? (_addPickupCommand = new DelegateCommand
                {
                    CanExecuteCommand = x =>
                    {
                        return true;
                    },
                    ExecuteCommand = x =>
                    {
                        AddAddress();
                    }

                });
            }
        }
        /// <summary>
        /// 编辑揽件人
        /// </summary>
        public ICommand EditPickupCommand
        {
            get
            {
                return _editPickupCommand ?? (_editPickupCommand = new DelegateCommand
                {
                    CanExecuteCommand = x =>
                    {
                        return true;
                    },
                    ExecuteCommand = x =>
                    {
                        var address = x as LogisticsAddress;
                        if (address != null)
                        {
                            EditAddress(address);
                        }
                    }

                });
            }
        }
        /// <summary>
        /// 删除揽件人
        /// </summary>
        public ICommand DeletePickupCommand
        {
            get
            {
                return _deletePickupCommand ?? (_deletePickupCommand = new DelegateCommand
                {
                    ExecuteCommand = x =>
                    {
                        try
                        {
                            var address = x as LogisticsAddress;
                            // Same flow as deleting a sender; only the "in use" message differs.
                            if (address != null && MessageBoxHelper.ConfirmYesNo("提示", "确定删除：" + address.Name + " ?"))
                            {
                                ApiClient.GetLogisticsClient().DeleteAddress(address.SeqId);
                                UpdateAddressList(_logisticsAddressType);
                            }


                        }
                        catch (Exception ex)
                        {

                            if (ex.ToString().Contains(Conflict) && ex.ToString().Contains(Constraint))
                            {
                                MessageBoxHelper.ShowDialogMessage("此揽件人地址正在被使用，请勿删除");

                            }
                            else
                            {
                                MessageBoxHelper.ShowDialogMessage(ex.Message);
                            }
                        }
                    }

                });
            }
        }

        #endregion
        /// <summary>
        /// 选择物流账号
        /// </summary>
        public LogisticsClientAccount LogisticsClientAccount
        {
            get { return _logisticsClientAccount; }
            set
            {
                //变更中读出渠道列表
                if (value != null)
                {
                    //缓存先。可能耗时
                    Func<LogisticsChannel[]> async = new Func<LogisticsChannel[]>(() =>
                    {
                        // Runs on a worker thread through Func.BeginInvoke, because fetching
                        // channels can be slow; the account field itself is not stored until the
                        // fetch has finished.
                        IsWaitting = true;
                        LogisticsChannel[] result = null;
                        try
                        {
                            // The business object needs the account before GetChannels can query
                            // that account's channels.
                            _logisticsBLL.Account = value;
                            result = _logisticsBLL.GetChannels();
                            _isAccountEnable = true;
                            // For the ChuKou1 carrier, the submit parameters are cast to
                            // Chukou1SubmitParameter and receive the location list from
                            // ChuKou1LogisticsBLL, so both casts rely on the company and business
                            // object matching.
                            if (Company == LogisticsCompanyType.ChuKou1)
                            {
                                ((Chukou1SubmitParameter)LogisticsParameter).Locations = ((ChuKou1LogisticsBLL)_logisticsBLL).GetLocations();
                            }
                        }
                        catch (Exception ex)
                        {
                            _isAccountEnable = false;
                            IsWaitting = false;
                            // An exception message containing "501" is reported as a network
                            // error; any other failure marks the account unusable. In both cases
                            // _isAccountEnable is false, so validation then reports "账号异常".
                            if (ex.Message.Contains("501"))
                            {
                                MessageBoxHelper.ShowDialogMessage("提示", "获取渠道过程中网络异常！");
                            }
                            else
                            {
                                _isAccountEnable = false;
                                MessageBoxHelper.ShowDialogMessage("提示", value.AccountName + "-账户不可用！");
                            }

                        }
                        // Stored even when the fetch failed; _accountId keeps the choice so
                        // UpdateLogisticsClientAccounts can reselect it.
                        _logisticsClientAccount = value;
                        _accountId = _logisticsClientAccount.SeqId;
                        OnPropertyChanged("LogisticsClientAccount");
                        return result;
                    });
                    // The completion callback runs off the UI thread; EndInvoke returns the
                    // channels, or null if the fetch failed.
                    async.BeginInvoke(result =>
                    {
                        LogisticsChannel[] channels = async.EndInvoke(result);
                        IsWaitting = false;
                        // The channel collection is bound to the UI, so it is refilled through the
                        // dispatcher; if the fetch failed the old channel list is left in place.
                        if (!_dispatcher.CheckAccess())
                        {
                            _dispatcher.Invoke(new Action(() =>
                            {
                                if (channels != null)
                                {
                                    LogisticsChannels.Clear();
                                    channels.ToList().ForEach(p =>
                                    {
                                        LogisticsChannels.Add(p);
                                    });

                                    // Selects the channel whose Value matches the saved
                                    // LogisticsWay, so an edited rule gets back its channel; if
                                    // none matches, the channel becomes null and validation asks
                                    // for one.
                                    this.LogisticsChannel = LogisticsChannels.FirstOrDefault(p => p.Value == LogisticsWay);
                                }

                            }));
                        }
                    }, null);
                }
                else
                {
                    // Clearing the account is synchronous and does not touch the channel list.
                    _logisticsClientAccount = value;
                    OnPropertyChanged("LogisticsClientAccount");
                }
            }
        }

        /// <summary>
        /// 选择渠道
        /// </summary>
        public LogisticsChannel LogisticsChannel
        {
            get { return _logisticsChannel; }
            set
            {
                // The title follows the same rule as in the Company setter. Example: company A,
                // with the title "A" still automatic; choosing channel Y gives "A-Y", and
                // switching to channel Z then gives "A-Z".
                if (_logisticsChannel != value)
                {
                    if (this.TitleEx == DisplayHelper.GetDisplayName(Company) + (_logisticsChannel == null ? "" : "-" + _logisticsChannel.Name))
                    {
                        this.TitleEx = DisplayHelper.GetDisplayName(Company) + (value == null ? "" : "-" + value.Name);
                    }
                    _logisticsChannel = value;
                    OnPropertyChanged("LogisticsChannel");
                }
            }
        }

        /// <summary>
        /// 物流账号集合
        /// </summary>
        public ObservableCollection<LogisticsClientAccount> LogisticsClientAccounts { get; private set; }
        /// <summary>
        /// 物流渠道集合
        /// </summary>
        public ObservableCollection<LogisticsChannel> LogisticsChannels { get; private set; }
        /// <summary>
        /// 寄件人与揽件人地址集合
        /// </summary>
        public ObservableCollection<LogisticsAddress> AddressList { get; private set; }
        /// <summary>
        /// 物流公司集合
        /// </summary>
        public List<LogisticsCompany> LogisticsCompanys { get; private set; }


        #region Validation
        /// <summary>
        /// Combines the messages for the seven validated properties into one newline-separated
        /// string; an empty string means the rule can be saved.
        /// </summary>
        public string Error
        {
            get
            {
                // Validates "Company", "LogisticsClientAccount", "LogisticsChannel", "TitleEx",
                // "PriorityLevelEx", "PickupEx" and "SenderEx". Blank messages are dropped before
                // joining.
                string[] validationProperties = { this["Company"], this["LogisticsClientAccount"], this["LogisticsChannel"], this["TitleEx"], this["PriorityLevelEx"], this["PickupEx"], this["SenderEx"] };
                return string.Join(Environment.NewLine, validationProperties.Where(e => !String.IsNullOrWhiteSpace(e)));
            }
        }
        /// <summary>
        /// Per-property IDataErrorInfo check: returns a message when the value is invalid and an
        /// empty string otherwise, including for names not listed.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Company":
                        // Default is the placeholder for "no company chosen".
                        if (Company == LogisticsCompanyType.Default)
                            return ("物流公司不能为空");
                        break;
                    case "PickupEx":
                        // A missing pickup address counts as an error only when the carrier
                        // requires one; HasSender does the same for the sender.
                        if (this.PickupEx == null && HasPickUp == true)
                            return ("揽货地址不能为空");
                        break;
                    case "SenderEx":
                        if (this.SenderEx == null && HasSender == true)
                            return ("寄件人地址不能为空");
                        break;
                    case "LogisticsClientAccount":
                        // Checked only for carriers with accounts: first the account must be
                        // present, then the last channel fetch for it must have succeeded.
                        if (LogisticsClientAccount == null && HasAccount == true)
                            return ("物流账号不能为空");
                        else if (_isAccountEnable == false && LogisticsClientAccount != null && HasAccount == true)
                            return (LogisticsClientAccount.AccountName + "-账号异常");
                        break;
                    case "LogisticsChannel":
                        if (LogisticsChannel == null)
                            return ("渠道名不能为空");
                        break;
                    case "TitleEx":
                        if (string.IsNullOrWhiteSpace(TitleEx))
                            return ("名称不能为空");
                        break;
                    case "PriorityLevelEx":
                        // PriorityLevelEx and PriorityLevel read the same base value, so the range
                        // is [0,999]; for example -1 or 1000 fails.
                        if (PriorityLevelEx < 0 || PriorityLevel > 999)
                            return ("优先级范围[0,999]");
                        break;
                    default:
                        break;
                }
                return string.Empty;
            }
        }
        #endregion

        #region private

        /// <summary>
        /// Busy flag behind IsWaitting.
        /// </summary>
        private bool _isWaitting = false;

        /// <summary>
        /// Result of the last channel fetch for the selected account; it starts true, so validation
        /// passes until a fetch fails.
        /// </summary>
        private bool _isAccountEnable = true;
        /// <summary>
        /// Last chosen ids for account, sender and pickup, kept across list reloads so the same
        /// item can be reselected; -1 until something is chosen.
        /// </summary>
        private long _accountId = -1;
        private long _senderId = -1;
        private long _pickupId = -1;
        private bool _hasAccount;
        private LogisticsCompany _company;
        private SubmitParameterBase _logisticsParameter;
        private PrintParameterBase _printParameter;
        private bool _hasSender;
        private bool _hasPickUp;
        private bool _isEnablePickup = true;
        private ICommand _addAccountCommand;
        private ICommand _editAccountCommand;
        private ICommand _deleteAccountCommand;
        private ICommand _addSenderCommand;
        private ICommand _editSenderCommand;
        private ICommand _deleteSenderCommand;
        private ICommand _addPickupCommand;
        private ICommand _editPickupCommand;
        private ICommand _deletePickupCommand;
        private LogisticsClientAccount _logisticsClientAccount;
        private LogisticsChannel _logisticsChannel;
        /// <summary>
        /// The saved rule being edited, or null for a new one. When set, every company reload
        /// restores its values after the lists load.
        /// </summary>
        private LogisticsRule _logisitcsRule;


        /// <summary>
        /// 初始化物流公司
        /// </summary>
        /// <param name="shopType"></param>
        private void InitLogisticsList(ShopType shopType)
        {
            // Each supported shop type gets its predefined list of docked companies.
            switch (shopType)
            {
                case ShopType.Ali:
                    LogisticsCompanys = DockedLogisticsCompanys.Ali;
                    break;
                case ShopType.Ebay:
                    LogisticsCompanys = DockedLogisticsCompanys.Ebay;
                    break;
                case ShopType.TaoBao:
                    LogisticsCompanys = DockedLogisticsCompanys.TaoBao;
                    break;
                case ShopType.DhGate:
                    LogisticsCompanys = DockedLogisticsCompanys.DhGate;
                    break;
                case ShopType.CNAlibaba:
                    LogisticsCompanys = DockedLogisticsCompanys.CNAlibaba;
                    break;
                case ShopType.Magento:
                    LogisticsCompanys = DockedLogisticsCompanys.Magento;
                    break;
                case ShopType.Wish:
                    LogisticsCompanys = DockedLogisticsCompanys.Wish;
                    break;
                // Unknown shop types get an empty list, so the constructor selects no company.
                default:
                    LogisticsCompanys = new List<LogisticsCompany>();
                    break;
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="logisticsRule"></param>
        private void Initialize(LogisticsRule logisticsRule)
        {
            // Must be stored before Company is set below, because the reload started by that
            // assignment checks _logisitcsRule to restore the saved settings.
            _logisitcsRule = logisticsRule;
            CreateTime = logisticsRule.CreateTime;
            IsEnabled = logisticsRule.IsEnabled;
            LogisticsCompany = logisticsRule.LogisticsCompany;
            LogisticsPrintParameter = logisticsRule.LogisticsPrintParameter;
            LogisticsSubmitParameter = logisticsRule.LogisticsSubmitParameter;
            LogisticsWayName = logisticsRule.LogisticsWayName;
            LogisticsWay = logisticsRule.LogisticsWay;
            OrderFilterRule = logisticsRule.OrderFilterRule;
            PriorityLevel = logisticsRule.PriorityLevel;
            SeqId = logisticsRule.SeqId;
            ShopType = logisticsRule.ShopType;
            Title = logisticsRule.Title;
            PlatformLogisticsRemark = logisticsRule.PlatformLogisticsRemark;
            PlatformLogisticsWay = logisticsRule.PlatformLogisticsWay;
            PlatformTrackingWebsite = logisticsRule.PlatformTrackingWebsite;

            // Converts the stored int to the enum; the Company setter then starts the reload and
            // the restore.
            Company = (LogisticsCompany)LogisticsCompany;
        }

        /// <summary>
        /// 实例化物流业务参数和运单打印参数，读取物流账号，
        /// 发件人与揽收人地址列表
        /// </summary>
        /// <param name="company"></param>
        private void LogisticsCompanyChanged(LogisticsCompany company)
        {
            try
            {
                // Clears all lists and the account before the new carrier loads, so no stale items
                // from the previous company remain.
                LogisticsClientAccounts.Clear();
                LogisticsChannels.Clear();
                AddressList.Clear();
                this.LogisticsClientAccount = null;
                // A new business object per company; EUB carriers use domestic addresses, the
                // others sendout addresses.
                _logisticsBLL = LogisticsBLL.CreateInstance(company);
                _logisticsAddressType = _logisticsBLL.IsEUB ? LogisticsAddressType.Domestic : LogisticsAddressType.Sendout;

                // The delegate runs on a worker thread, but its body is marshalled straight to the
                // dispatcher, so the server calls inside it run on the UI thread.
                Action readAccounts = new Action(() =>
                {

                    try
                    {
                        IsWaitting = true;
                        if (!_dispatcher.CheckAccess())
                        {
                            _dispatcher.Invoke(new Action(() =>
                            {
                                //初始化物流业务参数
                                LogisticsParameter = _logisticsBLL.CreateSubmitParameters();
                                // The SMT online-delivery parameters can turn the pickup
                                // requirement on and off, so the view model subscribes in order to
                                // mirror it into HasPickUp.
                                if (LogisticsParameter is SmtOnlineDeliverySubmitParameter)
                                {
                                    (LogisticsParameter as SmtOnlineDeliverySubmitParameter).NotifyIsPickupChanged += UcLogisticParmAndWayViewModel_NotifyIsPickupChanged;
                                }

                                //初始化打印参数
                                PrintParameter = _logisticsBLL.CreatePrintParameters();

                                //初始化账户
                                if (_logisticsBLL.HasAccount)
                                {
                                    HasAccount = true;
                                    var accounts = ApiClient.GetLogisticsClient().GetAccounts((int)Company);
                                    accounts.ToList().ForEach(p =>
                                    {
                                        LogisticsClientAccounts.Add(p);
                                    });

                                }
                                else
                                {
                                    HasAccount = false;
                                    LogisticsChannels.Clear();
                                    var channels = _logisticsBLL.GetChannels();
                                    channels.ToList().ForEach(p =>
                                    {
                                        LogisticsChannels.Add(p);
                                    });
                                }

                                //初始化地址
                                if (_logisticsBLL.HasPackup || _logisticsBLL.HasSender)
                                {

                                    // For NanJingChuKou, only addresses with a positive AddressId
                                    // are listed; the same filter is used in UpdateAddressList.
                                    if (Company != LogisticsCompanyType.NanJingChuKou)
                                    {
                                        var addrs = ApiClient.GetLogisticsClient().GetAddresses(_logisticsAddressType);
                                        addrs.ToList().ForEach(p =>
                                        {
                                            AddressList.Add(p);
                                        });
                                    }
                                    else
                                    {
                                        var addrs = ApiClient.GetLogisticsClient().GetAddresses(_logisticsAddressType);
                                        addrs.ToList().ForEach(p =>
                                        {
                                            if (p.AddressId > 0)
                                            {
                                                AddressList.Add(p);
                                            }
                                        });
                                    }

                                }
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBoxHelper.ShowDialogMessage(ex.ToString());
                    }
                });
                // The callback runs after the load. It clears the pickup and sender selections and
                // sets the HasPickUp and HasSender flags from the carrier's capabilities.
                readAccounts.BeginInvoke(reslut =>
                {
                    IsWaitting = false;
                    if (!_dispatcher.CheckAccess())
                    {
                        _dispatcher.Invoke(new Action(() =>
                        {

                            if (_logisticsBLL.HasPackup)
                            {
                                HasPickUp = true;
                                PickupEx = null;
                            }
                            else
                            {
                                HasPickUp = false;
                            }

                            if (_logisticsBLL.HasSender)
                            {
                                HasSender = true;
                                SenderEx = null;
                            }
                            else
                            {
                                HasSender = false;
                            }
                            // Restore phase for an edited rule. Because it follows the load, the
                            // account and address lists it searches have already been filled.
                            if (_logisitcsRule != null)
                            {
                                _logisticsBLL = LogisticsBLL.CreateInstance(company);
                                LogisticsParameter = _logisticsBLL.CreateSubmitParameters();
                                // The saved JSON is deserialized into the concrete type the
                                // business object created. A fresh business object is made first,
                                // so the ChuKou1 cast in the account setter still matches.
                                LogisticsParameter = JsonConvert.DeserializeObject(this.LogisticsSubmitParameter, LogisticsParameter.GetType()) as SubmitParameterBase;
                                if (LogisticsParameter is SmtOnlineDeliverySubmitParameter)
                                {
                                    (LogisticsParameter as SmtOnlineDeliverySubmitParameter).NotifyIsPickupChanged += UcLogisticParmAndWayViewModel_NotifyIsPickupChanged;
                                }

                                if (!_logisticsBLL.HasAccount)//如果没有账户，初始化渠道下拉框默认值
                                {
                                    LogisticsChannels.Clear();
                                    var channels = _logisticsBLL.GetChannels();
                                    channels.ToList().ForEach(p =>
                                    {
                                        LogisticsChannels.Add(p);
                                    });
                                    // Carriers with accounts do not need this step here; their
                                    // channel is selected later, when the account setter finishes
                                    // fetching channels.
                                    this.LogisticsChannel = LogisticsChannels.FirstOrDefault(p => p.Value == this.LogisticsWay);
                                }

                                PrintParameter = _logisticsBLL.CreatePrintParameters();
                                if (PrintParameter != null)
                                    PrintParameter = JsonConvert.DeserializeObject(this.LogisticsPrintParameter, PrintParameter.GetType()) as PrintParameterBase;
                                if (_logisticsBLL.HasAccount && _logisitcsRule.Account != null)
                                {
                                    // Selecting the account by SeqId starts the asynchronous
                                    // channel fetch, which then reselects the channel from
                                    // LogisticsWay.
                                    LogisticsClientAccount = LogisticsClientAccounts.FirstOrDefault(p => p.SeqId == _logisitcsRule.Account.SeqId);
                                }
                                // Pickup and sender are looked up by SeqId among the loaded
                                // addresses; if a saved address is no longer listed, the selection
                                // becomes null.
                                if (_logisitcsRule.Pickup != null)
                                {
                                    PickupEx = AddressList.FirstOrDefault(p => p.SeqId == _logisitcsRule.Pickup.SeqId);
                                }
                                if (_logisitcsRule.Sender != null)
                                {
                                    SenderEx = AddressList.FirstOrDefault(p => p.SeqId == _logisitcsRule.Sender.SeqId);
                                }
                            }
                        }));
                    }
                }, null);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowDialogMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Event handler that keeps HasPickUp in step with the SMT submit parameters.
        /// </summary>
        private void UcLogisticParmAndWayViewModel_NotifyIsPickupChanged(bool hasPickup)
        {
            HasPickUp = hasPickup;
        }

        /// <summary>
        /// Mirrors the flag it receives into IsEnablePickup.
        /// </summary>
        private void UcLogisticParmAndWayViewModel_NotifyIsEnablePickupChanged(bool obj)
        {
            IsEnablePickup = obj;
        }

        /// <summary>
        /// 更新物流账户列表
        /// </summary>
        private void UpdateLogisticsClientAccounts()
        {
            // Fetches accounts on a worker thread; on failure it shows the error and returns an
            // empty list, so the refresh then clears the collection.
            Func<List<LogisticsClientAccount>> async = new Func<List<LogisticsClientAccount>>(() =>
            {
                IsWaitting = true;
                List<LogisticsClientAccount> logisticsClientAccounts = new List<LogisticsClientAccount>();
                try
                {
                    logisticsClientAccounts =
                    ApiClient.GetLogisticsClient()
                         .GetAccounts((int)Company)
                         .ToList();
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowDialogMessage(ex.ToString());
                }
                return logisticsClientAccounts;
            });
            async.BeginInvoke(result =>
                {
                    // EndInvoke returns the list built by the worker.
                    List<LogisticsClientAccount> logisticsClientAccounts = async.EndInvoke(result);
                    if (!_dispatcher.CheckAccess())
                    {
                        _dispatcher.Invoke(new Action(() =>
                        {
                            LogisticsClientAccounts.Clear();
                            logisticsClientAccounts.ForEach(p =>
                            {
                                LogisticsClientAccounts.Add(p);
                            });
                            // Reselects the remembered account or else the first one. Assigning it
                            // starts a channel fetch for that account; with an empty list the
                            // account becomes null.
                            this.LogisticsClientAccount = LogisticsClientAccounts.FirstOrDefault(p => p.SeqId == _accountId) ??
                                                        LogisticsClientAccounts.FirstOrDefault();
                        }));
                    }
                    IsWaitting = false;
                }, null);
        }
        private void UpdateAddressList(LogisticsAddressType logisticsAddressType)
        {

            // Same pattern for addresses; the type is passed in because warehouse addresses always
            // refresh as Sendout.
            Func<List<LogisticsAddress>> async = new Func<List<LogisticsAddress>>(() =>
            {
                IsWaitting = true;
                List<LogisticsAddress> logisticsAddresses = new List<LogisticsAddress>();
                try
                {
                    logisticsAddresses = ApiClient.GetLogisticsClient().GetAddresses(logisticsAddressType).ToList();
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowDialogMessage(ex.ToString());
                }
                return logisticsAddresses;
            });
            async.BeginInvoke(result =>
                            {
                                List<LogisticsAddress> logisticsAddresses = async.EndInvoke(result);
                                if (!_dispatcher.CheckAccess())
                                {
                                    _dispatcher.Invoke(new Action(() =>
                                    {
                                        // The list is rebuilt from scratch, keeping the
                                        // NanJingChuKou positive-AddressId filter.
                                        AddressList.Clear();

                                        if (Company != LogisticsCompanyType.NanJingChuKou)
                                        {
                                            logisticsAddresses.ForEach(p =>
                                            {
                                                AddressList.Add(p);
                                            });
                                        }
                                        else
                                        {
                                            logisticsAddresses.ForEach(p =>
                                            {
                                                if (p.AddressId > 0)
                                                {
                                                    AddressList.Add(p);
                                                }
                                            });
                                        }

                                        // Each selection is restored by its remembered id, else it
                                        // falls back to the first address, so pickup and sender
                                        // can end up as the same address.
                                        this.PickupEx = AddressList.FirstOrDefault(p => p.SeqId == _pickupId) ??
                                                         AddressList.FirstOrDefault();

                                        this.SenderEx = AddressList.FirstOrDefault(p => p.SeqId == _senderId) ??
                                                        AddressList.FirstOrDefault();

                                    }));
                                }
                                IsWaitting = false;
                            }, null);
        }

        /// <summary>
        /// 添加地址
        /// </summary>
        private void AddAddress()
        {
            try
            {
                // Carriers other than NanJingChuKou use the sender-address dialog, told whether
                // the address is domestic (EUB).
                if (Company != LogisticsCompanyType.NanJingChuKou)
                {
                    var window = new SenderLogisticsAddress(_logisticsAddressType == LogisticsAddressType.Domestic);
                    var result = window.ShowDialog();
                    if (result.HasValue && result == true)
                    {
                        UpdateAddressList(_logisticsAddressType);
                    }
                }
                else
                {
                    // NanJingChuKou uses warehouse addresses; the dialog receives the pickup flag
                    // and the AddressIds already listed.
                    List<long> addrIds = new List<long>();
                    AddressList.ToList().ForEach(t =>
                    {
                        if (t.AddressId > 0)
                        {
                            addrIds.Add(t.AddressId);
                        }
                    });
                    // Only a true dialog result triggers a refresh.
                    var window = new WarehouseAddress(HasPickUp, addrIds);
                    var result = window.ShowDialog();
                    if (result.HasValue && result == true)
                    {
                        //变味仓库地址，类型固定为发件地址
                        UpdateAddressList(LogisticsAddressType.Sendout);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowDialogMessage(ex.ToString());
            }
        }
        /// <summary>
        /// 编辑地址
        /// </summary>
        /// <param name="addr"></param>
        private void EditAddress(LogisticsAddress addr)
        {
            try
            {
                //南京出口易和其他物流的地址编辑分开
                if (Company != LogisticsCompanyType.NanJingChuKou)
                {
                    // Edits the given address in the sender-address dialog, then refreshes with
                    // the carrier's address type.
                    var window = new SenderLogisticsAddress(addr, _logisticsAddressType == LogisticsAddressType.Domestic);
                    var result = window.ShowDialog();
                    if (result.HasValue && result == true)
                    {
                        UpdateAddressList(_logisticsAddressType);
                    }
                }
                else
                {
                    // For NanJingChuKou the dialog gets null, not the chosen address, and the list
                    // is refreshed as Sendout.
                    var window = new WarehouseAddress(HasPickUp, null);
                    var result = window.ShowDialog();
                    if (result.HasValue && result == true)
                    {
                        //变味仓库地址，类型固定为发件地址
                        UpdateAddressList(LogisticsAddressType.Sendout);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowDialogMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Builds a plain LogisticsRule from the current values for saving. LogisticsChannel must
        /// not be null, which is what the "LogisticsChannel" validation checks.
        /// </summary>
        public LogisticsRule ConvertToLogisticsRule()
        {
            // The submit and print parameter strings are copied from the base properties as they
            // are; the LogisticsParameter and PrintParameter objects are not serialized here.
            return new LogisticsRule
            {
                Account = LogisticsClientAccount,
                CreateTime = CreateTime,
                IsEnabled = IsEnabled,
                LogisticsCompany = (int)Company,
                LogisticsPrintParameter = LogisticsPrintParameter,
                LogisticsSubmitParameter = LogisticsSubmitParameter,
                LogisticsWay = this.LogisticsChannel.Value,
                LogisticsWayName = this.LogisticsChannel.Name,
                OrderFilterRule = OrderFilterRule,
                Pickup = Pickup,
                PriorityLevel = PriorityLevel,
                Sender = Sender,
                SeqId = SeqId,
                ShopType = ShopType,
                Title = Title,
                UpdateTime = UpdateTime,
            };
        }

        #endregion
    }
}
