/*
 * Holds the list of logistics order rows shown for one submit rule. It turns each row's Submit,
 * Reset and Remove buttons into events or calls on that row, and runs a batch submit of the
 * selected rows. Each command receives the row's ContentControl and acts on the
 * LogisticsOrderViewModel in its Content. Submit and Remove only raise NotifySubmit and
 * NotifyRemoved and leave the work to the subscriber, while Reset restores the row directly.
 * SubmitSelectedLogisticsOrder validates the selected orders, submits them one by one on a
 * background delegate, updates IsWaitting and ProgressMessage, raises NotifyReturn for each
 * success and clears its state in a completion callback.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Linq;
using System.Collections.ObjectModel;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.View
{
    public class LogisticsOrderItemsViewModel : ViewModelBase
    {
        #region private member
        /// <summary>
        /// Guards SubmitSelectedLogisticsOrder against a second batch starting while one is
        /// running; it is set on the calling thread before the batch starts.
        /// </summary>
        private bool IsSubmitting = false;
        /// <summary>
        /// _isSelectAll starts true, but that starting value is not pushed onto the rows; only
        /// assigning IsSelectAll copies a value onto every row.
        /// </summary>
        private bool _isSelectAll = true;
        private string _progressMessage = "";
        private bool _isWaitting = false;
        private bool _canSubmit = true;

        private ICommand _submitCommand;

        public ICommand SubmitCommand
        {
            get
            {
                // The command is built on the first read and cached, so every binding shares one
                // instance.
                if (_submitCommand == null)
                {
                    _submitCommand = new DelegateCommand
                    {
                        ExecuteCommand = new Action<object>(x =>
                        {
                            try
                            {
                                // The parameter is expected to be the row's ContentControl; any
                                // other object, or a Content that is not a
                                // LogisticsOrderViewModel, makes the command do nothing.
                                var item = x as System.Windows.Controls.ContentControl;
                                if (item != null)
                                {
                                    var logisticsOrderViewModel = item.Content as LogisticsOrderViewModel;
                                    if (logisticsOrderViewModel != null)
                                    {
                                        // Error is non-blank when the order's own validation
                                        // reports a problem; such an order is stopped here with a
                                        // dialog, and NotifySubmit is not raised.
                                        if (!string.IsNullOrWhiteSpace(logisticsOrderViewModel.Error))
                                        {
                                            MessageBoxHelper.ShowDialogMessage("订单有未完成项");
                                            return;
                                        }
                                        // The actual submit is left to the subscriber; with no
                                        // subscriber the click has no further effect.
                                        if (NotifySubmit != null)
                                        {
                                            NotifySubmit(logisticsOrderViewModel);
                                        }
                                    }

                                }
                            }
                            catch (Exception ex)
                            {
                                // An exception thrown by a subscriber is shown as a dialog with
                                // its full text instead of propagating to the UI.
                                MessageBoxHelper.ShowDialogMessage(ex.ToString());
                            }
                        })
                    };
                }
                return _submitCommand;
            }
        }

        private ICommand _resetCommand;
        public ICommand ResetCommand
        {
            get
            {
                if (_resetCommand == null)
                {
                    _resetCommand = new DelegateCommand
                    {
                        ExecuteCommand = new Action<object>(x =>
                        {
                            try
                            {
                                var item = x as System.Windows.Controls.ContentControl;
                                if (item != null)
                                {
                                    var logisticsOrderViewModel = item.Content as LogisticsOrderViewModel;
                                    if (logisticsOrderViewModel != null)
                                    {
                                        // Reset writes back the order fields and products the row
                                        // saved when it was constructed, and clears its submitted
                                        // flag.
                                        logisticsOrderViewModel.Reset();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBoxHelper.ShowDialogMessage(ex.ToString());
                            }
                        })
                    };
                }
                return _resetCommand;
            }
        }
		
		private ICommand _removeCommand;
        public ICommand RemoveCommand
        {
            get
            {
                if (_removeCommand == null)
                {
                    _removeCommand = new DelegateCommand
                    {
                        ExecuteCommand = new Action<object>(x =>
                        {
                            try
                            {
                                var item = x as System.Windows.Controls.ContentControl;
                                if (item != null)
                                {
                                    var logisticsOrderViewModel = item.Content as LogisticsOrderViewModel;
                                    if (logisticsOrderViewModel != null)
                                    {
                                        // Removal needs a Yes answer, and the row is not taken out
                                        // of LogisticsOrders here; the NotifyRemoved subscriber
                                        // decides what removal does.
                                        if(MessageBoxHelper.ConfirmYesNo("提示", "是否移除：" + logisticsOrderViewModel.LogisticsOrder.Number + "?"))
                                        {
                                            if (NotifyRemoved != null)
                                            {
                                                NotifyRemoved(logisticsOrderViewModel);
                                            }
                                        }
                                    }

                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBoxHelper.ShowDialogMessage(ex.ToString());
                            }
                        })
                    };
                }
                return _removeCommand;
            }
        }

        

        /// <summary>
        /// 提交货件Header
        /// </summary>
        private SubmitLogisticsOrdersHeader _submitLogisticsOrdersHeader;

        private ShopType _shopType;

        private Dispatcher _dispatcher;

        /// <summary>
        /// 物流规则
        /// </summary>
        public LogisticsRule LogisticsRule { get; private set; }

        /// <summary>
        /// 是否全选
        /// </summary>
        public bool IsSelectAll
        {
            get { return _isSelectAll; }
            // Setting the flag pushes the same value onto every row's IsSelected, which raises
            // each row's own change notification; this property raises none itself.
            set
            {
                _isSelectAll = value;
                foreach (LogisticsOrderViewModel item in this.LogisticsOrders)
                {
                    item.IsSelected = _isSelectAll;
                }
            }
        }

        /// <summary>
        /// NotifyReturn is raised once for each successfully submitted order, on the thread-pool
        /// thread that runs the batch.
        /// </summary>
        public event Action<LogisticsSubmitReslut> NotifyReturn;
        public event Action<LogisticsOrderViewModel> NotifyRemoved;
        /// <summary>
        /// 提交订单
        /// </summary>
        public event Action<LogisticsOrderViewModel> NotifySubmit;

        /// <summary>
        /// 进度消息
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
        /// 提交中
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
        /// 可提交
        /// </summary>
        public bool CanSubmit
        {
            get
            {
                return _canSubmit;
            }
            set
            {
                if (_canSubmit != value)
                {
                    _canSubmit = value;
                    this.OnPropertyChanged("CanSubmit");
                }
            }
        }
        #endregion

        /// <summary>
        /// logisticsOrderExs 需要Clone 
        /// </summary>
        public LogisticsOrderItemsViewModel(LogisticsRule logisticsRule,
            SubmitLogisticsOrdersHeader submitLogisticsOrdersHeader,
            List<LogisticsOrderViewModel> logisticsOrderExs,
            ShopType shopType,
            Dispatcher dispatcher)
        {
            // The collection is created before the rows are added, and only the constructor
            // assigns it, so bindings see one instance for the view model's lifetime.
            this.LogisticsOrders = new ObservableCollection<LogisticsOrderViewModel>();

            this.LogisticsRule = logisticsRule;
            this._submitLogisticsOrdersHeader = submitLogisticsOrdersHeader;
            // Rows are added by reference, so the caller's list and this collection share the same
            // LogisticsOrderViewModel objects; a null list throws here.
            logisticsOrderExs.ForEach(p =>
            {
                this.LogisticsOrders.Add(p);
            });
            this._shopType = shopType;
            this._dispatcher = dispatcher;
        }

        public ObservableCollection<LogisticsOrderViewModel> LogisticsOrders { get; private set; }

        public void RemoveSubmitedLogisticsOrder(List<LogisticsOrderViewModel> submitedLogisticsOrders)
        {
            submitedLogisticsOrders.ForEach(p =>
            {
                // Collection Remove compares with Equals and returns false for an absent item, so
                // orders not in this view are skipped without error, and each actual removal
                // raises a collection change.
                this.LogisticsOrders.Remove(p);
            });
        }

        /// <summary>
        /// 提交所有选中的货件
        /// </summary>
        /// <param name="logisticsOrders"></param>
        /// <param name="logisticsRule"></param>
        /// <param name="submitParameters"></param>
        /// <param name="sender"></param>
        /// <param name="pickup"></param>
        public void SubmitSelectedLogisticsOrder(List<LogisticsOrderViewModel> logisticsOrders, LogisticsRule logisticsRule, SubmitParameterBase submitParameters
            ,LogisticsAddress sender,LogisticsAddress pickup)
        {
            // A second call while a batch is running returns at once, with no message.
            if (this.IsSubmitting)//正在提交
            {
                return;
            }
            this.IsSubmitting = true;

            // The batch body runs on a thread-pool thread through BeginInvoke, so the UI stays
            // responsive while each carrier call blocks.
            Action async = () =>
            {
                List<string> errorMessages = new List<string>();
                // Validation looks only at selected orders and collects every failure before
                // anything is submitted, so one incomplete order holds back the whole batch.
                foreach (var item in logisticsOrders)
                {
                    if (item.IsSelected)
                    {
                        if (!string.IsNullOrWhiteSpace(item.Error))
                        {
                            errorMessages.Add("订单" + item.LogisticsOrder.Number + ":有未完成项");
                        }
                    }
                }
                if (errorMessages.Count > 0)
                {
                    // The collected messages are joined one per line into a single dialog, and
                    // returning here submits nothing.
                    MessageBoxHelper.ShowDialogMessage(string.Join(Environment.NewLine, errorMessages.Where(e => !string.IsNullOrWhiteSpace(e))));
                    return;
                }

                int finishedCount = 0;
                IsSubmitting = true;
                // totalCount is the size of the whole list, unselected orders included, while
                // finishedCount counts only selected ones; with 5 orders of which 3 are selected,
                // the text goes 1/5, 2/5, 3/5.
                var totalCount = logisticsOrders.Count;
                IsWaitting = true;
                foreach (var item in logisticsOrders)
                {
                    if (item.IsSelected)
                    {

                        // The counter is incremented before the submit, so the text shows which
                        // order is in progress rather than how many have completed.
                        finishedCount++;
                        this.ProgressMessage = finishedCount.ToString() +
                            "/" + totalCount.ToString();

                        // A new LogisticsBLL is created for each order from that order's company,
                        // so orders for different carriers in one list each reach their own
                        // implementation; the account and rule always come from the logisticsRule
                        // argument.
                        LogisticsBLL logisticsBLL = LogisticsBLL.CreateInstance(item.LogisticsOrder.Company);
                        logisticsBLL.Account = logisticsRule.Account;
                        logisticsBLL.LogisticsRule = logisticsRule;

                        // The same submit parameters and the same sender and pickup addresses are
                        // assigned to every selected order before it is submitted, replacing
                        // whatever the order held.
                        item.LogisticsOrder.SubmitParameters = submitParameters;
                        item.LogisticsOrder.Sender = sender;
                        item.LogisticsOrder.Pickup = pickup;

                        //提交货件
                        LogisticsSubmitReslut logisticsSubmitReslut = null;
                        // A failure on one order is recorded on that row and the loop moves on, so
                        // one rejected order does not stop the rest of the batch.
                        try
                        {
                            logisticsSubmitReslut = logisticsBLL.Sumbit(item.LogisticsOrder);                            
                            // A successful submit marks the order submitted, and the setter clears
                            // its earlier error message.
                            item.IsSubmited = true;
                            if (NotifyReturn != null)
                            {
                                NotifyReturn(logisticsSubmitReslut);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only the exception message is kept; assigning ErrorMessage also sets
                            // the row's HasErrorMessage, and IsSubmited stays false.
                            item.ErrorMessage = ex.Message;
                        }
                        //重置进度显示
                        this.ProgressMessage = finishedCount.ToString() +
                            "/" + totalCount.ToString();
                    }
                }
            };
            // The callback runs once the batch ends and resets the waiting, submitting and
            // progress state; when the delegate threw, the error is shown and that reset still
            // runs.
            async.BeginInvoke(result =>
            {
                // When validation fails, the action returns early, and this
                // callback still clears the submitting and waiting state and progress.
                try
                {
                    // EndInvoke rethrows any exception that escaped the action, such as one raised
                    // while creating or configuring the LogisticsBLL, which sits outside the
                    // per-order try.
                    async.EndInvoke(result);
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowDialogMessage(ex.ToString());
                }
                finally
                {
                    this.IsWaitting = false;
                    this.IsSubmitting = false;
                    this.ProgressMessage = string.Empty;
                }
            }, null);
        }
    }
}
