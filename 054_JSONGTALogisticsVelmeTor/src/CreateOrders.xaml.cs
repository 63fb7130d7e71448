/*
 * Turns a set of shop orders into editable rows, loads the carrier's shipping channels over HTTP,
 * and submits each row as an XML order. The nested ViewModel wraps each LogisticsOrder2 in a
 * FenrozaOrder, fetches channels when the window's Loaded event fires, filters them through a
 * hidden-list text file, and maps the shop's shipping ways onto the visible channels. Window
 * handlers edit all rows in bulk, reset or remove rows, and pass Submit to ThreadProxy.Execute;
 * the callback offers to remove submitted rows. Removing the last row that way sets DialogResult
 * to true, which closes the window and makes the static ShowDialog return true, while any other
 * close asks for confirmation first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.VelmeTor.Properties;
using JSON.GTA.Utilities;
using System.Collections.ObjectModel;
using System.Xml;
using System.Web;
using System.Text;
using System.IO;
using System.Net;

namespace JSON.GTA.Logistics.VelmeTor
{
    /// <summary>
    /// CreateOrders.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrders : BaseWindow
    {
        /// <summary>
        /// The window's only view model, created in the constructor and also used as DataContext;
        /// every handler reads and edits rows through its Orders collection.
        /// </summary>
        private readonly ViewModel _viewModel;

        public CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type, LogisticsCompany company)
        {
            this.Title = string.Format("提交到{0}", company.GetDisplayName());
            InitializeComponent();
            // The checkbox state saved by IsUpload_Click is read back only if that file exists,
            // and after InitializeComponent so IsUpload exists; the text must be one bool.Parse
            // accepts, such as the "True" or "False" that bool?.ToString() writes.
            if (File.Exists(Helper.path))
            {

                IsUpload.IsChecked = bool.Parse(Helper.GetReadLine());
            }
            // Assigning DataContext hands the view model to the XAML bindings; its constructor
            // hooks this window's Loaded event, so the channel request starts only once the window
            // has loaded.
            this.DataContext = _viewModel = new ViewModel(this, datas, type, company);
        }

        /// <summary>
        /// Shows the window modally and returns true only when it closed with DialogResult true; a
        /// false or null result from ShowDialog gives false. Off the UI thread the same method is
        /// run again through Dispatcher.Invoke and its boxed bool result is unboxed.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type, LogisticsCompany company)
        {
            return Application.Current.IsUIThread() ?
                (new CreateOrders(datas, type, company).ShowDialog() == true) :
                (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, LogisticsCompany, bool>(ShowDialog), datas, type, company);
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            // Submits only the clicked row, after a login check for the company and a
            // confirmation; the single-order Submit overload goes to ThreadProxy.Execute, and
            // SubmitCallback receives its bool result.
            if (Helper.VerifyLogin(_viewModel.Company) && MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // The row's Button.Tag is bound to the row item itself, so it always holds the
                // FenrozaOrder of that row.
                var current = (FenrozaOrder)((Button)sender).Tag;
                ThreadProxy.Execute<FenrozaOrder, bool>(_viewModel.Submit, current, SubmitCallback);
            }
        }

        /// <summary>
        /// Resets only the clicked row and, unlike ResetAll_Click, does not map its channel again
        /// afterwards.
        /// </summary>
        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                ((FenrozaOrder)((Button)sender).Tag).Reset();
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                var current = (FenrozaOrder)((Button)sender).Tag;
                // Removing a row here never closes the window, even when it was the last one; only
                // removeSubmited checks for an empty list.
                _viewModel.Orders.Remove(current);
            }
        }

        private void QueryFreight_Click(object sender, RoutedEventArgs e)
        {
            // Passes the full Channels list, not the filtered ShowChannels, to the freight query
            // dialog.
            QueryFreight.ShowDialogView(this, _viewModel.Channels, _viewModel.Company);
        }

        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            // Channels stays null until getLogisticsWayCallback receives a non-null channel array,
            // so mapping is refused before a successful fetch.
            if (_viewModel.Channels != null)
            {
                _viewModel.MappingWays();
            }
            else
            {
                MessageBoxHelper.ShowDialogMessage("当前没有获取到物流渠道，请重新进入界面获取");
            }
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var item in _viewModel.Orders)
                {
                    item.Reset();
                }
                // Reset clears each row's fields, so channels are mapped again from the shop's
                // shipping methods after all rows are reset, once channels have been loaded.
                if (_viewModel.ShowChannels != null)
                {
                    _viewModel.MappingWays();
                }
            }
        }

        private void RemoveSubmited_Click(object sender, RoutedEventArgs e)
        {
            removeSubmited();
        }

        private void RemoveInputted_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveInputted))
            {
                // Rows with a non-blank tracking number count as inputted. The query is copied to
                // an array first because removing items from Orders while the Where query still
                // enumerates it would throw.
                var items = _viewModel.Orders.Where(o => !string.IsNullOrWhiteSpace(o.TrackNumber)).ToArray();
                foreach (var item in items)
                {
                    _viewModel.Orders.Remove(item);
                }
            }
        }

        private void removeSubmited()
        {
            // Called both by its button and by SubmitCallback, so the user confirms removal after
            // each submit in which at least one row succeeded. The ToArray snapshot below is
            // needed for the same reason as in RemoveInputted_Click.
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                var items = _viewModel.Orders.Where(o => o.IsSubmitted).ToArray();
                foreach (var item in items)
                {
                    _viewModel.Orders.Remove(item);
                }

                // Emptying the list sets DialogResult to true, which closes the modal window,
                // skips the close confirmation in OnClosing and makes ShowDialog return true.
                if (_viewModel.Orders.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.VerifyLogin(_viewModel.Company) && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                // All rows are copied with ToArray; the array overload returns true if at least
                // one row was newly accepted, and rows already submitted or carrying validation
                // errors are passed over inside submit.
                ThreadProxy.Execute<FenrozaOrder[], bool>(_viewModel.Submit, _viewModel.Orders.ToArray(), SubmitCallback);
            }
        }

        private void SubmitCallback(ThreadProxyCallbackResult obj)
        {
            // The result is ignored once the window is no longer open; a false result, where no
            // row succeeded, leaves every row in place with its ErrorMessage.
            if (this.IsOpen() && (bool)obj.Result)
            {
                removeSubmited();
            }
        }

        /// <summary>
        /// Close goes through OnClosing, which asks for confirmation while DialogResult is still
        /// unset.
        /// </summary>
        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// base.OnClosing runs first; a null DialogResult means the window is closing without a
        /// finished result, so a declined confirmation cancels the close. When removeSubmited has
        /// set DialogResult the window closes without asking.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!this.DialogResult.HasValue)
            {
                if (!MessageBoxHelper.Confirm(Confirms.CloseWindow))
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Applies one channel to every row: the menu item's Tag holds a channel Id, which is
        /// looked up in ShowChannels only, so an Id that is hidden or absent sets each row's
        /// Channel to null.
        /// </summary>
        private void Otypes_Click(object sender, RoutedEventArgs e)
        {
            var item = (MenuItem)sender;
            string value = item.Tag.ToString();
            foreach (var ord in _viewModel.Orders)
            {
                ord.Channel = _viewModel.ShowChannels.FirstOrDefault(s => s.Id == value);
            }
        }


        /// <summary>
        /// Same bulk pattern for item type: the Tag is compared with each FenrozaType.Value, and
        /// FirstOrDefault yields null for every row when nothing matches.
        /// </summary>
        private void ItemsType_Click(object sender, RoutedEventArgs e)
        {
            var item = (MenuItem)sender;
            string value = item.Tag.ToString();
            foreach (var ord in _viewModel.Orders)
            {
                ord.ItemsType = _viewModel.ItemsTypes.FirstOrDefault(s => s.Value == value);
            }
        }

        /// <summary>
        /// The input dialog opens with 1 and, when confirmed, writes the entered count into every
        /// product of every row; BuildDataForCreateOrder later multiplies DeclaredValue by this
        /// count.
        /// </summary>
        private void SetQuantity_Click(object sender, RoutedEventArgs e)
        {
            int quantity = 1;
            if (InputDialog.ShowInputDialog(Properties.Resources.InputQuantity, ref quantity))
            {
                foreach (var ord in _viewModel.Orders)
                {
                    foreach (var product in ord.ContainProduct)
                    {
                        product.Count = quantity;
                    }
                }
            }
        }

        /// <summary>
        /// OriginalSource is the submenu item actually clicked. A Tag of "Replace" overwrites every
        /// Chinese declared name with one typed value; any other Tag opens FindAndReplace and
        /// passes each current name through its Executed method.
        /// </summary>
        private void SetDeclareNameCn_Click(object sender, RoutedEventArgs e)
        {
            var item = (MenuItem)e.OriginalSource;
            if (item.Tag.ToString() == "Replace")
            {
                string name = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.InputDeclareNameCn, ref name))
                {
                    foreach (var ord in _viewModel.Orders)
                    {
                        foreach (var product in ord.ContainProduct)
                        {
                            product.NameCn = name;
                        }
                    }
                }
            }
            else
            {
                FindAndReplace dlg = new FindAndReplace() { Owner = this };
                if (dlg.ShowDialog() == true)
                {
                    foreach (var ord in _viewModel.Orders)
                    {
                        foreach (var product in ord.ContainProduct)
                        {
                            product.NameCn = dlg.Executed(product.NameCn);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same two modes as SetDeclareNameCn_Click, applied to the English declared name that is
        /// sent as itemcustoms.
        /// </summary>
        private void SetDeclareNameEn_Click(object sender, RoutedEventArgs e)
        {
            var item = (MenuItem)e.OriginalSource;
            if (item.Tag.ToString() == "Replace")
            {
                string name = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.InputDeclareNameCn, ref name))
                {
                    foreach (var ord in _viewModel.Orders)
                    {
                        foreach (var product in ord.ContainProduct)
                        {
                            product.NameEn = name;
                        }
                    }
                }
            }
            else
            {
                FindAndReplace dlg = new FindAndReplace() { Owner = this };
                if (dlg.ShowDialog() == true)
                {
                    foreach (var ord in _viewModel.Orders)
                    {
                        foreach (var product in ord.ContainProduct)
                        {
                            product.NameEn = dlg.Executed(product.NameEn);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Blanks every receiver email without confirmation; WriteElement then leaves recemail out
        /// of each order's XML.
        /// </summary>
        private void ClearEmail_Click(object sender, RoutedEventArgs e)
        {
            foreach (var order in _viewModel.Orders)
            {
                order.Receiver.Email = "";
            }
        }

        /// <summary>
        /// Starts the dialog at 20.0; the chosen value is per unit, and BuildDataForCreateOrder
        /// multiplies it by Count, so 20.0 with a count of 3 gives an itemvalue of 60.
        /// </summary>
        private void SetDeclareValue_Click(object sender, RoutedEventArgs e)
        {
            double value = 20.0;
            if (InputDialog.ShowInputDialog(Properties.Resources.InputDeclaredValue, ref value))
            {
                foreach (var ord in _viewModel.Orders)
                {
                    foreach (var product in ord.ContainProduct)
                    {
                        product.DeclaredValue = value;
                    }
                }
            }
        }

        /// <summary>
        /// HsCode is sent as itemprodno; confirming an empty string leaves that element out of
        /// every declaration.
        /// </summary>
        private void SetHsCode_Click(object sender, RoutedEventArgs e)
        {
            string value = string.Empty;
            if (InputDialog.ShowInputDialog(Properties.Resources.InputHsCode, ref value))
            {
                foreach (var ord in _viewModel.Orders)
                {
                    foreach (var product in ord.ContainProduct)
                    {
                        product.HsCode = value;
                    }
                }
            }
        }

        /// <summary>
        /// The currency text is the clicked item's DataContext; if that is not a string, the as
        /// cast yields null and each product's Unit becomes null after confirmation.
        /// </summary>
        private void SetDeclaredCurrency_Click(object sender, RoutedEventArgs e)
        {
            string value = (e.OriginalSource as MenuItem).DataContext as string;
            if (MessageBoxHelper.Confirm(Properties.Resources.InputDeclaredCurrency))
            {
                foreach (var ord in _viewModel.Orders)
                {
                    foreach (var product in ord.ContainProduct)
                    {
                        product.Unit = value;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the login window for the same company; channels that are already loaded are not
        /// fetched again here.
        /// </summary>
        private void ChangeAccount_Click(object sender, RoutedEventArgs e)
        {
            LoginWindow.Login(_viewModel.Company);
        }

        /// <summary>
        /// Stores the checkbox state as text so the constructor can restore it the next time the
        /// window opens.
        /// </summary>
        private void IsUpload_Click(object sender, RoutedEventArgs e)
        {
            Helper.Writes(IsUpload.IsChecked.ToString());
        }

        /// <summary>
        /// Holds the rows, channel lists and wait state bound by the window, and does the HTTP
        /// work: fetching channels, building order XML and submitting it. Its constructor wraps
        /// each source order, and channel loading begins from the owner's Loaded event.
        /// </summary>
        private class ViewModel : INotifyPropertyChanged
        {
            private readonly CreateOrders _owner;
            private ObservableCollection<FenrozaType> _itemsTypes;

            public ViewModel(CreateOrders owner, ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type, LogisticsCompany company)
            {
                Company = company;
                _owner = owner;
                Source = datas;
                ShopType = type;
                _itemsTypes = GetItemsTypes();
                List<FenrozaOrder> list = new List<FenrozaOrder>();
                foreach (var item in datas)
                {
                    // Every row starts with the first item type in the list, the entry whose code
                    // is "100".
                    list.Add(new FenrozaOrder(item) { ItemsType = _itemsTypes[0] });
                }
                Orders = new System.Collections.ObjectModel.ObservableCollection<FenrozaOrder>(list);
                // Channel loading is started from Loaded rather than here, so it runs only after
                // the window exists and its bindings are connected.
                owner.Loaded += owner_Loaded;
            }

            private CurrencyCode[] _ccyCodes;
            /// <summary>
            /// Built once, on first read, from every CurrencyCode enum value and then cached.
            /// </summary>
            public CurrencyCode[] CcyCodes
            {
                get
                {
                    if (_ccyCodes == null)
                    {
                        _ccyCodes = Enum.GetValues(typeof(CurrencyCode)).Cast<CurrencyCode>().ToArray();
                    }
                    return _ccyCodes;
                }
            }


            public ObservableCollection<FenrozaType> ItemsTypes
            {
                get
                {
                    return _itemsTypes;
                }
                set
                {
                    _itemsTypes = value;
                }
            }
            /// <summary>
            /// 获取物品类型枚举
            /// </summary>
            /// <returns></returns>
            public ObservableCollection<FenrozaType> GetItemsTypes()
            {
                // Builds a new collection on each call from fixed pairs of a label and a digit
                // string; ItemsType_Click matches Value against a menu Tag, and
                // BuildDataForCreateOrder sends Value as ptypeid.
                return new ObservableCollection<FenrozaType>(
                    new List<FenrozaType>()
                    {
                        new FenrozaType("普货","100"),
                        new FenrozaType("无线通信产品-不带电","101"),
                        new FenrozaType("液体","102"),
                        new FenrozaType("充电宝","103"),
                        new FenrozaType("指尖陀螺","104"),
                        new FenrozaType("成人用品","105"),
                        new FenrozaType("无线通信产品-PI966","1966"),
                        new FenrozaType("无线通信产品-PI967","1967"),
                        new FenrozaType("无线通信产品-PI970","1970"),
                        new FenrozaType("锂离子纯电池-可充电-PI965","965"),
                        new FenrozaType("锂离子配套电池-可充电-PI966","966"),
                        new FenrozaType("锂金属纯电池-不可充电-PI968","968"),
                        new FenrozaType("锂金属配套电池-不可充电-PI969","969"),
                        new FenrozaType("锂金属内置电池-不可充电-PI970","970"),
                        new FenrozaType("锂离子内置电池-可充电-PI967","967"),
                        new FenrozaType("无线通信产品-PI965","1965"),
                        new FenrozaType("无线通信产品-PI968","1968"),
                        new FenrozaType("无线通信产品-PI969","1969")
                    }
                    );
            }





            /// <summary>
            /// Channel Ids the user chose to hide, as last read from or saved to the hidden-list
            /// file; it stays null until one of those happens.
            /// </summary>
            private string[] logisticsService;
            public string[] LogisticsService
            {
                get
                {
                    return logisticsService;
                }
                set
                {
                    if (logisticsService != value)
                    {
                        logisticsService = value;
                        OnPropertyChanged("LogisticsService");
                    }
                }
            }


            public LogisticsCompany Company { get; private set; }

            /// <summary>
            /// 设置从隐藏外配列表中选择后可见的外配列表
            /// </summary>
            private void SetShowChannel(string[] ids)
            {
                // With nothing hidden, ShowChannels is the very same collection instance as
                // Channels.
                if (ids == null || ids.Length == 0)
                {
                    ShowChannels = Channels;
                }
                else
                {
                    // Otherwise a new filtered collection is built: Channels with Ids A, B and C
                    // plus hidden ids {B} gives ShowChannels A and C.
                    ShowChannels = new ObservableCollection<FenrozaChannel>(Channels.Where(s => !ids.Contains(s.Id)).ToList());
                }
            }

            private ObservableCollection<FenrozaChannel> showChanels;
            public ObservableCollection<FenrozaChannel> ShowChannels
            {
                get
                {
                    return showChanels;
                }
                set
                {
                    if (showChanels != value)
                    {
                        showChanels = value;
                        OnPropertyChanged("ShowChannels");
                    }
                }
            }

            /// <summary>
            /// 读取隐藏被选择的外配列表
            /// </summary>
            private void GetShipWayHidden()
            {
                // Any read failure is swallowed, but the finally block still runs, so ShowChannels
                // is recomputed from whatever LogisticsService held before; on a first load with
                // no file it is null and every channel is shown.
                try
                {
                    if (File.Exists(FilePath()))
                    {
                        LogisticsService = File.ReadAllLines(FilePath(), Encoding.UTF8);
                    }
                }
                catch
                {
                    return;
                }
                finally
                {
                    SetShowChannel(logisticsService);
                }
            }
            /// <summary>
            /// Creates the settings folder on first use so both the read and WriteAllLines in
            /// SaveShipWayHidden have a directory; the file name itself is fixed.
            /// </summary>
            private string FilePath()
            {
                var path = LogisticsHelper.SettingPath;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return Path.Combine(path, "YanWenShipWayHidden.txt");
            }

            /// <summary>
            /// 保存物流列表
            /// </summary>
            public void SaveShipWayHidden(List<string> listShipWayIds)
            {
                // Writes one Id per line, then updates LogisticsService and ShowChannels so the
                // change shows without reloading; a write failure throws before the in-memory list
                // changes.
                File.WriteAllLines(FilePath(), listShipWayIds.ToArray());
                LogisticsService = listShipWayIds.ToArray();
                SetShowChannel(logisticsService);
            }

            private void owner_Loaded(object sender, RoutedEventArgs e)
            {
                // Runs getLogisticsWays through ThreadProxy; its result or its error arrives in
                // getLogisticsWayCallback.
                ThreadProxy.Execute<FenrozaChannel[]>(getLogisticsWays, getLogisticsWayCallback);
            }

            private void getLogisticsWayCallback(ThreadProxyCallbackResult obj)
            {
                if (obj.HasError)
                {
                    // A WebException whose message contains "500" clears the stored login for the
                    // company and starts the same fetch again with this callback, so
                    // getLogisticsWays runs VerifyLogin again before sending.
                    if (obj.Error is WebException &&
                        obj.Error.Message.IndexOf("500") != -1)
                    {
                        Helper.ClearLogin(Company);
                        ThreadProxy.Execute<FenrozaChannel[]>(getLogisticsWays, getLogisticsWayCallback);
                    }
                    else
                    {
                        // 当获取物流渠道失败，以消息框进行提示。
                        MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                    }
                }
                else
                {
                    // A null result means VerifyLogin failed in getLogisticsWays, and nothing is
                    // loaded. Otherwise the order matters: Channels must be set before
                    // GetShipWayHidden filters it, and MappingWays reads the filtered
                    // ShowChannels.
                    FenrozaChannel[] result = (FenrozaChannel[])obj.Result;
                    if (result != null)
                    {
                        Channels = new ObservableCollection<FenrozaChannel>(result);
                        GetShipWayHidden();
                        MappingWays();
                    }
                }
            }

            private FenrozaChannel[] getLogisticsWays()
            {
                // IsWaiting and WaitMessage drive the busy display; the finally block clears both
                // whether the request returns channels, returns null or throws.
                IsWaiting = true;
                WaitMessage = Lang.LoadingShippingWays;
                try
                {
                    if (Helper.VerifyLogin(Company))
                    {
                        using (WebClient webClient = new WebClient())
                        {
                            // Index 0 of the stored values is written as clientid and index 1 as
                            // authtoken.
                            var output = LogisticsClientHelper.Read(Company);
                            string responseStr = null;
                            StringBuilder argument = new StringBuilder();
                            using (XmlWriter writer = XmlWriter.Create(argument))
                            {
                                writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                                // With fewer than two stored values both elements get empty
                                // strings, which WriteElement skips, so the root element is sent
                                // with no children.
                                if (output != null && output.Length >= 2)
                                {
                                    writer.WriteStartElement("CreateAndPreAlertOrderService");
                                    WriteElement(writer, "authtoken", output[1]);
                                    WriteElement(writer, "clientid", output[0]);
                                    writer.WriteEndElement();
                                }
                                else
                                {
                                    writer.WriteStartElement("CreateAndPreAlertOrderService");
                                    WriteElement(writer, "authtoken", "");
                                    WriteElement(writer, "clientid", "");
                                    writer.WriteEndElement();
                                }
                            }
                            webClient.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                            // The channel request sends the XML after "xml=" URL-encoded, as the
                            // order submission does.
                            responseStr = Encoding.UTF8.GetString(webClient.UploadData(string.Format("{0}action=getChannel", Helper.GetUrl(Company)), "POST", Encoding.UTF8.GetBytes(string.Format("xml={0}", HttpUtility.UrlEncode(argument.ToString())))));
                            // An empty or whitespace response yields an empty array rather than an
                            // error.
                            List<FenrozaChannel> channels = new List<FenrozaChannel>();
                            if (!string.IsNullOrWhiteSpace(responseStr))
                            {
                                XmlDocument document = new XmlDocument();
                                document.LoadXml(responseStr);
                                XmlNodeList channelNode = document.GetElementsByTagName("Channel");
                                if (channelNode != null && channelNode.Count > 0)
                                {
                                    foreach (XmlNode item in channelNode)
                                    {
                                        // Ids and names inside one Channel element are paired by
                                        // position: the i-th channelid goes with the i-th
                                        // channelname.
                                        XmlNodeList ids = item.SelectNodes("channelid");
                                        XmlNodeList names = item.SelectNodes("channelname");
                                        for (int i = 0; i < ids.Count; i++)
                                        {
                                            FenrozaChannel Channel = new FenrozaChannel();
                                            Channel.Id = ids[i].InnerText;
                                            Channel.Name = names[i].InnerText;
                                            channels.Add(Channel);
                                        }
                                    }
                                }
                                else
                                {
                                    // A response with no Channel element at all counts as a
                                    // failure, and its Ack text becomes the exception message
                                    // shown by the callback.
                                    throw new Exception(document.GetElementInnerText("Ack"));
                                }
                            }
                            return channels.ToArray();
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    // Re-wraps any failure in a plain Exception that carries only the message
                    // text.
                    throw new Exception(ex.Message);
                }
                finally
                {
                    IsWaiting = false;
                    WaitMessage = string.Empty;
                }
            }

            #region INotifyPropertyChanged
            /// <summary>
            /// The explicit add and remove accessors keep handlers in this field, and
            /// OnPropertyChanged invokes the delegate directly when it is not null.
            /// </summary>
            [field: NonSerializedAttribute()]
            private PropertyChangedEventHandler _propertyChanged;

            public event PropertyChangedEventHandler PropertyChanged
            {
                add { this._propertyChanged += value; }
                remove { this._propertyChanged -= value; }
            }

            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (this._propertyChanged != null)
                {
                    this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            #endregion
            /// <summary>
            /// 店铺类型
            /// </summary>
            public ShopType ShopType { get; private set; }

            /// <summary>
            /// 处理的源数据
            /// </summary>
            public ReadOnlyCollection<LogisticsOrder2> Source { get; private set; }

            /// <summary>
            /// 正在处理的物流订单
            /// </summary>
            public ObservableCollection<FenrozaOrder> Orders { get; private set; }

            private ObservableCollection<FenrozaChannel> _channels;
            /// <summary>
            /// 物流渠道
            /// </summary>
            public ObservableCollection<FenrozaChannel> Channels
            {
                get
                {
                    return _channels;
                }
                private set
                {
                    // Notification is raised only when the value changes; for collections the
                    // comparison is by reference, so a new collection holding the same channels
                    // still notifies.
                    if (_channels != value)
                    {
                        _channels = value;
                        OnPropertyChanged("Channels");
                    }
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
            /// <summary>
            /// 获取等待消息
            /// </summary>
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

            private string BuildDataForCreateOrder(FenrozaOrder order)
            {
                // Produces the addYBCorder request body: a CreateAndPreAlertOrderService root with
                // authtoken and clientid, then one CreateAndPreAlertOrderRequest holding the
                // receiver fields and a DeclareInvoiceArray with one DeclareInvoice per product.
                StringBuilder argument = new StringBuilder();
                using (XmlWriter writer = XmlWriter.Create(argument))
                {
                    writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                    writer.WriteStartElement("CreateAndPreAlertOrderService");
                    var output = LogisticsClientHelper.Read(Company);
                    if (output != null && output.Length == 2)
                    {
                        WriteElement(writer, "authtoken", output[1].Trim());
                        WriteElement(writer, "clientid", output[0].Trim());
                    }
                    else
                    {
                        WriteElement(writer, "authtoken", output[1].Trim());
                        WriteElement(writer, "clientid", output[0].Trim());
                    }
                    writer.WriteStartElement("CreateAndPreAlertOrderRequestArray");
                    writer.WriteStartElement("CreateAndPreAlertOrderRequest");
                    WriteElement(writer, "billid", order.TrackNumber);//物流跟踪单号
                    WriteElement(writer, "refernumb", order.Number);//客户定单号
                    WriteElement(writer, "channelid", order.Channel.Id);//速递渠道编号
                    WriteElement(writer, "recname", order.Receiver.Name);//收件人名称
                    WriteElement(writer, "recaddr", order.Receiver.Street);//收件人地址1
                    WriteElement(writer, "recaddr1", order.Receiver.Street1);//收件人地址2
                    WriteElement(writer, "recaddr2", order.Receiver.Street2);//收件人地址3
                    WriteElement(writer, "rectel", order.Receiver.Phone);//收件人电话
                    WriteElement(writer, "recmobile", order.Receiver.Mobile);//收件人手机
                    WriteElement(writer, "reccorp", order.Receiver.CompanyName);//收件人公司名称
                    WriteElement(writer, "recprovince", order.Receiver.State);//收件人州\省
                    WriteElement(writer, "reccity", order.Receiver.City);//城市
                    WriteElement(writer, "recpost", order.Receiver.Postcode);//邮编
                    WriteElement(writer, "recemail", order.Receiver.Email);//收件人邮箱
                    WriteElement(writer, "country", order.Receiver.Country.Code);//目的地代码
                    // A missing weight is sent as 0.01; otherwise the "0.###" format keeps at most
                    // three decimals, so 1.23456 becomes "1.235" and 2.0 becomes "2".
                    WriteElement(writer, "weight", order.Weight == null ? "0.01" : order.Weight.Value.ToString("0.###"));//包裹总重量
                    // The null-conditional leaves ptypeid out when no item type is chosen, since
                    // WriteElement skips null.
                    WriteElement(writer, "ptypeid", order.ItemsType?.Value);//包裹物品类型
                    writer.WriteStartElement("DeclareInvoiceArray");
                    foreach (var product in order.ContainProduct)
                    {
                        writer.WriteStartElement("DeclareInvoice");
                        WriteElement(writer, "itemcont", product.NameCn);//申报品名中文
                        WriteElement(writer, "itemcustoms", product.NameEn);//申报品名英文
                        WriteElement(writer, "itemphnote", product.PeihuoInfo);//货品备货信息
                        // itemvalue is the product total, DeclaredValue times Count: 20 times 3
                        // gives "60".
                        WriteElement(writer, "itemvalue", (product.DeclaredValue * product.Count).ToString());//总申报价格
                        WriteElement(writer, "itemnum", product.Count.ToString());//数量
                        WriteElement(writer, "itemprodno", product.HsCode);//商品代码
                        WriteElement(writer, "itemphnote", product.Remark);//海关申报备注
                        WriteElement(writer, "itemunit", product.Unit);//申报币种
                        WriteElement(writer, "itemsbprice", product.UnitPrice.ToString("0.###"));//价格
                        WriteElement(writer, "itemweight1", product.Weight.ToString("0.###"));//重量
                        // Image URLs are sent only when Helper.IsUpload is true; otherwise the
                        // empty string makes WriteElement drop the element.
                        WriteElement(writer, "itemimgurl", Helper.IsUpload ? product.ImageUrl : string.Empty);//图片链接地址
                        WriteElement(writer, "itemsku", product.Sku);//货品SKU
                        WriteElement(writer, "itemunit", order.CcyCode.ToString());//申报币种
                        writer.WriteEndElement();
                    }
                    // The four closes end, in order, DeclareInvoiceArray,
                    // CreateAndPreAlertOrderRequest, CreateAndPreAlertOrderRequestArray and the
                    // root element.
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.Flush();
                    writer.Close();
                }
                return argument.ToString();
            }

            private void WriteElement(XmlWriter writer, string name, string value)
            {
                // Null, empty and whitespace values produce no element at all, so optional fields
                // are absent from the XML rather than present and empty.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    writer.WriteElementString(name, value);
                }
            }

            /// <summary>
            /// Single-row entry point used by SubmitSingle_Click; it brackets submit with
            /// IsWaiting, and submit catches failures from building and sending, so IsWaiting is
            /// reset afterwards.
            /// </summary>
            public bool Submit(FenrozaOrder order)
            {
                IsWaiting = true;
                bool result = submit(order);
                IsWaiting = false;
                return result;
            }

            private bool submit(FenrozaOrder order)
            {
                // Rows already submitted are passed over and count as failures in the return
                // value, so submitting again does not send the same order twice.
                if (!order.IsSubmitted)
                {
                    // order.Error holds validation text; when it is non-empty it is copied to
                    // ErrorMessage and nothing is sent.
                    var errors = order.Error;
                    if (string.IsNullOrWhiteSpace(errors))
                    {
                        try
                        {
                            using (WebClient webClient = new WebClient())
                            {
                                string s = null;
                                var argument = BuildDataForCreateOrder(order);
                                webClient.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                                // Posts the URL-encoded XML as the xml form field to the
                                // action=addYBCorder endpoint and decodes the reply as UTF-8.
                                s = Encoding.UTF8.GetString(webClient.UploadData(string.Format("{0}action=addYBCorder", Helper.GetUrl(Company)), "POST", Encoding.UTF8.GetBytes(string.Format("xml={0}", HttpUtility.UrlEncode(argument)))));
                                // Literal <br> tags are stripped before parsing, since LoadXml
                                // would reject an unclosed br element.
                                s = s.Replace("<br>", "");
                                if (!string.IsNullOrWhiteSpace(s))
                                {
                                    XmlDocument xml = new XmlDocument();
                                    xml.LoadXml(s);
                                    // Success is detected by the Ack text containing the success
                                    // word; billid becomes the tracking number and corpbillid is
                                    // passed to LogisticsResult2 as its last argument.
                                    if (xml.GetElementInnerText("Ack").Contains("成功"))
                                    {
                                        string trackingNumber = xml.GetElementInnerText("billid");
                                        var newNodeName = xml.GetElementInnerText("corpbillid");
                                        //下单成功
                                        double? freight = 0.0;
                                        // The freight value is the sum of each product's
                                        // DeclaredValue without multiplying by Count: products
                                        // declared at 20 and 15 give 35.
                                        foreach (var item in order.ContainProduct)
                                        {
                                            freight += item.DeclaredValue;
                                        }
                                        // The result is stored on order.Source, the
                                        // LogisticsOrder2 this row wraps, rather than on the row
                                        // itself.
                                        order.Source.NewLogistics = new LogisticsResult2(trackingNumber, order.Channel.Name, freight, 0.0, newNodeName);

                                        // IsSubmitted marks the row for removeSubmited and makes
                                        // later submits pass over it.
                                        order.IsSubmitted = true;
                                        order.ErrorMessage = string.Empty;
                                        return true;
                                    }
                                    else
                                    {
                                        // The error text is Ack, then the Error element, plus
                                        // DefineMessage in parentheses when present: Ack "A",
                                        // Error "B" and DefineMessage "C" give "A B(C)", and
                                        // without DefineMessage it is "A B".
                                        order.ErrorMessage = xml.GetElementInnerText("Ack");
                                        string define = xml.GetElementInnerText("DefineMessage");
                                        if (string.IsNullOrWhiteSpace(define))
                                        {
                                            order.ErrorMessage += string.Format(" {0}", xml.GetElementInnerText("Error"));
                                        }
                                        else
                                        {
                                            order.ErrorMessage += string.Format(" {0}({1})", xml.GetElementInnerText("Error"), define);
                                        }
                                    }
                                }
                                else
                                {
                                    // An empty reply is raised as an exception so the catch below
                                    // records it as the row's ErrorMessage.
                                    throw new Exception("提交订单出现未知错误！");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Network, XML and request-building failures all end here; the row
                            // keeps the message and submit returns false.
                            order.ErrorMessage = ex.Message;
                        }
                    }
                    else
                    {
                        order.ErrorMessage = errors;
                    }
                }
                return false;
            }

            /// <summary>
            /// Submits every row in turn and keeps going after failures; it returns true when at
            /// least one row was newly accepted, so three rows with one success give true and
            /// SubmitCallback offers to remove that row.
            /// </summary>
            internal bool Submit(FenrozaOrder[] orders)
            {
                bool result = false;
                IsWaiting = true;
                foreach (var order in orders)
                {
                    if (submit(order))
                    {
                        result = true;
                    }
                }
                IsWaiting = false;

                return result;
            }

            /// <summary>
            /// Sends each distinct old ShippingWay once, with the visible channel names, to
            /// LogisticsHelper.Mapping; for every row the returned result is indexed by that row's
            /// shipping way, and the first ShowChannels entry with that name becomes its channel.
            /// </summary>
            internal void MappingWays()
            {
                try
                {
                    var result = new LogisticsHelper().Mapping(ShopType, Company, Source.Select(s => (string)s.OldLogistics.ShippingWay).Distinct().ToArray(), ShowChannels.Select(c => c.Name).ToArray(), true);
                    if (result != null)
                    {
                        foreach (var order in Orders)
                        {
                            // First throws when no visible channel carries the returned name, and
                            // the catch below rethrows it as a plain Exception with the same
                            // message.
                            order.Channel = ShowChannels.First(p => p.Name == result[order.Source.OldLogistics.ShippingWay]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
        }
    }
}
