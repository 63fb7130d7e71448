/*
 * Holds one logistics account's orders and prints shipping labels for them. The constructor copies
 * the given orders into an observable collection, then picks a LogisticsBLL instance and its
 * default print parameters from the account's logistics company. Both print commands expect a
 * ListView as their parameter. They collect either the selected rows or all rows that are
 * LogisticsOrder objects and pass them to PrintOrderLabel. PrintOrderLabel turns the orders into
 * query conditions and runs Print through ThreadProxy.Execute with PrintCallBack as the callback.
 * Print turns the waiting state on, and PrintCallBack turns it off and shows any error.
 */
namespace JSON.GTA.Logistics.View
{
    using JSON.GTA.ControlLibrary;
    using JSON.GTA.API.Contract;
    using JSON.GTA.Logistics;
    using JSON.GTA.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows.Input;
    using System.Windows.Controls;

    /// <summary>
    /// 按帐套分组的订单信息
    /// </summary>
    public class LogisticsOrderGroupByAccount : ViewModelBase
    {
        /// <summary>
        /// Chosen once in the constructor from the account's logistics company and reused for every
        /// print.
        /// </summary>
        private LogisticsBLL _logisticsBll;

        /// <summary>
        /// Set to true at the start of Print and back to false in PrintCallBack.
        /// </summary>
        private bool _isWaiting;

        private string _waitMessage;

        private PrintParameterBase _printParameter;

        /// <summary>
        /// Created lazily by the PrintSelectedCommand getter and reused afterwards.
        /// </summary>
        private ICommand _printSelectedCommand;

        private ICommand _printAllCommand;

        /// <summary>
        /// 物流帐号
        /// </summary>
        public LogisticsClientAccount Account
        {
            get;
            private set;
        }

        /// <summary>
        /// Filled once by the constructor; the private setter keeps the collection reference fixed
        /// for bindings.
        /// </summary>
        public ObservableCollection<LogisticsOrder> LogisticsOrders { get; private set; }

        /// <summary>
        /// 是否显示等待信息
        /// </summary>
        public bool IsWaiting
        {
            get { return _isWaiting; }
            set
            {
                // Raises the change only when the value actually differs, so repeated assignments
                // stay silent.
                if (_isWaiting != value)
                {
                    _isWaiting = value;
                    OnPropertyChanged("IsWaiting");
                }
            }
        }

        /// <summary>
        /// 等待信息
        /// </summary>
        public string WaitMessage
        {
            get { return _waitMessage; }
            set
            {
                if (_waitMessage != value)
                {
                    _waitMessage = value;
                    OnPropertyChanged("WaitMessage");
                }
            }
        }

        /// <summary>
        /// 打印机参数
        /// </summary>
        public PrintParameterBase PrintParameter
        {
            get { return _printParameter; }
            set
            {
                // The object casts force a reference comparison, so any overloaded equality on
                // PrintParameterBase is ignored and a different instance always raises the change.
                if ((object)_printParameter != (object)value)
                {
                    _printParameter = value;
                    OnPropertyChanged("PrintParameter");
                }
            }
        }

        /// <summary>
        /// 打印所选命令
        /// </summary>
        public ICommand PrintSelectedCommand
        {
            get
            {
                // The ?? operator builds the command on first access; later reads return the same
                // instance.
                return _printSelectedCommand ?? (_printSelectedCommand = new DelegateCommand()
                {
                    ExecuteCommand = x =>
                                     {
                                         var listView = x as ListView;
                                         // Any parameter that is not a ListView makes the command
                                         // do nothing.
                                         if (listView == null)
                                         {
                                             return;
                                         }
                                         var logisticsOrders = new List<LogisticsOrder>();
                                         // Only selected rows are used, and items that are not
                                         // LogisticsOrder are skipped. An empty selection reaches
                                         // PrintOrderLabel as an empty list.
                                         var count = listView.SelectedItems.Count;
                                         for (int i = 0; i < count; i++)
                                         {
                                             var item = listView.SelectedItems[i] as LogisticsOrder;
                                             if (item != null)
                                             {
                                                 logisticsOrders.Add(item);
                                             }
                                         }

                                         PrintOrderLabel(logisticsOrders);
                                     }
                });
            }
        }

