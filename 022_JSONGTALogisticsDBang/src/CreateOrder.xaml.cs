/*
 * Shows a modal window where a batch of shop orders is turned into editable shipment orders, then
 * submits them one by one to a SOAP service whose reply carries JSON. The nested ViewModels class
 * builds one DBangOrder per source order and, once the window has loaded, fetches the list of
 * shipping channels from the service and maps each order's old shipping way onto one of them. Menu
 * handlers change a field on every product of every order in bulk. Submission runs through
 * ThreadProxy.Execute, and its callback offers to drop the orders that were submitted. The window
 * closes with true once no orders are left, or with false if no channel could be loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using JSON.GTA.API.Contract;
using JSON.GTA.BLL;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Entity;
using JSON.GTA.Logistics.DBang.Properties;
using JSON.GTA.Logistics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.DBang
{
    public partial class CreateOrder
    {
        /// <summary>
        /// Created once in the constructor and also used as the DataContext, so the bindings and
        /// the handlers share one Orders collection and one set of channels.
        /// </summary>
        private ViewModels _viewModels;

        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();
            // The title is a fixed label followed by the display name of the current carrier
            // company.
            Root.Title = "提交" + DisplayHelper.GetDisplayName(Helper.Company);
            // Building the view model also hooks the window's Loaded event, which is what starts
            // loading the channels.
            DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// Returns true only when the window ends with DialogResult true, which happens when every
        /// order has been removed. Closing the window any other way, or losing the channel load,
        /// gives false.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // A window must be created and shown on the UI thread. When this is called from
            // another thread, the call is sent to the dispatcher, which runs this same method
            // again on the UI thread and hands back its boxed bool.
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                return new CreateOrder(datas, type).ShowDialog() == true;
            }
            return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), new object[] { datas, type });
        }

        /// <summary>
        /// The button's Tag carries the order bound to its row. The order is only sent after the
        /// login check and the user's confirmation.
        /// </summary>
        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                DBangOrder order = (DBangOrder)((Button)sender).Tag;
                // Submit runs through ThreadProxy and its bool result reaches DefaultCallback, so
                // a successful submit leads on to the prompt to remove submitted orders.
                ThreadProxy.Execute<DBangOrder, bool>(_viewModels.Submit, order, DefaultCallback, null);
            }
        }

        /// <summary>
        /// Opens the sender settings dialog and then checks the address again through GetAddress.
        /// Together the two methods repeat until the address is valid or the user says no.
        /// </summary>
        private bool ConfigAddress()
        {
            SenderSetter.ShowDialog(this);
            return GetAddress();
        }

        /// <summary>
        /// Loads the shop's default sender address and checks its Error text. When the address is
        /// invalid, the user is asked whether to configure it, and a yes goes back through
        /// ConfigAddress. The result is true only once an address with no error has been loaded.
        /// </summary>
        private bool GetAddress()
        {
            _viewModels.GetAddress();
            string error = _viewModels.Address.Error;
            if (string.IsNullOrWhiteSpace(error))
            {
                return true;
            }
            return MessageBoxHelper.ConfirmYesNo(string.Format(Properties.Resources.WarehouseOrderSenderInvalidIsConfig, error), this) && ConfigAddress();
        }

        /// <summary>
        /// Result holds the bool returned by Submit. When it is false nothing happens, so the
        /// failed orders stay in the grid with their ErrorMessage shown.
        /// </summary>
        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }

        /// <summary>
        /// The removal has to be confirmed. Declining keeps the submitted orders, which later
        /// submits skip because submit returns true for them without sending anything.
        /// </summary>
        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray takes a snapshot first, because removing items from an
                // ObservableCollection while it is being enumerated would throw.
                foreach (DBangOrder order in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                {
                    _viewModels.Orders.Remove(order);
                }
                // Closing with true once the grid is empty is what makes the static ShowDialog
                // report success.
                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }

        /// <summary>
        /// reset runs on the single order taken from the button's Tag, and only after the user
        /// confirms.
        /// </summary>
        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                ((DBangOrder)((Button)sender).Tag).reset();
            }
        }

        /// <summary>
        /// Removing the last order closes the window with true, just as RemoveSubmit does.
        /// </summary>
        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                DBangOrder order = (DBangOrder)((Button)sender).Tag;
                _viewModels.Orders.Remove(order);
                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }

        /// <summary>
        /// The menu item's Tag holds a channel Code, and that channel is set on every order. If no
        /// loaded channel has that code, or the channels are not loaded yet, FirstOrDefault gives
        /// null and each order's Channelid becomes null.
        /// </summary>
        private void Otypes_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            string val = item.Tag.ToString();
            foreach (DBangOrder order in _viewModels.Orders)
            {
                order.Channelid = _viewModels.Channelss.FirstOrDefault(s => s.Code == val);
            }
        }

        /// <summary>
        /// The Tag is matched against MyTypes.Value, which is "1" to "4" in the list from
        /// GetpackageTypes. Any other value sets Package to null on every order.
        /// </summary>
        private void Packages_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            string val = item.Tag.ToString();
            foreach (DBangOrder order in _viewModels.Orders)
            {
                order.Package = _viewModels.PackageTypes.FirstOrDefault(s => s.Value == val);
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            LoginWindow.ShowWindow();
        }

        /// <summary>
        /// Runs the mapping from shop shipping ways to channels again. Nothing happens until the
        /// channels have been loaded.
        /// </summary>
        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            _viewModels.MappingWays();
        }

        /// <summary>
        /// A single confirmation resets every order in the grid.
        /// </summary>
        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (DBangOrder order in _viewModels.Orders)
                {
                    order.reset();
                }
            }
        }

        /// <summary>
        /// The whole grid is passed as an array snapshot. Orders that were already submitted are
        /// skipped inside submit, and the callback only sees the result of the last order
        /// processed.
        /// </summary>
        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                ThreadProxy.Execute<DBangOrder[], bool>(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback, null);
            }
        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The menu item's Tag names the operation (Add, Subtract, Multiply, Divide or Replace).
        /// Converter turns it into the title of the input dialog, and Calc applies it to every
        /// product's Count.
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            string type = ((MenuItem)e.OriginalSource).Tag as string;
            int value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref value))
            {
                foreach (DBangOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct product in order.ContainProduct)
                    {
                        // The result is never allowed below 1. For example, a count of 3 with
                        // Subtract 5 gives -2, which is stored as 1, and Replace 0 also ends up as
                        // 1.
                        int count = Calc(product.Count, value, type);
                        if (count < 1)
                        {
                            product.Count = 1;
                        }
                        else
                        {
                            product.Count = count;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Integer arithmetic on a product count. Divide truncates toward zero, so 7 divided by 2
        /// gives 3. Dividing by zero throws DivideByZeroException, which is caught so the count is
        /// left as it was. An unknown type also returns the source unchanged.
        /// </summary>
        private int Calc(int source, int value, string type)
        {
            switch (type)
            {
                // Add, Multiply and Subtract are not checked for overflow, so very large values
                // wrap around in the default unchecked context.
                case "Add":
                    return source + value;
                case "Subtract":
                    return source - value;
                case "Multiply":
                    return source * value;
                case "Divide":
                    try
                    {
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
        /// Floating-point version for weights and prices. Each result is rounded to `disits`
        /// decimal places with Math.Round's default round-half-to-even rule, so 1.234 plus 0.1
        /// gives 1.33.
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
                    try
                    {
                        // A zero divisor is tested here directly, because dividing a double by
                        // zero does not throw and would otherwise store infinity. Replace returns
                        // the input without rounding.
                        return value == 0 ? source : Math.Round(source / value, disits);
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
        /// Maps the operation name to a resource title used in the input dialog prompt. An unknown
        /// name gives null, which string.Format turns into empty text.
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
                    return null;
            }
        }

        /// <summary>
        /// The saved sender file is only reloaded when it exists. Otherwise the dialog edits
        /// whatever Sender already holds.
        /// </summary>
        private void Senderaddress_Click(object sender, RoutedEventArgs e)
        {
            if (System.IO.File.Exists(Helper.GetSendFileName()))
            {
                _viewModels.LoadPickupAddress();
            }
            new AddressInfo(_viewModels.Sender, "发件人地址信息配置").ShowDialog();
        }

        /// <summary>
        /// When the dialog is confirmed, the edited Sender is written to the send file. When it is
        /// cancelled, the file is read again so edits made in the dialog are thrown away.
        /// </summary>
        private bool PickupSetter()
        {
            if (AddressInfo.ShowDialog(_viewModels.Sender, this, "发件人地址信息配置") == true)
            {
                _viewModels.SavePickupAddress();
                return true;
            }
            _viewModels.LoadPickupAddress();
            return false;
        }

        /// <summary>
        /// A confirmed input overwrites the English name on every product of every order, including
        /// with an empty value.
        /// </summary>
        private void DeclareEnNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            string value = null;
            if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref value))
            {
                foreach (DBangOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct product in order.ContainProduct)
                    {
                        product.EnName = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same bulk overwrite as the English name, applied to the Chinese name.
        /// </summary>
        private void DeclareCnNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            string value = null;
            if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref value))
            {
                foreach (DBangOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct product in order.ContainProduct)
                    {
                        product.CnName = value;
                    }
                }
            }
        }

        /// <summary>
        /// The entered text becomes StoreCode, which GetParams sends as each item's producedSN.
        /// </summary>
        private void DeclareSKUSetAs_Click(object sender, RoutedEventArgs e)
        {
            string value = null;
            if (InputDialog.ShowInputDialog(Properties.Resources.SKUSetAsTitle, ref value))
            {
                foreach (DBangOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct product in order.ContainProduct)
                    {
                        product.StoreCode = value;
                    }
                }
            }
        }

        /// <summary>
        /// Every product needs a Weight value here, because .Value is read from the nullable before
        /// Calc applies the chosen operation, rounded to two places.
        /// </summary>
        private void DeclareWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            string type = ((MenuItem)e.OriginalSource).Tag as string;
            double value = 0d;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.WeightSetAsTitle, Converter(type)), ref value))
            {
                foreach (DBangOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct product in order.ContainProduct)
                    {
                        product.Weight = Calc(product.Weight.Value, value, type, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Same as the weight handler, applied to the declared unit price (Amount). Every product
        /// must have an Amount value.
        /// </summary>
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            string type = ((MenuItem)e.OriginalSource).Tag as string;
            double value = 0d;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref value))
            {
                foreach (DBangOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct product in order.ContainProduct)
                    {
                        product.Amount = Calc(product.Amount.Value, value, type, 2);
                    }
                }
            }
        }

        /// <summary>
        /// The entered text becomes GoodsMation, which GetParams sends as the item's materia field.
        /// </summary>
        private void DeclareProductSetAs_Click(object sender, RoutedEventArgs e)
        {
            string value = null;
            if (InputDialog.ShowInputDialog(Properties.Resources.ProductSetAsTitle, ref value))
            {
                foreach (DBangOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct product in order.ContainProduct)
                    {
                        product.GoodsMation = value;
                    }
                }
            }
        }

        /// <summary>
        /// Holds the grid's orders, the loaded channels, the sender address and the busy state. It
        /// raises PropertyChanged so the WPF bindings refresh, and it performs the service calls.
        /// </summary>
        private class ViewModels : INotifyPropertyChanged
        {
            private readonly CreateOrder _owner;

            /// <summary>
            /// GetpackageTypes has to run before the orders are built, because each new order takes
            /// PackageTypes[3], the fourth entry whose Value is "4", as its default package.
            /// </summary>
            public ViewModels(CreateOrder owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
            {
                _owner = owner;
                ShopType   = type;
                Source = datas;
                GetpackageTypes();
                {
                    List<DBangOrder> temp = new List<DBangOrder>();
                    foreach (LogisticsOrder2 order in datas)
                    {
                        temp.Add(new DBangOrder(order) { Package = this.PackageTypes[3] });
                    }
                    Orders = new ObservableCollection<DBangOrder>(temp);
                }
                // Channels are loaded only once the window has loaded, so a failure at that point
                // can close it through DialogResult.
                owner.Loaded += owner_Loaded;
            }
            private ObservableCollection<MyTypes> _packageTypes;
            public ObservableCollection<MyTypes> PackageTypes
            {
                get { return _packageTypes; }
                set { if (_packageTypes != value) { _packageTypes = value; this.OnPropertyChanged("PackageTypes"); } }
            }

            /// <summary>
            /// Fixed list of package types. Their Value strings are what GetParams sends as
            /// packageid.
            /// </summary>
            public void GetpackageTypes()
            {
                this.PackageTypes = new ObservableCollection<MyTypes>()
                {
                    new MyTypes(){ Name="礼品",Value="1"},
                    new MyTypes(){ Name="商品货样",Value="2"},
                    new MyTypes(){ Name="文件",Value="3"},
                    new MyTypes(){ Name="其他",Value="4"},
                };
            }

            /// <summary>
            /// Runs GetChannelList through ThreadProxy, and its array or error is handed to
            /// GetLogisticsWayCallback.
            /// </summary>
            private void owner_Loaded(object sender, RoutedEventArgs e)
            {
                ThreadProxy.Execute(GetChannelList, GetLogisticsWayCallback, null);
            }

            /// <summary>
            /// Posts a getShippingMethod request and reads the "response" element. Its text is JSON
            /// with an "ask" status and a "data" array of objects with cn_name and code. It returns
            /// null when the login check fails or no response element exists, and an empty array
            /// when ask is not "Success". Exceptions are rethrown, so ThreadProxy reports them as
            /// an error.
            /// </summary>
            private Channels[] GetChannelList()
            {
                try
                {
                    IsWaiting = true;
                    WaitMessage = Lang.LoadingShippingWays;
                    if (Helper.ValidationLogin())
                    {
                        // The stored credentials must hold at least two entries, because
                        // ChanneData reads index 0 and index 1.
                        string[] custId = LogisticsClientHelper.Read(Helper.Company);
                        string Data = ChanneData(custId);
                        using (WebClient client = new WebClient())
                        {
                            client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                            string result = Encoding.UTF8.GetString(client.UploadData(Helper.CreadOrderUri(), Encoding.UTF8.GetBytes(Data)));
                            XmlDocument document = new XmlDocument();
                            // With no resolver, LoadXml does not fetch external DTDs or entities
                            // named in the reply.
                            document.XmlResolver = null;
                            document.LoadXml(result);
                            XmlNodeList nodeLists = document.GetElementsByTagName("response");
                            if (nodeLists.Count > 0 && nodeLists != null)
                            {
                                List<Channels> channels = new List<Channels>();
                                var xx = JObject.Parse(nodeLists[0].InnerText);
                                if (xx["ask"].Value<string>() == "Success")
                                {
                                    foreach (JToken _xx in (xx["data"].Value<JArray>()))
                                    {
                                        string name = _xx.Value<string>("cn_name");
                                        string code = _xx.Value<string>("code");
                                        channels.Add(new Channels { Name = name, Code = code });
                                    }
                                }
                                return channels.ToArray();
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                    throw;
                }
                return null;

            }

            /// <summary>
            /// Builds the SOAP envelope for getShippingMethod. The parameter element is left empty,
            /// and the first two credential values go in as appToken and appKey.
            /// </summary>
            private string ChanneData(string[] CustId)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                sb.Append("<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ns1=\"http://www.example.org/Ec/\">");
                sb.Append("<SOAP-ENV:Body>");
                sb.Append("<ns1:callService>");
                sb.Append("<paramsJson/>");
                sb.Append(string.Format("<appToken>{0}</appToken>", CustId[0]));
                sb.Append(string.Format("<appKey>{0}</appKey>", CustId[1]));
                sb.Append("<service>getShippingMethod</service>");
                sb.Append("</ns1:callService>");
                sb.Append("</SOAP-ENV:Body>");
                sb.Append("</SOAP-ENV:Envelope>");
                return sb.ToString();
            }

            /// <summary>
            /// Clears the busy state first so the wait display always ends. A null or empty channel
            /// list closes the window with false. After a thrown error nothing more happens and the
            /// window stays open with no channels.
            /// </summary>
            private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
            {
                IsWaiting = false;
                WaitMessage = "";
                if (!obj.HasError)
                {
                    var channels = (Channels[])obj.Result;
                    if (channels == null || channels.Length == 0)
                    {
                        _owner.DialogResult = false;
                        return;
                    }
                    // The channels are set before MappingWays runs, because MappingWays does
                    // nothing while Channelss is null.
                    Channelss = new ReadOnlyCollection<Channels>(channels);
                    MappingWays();
                }
            }

            /// <summary>
            /// Sends the distinct shipping ways of the source orders, along with the channel names,
            /// to LogisticsHelper.Mapping, which gives back a lookup from old way to channel name.
            /// Each order then gets the channel whose Name matches. First throws if a mapped name
            /// is not among the loaded channels, and the indexer throws if an order's way has no
            /// entry.
            /// </summary>
            public void MappingWays()
            {
                if (Channelss != null)
                {
                    var result = new LogisticsHelper().Mapping(ShopType, Helper.Company, Source.Select(s => s.OldLogistics.ShippingWay).Distinct().ToArray(), Channelss.Select(c => c.Name).ToArray(), true);
                    if (result != null)
                    {
                        foreach (DBangOrder order in this.Orders)
                        {
                            order.Channelid = Channelss.First(p => p.Name == result[order.Source.OldLogistics.ShippingWay]);
                        }
                    }
                }
            }
            private ReadOnlyCollection<Channels> _channels;
            public ReadOnlyCollection<Channels> Channelss
            {
                get { return _channels; }
                set { if (_channels != value) { _channels = value; this.OnPropertyChanged("Channelss"); } }
            }

            /// <summary>
            /// An explicit event backed by a private delegate field. Only OnPropertyChanged invokes
            /// that field.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged
            {
                add { _propertyChanged += value; }
                remove { _propertyChanged -= value; }
            }

            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (_propertyChanged != null)
                    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            /// <summary>
            /// NonSerialized keeps the subscriber delegate out of binary serialization of this
            /// object.
            /// </summary>
            [NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;


            private bool _isWaiting;
            public bool IsWaiting
            {
                get { return _isWaiting; }
                set { if (_isWaiting != value) { _isWaiting = value; OnPropertyChanged("IsWaiting"); } }
            }

            private string _waitMessage;
            public string WaitMessage
            {
                get { return _waitMessage; }
                set { if (_waitMessage != value) { _waitMessage = value; OnPropertyChanged("WaitMessage"); } }
            }

            public SendAddressInfo Sender { get; private set; }

            /// <summary>
            /// Writes Sender to the send file. Sender must be non-null here, which holds after
            /// LoadPickupAddress has run.
            /// </summary>
            public void SavePickupAddress()
            {
                Sender.Serialize(Helper.GetSendFileName());
            }

            /// <summary>
            /// Any failure while reading or parsing the send file, including a missing file, leaves
            /// Sender as a new, empty SendAddressInfo instead of throwing.
            /// </summary>
            public void LoadPickupAddress()
            {
                try
                {
                    Sender = Helper.GetSendFileName().Deserialize<SendAddressInfo>();
                }
                catch
                {
                    Sender = new SendAddressInfo();
                }
            }

            public ShopType ShopType { get; private set; }

            public ReadOnlyCollection<LogisticsOrder2> Source { get; private set; }

            public ObservableCollection<DBangOrder> Orders { get; private set; }

            public ShopType Type { get; private set; }

            public SendAddressInfo Address { get; private set; }
            /// <summary>
            /// Copies the current shop's default Addresser into a new SendAddressInfo. The full
            /// address joins province, city and street with no separator. When the shop has no
            /// default address, an empty object remains and its Error text reports what is missing.
            /// </summary>
            public void GetAddress()
            {
                Addresser addressor = AddresserBLL.EnsureInstance().GetShopDefaultAddress(AppContext.CurrentShop);
                Address = new SendAddressInfo();
                if (addressor != null)
                {
                    Address.City = addressor.City;
                    Address.ShipperAddress = addressor.Province + addressor.City + addressor.Address;
                    Address.ShipperName = addressor.Name;
                    Address.ShipperPostCode = addressor.Zip;
                    Address.Province = addressor.Province;
                    Address.ShipperTelephone = addressor.Tel;
                    Address.ShipperMobile = addressor.Mobile;
                }
            }
            private IList<Country2> _countrys;
            /// <summary>
            /// Loaded lazily from Country2Collection.Current on first read and then cached for the
            /// life of the view model.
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
            /// Wraps the single-order submit with IsWaiting so the busy display is shown for the
            /// duration of the request.
            /// </summary>
            public bool Submit(DBangOrder order)
            {
                IsWaiting = true;
                bool result = submit(order);
                IsWaiting = false;
                return result;
            }

            /// <summary>
            /// Submits the orders in array order and returns only the result of the last one. An
            /// empty array gives false. A failure on one order does not stop the orders after it.
            /// </summary>
            public bool Submit(DBangOrder[] orders)
            {
                bool result = false;
                IsWaiting = true;
                foreach (DBangOrder o in orders)
                {
                    result = submit(o);
                }
                IsWaiting = false;
                return result;
            }

            /// <summary>
            /// Already submitted orders return true without a request. An order with validation
            /// errors gets a fixed message and false. Otherwise the saved sender file must exist
            /// and the login must be valid, and any exception, including the two thrown here, ends
            /// up in ErrorMessage with a false result. On success, NewLogistics is filled in and
            /// the order is marked submitted.
            /// </summary>
            private bool submit(DBangOrder order)
            {
                if (!order.IsSubmitted)
                {
                    if (string.IsNullOrWhiteSpace(order.Error))
                    {
                        try
                        {
                            // The old message is cleared first, so a successful retry does not
                            // keep a stale error on screen.
                            order.ErrorMessage = string.Empty;
                            if (Helper.ValidationLogin())
                            {
                                if (System.IO.File.Exists(Helper.GetSendFileName()))
                                {
                                    // The sender is read from the file again for each order, so
                                    // changes saved from the address dialog apply to the next
                                    // submit.
                                    LoadPickupAddress();
                                }
                                else
                                {
                                    throw new System.Exception("寄件人地址不能为空！");
                                }

                                string[] custId = LogisticsClientHelper.Read(Helper.Company);
                                string Data = GetOrderData(order, Sender, custId);
                                using (WebClient client = new WebClient())
                                {
                                    client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                                    try
                                    {
                                        string result = Encoding.UTF8.GetString(client.UploadData(Helper.CreadOrderUri(), "POST", Encoding.UTF8.GetBytes(Data)));
                                        XmlDocument document = new XmlDocument();
                                        document.XmlResolver = null;
                                        document.LoadXml(result);
                                        XmlNodeList nodeLists = document.GetElementsByTagName("response");
                                        if (nodeLists.Count > 0 && nodeLists != null)
                                        {
                                            var channels = new List<Channels>();
                                            var xx = JObject.Parse(nodeLists[0].InnerText);


                                            // On success, shipping_method_no becomes the waybill
                                            // number and reference_no is stored as the reference
                                            // number.
                                            if (xx["ask"].Value<string>() == "Success")
                                            {
                                                var Waybill = xx["shipping_method_no"].Value<string>();
                                                var refNumber = xx["reference_no"].Value<string>();
                                                xx["order_code"].Value<string>();

                                                // The totals start at 0 and use nullable arithmetic.
                                                // If any product's Amount, Weight or Count is null,
                                                // the matching total becomes null. Example: two
                                                // products with Amount 2.5 × Count 4 and Amount 1 ×
                                                // Count 2 give a total of 12.
                                                double? totalAmount = 0;
                                                double? totalWeight = 0;
                                                foreach (OrderProduct product in order.ContainProduct)
                                                {
                                                    //物品总申报价格 = 所有物品数量乘以每件物品申报金额之和。
                                                    double? ta = product.Amount * product.Count;
                                                    totalAmount = totalAmount + ta;


                                                    double? tw = product.Weight * product.Count;
                                                    totalWeight = totalWeight + tw;
                                                }
                                                // The declared totals and the chosen channel name
                                                // are saved on the source order. Setting IsSubmitted
                                                // is what RemoveSubmit later uses to find submitted
                                                // orders.
                                                order.Source.NewLogistics = new LogisticsResult2((Waybill), order.Channelid.Name, totalAmount, totalWeight, refNumber, null, null, null);
                                                order.IsSubmitted = true;
                                                return true;
                                            }
                                            else
                                            {
                                                // An "Error" object in the reply adds its code and
                                                // message on new lines after the top-level message.
                                                // Without it, only a non-blank message replaces the
                                                // cleared ErrorMessage.
                                                string resultMessage = xx["message"].Value<string>();
                                                if (xx["Error"] != null)
                                                {
                                                    JObject jsonErrors = JObject.Parse(xx["Error"].ToString());
                                                    string errCode = jsonErrors.Value<string>("errCode");
                                                    string errMessage = jsonErrors.Value<string>("errMessage");
                                                    resultMessage += string.Format("\r\n Code:{0}\r\n Message:{1}", errCode, errMessage);
                                                    order.ErrorMessage = resultMessage;
                                                    return false;
                                                }
                                                if (!string.IsNullOrWhiteSpace(resultMessage))
                                                {
                                                    order.ErrorMessage = resultMessage;
                                                }
                                                return false;
                                            }
                                        }


                                    }
                                    catch (System.Exception)
                                    {

                                        throw;
                                    }


                                }
                            }
                            else
                            {
                                throw new System.Exception("账号不能为空！");
                            }

                        }
                        catch (System.Exception e)
                        {
                            order.ErrorMessage = e.Message;
                        }
                    }
                    else
                    {
                        order.ErrorMessage = "有必填字段未输入，请输入后再试！";
                    }
                    return false;

                }

                return true;
            }

            /// <summary>
            /// Wraps the order JSON in the same SOAP envelope used for getShippingMethod, this time
            /// with the createOrder service and the first two credential values.
            /// </summary>
            private string GetOrderData(DBangOrder order, SendAddressInfo Sender, string[] CustId)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                sb.Append("<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:ns1=\"http://www.example.org/Ec/\">");
                sb.Append("<SOAP-ENV:Body>");
                sb.Append("<ns1:callService>");
                // SecurityElement.Escape turns &, <, >, quotes and apostrophes into XML entities,
                // so the JSON can sit inside paramsJson as text without breaking the envelope.
                sb.Append(string.Format("<paramsJson>{0}</paramsJson>", System.Security.SecurityElement.Escape(GetParams(order, Sender))));
                sb.Append(string.Format("<appToken>{0}</appToken>", CustId[0]));
                sb.Append(string.Format("<appKey>{0}</appKey>", CustId[1]));
                sb.Append(string.Format("<service>createOrder</service>"));
                sb.Append("</ns1:callService>");
                sb.Append("</SOAP-ENV:Body>");
                sb.Append("</SOAP-ENV:Envelope>");
                return sb.ToString();
            }

            #region [===生成Xml===]
            /// <summary>
            /// Builds the createOrder payload as nested anonymous objects. Json.NET writes their
            /// property names as the JSON keys, so renaming a property changes the field name that
            /// is sent. Weight falls back to 0.2 when the order has no Source. The recipient
            /// address has CRLF pairs removed, and the sender country is always "CN".
            /// </summary>
            private static string GetParams(DBangOrder order, SendAddressInfo send)
            {
                var OrderData = new { BillStocks = order.Billid, refernumb = order.Refernumb, chennelid = order.Channelid.Code, country = order.Country, barcode = "", Weight = order.Source == null ? 0.2 : order.Source.DeclareWeight, LineMark = "", Num = 1, storesCode = 0, packageid = order.Package.Value,
                    Orders = new
                    {
                        recCorp = string.IsNullOrWhiteSpace(order.Reccorp) ? "" : order.Reccorp,
                        recProvince = order.ReProvince,
                        recCity = order.ReCity,
                        recAddress = order.Recaddr.Replace("\r\n", ""),
                        recCounty = "",
                        recCountry = "",
                        recPost = order.RecPost,
                        recMan = order.ReName,
                        recTel = order.Rectel,
                        recMobile = order.RecMobile,
                        recEmail = order.RecEmail,
                        recTax = "",
                        recSocialCreditCode = "",
                        recSidentificationNumber = "",
                        recTaxnumber = "",
                        recNumber = "",
                        recSnumber = ""
                    },
                    sendinfo = new { sndCorp = send.ShipperCompanyName,sndCountry="CN",sndProvince= send.Province, sndCity = send.City, sndAddress = send.ShipperAddress, sndPost = send.ShipperPostCode, sndCounty = "", sndMan = send.ShipperName, sndTel = send.ShipperTelephone, sndMobile = send.ShipperMobile, sndEmail = send.Email, sndFax = send.ShipperFax, sndTax = "" },
                    ItemArr = new ArrayList()
                };

                // The anonymous object's ItemArr property is read-only, but the ArrayList it holds
                // can still be filled, so one item is added for each product before serialization.
                foreach (OrderProduct product in order.ContainProduct)
                {
                    // Each item sends the product's weight, count and unit price as they are.
                    // CurrencyCode comes from Unit.Value, so every product needs a Unit set.
                    var Items = new
                    {
                        enname = product.EnName,
                        cnname = product.CnName,
                        weight = product.Weight,
                        num = product.Count,
                        CurrencyCode = product.Unit.Value,
                        Unitprices = product.Amount,
                        quantityExceeded = "USD",
                        selppm = "",
                        materia = string.IsNullOrWhiteSpace(product.GoodsMation) ? "" : product.GoodsMation,
                        BigGoods = "",
                        producedSN = product.StoreCode
                    };
                    OrderData.ItemArr.Add(Items);
                }
                return JsonConvert.SerializeObject(OrderData);
            }
            /// <summary>
            /// Writes an element only when its value is not blank, so empty fields leave no tag at
            /// all.
            /// </summary>
            private void CreateXmlElement(XmlWriter writer, string name, string value)
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    writer.WriteElementString(name, value);
                }
            }
            #endregion
        }

    }
}
