/*
 * Shows a modal WPF dialog in which orders, wrapped as editable JCOrder rows, can be bulk-edited
 * and then submitted one by one to a remote logistics web service. Click handlers in the window
 * ask for confirmation and then either edit OrderList directly or call into the nested ViewModel,
 * which is also the DataContext. The ViewModel builds its fixed option lists in its constructor
 * and, once the window has loaded, fetches the shipping-channel list through ThreadProxy and maps
 * each order's old shipping way to a channel. Submitting turns each order into a JSON document,
 * Base64-encodes it into a request URI, and uses the response to fill the order's NewLogistics and
 * mark it submitted. The sender address file read through Common must exist before any order can
 * be sent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using JSON.GTA.Logistics.NorvoRix.Entity;
using JSON.GTA.Logistics.NorvoRix.Properties;
using JSON.GTA.Logistics.NorvoRix;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;





namespace JSON.GTA.Logistics.NorvoRix
{
    public partial class MainWindow : BaseWindow
    {
        /// <summary>
        /// The one view model for this window and its DataContext; every bulk edit below walks its
        /// OrderList, and every command goes through its methods.
        /// </summary>
        private readonly MainWindow.ViewModel _viewModel;

        /// <summary>
        /// Private so callers go through the static ShowDialog. The ViewModel subscribes to this
        /// window's Loaded event in its constructor, so it has to be created while the window is
        /// being built, before the window is shown.
        /// </summary>
        private MainWindow(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this.InitializeComponent();
            this.DataContext = (this._viewModel = new MainWindow.ViewModel(this, datas, type));
        }


        /// <summary>
        /// Returns true only when the dialog closes with DialogResult true, which RemoveSubmited
        /// sets after every order is submitted and the user agrees to close; Exit sets false. When
        /// called off the UI thread, the method runs itself again through the dispatcher, so the
        /// window is always created on the UI thread and the caller blocks until it closes.
        /// </summary>
        internal static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (System.Windows.Application.Current.IsUIThread())
                return new MainWindow(datas, type).ShowDialog() == true;

            // Dispatcher.Invoke returns the inner call's bool boxed as object, so it is cast back
            // here.
            return (bool)System.Windows.Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), new object[] { datas, type });
        }

        private void SetAccount_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Opens the login dialog owned by this window; its return value is not used here.
            Login.ShowDialog(this);
        }

        private void MappingWays_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Lets the user run the old-way-to-channel mapping again on demand, for example after
            // changing orders or once the channel list has arrived.
            this._viewModel.MappingShippingWay();
        }

        private void ResetAll_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // RessetAll resets each order and then runs the shipping-way mapping again.
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
                this._viewModel.RessetAll();
        }

        private void RemoveSubmited_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Removes only the orders flagged IsSubmitted, or offers to close the window when
            // every order is submitted.
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
                this._viewModel.RemoveSubmited(); 
        }

        private void SubmitAll_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Sends every order not yet submitted; if none are left, SubmitSelect shows a message
            // instead.
            if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
                this._viewModel.SubmitAll();
        }

        private void Eixt_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal window and makes the static ShowDialog return
            // false.
            this.DialogResult = false;
        }

        private void SubmitSingle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The row's order is taken from the button's Tag, so each row button must carry its
            // JCOrder there or the cast throws.
            if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
                this._viewModel.Submit((JCOrder)((System.Windows.Controls.Button)sender).Tag);
        }

        private void ResetSingle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
                this._viewModel.Reset((JCOrder)((System.Windows.Controls.Button)sender).Tag);
        }

        private void RemoveSingle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
                this._viewModel.Remove((JCOrder)((System.Windows.Controls.Button)sender).Tag);
        }

        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Asks for login on first display when the stored account fails its check; the
            // ViewModel's own Loaded handler starts the channel fetch as well.
            if (!Common.Current.CheckAccount())
            {
                Login.ShowDialog(this);
            }
        }

        /// <summary>
        /// Sets the Chinese declaration name of every product in every order: the "Replace" tag
        /// asks for one value and assigns it to all products, while any other tag opens
        /// FindAndReplace and passes each existing name through Executed.
        /// </summary>
        private void DeclareNameSetAsCN_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The handler sits on the parent item, so the clicked child is read from
            // OriginalSource.
            string type = ((MenuItem)e.OriginalSource).Tag.ToString();
            if (type == "Replace")
            {
                string value = string.Empty;
                // The value stays unchanged unless the input dialog returns true, so cancelling
                // leaves all names as they were.
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref value))
                {
                    foreach (JCOrder p in this._viewModel.OrderList)
                    {
                        foreach (JCOrderProduct q in p.ProductList)
                        {
                            q.PkgCnName = value;
                        }
                    }
                }
            }
            else
            {
                FindAndReplace search = new FindAndReplace();
                search.Owner = this;
                // Changes are applied only when the find-and-replace dialog is confirmed with
                // true.
                if (search.ShowDialog() == true)
                {
                    foreach (JCOrder p in this._viewModel.OrderList)
                    {
                        foreach (JCOrderProduct q in p.ProductList)
                        {
                            q.PkgCnName = search.Executed(q.PkgCnName);
                        }
                    }
                }
                search = null;
            }
        }

        /// <summary>
        /// Same two modes as the Chinese name handler, applied to the English declaration name.
        /// </summary>
        private void DeclareNameSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string type = ((MenuItem)e.OriginalSource).Tag.ToString();
            if (type == "Replace")
            {
                string value = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref value))
                {
                    foreach (JCOrder p in this._viewModel.OrderList)
                    {
                        foreach (JCOrderProduct q in p.ProductList)
                        {
                            q.PkgEnName = value;
                        }
                    }
                }
            }
            else
            {
                FindAndReplace search = new FindAndReplace();
                search.Owner = this;
                if (search.ShowDialog() == true)
                {
                    foreach (JCOrder p in this._viewModel.OrderList)
                    {
                        foreach (JCOrderProduct q in p.ProductList)
                        {
                            q.PkgEnName = search.Executed(q.PkgEnName);
                        }
                    }
                }
                search = null;
            }
        }

        /// <summary>
        /// Applies the chosen operation to each product's quantity using the integer Calc, so
        /// division truncates and any result below 1 is stored as 1. Example: Num 2 with Subtract 5
        /// gives -3, so Num becomes 1; Num 7 with Divide 2 gives 3.
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string type = (e.OriginalSource as MenuItem).Tag as string;
            int value = 0;
            // The prompt title is filled with the operation's display name from Converter; an
            // unknown tag gives null, which string.Format renders as empty text.
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, this.Converter(type)), ref value))
            {
                foreach (JCOrder p in this._viewModel.OrderList)
                {
                    foreach (JCOrderProduct prod in p.ProductList)
                    {

                        int calcResult = Calc(prod.Num, value, type);
                        if (calcResult < 1)
                        {
                            prod.Num = 1;
                        }
                        else
                        {
                            prod.Num = calcResult;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the double Calc, which rounds to two decimals; a negative result is stored as 1.
        /// Example: Weight 0.5 with Subtract 1 gives -0.5, so Weight becomes 1, while a result of
        /// exactly 0 is kept.
        /// </summary>
        private void DeclareWeightSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string type = (e.OriginalSource as MenuItem).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format("统一设置重量为：", this.Converter(type)), ref value))
            {
                foreach (JCOrder p in this._viewModel.OrderList)
                {
                    foreach (JCOrderProduct prod in p.ProductList)
                    {
                        double calcResult = Calc((double)prod.Weight, value, type);
                        if (calcResult < 0.0)
                        {
                            prod.Weight = 1;
                        }
                        else
                        {
                            prod.Weight = calcResult;
                        }
                    }
                        
                }
            }
        }

        /// <summary>
        /// Unlike quantity and weight, the computed unit price is stored without any lower bound,
        /// so Subtract can make it negative.
        /// </summary>
        private void DeclarePriceSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string type = (e.OriginalSource as MenuItem).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, this.Converter(type)), ref value))
            {
                foreach (JCOrder p in this._viewModel.OrderList)
                {
                    foreach (JCOrderProduct prod in p.ProductList)
                    {
                        prod.UnitPrice = Calc(prod.UnitPrice, value, type);
                    }
                }
            }
            
        }

        /// <summary>
        /// Maps a menu tag to integer arithmetic on the current value. Division by zero throws
        /// DivideByZeroException, which is caught so the value stays unchanged. A null or unknown
        /// tag also returns the value unchanged.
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
        /// Gives the localized display name of each operation tag for the prompt titles; any other
        /// tag gives null.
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
        /// The product row has no link back to its order, so Remove is called on every order's
        /// list; lists that do not contain it are left unchanged.
        /// </summary>
        private void DeleteItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            JCOrderProduct pro = ((ImageButton)sender).Tag as JCOrderProduct;
            //移除确认
            if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
            {
                foreach (JCOrder order in this._viewModel.OrderList)
                {
                    order.ProductList.Remove(pro);
                }
            }
        }

        /// <summary>
        /// Sets every order's channel to the PostTypeList entry whose Value equals the menu item's
        /// Tag, or to null if there is no match. PostTypeList stays null until the background fetch
        /// succeeds, so this needs that list to be loaded.
        /// </summary>
        private void PostType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            string s = item.Tag.ToString();
            foreach (JCOrder p in this._viewModel.OrderList)
            {
                p.PostType = this._viewModel.PostTypeList.FirstOrDefault<JCPostType>((JCPostType r) => r.Value == s);
            }
        }

        /// <summary>
        /// DeclareTypes is filled in the constructor with values "1" to "4", so it is always
        /// present for this lookup; an unmatched tag sets null.
        /// </summary>
        private void DeclareTypes_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            string s = item.Tag.ToString();
            foreach (JCOrder p in this._viewModel.OrderList)
            {
                p.DeclareType = this._viewModel.DeclareTypes.FirstOrDefault<JCPostType>((JCPostType r) => r.Value == s);
            }
        }

        /// <summary>
        /// Matches the Tag against the two IsReturns values, "1" and "2"; an unmatched tag sets the
        /// option to null on every order.
        /// </summary>
        private void IsReturns_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            string s = item.Tag.ToString();
            foreach (JCOrder p in this._viewModel.OrderList)
            {
                p.IsReturn = this._viewModel.IsReturns.FirstOrDefault<JCPostType>((JCPostType r) => r.Value == s);
            }
        }

        private void HaikwanCodeSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string value = null;
            // The prompt starts empty; if confirmed, the same text is written to every product,
            // including an empty or null value.
            if (InputDialog.ShowInputDialog(Properties.Resources.HaikwanCodeSetAsTitle, ref value))
            {
                foreach (JCOrder p in this._viewModel.OrderList)
                {
                    foreach (JCOrderProduct s in p.ProductList)
                    {
                        s.HaikwanCode = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same Replace or find-and-replace modes as the declaration names, applied to each
        /// product's ItemCode.
        /// </summary>
        private void SKUSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string type = ((MenuItem)e.OriginalSource).Tag.ToString();
            if (type == "Replace")
            {
                string value = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.SKUSetAsTitle, ref value))
                {
                    foreach (JCOrder p in this._viewModel.OrderList)
                    {
                        foreach (JCOrderProduct q in p.ProductList)
                        {
                            q.ItemCode = value;
                        }
                    }
                }
            }
            else
            {
                FindAndReplace search = new FindAndReplace();
                search.Owner = this;
                if (search.ShowDialog() == true)
                {
                    foreach (JCOrder p in this._viewModel.OrderList)
                    {
                        foreach (JCOrderProduct q in p.ProductList)
                        {
                            q.ItemCode = search.Executed(q.ItemCode);
                        }
                    }
                }
                search = null;
            }
        }

        /// <summary>
        /// Total weight is set per order, not per product, and always replaces the value; no
        /// arithmetic mode is offered.
        /// </summary>
        private void TotalWeightSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double value = 0;
            if (InputDialog.ShowInputDialog("统一设置总重量为：", ref value))
            {
                foreach (JCOrder p in this._viewModel.OrderList)
                {
                    p.TotalWeight = value;
                }
            }
        }

        /// <summary>
        /// Passes the saved sender address when the file at Common.SaveUrl exists, otherwise null.
        /// submitSingle reads the same file, so an address has to be saved here before any order
        /// can be sent.
        /// </summary>
        private void ShipperAddess_Click(object sender, RoutedEventArgs e)
        {
            SendAddressInfo sInfo = new SendAddressInfo();
            if (File.Exists(Common.SaveUrl))//判断文件是否存在
            {
                sInfo = Common.ReadAddess();
            }
            else
            {
                sInfo = null;
            }
            AddressInfo.ShowDialog(sInfo,this,"填写寄件人地址");
        }

        /// <summary>
        /// Applies the chosen operation to each order's length with the double Calc, rounded to two
        /// decimals; the prompt reuses the price title format.
        /// </summary>
        private void LenghtSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string type = (e.OriginalSource as MenuItem).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, this.Converter(type)), ref value))
            {
                foreach (JCOrder p in this._viewModel.OrderList)
                {
                    p.Length = Calc(p.Length,value,type);
                }
            }

        }

        /// <summary>
        /// Same as length, applied to each order's width.
        /// </summary>
        private void WidthSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string type = (e.OriginalSource as MenuItem).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, this.Converter(type)), ref value))
            {
                foreach (JCOrder p in this._viewModel.OrderList)
                {
                    p.Width = Calc(p.Width, value, type);
                }
            }
        }

        /// <summary>
        /// Same as length, applied to each order's height.
        /// </summary>
        private void HeightSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string type = (e.OriginalSource as MenuItem).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, this.Converter(type)), ref value))
            {
                foreach (JCOrder p in this._viewModel.OrderList)
                {
                    p.Height = Calc(p.Height, value, type);
                }
            }
        }

        /// <summary>
        /// Double arithmetic rounded to disits decimal places (two by default) with Math.Round's
        /// default midpoint-to-even rule. Example: 10 Divide 3 gives 3.33, and 1.5 Multiply 3 gives
        /// 4.5. Replace returns the entered value without rounding.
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
                        // Dividing doubles by zero does not throw, so a zero divisor keeps the
                        // value unchanged.
                        if (value == 0)
                            return source;
                        return Math.Round(source / value, disits);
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
        /// 页面操作的视图包装类
        /// </summary>
        private class ViewModel : INotifyPropertyChanged
        {
            #region 成员变量
            /// <summary>
            /// Backing list of the two ways to fill the tracking number, built once in the
            /// constructor.
            /// </summary>
            private List<JCPostType> _jcCutOrders;

            /// <summary>
            /// The selected fill mode. Its Value is sent as settleid, and after a successful submit
            /// "NET" makes the waybill number the serial number instead of the transfer number.
            /// </summary>
            private JCPostType _jcCutOrder;
            /// <summary>
            /// 物流单号填充方式列表
            /// </summary>
            public List<JCPostType> JCCutOrders
            {
                get { return this._jcCutOrders; }
                set
                {
                    // Lists are compared by reference here, so assigning a new list, even with the
                    // same entries, raises the change notification.
                    if (!object.Equals(this._jcCutOrders, value))
                    {
                        this._jcCutOrders = value;
                        this.OnPropertyChanged("JCCutOrders");
                    }
                }
            }
            /// <summary>
            /// 物流单号填充方式Model
            /// </summary>
            public JCPostType JCCutOrder
            {
                get { return this._jcCutOrder; }
                set
                {
                    if (!object.ReferenceEquals(this._jcCutOrder, value))
                    {
                        this._jcCutOrder = value;
                        this.OnPropertyChanged("JCCutOrder");
                    }
                }
            }

            /// <summary>
            /// Packing types offered for each order; the constructor gives every order the fourth
            /// entry as its default.
            /// </summary>
            private ReadOnlyCollection<JCPostType> _declareTypes;


            public ReadOnlyCollection<JCPostType> DeclareTypes
            {
                get { return this._declareTypes; }
                set
                {
                    if (!object.Equals(this._declareTypes, value))
                    {
                        this._declareTypes = value;
                        this.OnPropertyChanged("DeclareTypes");
                    }
                }
            }

            /// <summary>
            /// Builds both fixed option lists. Their order matters because the constructor takes
            /// DeclareTypes[3] and IsReturns[0] as defaults, so reordering or shortening these
            /// lists changes or breaks the defaults. The menu handlers match on the Value strings,
            /// and CreateData sends the Name strings.
            /// </summary>
            private void GetDeclareTypes()
            {
                List<JCPostType> types = new List<JCPostType>
                {
                    new JCPostType("文件", "1"),
                    new JCPostType("包裹", "2"),
                    new JCPostType("纸箱 ", "3"),
                    new JCPostType("PAK袋", "4")
                };
                List<JCPostType> type2 = new List<JCPostType>
                {
                    new JCPostType("最大重量", "1"),
                    new JCPostType("半抛", "2")
                };
                IsReturns = new ReadOnlyCollection<JCPostType>(type2);
                DeclareTypes = new ReadOnlyCollection<JCPostType>(types);
            }

            /// <summary>
            /// Options for how a returned parcel is handled; CreateData sends the chosen entry's
            /// Name as "isreturn".
            /// </summary>
            private ReadOnlyCollection<JCPostType> _isReturns;

            public ReadOnlyCollection<JCPostType> IsReturns
            {
                get { return this._isReturns; }
                set
                {
                    if (!object.Equals(this._isReturns, value))
                    {
                        this._isReturns = value;
                        this.OnPropertyChanged("IsReturns");
                    }
                }
            }

            /// <summary>
            /// Holds the subscribers added through the explicit PropertyChanged accessors; the
            /// attribute keeps the field out of binary serialization.
            /// </summary>
            [NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;

            /// <summary>
            /// Drives the busy indicator while channels load and while orders are submitted.
            /// </summary>
            private bool _isWaiting;

            private string _waitMessage;

            /// <summary>
            /// The input orders, used only in the constructor to build the JCOrder rows.
            /// </summary>
            private readonly ReadOnlyCollection<LogisticsOrder2> _datas;

            /// <summary>
            /// Passed to LogisticsHelper.Mapping so the mapping is chosen per shop type.
            /// </summary>
            private readonly ShopType _shopType;

            /// <summary>
            /// The window owning this view model: used for the Loaded subscription, as the owner of
            /// the login dialog and to close the dialog through DialogResult.
            /// </summary>
            private MainWindow _owner;
            
            private ReadOnlyCollection<JCPostType> _postTypeList;
            #endregion
            #region 构造方法
            /// <summary>
            /// Order of steps: option lists first, because each new JCOrder takes its defaults from
            /// them; then the fill mode defaults to the first entry, "NET2"; then each input order
            /// is wrapped one to one, in the same order. The channel fetch waits for the window's
            /// Loaded event.
            /// </summary>
            public ViewModel(MainWindow owner, ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
            {
                this._owner = owner;
                this._datas = datas;
                this._shopType = type;
                GetDeclareTypes();
                JCCutOrders = new List<JCPostType>
                {
                    new JCPostType("以服务商单号填充运单号", "NET2"),
                    new JCPostType("以佳成内部单号填充单号", "NET")
                };
                JCCutOrder = JCCutOrders[0];

                JCOrder[] array = new JCOrder[this._datas.Count];
                for (int i = 0; i < array.Length; i++)
                {
                    // Each row gets the fourth packing type and the first return option as
                    // defaults, so both lists must already hold at least that many entries.
                    array[i] = new JCOrder(this._datas[i])
                    {
                        DeclareType = DeclareTypes[3],
                        IsReturn = IsReturns[0]
                    };
                }
                // OrderList is built once here; later edits change its contents but never replace
                // the collection.
                this.OrderList = new ObservableCollection<JCOrder>(array);
                this._owner.Loaded += new RoutedEventHandler(this._owner_Loaded);
            }
            #endregion
            #region INotifyPropertyChanged 成员

            /// <summary>
            /// Explicit accessors store subscribers in _propertyChanged, which OnPropertyChanged
            /// invokes.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    this._propertyChanged += value;
                }
                remove
                {
                    this._propertyChanged -= value;
                }
            }

            protected virtual void OnPropertyChanged(string propertyName)
            {
                // With no subscriber the notification is skipped, which is normal before the
                // window binds its DataContext.
                if (this._propertyChanged != null)
                {
                    this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            #endregion
            #region 公开属性

            /// <summary>
            /// Only this class sets it: true from the start of the channel fetch until its
            /// callback, and for the whole of submitSelect.
            /// </summary>
            public bool IsWaiting
            {
                get { return this._isWaiting; }
                private set
                {
                    if (this._isWaiting != value)
                    {
                        this._isWaiting = value;
                        this.OnPropertyChanged("IsWaiting");
                    }
                }
            }

            /// <summary>
            /// Text shown with the busy indicator: the fetch notice, then a progress line per
            /// order, cleared to empty when submission ends.
            /// </summary>
            public string WaitMessage
            {
                get { return this._waitMessage; }
                set
                {
                    if (this._waitMessage != value)
                    {
                        this._waitMessage = value;
                        this.OnPropertyChanged("WaitMessage");
                    }
                }
            }

            /// <summary>
            /// Private setter: the collection itself is fixed after the constructor; handlers and
            /// commands change only its items.
            /// </summary>
            public ObservableCollection<JCOrder> OrderList { get; private set; }

            /// <summary>
            /// 获取配送方式
            /// </summary>
            public ReadOnlyCollection<JCPostType> PostTypeList
            {
                // Null until GetLogisticsWayCallback stores the fetched list; MappingShippingWay
                // and the PostType menu depend on it.
                get { return this._postTypeList; }
                set
                {
                    if (!object.Equals(this._postTypeList, value))
                    {
                        this._postTypeList = value;
                        this.OnPropertyChanged("PostTypeList");
                    }
                }
            }
            #endregion
            #region 公开方法

            /// <summary>
            /// Returns the fixed channel list: Name is the display text that shipping-way mapping
            /// matches on, and Value is the code that CreateData sends as "chargeweight". It runs
            /// as ThreadProxy's work function.
            /// </summary>
            private List<JCPostType> GetCurrency()
            {
                try
                {
                    return new List<JCPostType>
                    {
                        new JCPostType("佳成小包-佳邮宝(华东区)", "PK0746"),
                        new JCPostType("华南-佳邮宝", "PK0025"),
                        new JCPostType("佳成专线", "JCEX-001"),
                        new JCPostType("华东佳邮宝-英国-Royal Mail", "PK1032"),
                        new JCPostType("华东佳邮宝-德国-DHL Germany", "PK1033"),
                        new JCPostType("华东佳邮宝-美国-DHL e-commerce", "PK1034"),
                        new JCPostType("华东佳邮宝-澳大利亚-AUPOST", "PK1035"),
                        new JCPostType("华东佳邮宝-法国-LAPOSTE", "PK1036"),
                        new JCPostType("华东佳邮宝-西班牙-Correos", "PK1037"),
                        new JCPostType("华东佳邮宝-美国-FEDEX", "PK0938"),
                        new JCPostType("华东-佳成欧盟专线-DPDUK", "PK0943"),
                        new JCPostType("华东-佳成欧盟专线-GBDHL", "PK0871"),
                        new JCPostType("E邮宝（南京仓）", "PK1327"),
                        new JCPostType("E邮宝（上海仓）", "PK1340"),
                        new JCPostType("E邮宝(扬州仓)", "PK1378"),
                        new JCPostType("E邮宝(郑州仓)", "PK1399"),
                        new JCPostType("E邮宝(杭州仓)", "PK1382")
                    };
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }


            private void _owner_Loaded(object sender, RoutedEventArgs e)
            {
                // Busy state is set before the fetch starts and is cleared first thing in the
                // callback.
                this.IsWaiting = true;
                this.WaitMessage = "正在获取物流渠道信息……";
                ThreadProxy.Execute<List<JCPostType>>(new Func<List<JCPostType>>(this.GetCurrency), new Action<ThreadProxyCallbackResult>(this.GetLogisticsWayCallback), null);
            }


            /// <summary>
            /// On error, only a message is shown and PostTypeList stays null. On success, the list
            /// is stored and each order is mapped to a channel.
            /// </summary>
            private void GetLogisticsWayCallback(ThreadProxyCallbackResult obj)
            {
                this.IsWaiting = false;
                if (obj.HasError)
                {
                    MessageBoxHelper.ShowMessage(obj.Error.Message);
                }
                else
                {
                    this.PostTypeList = new ReadOnlyCollection<JCPostType>(obj.Result as List<JCPostType>);
                    this.MappingShippingWay();
                }
            }


            /// <summary>
            /// Collects the distinct old shipping ways and the channel names, and asks
            /// LogisticsHelper.Mapping for a dictionary from old way to channel name for this shop
            /// type and this logistics service. Orders whose old way is in the dictionary get the
            /// channel with that Name, or null if none has it; the others keep their current
            /// channel. Example: old way "A" mapped to "B" sets PostType to the channel named "B".
            /// </summary>
            public void MappingShippingWay()
            {
                string[] array = (from o in this.OrderList
                                  select o.Source.OldLogistics.ShippingWay).Distinct().ToArray<string>();
                // Passed as null when the channel list has not loaded yet.
                string[] array2 = this.PostTypeList == null ? null : (from o in this.PostTypeList
                                   select o.Name).ToArray<string>();
                Dictionary<string, string> dictionary = new LogisticsHelper().Mapping(this._shopType, LogisticsCompany.NorvoRix, array, array2, true);
                // A null dictionary leaves every order's channel unchanged.
                if (dictionary != null)
                {
                    using (IEnumerator<JCOrder> enumerator = this.OrderList.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            JCOrder order = enumerator.Current;
                            string text;
                            if (dictionary.TryGetValue(order.Source.OldLogistics.ShippingWay, out text))
                            {
                                order.PostType = this.PostTypeList.FirstOrDefault((JCPostType o) => o.Name == text);
                            }
                        }
                    }
                }
            }
            #endregion
            #region Command
            #region Reset
            /// <summary>
            /// Mapping runs after all resets so that each order's channel is derived again from its
            /// old shipping way.
            /// </summary>
            internal void RessetAll()
            {
                foreach (JCOrder item in this.OrderList)
                {
                    this.Reset(item);
                }
                this.MappingShippingWay();
            }

            internal void Reset(JCOrder item)
            {
                item.Reset();
            }
            #endregion
            #region RemoveSubmited
            /// <summary>
            /// The submitted orders are copied into an array before anything is removed, so
            /// OrderList is not changed while the query enumerates it. When every order is
            /// submitted, which includes an empty list since 0 equals 0, the user can close the
            /// dialog with result true or just clear the list; otherwise only submitted orders are
            /// removed.
            /// </summary>
            internal void RemoveSubmited()
            {
                JCOrder[] items = (from o in this.OrderList
                                   where o.IsSubmitted
                                   select o).ToArray<JCOrder>();
                if (this.OrderList.Count == items.Length)
                {
                    if (MessageBoxHelper.ConfirmYesNo(Lang.AllSubmittedIsCloseWindow, null))
                    {
                        // Setting DialogResult true closes the window and makes the static
                        // ShowDialog return true.
                        this._owner.DialogResult = true;
                    }
                    else
                    {
                        this.OrderList.Clear();
                    }
                }
                else
                {
                    JCOrder[] array2 = items;
                    for (int i = 0; i < array2.Length; i++)
                    {
                        JCOrder item = array2[i];
                        this.Remove(item);
                    }
                }
            }

            /// <summary>
            /// Removes one row; a row that is not in the list is ignored.
            /// </summary>
            internal void Remove(JCOrder item)
            {
                this.OrderList.Remove(item);
            }
            #endregion
            #region SubmitOrder
            /// <summary>
            /// Orders already submitted are left out, so pressing it again does not resend them;
            /// with none left, SubmitSelect shows a message.
            /// </summary>
            internal void SubmitAll()
            {
                this.SubmitSelect((from o in this.OrderList
                                   where !o.IsSubmitted
                                   select o).ToArray<JCOrder>());
            }

            /// <summary>
            /// Sends the one order even if it was already submitted; only SubmitAll skips submitted
            /// orders.
            /// </summary>
            internal void Submit(JCOrder item)
            {
                this.SubmitSelect(new JCOrder[]
                {
                    item
                });
            }

            //执行提交
            internal void SubmitSelect(params JCOrder[] orderList)
            {
                //为空的话，给出提示
                if (orderList == null || orderList.Length <= 0)
                {
                    // Reached when SubmitAll finds nothing left to send or when a null or empty
                    // array is passed in.
                    MessageBoxHelper.ShowMessage(Lang.NotCanSubmitOrder);
                    return;
                }
                //执行提交，输入提交返回，给出相应的提示
                ThreadProxy.Execute<JCOrder[], bool>(new Func<JCOrder[], bool>(this.submitSelect), orderList, new Action<ThreadProxyCallbackResult>(this.SubmitedCallback), orderList);
            }


            /// <summary>
            /// The submitted array comes back in obj.Tag because SubmitSelect passes it as the
            /// callback state. For an UnlicensedException, the user can log in again and the same
            /// orders are resent. Other errors show their message. On success, removal is offered
            /// only when at least one order went through.
            /// </summary>
            private void SubmitedCallback(ThreadProxyCallbackResult obj)
            {
                //如果提交出错，显示错误信息
                if (obj.HasError)
                {
                    if (obj.Error is UnlicensedException)
                    {
                        // The retry happens only if the user agrees and the login dialog returns
                        // true; otherwise the callback stops here.
                        if (MessageBoxHelper.ConfirmYesNo("用户Id或密码有误，是否请重新输入？", null) && Login.ShowDialog(this._owner))
                        {
                            this.SubmitSelect(obj.Tag as JCOrder[]);
                        }
                        return;
                    }
                    MessageBoxHelper.ShowMessage(obj.Error.Message);
                    return;
                }
                //如果提交成功且有订单
                else if ((bool)obj.Result && MessageBoxHelper.ConfirmYesNo(Lang.IsRemoveSubmitted, null))
                {
                    // Removes every submitted order in the list, not only the ones from this run.
                    this.RemoveSubmited();
                }
            }

            /// <summary>
            /// Returns true if any order succeeded. Failures do not stop the loop, because
            /// submitSingle records them in each order's ErrorMessage instead of throwing. The
            /// finally block clears the busy state even if something throws.
            /// </summary>
            private bool submitSelect(JCOrder[] items)
            {
                this.IsWaiting = true;
                bool result = false;
                try
                {
                    for (int i = 0; i < items.Length; i++)
                    {
                        // Progress is the fraction done before this order. Example: with 3 orders
                        // it shows 0, 0.333 and 0.667, so the final value of 1 is never shown.
                        this.WaitMessage = string.Format(Formats.SubmittingOrder, (double)i * 1.0 / (double)items.Length);
                        if (this.submitSingle(items[i]))
                        {
                            result = true;
                        }
                    }
                }
                finally
                {
                    this.WaitMessage = string.Empty;
                    this.IsWaiting = false;
                }
                return result;
            }

            /// <summary>
            /// An order with a validation error is not sent; that error is copied into ErrorMessage
            /// and false is returned. Otherwise the saved sender address is required, the JSON from
            /// CreateData is sent, and the reply decides between success and the recorded error.
            /// Any exception along the way becomes the order's ErrorMessage, and false is returned.
            /// </summary>
            private bool submitSingle(JCOrder item)
            {
                // The validation text is read before ErrorMessage is cleared, and written back at
                // the end when it is not blank.
                string error = item.Error;
                item.ErrorMessage = string.Empty;
                if (string.IsNullOrWhiteSpace(error))
                {
                    try
                    {
                        SendAddressInfo sInfo = new SendAddressInfo();
                        if (File.Exists(Common.SaveUrl))//判断寄件人的地址文件是否存在
                        {
                            sInfo = Common.ReadAddess();
                        }
                        else
                        {
                            // Thrown here and caught below, so a missing address file becomes this
                            // order's error message and no request is made.
                            throw new Exception("寄件人地址为空");
                        }

                        string data = CreateData(item, sInfo);
                        using (WebClient wc = new WebClient())
                        {
                            // The JSON is UTF-8 encoded, Base64-encoded and placed into the submit
                            // URI template with "orders" as its first argument, then fetched with
                            // a GET via DownloadData.
                            byte[] bdata = wc.DownloadData(string.Format(Common.GetSubmitUri(), "orders", Convert.ToBase64String(Encoding.UTF8.GetBytes(data))));
                            // The reply's "data" array is expected to hold three entries; if it is
                            // missing or not an array, res is null and the exception below is
                            // recorded as the error.
                            JArray res = JObject.Parse(Encoding.UTF8.GetString(bdata))["data"] as JArray;
                            // Counts as success only when there are exactly three entries and the
                            // third entry's resultcode is not "failure".
                            if (res.Count == 3 && res[2].Value<string>("resultcode") != "failure")
                            {
                                string waybillNumber = res[0].Value<string>("waybillnumber");
                                string transfernumber = res[0]["Label"].Value<JArray>()[0].Value<string>("transfernumber");
                                string labelUrl = res[1].Value<string>("jcexwaybillurl");
                                double? total = new double?(0);
                                double totalprice = 0.0;
                                // Totals are weight times quantity and unit price times quantity.
                                // Example: products 0.2 × 3 and 0.5 × 1 weigh 1.1 in total; prices
                                // 2 × 3 and 5 × 1 total 11.
                                foreach (JCOrderProduct od in item.ProductList)
                                {
                                    total += od.Weight * (double)od.Num;
                                    totalprice += od.UnitPrice * (double)od.Num;

                                }
                                string serialNo = transfernumber;
                                // The transfer number is used as the serial number unless the fill
                                // mode is "NET" or the transfer number is blank; in either of
                                // those cases the waybill number is used.
                                if (this.JCCutOrder.Value == "NET" || string.IsNullOrWhiteSpace(serialNo))
                                    serialNo = waybillNumber;
                                // The label URL and waybill number are stored together in one
                                // string joined by "|".
                                item.Source.NewLogistics = new LogisticsResult2(serialNo, item.PostType.Name, new double?(totalprice), total, labelUrl + "|" + waybillNumber, null,null,null);
                                item.ErrorMessage = string.Empty;
                                item.IsSubmitted = true;
                                return true;
                            }
                            else
                            {
                                // The error text comes from the first entry's "outputs", with a
                                // contact hint appended to one known phrase; if it is blank, the
                                // third entry's "msg" is used instead.
                                item.ErrorMessage = res[0].Value<string>("outputs").Replace("无此服务商", "无此服务商,请联系佳成国际!");
                                if (string.IsNullOrWhiteSpace(item.ErrorMessage))
                                {
                                    item.ErrorMessage = res[2].Value<string>("msg");
                                }
                            }
                        }
                        return false;
                    }
                    catch (Exception ex)
                    {
                        item.ErrorMessage = ex.Message;
                        return false;
                    }
                }
                item.ErrorMessage = error;
                return false;
            }

            /// <summary>
            /// Builds the request body: a root "Data" object holding the account fields and a
            /// "packages" array with exactly one package. The package carries one sender, one
            /// recipient, one weight block and one detail block, plus one invoice entry and one
            /// detail item per product. Fields that are not used are sent as empty strings or 0.
            /// </summary>
            private string CreateData(JCOrder order, SendAddressInfo info)
            {
                // settleid carries the selected fill mode's Value; key and customerno come from
                // the current account in Common.
                JObject objData = new JObject
                {
                    {
                    "Data", new JObject
                        (
                        new JProperty("srcid", "交易助手"),
                        new JProperty("settleid", this.JCCutOrder.Value),
                        new JProperty("key", Common.Current.LableToken),
                        new JProperty("customerno", Common.Current.AccountId),
                        new JProperty("packages", new JArray())
                    )}

                };

                // "chargeweight" receives the channel's code (Value) and "servername" its display
                // name, so the order needs a channel here; a null PostType throws, and
                // submitSingle records that as the error.
                JObject bodyData = new JObject
                {
                    {"billno", ""},
                    {"batchnumber", ""},
                    {"shippingmethod", ""},
                    {"customerwaybillnumber", ""},//客户单号  
                    {"customerordernumber", order.CustomerOrderNo},//客户订单号
                    {"transfernumber", ""},
                    {"chargeweight", order.PostType.Value},
                    {"servername", order.PostType.Name},
                    {"cutorder", ""},
                    {"remark", ""},
                    {"returnflag", ""},
                    {"basictype", 0},
                    {"salemallerp", ""},
                    {"dataflag", ""},
                    {"paywayis", ""},
                    {"platewhitepaper", ""},
                    {"androidremark", ""},
                    {"goodsarroundurl", ""},
                    {"jobnumber", ""},
                    {"lgttype", ""},
                    {"paymentmethod", ""},
                    {"operateid", ""},
                    {"operatefrom", ""},
                    {"sensitivemode", ""},
                    {"sensitivecargo", ""},
                    {"senderinformation", new JArray()},
                    {"recipientinformation", new JArray()},
                    {"invoiceinformation", new JArray()},
                    {"weightinformation", new JArray()},
                    {"detailpackage", new JArray()},
                    {"ssp", new JArray()},
                    {"custominvoiceinformation", new JArray()}
                };



                // The saved address's contact is sent as "warehouse"; the sender name and region
                // fields stay empty.
                JObject td = new JObject
                {
                    {"warehouse", info.SendContact},
                    {"senderregioncode", ""},
                    {"sendername", ""},
                    {"sendertel", info.SendTel},
                    {"country", info.SendCountry},
                    {"city", info.SendCity},
                    {"county", info.SendCounty},
                    {"postcode", info.SendPostCode},
                    {"senderaddress", info.SendAddress},
                    {"senderaddress1", ""},
                    {"senderaddress2", ""},
                    {"sendercompany2", ""},
                    {"senderaddressregioncode", ""}
                };
                ((JArray)bodyData["senderinformation"]).Add(td);
                // Line breaks (CRLF) in the recipient address are replaced with spaces so it goes
                // as a single line.
                JObject jObject = new JObject
                {
                    {"addressee", order.ReceiverName},
                    {"addresseetel", order.Phone},
                    {"addresseecountry", order.Country},
                    {"addresseepostcode", order.Zip},
                    {"addresseecity", order.City},
                    {"addresseecounty", order.State},
                    {"addresseecode", ""},
                    {"addresseecode1", ""},//州/省
                    {"addresseeaddress", order.Address.Replace("\r\n", " ")},//地址
                    {"addresseecompany", order.CompanyName},//公司名称
                    {"addresseecompany2", ""},
                    {"addresseeemail", order.Email}//邮箱
                };

                ((JArray)bodyData["recipientinformation"]).Add(jObject);

                // One invoice entry per product; an empty product list gives an empty invoice
                // array and a "totalnum" of 0.
                foreach (JCOrderProduct item in order.ProductList)
                {
                    // "totalprice" is the unit price multiplied by the quantity. Currency is
                    // always sent as USD.
                    JObject th = new JObject
                    {
                        {"title", item.PkgCnName},
                        {"enname", item.PkgEnName},
                        {"hot", string.IsNullOrWhiteSpace(item.HaikwanCode) ? "" : item.HaikwanCode},
                        {"num", item.Num},
                        {"price", item.UnitPrice},
                        {"totalprice", item.UnitPrice * item.Num},
                        {"currency", "USD"},
                        {"url", ""},
                        {"remark", ""},
                        {"clearancetax", ""},
                        {"expenses", ""}
                    };
                    ((JArray)bodyData["invoiceinformation"]).Add(th);
                }
                // The return option and packing type are sent by Name, not Value; "totalweight" is
                // the order's TotalWeight, not the sum of the product weights.
                JObject wd = new JObject
                {
                    {"isreturn", order.IsReturn.Name},//退回处理
                    {"totalnum", order.ProductList.Sum(s => s.Num)},
                    {"packingtype", order.DeclareType.Name},
                    {"totalweight", order.TotalWeight}
                };
                ((JArray)bodyData["weightinformation"]).Add(wd);
                // Volume is the product of the three dimensions. Example: 10 × 20 × 30 gives 6000;
                // any zero dimension gives 0.
                JObject bd = new JObject
                {
                    {"billweight", order.TotalWeight},
                    {"fagangweight", 0},
                    {"length", order.Length},
                    {"width", order.Width},
                    {"height", order.Height},
                    {"volume", order.Length * order.Width * order.Height},
                    {"zhixiang", 0},
                    {"item",new JArray()}
                };
                // Repeats each product in the detail block, this time with the English name and
                // the unit weight.
                foreach (JCOrderProduct item in order.ProductList)
                {
                    JObject fd = new JObject
                    {
                        {"productname", item.PkgEnName},
                        {"hot", string.IsNullOrWhiteSpace(item.HaikwanCode) ?"":item.HaikwanCode},
                        {"productnum", item.Num},
                        {"productuprice", item.UnitPrice},
                        {"productweight",item.Weight},
                        {"producttotalprice", item.UnitPrice * item.Num},
                        {"productcurrency", "USD"}
                    };
                    ((JArray)bd["item"]).Add(fd);
                }

                ((JArray)bodyData["detailpackage"]).Add(bd);
                ((JArray)objData["Data"]["packages"]).Add(bodyData);
                // Serialized compactly with default settings; submitSingle then Base64-encodes
                // this string for the request URI.
                var json = JsonConvert.SerializeObject(objData);
                return json;
            }

            #endregion
            #endregion
        }
        
    }
}
