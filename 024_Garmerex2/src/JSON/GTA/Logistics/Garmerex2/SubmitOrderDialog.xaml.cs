/*
 * Shows a modal window that sends a batch of LogisticsOrder2 orders to a GarmerexLogistics client
 * as GarmerexOrder entries. When the window loads, it asks the client for its list of channel
 * kinds through ThreadProxy.Execute. The callback then either retries after an account dialog,
 * closes the window, or maps each order's old shipping way onto one of those kinds. The buttons
 * submit all orders or a single order through the same Submit method, and SubmitCallback uses each
 * order's IsSubmitted flag to decide whether to close the window or shorten the list. The nested
 * ViewModel holds the orders, the fetched kinds and the IsWaiting/WaitMessage pair the window
 * binds to while a request runs.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using JSON.GTA.Utilities;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.Garmerex2
{
    public partial class SubmitOrderDialog : BaseWindow
    {
        private readonly ViewModel _viewModel;

        /// <summary>
        /// Returns true only when the window's DialogResult is true. In the code shown, that
        /// happens only when every order has been submitted and the user agrees to close.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type, GarmerexLogistics client)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                return 
                    new SubmitOrderDialog(datas, type, client).ShowDialog() == true;
            }
            // When called from another thread, the same method runs again on the application
            // dispatcher through Invoke. Invoke blocks until the dialog closes, and its boxed bool
            // result is then unboxed.
            return 
                (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, JSON.GTA.API.Contract.ShopType, GarmerexLogistics, bool>(ShowDialog), datas, type, client);
        }

        /// <summary>
        /// The title is built before InitializeComponent and the ViewModel is created after it. The
        /// channel-kind query is not started here but on Loaded.
        /// </summary>
        public SubmitOrderDialog(ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type, GarmerexLogistics client)
        {
            this.Title = "提交到" + DisplayHelper.GetDisplayName(client.Company);
            this.InitializeComponent();
            this.DataContext = _viewModel = new ViewModel(datas, type, client);
            this.Loaded += SubmitOrderDialog_Loaded;
        }

        private void SubmitOrderDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // The query starts only once the window is loaded, so its callback acts on a shown
            // window, which it may close.
            ThreadProxy.Execute(_viewModel.QueryEmsKinds, QueryEmsKindsCallbcak);
        }

        /// <summary>
        /// An UnlicensedException opens the account dialog; if the user accepts, the query runs
        /// again with this same callback, repeating until it succeeds or the user cancels. Any
        /// other error is shown and closes the window. A false result, meaning the account failed
        /// IsVerifyAccount, closes the window without a message. A true result starts the automatic
        /// way mapping.
        /// </summary>
        private void QueryEmsKindsCallbcak(ThreadProxyCallbackResult result)
        {
            if (result.HasError)
            {
                if (result.Error is UnlicensedException)
                {
                    if (ClientAccountDialog.ShowDialog(_viewModel.Client))
                    {
                        ThreadProxy.Execute(_viewModel.QueryEmsKinds, QueryEmsKindsCallbcak);
                    }
                    else
                    {
                        this.Close();
                    }
                }
                else
                {
                    MessageBoxHelper.ShowDialogMessage(result.Error.Message);
                    this.Close();
                }
            }
            else if ((bool)result.Result)
            {
                _viewModel.MappingWays();
            }
            else
            {
                this.Close();
            }
        }

        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            // Runs the mapping again against the kinds already fetched; it does nothing until
            // QueryEmsKinds has filled cEmsKinds.
            _viewModel.MappingWays();
        }

        private void ModifyLicense_Click(object sender, RoutedEventArgs e)
        {
            // Only edits the account; the channel kinds are not fetched again here.
            ClientAccountDialog.ShowDialog(_viewModel.Client);
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm("确定提交全部项？"))
            {
                // Orders is copied to an array, so removals made later in the callback do not
                // disturb the batch being sent.
                ThreadProxy.Execute(_viewModel.Submit, _viewModel.Orders.ToArray(), SubmitCallback);
            }
        }

        /// <summary>
        /// Success is judged only by each order's IsSubmitted flag; an exception from Submit is
        /// shown as a message.
        /// </summary>
        private void SubmitCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
            }
            // An error does not end this method, and orders that went through before the failure
            // still count. For example, with 5 orders and a failure on the third, 2 are submitted,
            // the counts differ, and the user is offered their removal.
            var submitted = _viewModel.Orders.Where(o => o.IsSubmitted).ToArray();
            if (submitted.Length > 0)
            {
                // The count is compared with the whole Orders collection. So after a single-row
                // submit, closing is offered only if every row, including rows submitted earlier
                // and not removed, is now submitted.
                if (_viewModel.Orders.Count == submitted.Length)
                {
                    if (MessageBoxHelper.Confirm("全部提交成功，是否要退出窗体？"))
                    {
                        // Setting DialogResult closes the modal window and makes the static
                        // ShowDialog return true.
                        this.DialogResult = true;
                    }
                }
                else if (MessageBoxHelper.Confirm("确定移除已提交的订单？"))
                {
                    // The loop runs over the copied array, not Orders itself, so removing from the
                    // ObservableCollection inside the loop is allowed.
                    foreach (var order in submitted)
                    {
                        _viewModel.Orders.Remove(order);
                    }
                }
            }
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm("确定提交当前项？"))
            {
                // The row's Tag holds its bound GarmerexOrder, so a single submit sends a one-element
                // batch through the same path as a full submit.
                ThreadProxy.Execute(_viewModel.Submit, new GarmerexOrder[] { (GarmerexOrder)((Button)sender).Tag }, SubmitCallback);
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            // The reset itself is done by GarmerexOrder; the row stays in Orders.
            if (MessageBoxHelper.Confirm("确定重置当前项？"))
            {
                ((GarmerexOrder)((Button)sender).Tag).Reset();
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm("确定移除当前项？"))
            {
                // Removal only drops the row from Orders. The source collection still holds its
                // LogisticsOrder2, and MappingWays keeps reading it for the list of ways.
                var order = (GarmerexOrder)((Button)sender).Tag;
                _viewModel.Orders.Remove(order);
            }
        }

        private partial class ViewModel : INotifyPropertyChanged
        {
            /// <summary>
            /// The original orders, read only by MappingWays to gather the distinct old shipping
            /// ways.
            /// </summary>
            private readonly ReadOnlyCollection<LogisticsOrder2> _souece;
            private readonly JSON.GTA.API.Contract.ShopType _type;
            private string[] _cemsKinds;
            private bool _isWaiting;
            private string _waitMessage;

            public GarmerexLogistics Client { get { return _client; } }

            public event PropertyChangedEventHandler PropertyChanged;
            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

            public string[] cEmsKinds
            {
                get { return _cemsKinds; }
                private set
                {
                    // The comparison is by reference, so a different array instance raises a
                    // change even when its contents match.
                    if (_cemsKinds != value)
                    {
                        _cemsKinds = value;
                        this.OnPropertyChanged("cEmsKinds");
                    }
                }
            }

            public GarmerexISPType[] ISPTypes { get; private set; }

            public GarmerexItemType[] nItemTypes { get; private set; }

            public GarmerexLanguage[] nLanguages { get; private set; }

            public GarmerexPayWay[] nPayWays { get; private set; }

            public ObservableCollection<GarmerexOrder> Orders { get; private set; }

            /// <summary>
            /// QueryEmsKinds and Submit reset IsWaiting in finally blocks, so the waiting state is
            /// cleared even when a request throws.
            /// </summary>
            public bool IsWaiting
            {
                get { return _isWaiting; }
                private set
                {
                    if (_isWaiting != value)
                    {
                        _isWaiting = value;
                        OnPropertyChanged("IsWaiting");
                    }
                }
            }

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
            /// Returns false without making a request when IsVerifyAccount fails. Exceptions from
            /// the request are not caught here and reach the ThreadProxy callback as an error.
            /// </summary>
            public bool QueryEmsKinds()
            {
                if (Client.IsVerifyAccount())
                {
                    IsWaiting = true;
                    WaitMessage = "正在获取渠道列表……";
                    try
                    {
                        cEmsKinds = new GarmerexRequestEmsKinds().Request(Client.Company, Client.Account.Id, Client.Account.SecretKey);
                        return true;
                    }
                    finally
                    {
                        IsWaiting = false;
                        WaitMessage = string.Empty;
                    }
                }
                return false;
            }

            /// <summary>
            /// The source's old shipping ways are de-duplicated before mapping; for example, ways
            /// A, A, B are sent as [A, B]. Each order then looks up its own source way in the
            /// result. Nothing changes while cEmsKinds is null or Mapping returns null.
            /// </summary>
            public void MappingWays()
            {
                if (cEmsKinds != null)
                {
                    var mapping = new LogisticsHelper()
                        .Mapping(
                            _type,
                            _client.Company,
                            (from s in _souece
                             select s.OldLogistics.ShippingWay).Distinct().ToArray(),
                            cEmsKinds,
                            true);

                    if (mapping != null)
                    {
                        foreach (var order in Orders)
                        {
                            order.cEmsKind = mapping[order.Source.OldLogistics.ShippingWay];
                        }
                    }
                }
            }

            private readonly GarmerexLogistics _client;

            /// <summary>
            /// Sends orders one at a time, in array order. An UnlicensedException shows the account
            /// dialog: accepting retries the same order, and cancelling returns and leaves the rest
            /// unsent. Any other exception ends the batch and propagates to the callback. With an
            /// unverified account, nothing is sent.
            /// </summary>
            public void Submit(GarmerexOrder[] orders)
            {
                if (Client.IsVerifyAccount())
                {
                    IsWaiting = true;
                    try
                    {
                        for (var i = 0; i < orders.Length; i++)
                        {
                            // Progress is counted from one; for example, the third of five orders
                            // shows 3/5.
                            WaitMessage = string.Format("正在提交第{0}/{1}个订单……", i + 1, orders.Length);
                            while (true)
                            {
                                try
                                {
                                    new GarmerexRequestOrder(orders[i]).Request(Client.Company, Client.Account.Id, Client.Account.SecretKey);
                                }
                                catch (UnlicensedException)
                                {
                                    // Accepting the account dialog retries the same order with the
                                    // updated account; cancelling stops here and clears the wait
                                    // overlay.
                                    if (ClientAccountDialog.ShowDialog(Client))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        IsWaiting = false;
                                        return;
                                    }
                                }
                                // Reached only after a request returns without throwing, which
                                // leaves the retry loop and moves to the next order.
                                break;
                            }
                        }
                    }
                    finally
                    {
                        IsWaiting = false;
                    }
                }
            }
        }
    }
}