        /// <summary>
        /// 打印所有命令
        /// </summary>
        public ICommand PrintAllCommand
        {
            get
            {
                return _printAllCommand ?? (_printAllCommand = new DelegateCommand()
                {
                    ExecuteCommand = x =>
                    {
                        var listView = x as ListView;
                        if (listView == null)
                        {
                            return;
                        }
                        var logisticsOrders = new List<LogisticsOrder>();
                        // Reads Items rather than SelectedItems, so every row the ListView holds
                        // is printed in its order.
                        var count = listView.Items.Count;
                        for (int i = 0; i < count; i++)
                        {
                            var item = listView.Items[i] as LogisticsOrder;
                            if (item != null)
                            {
                                logisticsOrders.Add(item);
                            }
                        }

                        PrintOrderLabel(logisticsOrders);
                    }
                });
            }
        }

        public LogisticsOrderGroupByAccount(LogisticsClientAccount account, List<LogisticsOrder> logisticsOrders)
        {
            LogisticsOrders = new ObservableCollection<LogisticsOrder>();

            Account = account;

            // The account's LogisticsCompany value is cast to the LogisticsCompany enum to pick
            // the BLL implementation. A null account throws here.
            _logisticsBll = LogisticsBLL.CreateInstance((LogisticsCompany)account.LogisticsCompany);
            PrintParameter = _logisticsBll.CreatePrintParameters();

            // The orders are copied one by one, so later changes to the caller's list do not
            // affect this collection.
            logisticsOrders.ForEach(p =>
            {
                LogisticsOrders.Add(p);
            });
        }

        private void PrintOrderLabel(List<LogisticsOrder> logisticsOrders)
        {
            try
            {
                // Each non-null order becomes a condition carrying only its Number, TrackingNumber
                // and Other1.
                List<LogisitcsQueryCondition> logisticsQueryConditions = new List<LogisitcsQueryCondition>();
                for (int i = 0; i < logisticsOrders.Count; i++)
                {
                    LogisticsOrder item = logisticsOrders[i];
                    if (item != null)
                    {
                        LogisitcsQueryCondition logisticsQueryCondition = new LogisitcsQueryCondition();
                        logisticsQueryCondition.Number = item.Number;
                        logisticsQueryCondition.TrackingNumber = item.TrackingNumber;
                        logisticsQueryCondition.Other1 = item.Other1;
                        logisticsQueryConditions.Add(logisticsQueryCondition);
                    }
                }
                // If no usable orders remain, a prompt asks the user to select orders to print and
                // no print work starts.
                if (logisticsQueryConditions.Count == 0)
                {
                    MessageBoxHelper.ShowMessage("请选择要打印的订单");
                    return;
                }

                // Print receives the condition list and returns a bool; PrintCallBack receives the
                // outcome. The surrounding catch shows a dialog for exceptions thrown while
                // preparing or starting the call.
                ThreadProxy.Execute<List<LogisitcsQueryCondition>, bool>(Print, logisticsQueryConditions,
                                    PrintCallBack, null);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowDialogMessage(ex.Message, null);
            }
        }

        private bool Print(List<LogisitcsQueryCondition> logisitcsQueryConditions)
        {
            try
            {
                IsWaiting = true;
                // The message includes the display name of the account's logistics company.
                WaitMessage = string.Format("正在生成{0}标签……", ((LogisticsCompany)Account.LogisticsCompany).GetDisplayName());
                // Gives the shared BLL instance this group's account before every print call.
                _logisticsBll.Account = Account;
                _logisticsBll.Print(PrintParameter, logisitcsQueryConditions.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                // Rethrows a new Exception that carries only the original message, without the
                // original type or stack trace.
                throw new Exception(ex.Message);
            }
        }

        private void PrintCallBack(ThreadProxyCallbackResult obj)
        {
            // Clears the waiting state whether the print succeeded or failed.
            IsWaiting = false;

            // On failure the error message is shown in a dialog; success shows nothing.
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message, null);
            }
        }
    }
}
