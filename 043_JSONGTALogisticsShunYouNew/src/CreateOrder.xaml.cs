/*
 * Presents a dialog that turns a batch of logistics orders into carrier packages, lets the user
 * adjust them in bulk, and posts them to the carrier's web API. The window class handles only the
 * UI: confirmations, menu-driven bulk edits, and starting background work through ThreadProxy. The
 * nested ViewModels class holds the shared state: the order list, the option lists, the carrier
 * channels and the sender address. When the window loads, the view model fetches the available
 * shipping channels on a worker thread and maps each order's old shipping way to one of them.
 * Submission builds one JSON request per order, records the carrier's reply on the order, and then
 * offers to remove the orders that were submitted.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.BLL;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Entity;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.ShunYouNew.Properties;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Net;
using System.Text;

namespace JSON.GTA.Logistics.ShunYouNew
{
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// The single view model instance, which is also the DataContext, so every handler below
        /// edits the same Orders collection that the bindings display.
        /// </summary>
        private ViewModels _viewModels;

        /// <summary>
        /// The view model must be created after InitializeComponent, because its constructor
        /// subscribes to this window's Loaded event to start loading channels.
        /// </summary>
        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();
            Root.Title = "提交" + DisplayHelper.GetDisplayName(Helper.Company);
            // Assigning DataContext and the field in one expression keeps the bindings and the
            // code-behind pointed at one object.
            this.DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// Returns true only when the dialog closes with DialogResult true, which happens when
        /// every order has been removed from the list; closing any other way returns false.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                return new CreateOrder(datas, type).ShowDialog() == true;
            }
            // Off the UI thread, this calls itself again through the dispatcher, so the inner call
            // takes the first branch and the boxed bool result is unboxed here.
            return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), new object[] { datas, type });
        }

        /// <summary>
        /// Each row's button carries its ShunYouOrder in Tag, so the handler submits exactly the
        /// row that was clicked.
        /// </summary>
        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                ShunYouOrder order = (ShunYouOrder)((Button)sender).Tag;
                // Submission runs on a worker thread, and DefaultCallback receives the bool
                // returned by ViewModels.Submit(ShunYouOrder).
                ThreadProxy.Execute<ShunYouOrder, bool>(new Func<ShunYouOrder, bool>(_viewModels.Submit), order, new Action<ThreadProxyCallbackResult>(DefaultCallback), null);
            }
        }

        /// <summary>
        /// Opens the sender settings dialog and then validates again through GetAddress, which can
        /// send the user back here. The user therefore keeps looping until the address is valid or
        /// they answer No.
        /// </summary>
        private bool ConfigAddress()
        {
            SenderSetter.ShowDialog(this);
            return GetAddress();
        }

        /// <summary>
        /// Rebuilds the view model's Address from the shop's default addresser and treats an empty
        /// Error string as valid.
        /// </summary>
        private bool GetAddress()
        {
            _viewModels.GetAddress();
            string error = _viewModels.Address.Error;
            if (string.IsNullOrWhiteSpace(error))
            {
                return true;
            }
            // The && stops short when the user declines, and then the method returns false without
            // opening the settings dialog.
            return MessageBoxHelper.ConfirmYesNo(string.Format(Properties.Resources.WarehouseOrderSenderInvalidIsConfig, error), this) && ConfigAddress();
        }

        /// <summary>
        /// Result holds the bool from Submit. For a batch, that is the outcome of the last order
        /// only, so earlier successes in a batch whose last order fails do not trigger the removal
        /// prompt.
        /// </summary>
        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }

        /// <summary>
        /// Asks before removing all orders flagged IsSubmitted, and closes the dialog with a true
        /// result once none remain.
        /// </summary>
        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray takes a snapshot first, because removing items from an
                // ObservableCollection while it is being enumerated throws.
                foreach (ShunYouOrder order in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                {
                    _viewModels.Orders.Remove(order);
                }
                if (_viewModels.Orders.Count == 0)
                {
                    // Setting DialogResult on a modal window closes it, so the static ShowDialog
                    // returns true.
                    this.DialogResult = true;
                }
            }
        }

        /// <summary>
        /// reset is defined on ShunYouOrder; this handler only confirms and applies it to the
        /// clicked row.
        /// </summary>
        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                ((ShunYouOrder)((Button)sender).Tag).reset();
            }
        }

        /// <summary>
        /// Removes one row without submitting it. Removing the last remaining row also closes the
        /// dialog with a true result.
        /// </summary>
        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                ShunYouOrder order = (ShunYouOrder)((Button)sender).Tag;
                _viewModels.Orders.Remove(order);
                if (_viewModels.Orders.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }

        /// <summary>
        /// Applies the shipping channel whose Code equals the menu item's Tag to every order. If no
        /// channel has that code, FirstOrDefault yields null and every order's channel is cleared.
        /// </summary>
        private void Otypes_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            string val = item.Tag.ToString();
            foreach (ShunYouOrder order in _viewModels.Orders)
            {
                order.Channelid = _viewModels.Channelss.FirstOrDefault(s => s.Code == val);
            }
        }

        /// <summary>
        /// Same bulk pattern as the channel menu, matched on MyTypes.Value. For example, a Tag of
        /// "1" selects the entry with Value "1" in PackageTypes for all orders.
        /// </summary>
        private void Package_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            string val = item.Tag.ToString();
            foreach (ShunYouOrder order in _viewModels.Orders)
            {
                order.Package = _viewModels.PackageTypes.FirstOrDefault(s => s.Value == val);
            }
        }

        /// <summary>
        /// Bulk-sets the battery option by Value. A Tag outside "0", "1" and "2" leaves every order
        /// with null.
        /// </summary>
        private void Battery_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            string val = item.Tag.ToString();
            foreach (ShunYouOrder order in _viewModels.Orders)
            {
                order.Battery = _viewModels.BatteryList.FirstOrDefault(s => s.Value == val);
            }
        }

        /// <summary>
        /// Bulk-sets the liquid or powder option by Value. A Tag with no matching entry sets null
        /// on every order.
        /// </summary>
        private void Powders_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            string val = item.Tag.ToString();
            foreach (ShunYouOrder order in _viewModels.Orders)
            {
                order.Powders = _viewModels.PowdersList.FirstOrDefault(s => s.Value == val);
            }
        }

        /// <summary>
        /// Bulk-sets the food option by Value. A Tag with no matching entry sets null on every
        /// order.
        /// </summary>
        private void Food_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            string val = item.Tag.ToString();
            foreach (ShunYouOrder order in _viewModels.Orders)
            {
                order.Food = _viewModels.FoodList.FirstOrDefault(s => s.Value == val);
            }
        }

        /// <summary>
        /// Opens the account window. Submission and channel loading read credentials through
        /// Helper.ValidationLogin and LogisticsClientHelper.Read.
        /// </summary>
        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            LoginWindow.ShowWindow();
        }

        /// <summary>
        /// Re-runs the automatic mapping from old shipping ways to channels. This does nothing
        /// until the channels have been loaded.
        /// </summary>
        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            _viewModels.MappingWays();
        }

        /// <summary>
        /// Resets every order in place after one confirmation. The collection itself is left
        /// unchanged.
        /// </summary>
        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (ShunYouOrder order in _viewModels.Orders)
                {
                    order.reset();
                }
            }
        }

        /// <summary>
        /// Submits every order in the list, including ones already submitted; the view model's
        /// submit skips those.
        /// </summary>
        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                // The ToArray snapshot is passed to the worker, so later UI edits to the
                // collection do not change the set being submitted.
                ThreadProxy.Execute<ShunYouOrder[], bool>(new Func<ShunYouOrder[], bool>(_viewModels.Submit), _viewModels.Orders.ToArray(), new Action<ThreadProxyCallbackResult>(DefaultCallback), null);
            }
        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The clicked submenu's Tag names the operation ("Add", "Subtract", "Multiply", "Divide"
        /// or "Replace"). The entered integer is then applied to the piece count of every product
        /// in every order.
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            // OriginalSource is used because the handler is attached higher up in the menu tree,
            // so sender would be the parent item rather than the clicked one.
            string type = ((MenuItem)e.OriginalSource).Tag as string;
            int value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref value))
            {
                foreach (ShunYouOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct product in order.ContainProduct)
                    {
                        int count = Calc(product.Count, value, type);
                        // Counts are clamped to at least 1. For example, Count 3 with Subtract 5
                        // gives -2 and is stored as 1, and Count 7 with Divide 2 gives 3 because
                        // of integer division.
                        product.Count = count < 1 ? 1 : count;
                    }
                }
            }
        }

        /// <summary>
        /// Integer version of the bulk arithmetic. An unknown type leaves the value unchanged.
        /// </summary>
        private int Calc(int source, int value, string type)
        {
            switch (type)
            {
                case "Add":
                    return source + value;
                case "Subtract":
                    return source - value;
                case "Multiply":
                    return source * value;
                case "Divide":
                    try
                    {
                        // Dividing by zero throws DivideByZeroException, which is caught so that
                        // the count stays unchanged instead.
                        return source / value;
                    }
                    catch
                    {
                        return source;
                    }
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Floating-point version, rounded to disits places. For example, 10 divided by 3 gives
        /// 3.33.
        /// </summary>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            switch (type)
            {
                case "Add":
                    return Math.Round(source + value, disits);
                case "Subtract":
                    return Math.Round(source - value, disits);
                case "Multiply":
                    return Math.Round(source * value, disits);
                case "Divide":
                    // An explicit zero check, because double division by zero would produce
                    // Infinity rather than throw.
                    if (value == 0)
                    {
                        return source;
                    }
                    return Math.Round(source / value, disits);
                case "Replace":
                    // Replace returns the entered value as is, without rounding.
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Maps an operation name to its localized title for the input prompt.
        /// </summary>
        private string Converter(string type)
        {
            switch (type)
            {
                case "Add":
                    return Properties.Resources.AddTitle;
                case "Subtract":
                    return Properties.Resources.SubtractTitle;
                case "Multiply":
                    return Properties.Resources.MultiplyTitle;
                case "Divide":
                    return Properties.Resources.DivideTitle;
                case "Replace":
                    return Properties.Resources.ReplaceTitle;
                default:
                    // An unknown type yields null, which string.Format inserts into the prompt as
                    // an empty string.
                    return null;
            }
        }

        /// <summary>
        /// Refreshes Sender from the saved file, when that file exists, before showing the editor.
        /// The edits are not written back here.
        /// </summary>
        private void Senderaddress_Click(object sender, RoutedEventArgs e)
        {
            if (File.Exists(Helper.GetSendFileName()))
            {
                _viewModels.LoadPickupAddress();
            }
            // The editor works on the Sender object directly, so any changes are visible to the
            // view model right away.
            new AddressInfo(_viewModels.Sender, "发件人地址信息配置").ShowDialog();
        }

        /// <summary>
        /// Persists the edited sender only when the user confirms. On cancel, it reloads from disk,
        /// which discards edits already made to the shared Sender object.
        /// </summary>
        private bool PickupSetter()
        {
            if (AddressInfo.ShowDialog(_viewModels.Sender, this, "发件人地址信息配置") == true)
            {
                _viewModels.SavePickupAddress();
                return true;
            }
            // When no saved file exists, this load falls into the catch branch of
            // LoadPickupAddress and replaces Sender with an empty instance.
            _viewModels.LoadPickupAddress();
            return false;
        }

        /// <summary>
        /// Overwrites the English declaration name of every product in every order. Cancelling the
        /// prompt changes nothing.
        /// </summary>
        private void DeclareEnNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            string value = null;
            if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref value))
            {
                foreach (ShunYouOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct product in order.ContainProduct)
                    {
                        product.EnName = value;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the Chinese declaration name of every product in every order.
        /// </summary>
        private void DeclareCnNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            string value = null;
            if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref value))
            {
                foreach (ShunYouOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct product in order.ContainProduct)
                    {
                        product.CnName = value;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites StoreCode on every product. GetOrderData later sends this value as skuNo.
        /// </summary>
        private void DeclareSKUSetAs_Click(object sender, RoutedEventArgs e)
        {
            string value = null;
            if (InputDialog.ShowInputDialog(Properties.Resources.SKUSetAsTitle, ref value))
            {
                foreach (ShunYouOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct product in order.ContainProduct)
                    {
                        product.StoreCode = value;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the chosen arithmetic to each product's declared weight, rounding to two places.
        /// For example, 0.5 multiplied by 3 gives 1.5.
        /// </summary>
        private void DeclareWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            string type = ((MenuItem)e.OriginalSource).Tag as string;
            double value = 0d;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.WeightSetAsTitle, Converter(type)), ref value))
            {
                foreach (ShunYouOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct product in order.ContainProduct)
                    {
                        // Weight is nullable and is read through Value, so every product needs a
                        // weight before this bulk edit is applied.
                        product.Weight = Calc(product.Weight.Value, value, type, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the chosen arithmetic to each product's declared unit amount, rounding to two
        /// places. This also changes orderAmount in the request, which is the sum of amount times
        /// count.
        /// </summary>
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            string type = ((MenuItem)e.OriginalSource).Tag as string;
            double value = 0d;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref value))
            {
                foreach (ShunYouOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct product in order.ContainProduct)
                    {
                        product.Amount = Calc(product.Amount.Value, value, type, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites GoodsMation on every product. This field is not part of the JSON that
        /// GetOrderData builds.
        /// </summary>
        private void DeclareProductSetAs_Click(object sender, RoutedEventArgs e)
        {
            string value = null;
            if (InputDialog.ShowInputDialog(Properties.Resources.ProductSetAsTitle, ref value))
            {
                foreach (ShunYouOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct product in order.ContainProduct)
                    {
                        product.GoodsMation = value;
                    }
                }
            }
        }

        /// <summary>
        /// Holds the dialog's bindable state and performs the network calls. Submit and
        /// GetChannelList run on ThreadProxy worker threads, and they report progress through
        /// IsWaiting and WaitMessage.
        /// </summary>
        private class ViewModels : INotifyPropertyChanged
        {
            private readonly CreateOrder _owner;
            private ObservableCollection<MyTypes> _packageTypes;
            private ObservableCollection<MyTypes> _batteryList;
            private ObservableCollection<MyTypes> _powdersList;
            private ObservableCollection<MyTypes> _foodList;
            private ReadOnlyCollection<Channels> _channels;
            /// <summary>
            /// Marks the backing delegate as excluded from serialization, so the subscribed UI
            /// handlers are not serialized along with the model.
            /// </summary>
            [NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;
            /// <summary>
            /// Together with WaitMessage, this drives the busy indicator. It is set on worker
            /// threads during channel loading and submission.
            /// </summary>
            private bool _isWaiting;
            private string _waitMessage;

            /// <summary>
            /// Builds one ShunYouOrder per source order and fills in default options. The option
            /// lists must exist before the loop because the defaults are indexed out of them.
            /// </summary>
            public ViewModels(CreateOrder owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
            {
                _owner = owner;
                ShopType = type;
                Source = datas;
                // Must run before the loop below, because it creates the four lists that the loop
                // indexes into.
                GetpackageTypes();
                List<ShunYouOrder> list = new List<ShunYouOrder>();
                foreach (LogisticsOrder2 current in datas)
                {
                    // The defaults are PackageTypes[1], which is the entry with Value "0", and the
                    // first entry of each other list, which also has Value "0".
                    list.Add(new ShunYouOrder(current)
                    {
                        Package = this.PackageTypes[1],
                        Battery = BatteryList[0],
                        Powders = PowdersList[0],
                        Food = FoodList[0]
                    });
                }
                this.Orders = new ObservableCollection<ShunYouOrder>(list);
                // Channel loading is deferred to Loaded, so the window is on screen while the
                // request runs.
                owner.Loaded += new RoutedEventHandler(owner_Loaded);
            }

            /// <summary>
            /// Each list property raises PropertyChanged only when the reference changes. Replacing
            /// a list updates the bindings, but editing its contents does not raise this event.
            /// </summary>
            public ObservableCollection<MyTypes> PackageTypes
            {
                get { return _packageTypes; }
                set
                {
                    if (_packageTypes != value)
                    {
                        _packageTypes = value;
                        OnPropertyChanged("PackageTypes");
                    }
                }
            }

            public ObservableCollection<MyTypes> BatteryList
            {
                get { return _batteryList; }
                set
                {
                    if (_batteryList != value)
                    {
                        _batteryList = value;
                        OnPropertyChanged("BatteryList");
                    }
                }
            }

            public ObservableCollection<MyTypes> PowdersList
            {
                get { return _powdersList; }
                set
                {
                    if (_powdersList != value)
                    {
                        _powdersList = value;
                        OnPropertyChanged("PowdersList");
                    }
                }
            }

            public ObservableCollection<MyTypes> FoodList
            {
                get { return _foodList; }
                set
                {
                    if (_foodList != value)
                    {
                        _foodList = value;
                        OnPropertyChanged("FoodList");
                    }
                }
            }

            /// <summary>
            /// Creates the fixed option lists. Their Value strings are what gets sent to the
            /// carrier, and the bulk menu Tags must match them.
            /// </summary>
            public void GetpackageTypes()
            {
                this.PackageTypes = new ObservableCollection<MyTypes>()
                {
                    new MyTypes{Name="投保", Value="1"},
                    new MyTypes{Name="不投保", Value="0"}
                };
                this.BatteryList = new ObservableCollection<MyTypes>()
                {
                    new MyTypes{Name="不含电池", Value="0"},
                    new MyTypes{Name="含电池", Value="1"},
                    new MyTypes{Name="纯电池", Value="2"}
                };
                this.PowdersList = new ObservableCollection<MyTypes>()
                {
                    new MyTypes{Name="不含液体及粉末", Value="0"},
                    new MyTypes{Name="含液体或粉末", Value="1"}
                };
                this.FoodList = new ObservableCollection<MyTypes>()
                {
                    new MyTypes{Name="不是食品", Value="0"},
                    new MyTypes{Name="是食品", Value="1"}
                };
            }

            /// <summary>
            /// Fetches channels on a worker thread, and GetLogisticsWayCallback handles the result
            /// or the error.
            /// </summary>
            private void owner_Loaded(object sender, RoutedEventArgs e)
            {
                ThreadProxy.Execute<Channels[]>(new Func<Channels[]>(this.GetChannelList), new Action<ThreadProxyCallbackResult>(this.GetLogisticsWayCallback), null);
            }

            /// <summary>
            /// Runs on a worker thread. It returns the carrier's shipping methods, or null when
            /// ValidationLogin fails, and it throws when the carrier reports an error.
            /// </summary>
            private Channels[] GetChannelList()
            {
                Channels[] channels;
                try
                {
                    // The busy flags are set here but cleared only in GetLogisticsWayCallback, so
                    // they stay on until the callback runs, even when an exception is thrown.
                    IsWaiting = true;
                    WaitMessage = Lang.LoadingShippingWays;
                    string[] account;
                    string str;
                    if (Helper.ValidationLogin())
                    {
                        // Read returns the account pair; ChanneData uses element 0 as carrierCode
                        // and element 1 as token.
                        account = LogisticsClientHelper.Read(Helper.Company);
                        str = ChanneData(account);
                        using (var webClient = new WebClient())
                        {
                            var reslist = new List<Channels>();
                            webClient.Headers["Content-Type"] = "application/json";
                            // CreadOrderUri returns a format string whose placeholder receives the
                            // API method name, here findShippingMethods.
                            var receiveStr = Encoding.UTF8.GetString(webClient.UploadData(string.Format(Helper.CreadOrderUri(), "findShippingMethods"), Encoding.UTF8.GetBytes(str)));
                            var jobject = JObject.Parse(receiveStr);
                            // The carrier reports success in the ack field, and the method list
                            // sits under data.resultList.
                            if (jobject["ack"].Value<string>() == "success")
                            {
                                foreach (var item in jobject["data"].Value<JObject>()["resultList"].Value<JArray>())
                                {
                                    string name = item.Value<string>("shippingMethodCnName");
                                    string engname = item.Value<string>("shippingMethodEnName");
                                    string code = item.Value<string>("shippingMethodCode");
                                    // Only the Chinese name and the code are kept. Names are used
                                    // for mapping, and codes are sent as shippingMethodCode.
                                    reslist.Add(new Channels { Name = name, Code = code });
                                }
                                channels = reslist.ToArray();
                            }
                            else
                            {
                                string msg = jobject["errorMsg"].Value<string>();
                                // A non-success reply becomes an exception with the message
                                // "errorCode:errorMsg", which reaches the callback as obj.Error.
                                throw new Exception(jobject["errorCode"].Value<string>() + ":" + msg);
                            }
                        }
                    }
                    else
                    {
                        // When not logged in, null is returned, so the callback closes the dialog
                        // with false.
                        channels = null;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                return channels;
            }

            /// <summary>
            /// Serializes the credential envelope with an empty data object, producing
            /// {"carrierCode":...,"token":...,"data":{}}.
            /// </summary>
            private string ChanneData(string[] CustId)
            {
                var json = new { carrierCode = CustId[0], token = CustId[1], data = new { } };
                var tostring = JsonConvert.SerializeObject(json);
                return tostring;
            }

            /// <summary>
            /// Runs after GetChannelList finishes and clears the busy indicator first, whatever the
            /// outcome.
            /// </summary>
            private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
            {
                IsWaiting = false;
                WaitMessage = "";
                if (!obj.HasError)
                {
                    Channels[] array = (Channels[])obj.Result;
                    // A null or empty channel list closes the window with DialogResult false, so
                    // ShowDialog returns false.
                    if (array != null && array.Length != 0)
                    {
                        this.Channelss = new ReadOnlyCollection<Channels>(array);
                        // Mapping can only run once Channelss is set, because MappingWays does
                        // nothing while it is null.
                        this.MappingWays();
                    }
                    else
                    {
                        this._owner.DialogResult = new bool?(false);
                    }
                }
                else
                {
                    // On an error, the message is shown and the window stays open with no channels
                    // loaded.
                    MessageBoxHelper.ShowMessage(obj.Error.Message);
                }
            }

            /// <summary>
            /// Assigns a channel to each order by mapping its previous shipping way to a channel
            /// name through LogisticsHelper.
            /// </summary>
            public void MappingWays()
            {
                if (this.Channelss != null)
                {
                    // Passes the distinct old shipping ways and all channel names. The final true
                    // argument is passed to Mapping unchanged.
                    Dictionary<string, string> dictionary = new LogisticsHelper().Mapping(this.ShopType, Helper.Company, this.Source.Select(new Func<LogisticsOrder2, string>(s => s.OldLogistics.ShippingWay)).Distinct<string>().ToArray<string>(), (from c in this.Channelss
                                                                                                                                                                                                                        select c.Name).ToArray<string>(), true);
                    if (dictionary != null)
                    {
                        foreach (ShunYouOrder current in this.Orders)
                        {
                            // Every order's old shipping way must be a key in the dictionary, and
                            // the mapped name must belong to a loaded channel. The dictionary
                            // indexer or First throws otherwise.
                            current.Channelid = (from p in this.Channelss
                                                 where p.Name == dictionary[current.Source.OldLogistics.ShippingWay]
                                                 select p).First<Channels>();
                        }
                    }
                }
            }

            #region 属性通知

            /// <summary>
            /// Explicit accessors store handlers in the NonSerialized field declared above.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    _propertyChanged += value;
                }
                remove
                {
                    _propertyChanged -= value;
                }
            }

            /// <summary>
            /// Copying the delegate into a local variable is not done here, so the null check and
            /// the call each read the field.
            /// </summary>
            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            #endregion //属性通知

            /// <summary>
            /// The bulk channel menu and MappingWays read this list. Until it is set, it is null.
            /// </summary>
            public ReadOnlyCollection<Channels> Channelss
            {
                get { return _channels; }
                set
                {
                    if (_channels != value)
                    {
                        _channels = value;
                        OnPropertyChanged("Channelss");
                    }
                }
            }

            /// <summary>
            /// The setter raises the event only when the value actually changes.
            /// </summary>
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

            public string WaitMessage
            {
                get
                {
                    return _waitMessage;
                }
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
            /// The sender used for submission. It is replaced on every load from the saved XML
            /// file.
            /// </summary>
            public SendAddressInfo Sender
            {
                get;
                private set;
            }

            /// <summary>
            /// Writes Sender as XML to the path from Helper.GetSendFileName, which
            /// LoadPickupAddress and submit read back.
            /// </summary>
            public void SavePickupAddress()
            {
                SerializeHelper.Serialize<SendAddressInfo>(Sender, Helper.GetSendFileName(), SerializeType.XML);
            }

            /// <summary>
            /// Any failure to read or parse the file leaves Sender as an empty SendAddressInfo
            /// rather than throwing.
            /// </summary>
            public void LoadPickupAddress()
            {
                try
                {
                    Sender = SerializeHelper.Deserialize<SendAddressInfo>(Helper.GetSendFileName(), SerializeType.XML);
                }
                catch
                {
                    Sender = new SendAddressInfo();
                }
            }

            public ShopType ShopType
            {
                get;
                private set;
            }
            public ReadOnlyCollection<LogisticsOrder2> Source
            {
                get;
                private set;
            }
            public ObservableCollection<ShunYouOrder> Orders
            {
                get;
                private set;
            }
            public ShopType Type
            {
                get;
                private set;
            }
            public SendAddressInfo Address
            {
                get;
                private set;
            }
            /// <summary>
            /// Copies the shop's default addresser into a new Address. When the shop has none,
            /// Address stays empty and its Error decides whether it is usable.
            /// </summary>
            public void GetAddress()
            {
                Addresser addresser = AddresserBLL.EnsureInstance().GetShopDefaultAddress(AppContext.CurrentShop);
                Address = new SendAddressInfo();
                if (addresser != null)
                {
                    Address.City = addresser.City;
                    // ShipperAddress is the concatenation of province, city and street. For
                    // example, with the province, city and street as A, B and C, it becomes "ABC".
                    Address.ShipperAddress = addresser.Province + addresser.City + addresser.Address;
                    Address.ShipperName = addresser.Name;
                    Address.ShipperPostCode = addresser.Zip;
                    Address.Province = addresser.Province;
                    Address.ShipperTelephone = addresser.Tel;
                    Address.ShipperMobile = addresser.Mobile;
                }
            }
            /// <summary>
            /// Single-order entry point used by SubmitSingle_Click, with the busy flag set around
            /// the call.
            /// </summary>
            public bool Submit(ShunYouOrder order)
            {
                IsWaiting = true;
                bool result = this.submit(order);
                IsWaiting = false;
                return result;
            }
            /// <summary>
            /// Submits the orders one by one and returns the result of the last one only. For
            /// example, two successes followed by an already-submitted order return false.
            /// </summary>
            public bool Submit(ShunYouOrder[] orders)
            {
                bool result = false;
                IsWaiting = true;
                ShunYouOrder[] array = orders;
                for (int i = 0; i < array.Length; i++)
                {
                    ShunYouOrder order = array[i];
                    result = this.submit(order);
                }
                IsWaiting = false;
                return result;
            }

            /// <summary>
            /// Returns true only when the carrier accepts the order. Every other path records a
            /// reason in ErrorMessage and returns false, and already-submitted orders return false
            /// without being touched.
            /// </summary>
            private bool submit(ShunYouOrder order)
            {
                // Skipping submitted orders prevents a second package from being created when the
                // whole list is resubmitted.
                if (!order.IsSubmitted)
                {
                    // Error holds the order's own validation message, and the request is sent only
                    // when it is empty.
                    if (string.IsNullOrWhiteSpace(order.Error))
                    {
                        try
                        {
                            order.ErrorMessage = string.Empty;
                            string[] array;
                            string json;
                            if (Helper.ValidationLogin())
                            {
                                // The sender is reloaded from disk on every submission. Without a
                                // saved file, the exception below becomes the order's
                                // ErrorMessage.
                                if (File.Exists(Helper.GetSendFileName()))
                                {
                                    this.LoadPickupAddress();
                                }
                                else
                                {
                                    throw new Exception("寄件人地址不能为空！");
                                }
                                array = LogisticsClientHelper.Read(Helper.Company);
                                json = GetOrderData(order, Sender, array);
                                using (var webClient = new WebClient())
                                {
                                    webClient.Headers["Content-Type"] = "application/json";
                                    try
                                    {
                                        // Posts to the createAndConfirmPackages method, and the
                                        // reply is decoded as UTF-8 JSON.
                                        var receiveStr = Encoding.UTF8.GetString(webClient.UploadData(string.Format(Helper.CreadOrderUri(), "createAndConfirmPackages"), "POST", Encoding.UTF8.GetBytes(json)));
                                        var jobject = JObject.Parse(receiveStr);
                                        if (jobject["ack"].Value<string>() == "success")
                                        {
                                            var restesult = jobject["data"].Value<JObject>()["resultList"].Value<JArray>();
                                            // Each branch below returns, so only the first element
                                            // of resultList is examined.
                                            foreach (var items in restesult)
                                            {
                                                string trackno = items.Value<string>("syOrderNo");
                                                string orderno = items.Value<string>("customerOrderNo");
                                                string shunyourderno = items.Value<string>("trackingNumber");
                                                string processStatus = items.Value<string>("processStatus");
                                                string repostatus = items.Value<string>("repeatUploadStatus");
                                                if (processStatus == "success")
                                                {
                                                    double? totalWeight = 0;
                                                    double? totalAmount = 0;
                                                    foreach (OrderProduct current in order.ContainProduct)
                                                    {
                                                        // The totals use nullable arithmetic. If any product
                                                        // lacks an amount, weight or count, that total
                                                        // becomes null. For example, amounts 2.5 and 1.0
                                                        // with counts 2 and 3 give a total amount of 8.0.
                                                        totalAmount = totalAmount + current.Amount * current.Count;
                                                        totalWeight = totalWeight + current.Weight * current.Count;
                                                    }
                                                    // The first argument is the carrier's
                                                    // trackingNumber, and the fifth is syOrderNo.
                                                    // Setting IsSubmitted lets RemoveSubmit find the
                                                    // order later.
                                                    order.Source.NewLogistics = new LogisticsResult2(shunyourderno, order.Channelid.Name, totalAmount, totalWeight, trackno, null, null, null);
                                                    order.IsSubmitted = true;
                                                    return true;
                                                }
                                                else
                                                {
                                                    // Collects every error of the first result as
                                                    // "code:message" lines into ErrorMessage.
                                                    var errorResult = restesult[0].Value<JArray>("errorList");
                                                    foreach (var errorIte in errorResult)
                                                    {
                                                        var errorCode = errorIte.Value<string>("errorCode");
                                                        var errorMsg = errorIte.Value<string>("errorMsg");
                                                        order.ErrorMessage += errorCode + ":" + errorMsg + "\r\n";
                                                    }
                                                    return false;
                                                }
                                            }

                                        }
                                        else
                                        {
                                            string erroCode = jobject["errorCode"].Value<string>();
                                            string erroMsg = jobject["errorMsg"].Value<string>();
                                            // A request-level failure is appended in the same
                                            // "code:message" form.
                                            order.ErrorMessage += erroCode + ":" + erroMsg + "\r\n";
                                            return false;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        throw;
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("账号不能为空！");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception here, including missing sender or account and network
                            // or parse errors, replaces ErrorMessage with the exception text and
                            // falls through to return false.
                            order.ErrorMessage = ex.Message;
                        }
                    }
                    else
                    {
                        // Orders with validation errors are not sent, and this message is shown
                        // instead.
                        order.ErrorMessage = "有必填字段未输入，请输入后再试！";
                    }
                }
                return false;
            }

            /// <summary>
            /// Builds the createAndConfirmPackages request. Each request holds a single package
            /// built from the order, the sender and the credential pair.
            /// </summary>
            private string GetOrderData(ShunYouOrder order, SendAddressInfo Sender, string[] CustId)
            {
                // packageList is an ArrayList because anonymous type properties are read-only.
                // Only the list reference is fixed, so items can still be added after
                // construction.
                var olist = new
                {
                    carrierCode = CustId[0],
                    token = CustId[1],
                    data = new
                    {
                        packageList = new ArrayList()
                    }
                };
                // Sum over nullable doubles ignores null items. containsBattery concatenates the
                // three option strings, so the battery, powder and food Values "1", "0" and "1"
                // send "101".
                var package = new
                {
                    customerOrderNo = order.Refernumb,
                    orderSource = order.Billid,
                    trackingNumber = order.Billid,
                    shippingMethodCode = order.Channelid.Code,
                    orderAmount = order.ContainProduct.Sum(t => t.Amount * t.Count),
                    packageLength = 0,
                    packageWidth = 0,
                    packageHeight = 0,
                    orderWeight = order.ContainProduct.Sum(t => t.Weight * t.Count),
                    consigneeName = order.ReName,
                    consigneeCountry = order.Country,
                    consigneePostcode = order.RecPost,
                    consigneeState = order.ReProvince,
                    consigneeCity = order.ReCity,
                    consigneeAddress = order.Recaddr.Replace("\r\n", ""),
                    consigneePhone = order.Rectel,
                    consigneeMobile = order.RecMobile,
                    consigneeEmail = order.RecEmail,
                    shipperName = Sender.ShipperName,
                    shipperPhone = Sender.ShipperTelephone,
                    shipperPostcode = Sender.ShipperPostCode,
                    shipperAddress = Sender.ShipperAddress,
                    shipperStreet = Sender.ShipperAddress,
                    shipperCountry = "CN",
                    shipperProvinceOrState = Sender.Province,
                    shipperCity = Sender.City,
                    shipperArea = "",
                    shipperEmail = Sender.Email,
                    isInsurance = order.Package.Value,
                    containsBattery = order.Battery.Value + order.Powders.Value + order.Food.Value,
                    productList = new ArrayList()
                };
                // Adds one product entry per order line, taking SKU, names, count and unit amount
                // from each product.
                foreach (var item in order.ContainProduct)
                {
                    var json2 = new
                    {
                        skuNo = item.StoreCode,
                        productEnName = item.EnName,
                        productCnName = item.CnName,
                        piece = item.Count,
                        money = item.Amount,
                        pageParameter = "",
                    };
                    package.productList.Add(json2);
                }
                // The package is added only after its productList is filled, and the whole
                // envelope is serialized in one call.
                olist.data.packageList.Add(package);
                return JsonConvert.SerializeObject(olist);
            }

        }
    }
}
