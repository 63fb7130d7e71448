/*
 * Shows a modal window in which a batch of shop orders is reviewed, bulk-edited and posted to a
 * logistics company's order API, and writes each accepted order's tracking number back to its
 * source. Most MainWindow handlers loop over every order or product in the nested ViewModel's
 * OrderList. The ViewModel builds the order rows, fetches the company's shipping methods once the
 * window has loaded, maps them onto the orders' original shipping ways and submits rows through
 * ThreadProxy. Company number 206 is reached with form-encoded posts. Every other company gets a
 * SOAP envelope whose result text holds JSON of the same shape.
 */
using JSON.GTA;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.ZENRIRO.Entity;
using JSON.GTA.Logistics.ZENRIRO.Properties;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace JSON.GTA.Logistics.ZENRIRO
{
    public partial class MainWindow : BaseWindow
    {
        /// <summary>
        /// Created once in the constructor and also used as the DataContext, so every handler below
        /// edits the same rows the grid binds to.
        /// </summary>
        private readonly MainWindow.ViewModel _viewModel;
        /// <summary>
        /// _company decides the title text, the shipper-address file name, the account lookup and
        /// whether requests go out form-encoded or as SOAP. The ViewModel reads it through its
        /// owner reference.
        /// </summary>
        private LogisticsCompany _company;
        /// <summary>
        /// Private, so the window opens only through the static ShowDialog, which also moves the
        /// call onto the UI thread when needed.
        /// </summary>
        private MainWindow(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type, LogisticsCompany company)
        {
            // Stored first because the ViewModel later reads _owner._company when it loads
            // shipping methods and submits orders.
            this._company = company;
            this.InitializeComponent();
            // The title joins a fixed prefix with the company's display name from DisplayHelper.
            base.Title = string.Format("提交到{0}物流", DisplayHelper.GetDisplayName(company));
            // Creating the ViewModel subscribes it to this window's Loaded event, so the
            // shipping-method request starts only when the window is shown, not here.
            base.DataContext = (this._viewModel = new MainWindow.ViewModel(this, datas, type));
        }

        /// <summary>
        /// Returns true only when the dialog closes with DialogResult true. This file sets that
        /// only when every row is submitted and the user chooses to close. The exit button sets
        /// false, and any other close is also reported as false.
        /// </summary>
        internal static bool ShowDialog(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type, LogisticsCompany company)
        {
            if (System.Windows.Application.Current.IsUIThread())
            {
                bool? dialogResult = new MainWindow(datas, type, company).ShowDialog();
                return dialogResult == true;
            }
            // Off the UI thread, the same method runs again through the application dispatcher.
            // Dispatcher.Invoke waits for the dialog to close and hands back the boxed bool, which
            // is unboxed here.
            return ((bool)System.Windows.Application.Current.Dispatcher.Invoke(new System.Func<System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2>, JSON.GTA.API.Contract.ShopType, LogisticsCompany, bool>(MainWindow.ShowDialog), new object[]
            {
                datas,
                type,
                company
            }));
        }

        private void SetAccount_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Opens the Login dialog owned by this window. GetLogisticsWayCallback and
            // SubmitedCallback open the same dialog when account checks fail.
            Login.ShowDialog(this);
        }

        private void MappingWays_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Re-runs the automatic mapping, which sets PostType only for orders whose original
            // shipping way gets a match. Other orders keep their current choice.
            this._viewModel.MappingShippingWay();
        }

        /// <summary>
        /// Every bulk or row action here asks for confirmation first and does nothing when the user
        /// declines.
        /// </summary>
        private void ResetAll_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(JSON.GTA.Confirms.ResetAllItems))
            {
                this._viewModel.RessetAll();
            }
        }

        private void RemoveSubmited_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(JSON.GTA.Confirms.RemoveSubmitted))
            {
                this._viewModel.RemoveSubmited();
            }
        }

        private void SubmitAll_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(JSON.GTA.Confirms.SubmitAllItems))
            {
                this._viewModel.SubmitAll();
            }
        }

        private void Eixt_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal window and makes the static ShowDialog return
            // false.
            base.DialogResult = new bool?(false);
        }

        private void SubmitSingle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(JSON.GTA.Confirms.SubmitCurrentItem))
            {
                // Each row's button carries its SJOrder in Tag, so the single-row actions work on
                // the row that holds the clicked button.
                System.Windows.Controls.Button button = (System.Windows.Controls.Button)sender;
                this._viewModel.Submit((JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder)button.Tag);
            }
        }

        private void ResetSingle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(JSON.GTA.Confirms.ResetCurrentItem))
            {
                System.Windows.Controls.Button button = (System.Windows.Controls.Button)sender;
                this._viewModel.Reset((JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder)button.Tag);
            }
        }

        private void RemoveSingle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(JSON.GTA.Confirms.RemoveCurrentItem))
            {
                System.Windows.Controls.Button button = (System.Windows.Controls.Button)sender;
                this._viewModel.Remove((JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder)button.Tag);
            }
        }

        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Bulk-edits the Chinese declaration name of every product in every order. A menu item
        /// tagged Replace asks for one text and assigns it to all products. Any other tag opens
        /// FindAndReplace and rewrites each name through Executed, but only when that dialog
        /// returns true.
        /// </summary>
        private void DeclareNameSetAsCN_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // OriginalSource is the menu item that raised the click, so the Tag read here belongs
            // to the chosen item rather than to the element the handler is attached to.
            System.Windows.Controls.MenuItem menuItem = (System.Windows.Controls.MenuItem)e.OriginalSource;
            if (menuItem.Tag.ToString() == "Replace")
            {
                string value = System.String.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref value))
                {
                    foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
                    {
                        foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct product in order.ProductList)
                        {
                            product.PkgCnName = value;
                        }
                    }
                    return;
                }
            }
            else
            {
                FindAndReplace findAndReplace = new FindAndReplace();
                findAndReplace.Owner = this;
                bool? dialogResult = findAndReplace.ShowDialog();
                if (dialogResult == true)
                {
                    foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
                    {
                        foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct product in order.ProductList)
                        {
                            product.PkgCnName = findAndReplace.Executed(product.PkgCnName);
                        }
                    }
                }
                findAndReplace = null;
            }
        }

        /// <summary>
        /// Same flow as DeclareNameSetAsCN_Click, applied to the English declaration name
        /// PkgEnName, which CreateData sends as invoice_enname.
        /// </summary>
        private void DeclareNameSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.MenuItem menuItem = (System.Windows.Controls.MenuItem)e.OriginalSource;
            if (menuItem.Tag.ToString() == "Replace")
            {
                string value = System.String.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref value))
                {
                    foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
                    {
                        foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct product in order.ProductList)
                        {
                            product.PkgEnName = value;
                        }
                    }
                    return;
                }
            }
            else
            {
                FindAndReplace findAndReplace = new FindAndReplace();
                findAndReplace.Owner = this;
                bool? dialogResult = findAndReplace.ShowDialog();
                if (dialogResult == true)
                {
                    foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
                    {
                        foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct product in order.ProductList)
                        {
                            product.PkgEnName = findAndReplace.Executed(product.PkgEnName);
                        }
                    }
                }
                findAndReplace = null;
            }
        }

        /// <summary>
        /// Applies the operation named in the clicked item's Tag (Add, Subtract, Multiply, Divide
        /// or Replace) with the typed integer to every product's Num, which cannot go below 1. For
        /// example, Num 2 with Subtract 5 gives −3, stored as 1. Num 7 with Divide 2 gives 3 by
        /// integer division.
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string type = (e.OriginalSource as System.Windows.Controls.MenuItem).Tag as string;
            int value = 0;
            // Converter turns the Tag into a resource title for the prompt. For an unknown tag it
            // returns null, which string.Format renders as empty text.
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, this.Converter(type)), ref value))
            {
                foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
                {
                    foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct product in order.ProductList)
                    {
                        // Calc returns the raw result, and the branch below keeps Num at least 1,
                        // so Replace with 0 also stores 1.
                        int result = this.Calc(product.Num, value, type);
                        if (result < 1)
                        {
                            product.Num = 1;
                        }
                        else
                        {
                            product.Num = result;
                        }
                    }
                }
            }
        }

        private void DeclareWeightSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same operations as the pieces handler, but on the nullable product Weight, with each
            // result rounded to two decimals by Calc.
            string type = (e.OriginalSource as System.Windows.Controls.MenuItem).Tag as string;
            double value = 0.0;
            if (InputDialog.ShowInputDialog(string.Format("统一设置重量为：", this.Converter(type)), ref value))
            {
                foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
                {
                    foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct product in order.ProductList)
                    {
                        // A missing Weight counts as 0. A negative result becomes 1.0,
                        // not 0. For example, 0.3 − 0.5 gives 1.0.
                        double result = this.Calc(product.Weight ?? 0.0, value, type, 2);
                        if (result < 0.0)
                        {
                            product.Weight = new double?(1.0);
                        }
                        else
                        {
                            product.Weight = new double?(result);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the chosen operation to every product's UnitPrice, rounded to two decimals; for
        /// example, 3.456 with Multiply 2 gives 6.91. Unlike pieces and weight, no lower bound is
        /// applied to the result.
        /// </summary>
        private void DeclarePriceSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string type = (e.OriginalSource as System.Windows.Controls.MenuItem).Tag as string;
            double value = 0.0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, this.Converter(type)), ref value))
            {
                foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
                {
                    foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct product in order.ProductList)
                    {
                        product.UnitPrice = this.Calc(product.UnitPrice, value, type, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Integer form of the bulk operation. Replace returns value, and an unknown or null type
        /// returns source unchanged. Division by zero throws DivideByZeroException, which the catch
        /// turns into keeping source, so Num 5 with Divide 0 stays 5.
        /// </summary>
        private int Calc(int source, int value, string type)
        {
            if (type == "Add")
            {
                return source + value;
            }
            if (type == "Subtract")
            {
                return source - value;
            }
            if (type == "Multiply")
            {
                return source * value;
            }
            if (type == "Divide")
            {
                try
                {
                    // Integer division truncates toward zero, so 7 / 2 gives 3 and −7 / 2 gives
                    // −3.
                    return source / value;
                }
                catch
                {
                    return source;
                }
            }
            if (type == "Replace")
            {
                return value;
            }
            return source;
        }

        /// <summary>
        /// Double form of the bulk operation. Every arithmetic result is rounded to disits decimals
        /// using Math.Round's default round-half-to-even, so 0.125 at two places becomes 0.12.
        /// Replace returns value unrounded, and an unknown type returns source.
        /// </summary>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            if (type == "Add")
            {
                return System.Math.Round(source + value, disits);
            }
            if (type == "Subtract")
            {
                return System.Math.Round(source - value, disits);
            }
            if (type == "Multiply")
            {
                return System.Math.Round(source * value, disits);
            }
            if (type == "Divide")
            {
                try
                {
                    // Double division by zero does not throw, so a zero divisor keeps the
                    // source value.
                    return value == 0 ? source : System.Math.Round(source / value, disits);
                }
                catch
                {
                    return source;
                }
            }
            if (type == "Replace")
            {
                return value;
            }
            return source;
        }

        /// <summary>
        /// Maps an operation tag to its resource title for the prompts. Returns null for any tag
        /// outside the five known ones, including null.
        /// </summary>
        private string Converter(string type)
        {
            if (type == "Add")
            {
                return Properties.Resources.AddTitle;
            }
            if (type == "Subtract")
            {
                return Properties.Resources.SubtractTitle;
            }
            if (type == "Multiply")
            {
                return Properties.Resources.MultiplyTitle;
            }
            if (!(type == "Divide"))
            {
                if (type == "Replace")
                {
                    return Properties.Resources.ReplaceTitle;
                }
                return null;
            }
            return Properties.Resources.DivideTitle;
        }

        /// <summary>
        /// The image button's Tag holds the product. Removal is attempted on every order's
        /// ProductList, so only the order holding that product changes.
        /// </summary>
        private void DeleteItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct product = ((ImageButton)sender).Tag as JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct;
            if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
            {
                foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
                {
                    order.ProductList.Remove(product);
                }
            }
        }

        /// <summary>
        /// Sets every order's PostType to the loaded shipping method whose Value equals the clicked
        /// item's Tag. When no method has that Value, every order's PostType becomes null.
        /// </summary>
        private void PostType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.MenuItem menuItem = (System.Windows.Controls.MenuItem)sender;
            string val = menuItem.Tag.ToString();
            foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
            {
                order.PostType = this._viewModel.PostTypeList.FirstOrDefault((JSON.GTA.Logistics.ZENRIRO.Entity.SJPostType s) => s.Value == val);
            }
        }

        /// <summary>
        /// Same lookup against the fixed DeclareTypes list, whose Values are "1" to "4". A Tag
        /// outside those sets DeclareType to null for every order.
        /// </summary>
        private void DeclareTypes_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.MenuItem menuItem = (System.Windows.Controls.MenuItem)sender;
            string val = menuItem.Tag.ToString();
            foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
            {
                order.DeclareType = this._viewModel.DeclareTypes.FirstOrDefault((JSON.GTA.Logistics.ZENRIRO.Entity.SJPostType s) => s.Value == val);
            }
        }

        /// <summary>
        /// Same lookup against IsReturns, whose Values are Y and N. The chosen Value is sent as
        /// is_return.
        /// </summary>
        private void IsReturns_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.MenuItem menuItem = (System.Windows.Controls.MenuItem)sender;
            string val = menuItem.Tag.ToString();
            foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
            {
                order.IsReturn = this._viewModel.IsReturns.FirstOrDefault((JSON.GTA.Logistics.ZENRIRO.Entity.SJPostType s) => s.Value == val);
            }
        }

        /// <summary>
        /// Assigns the typed text to every product's HaikwanCode, which CreateData sends as
        /// hs_code. The prompt starts from null rather than empty text.
        /// </summary>
        private void HaikwanCodeSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string value = null;
            if (InputDialog.ShowInputDialog(Properties.Resources.HaikwanCodeSetAsTitle, ref value))
            {
                foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
                {
                    foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct product in order.ProductList)
                    {
                        product.HaikwanCode = value;
                    }
                }
            }
        }

        /// <summary>
        /// Same Replace-or-FindAndReplace flow as the declaration-name handlers, applied to
        /// ItemCode, which CreateData sends as sku.
        /// </summary>
        private void SKUSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Controls.MenuItem menuItem = (System.Windows.Controls.MenuItem)e.OriginalSource;
            if (menuItem.Tag.ToString() == "Replace")
            {
                string value = System.String.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.SKUSetAsTitle, ref value))
                {
                    foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
                    {
                        foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct product in order.ProductList)
                        {
                            product.ItemCode = value;
                        }
                    }
                    return;
                }
            }
            else
            {
                FindAndReplace findAndReplace = new FindAndReplace();
                findAndReplace.Owner = this;
                bool? dialogResult = findAndReplace.ShowDialog();
                if (dialogResult == true)
                {
                    foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
                    {
                        foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct product in order.ProductList)
                        {
                            product.ItemCode = findAndReplace.Executed(product.ItemCode);
                        }
                    }
                }
                findAndReplace = null;
            }
        }

        /// <summary>
        /// Assigns one typed text to every product's Distribution, which CreateData sends as
        /// invoice_note.
        /// </summary>
        private void DistributionSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string value = null;
            if (InputDialog.ShowInputDialog("统一设置配货信息为：", ref value))
            {
                foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
                {
                    foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct product in order.ProductList)
                    {
                        product.Distribution = value;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the order-level TotalWeight, which CreateData sends as order_weight. Per-product
        /// Weight values are separate; they are only summed into the result stored after a
        /// successful submit.
        /// </summary>
        private void TotalWeightSetAs_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double value = 0.0;
            if (InputDialog.ShowInputDialog("统一设置总重量为：", ref value))
            {
                foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
                {
                    order.TotalWeight = new double?(value);
                }
            }
        }

        /// <summary>
        /// Loads the saved shipper address when this company's file exists and passes null
        /// otherwise, then opens AddressInfo with it. The path is Common.SaveUrl plus a backslash,
        /// the company name and ShipperAddess.json, the same check submitSingle makes before
        /// sending.
        /// </summary>
        private void ShipperAddess_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            SendAddressInfo sendAddressInfo = new SendAddressInfo();
            if (File.Exists(Common.SaveUrl + string.Format("\\{0}ShipperAddess.json", this._company.ToString())))
            {
                sendAddressInfo = Common.ReadAddess();
            }
            else
            {
                sendAddressInfo = null;
            }
            AddressInfo.ShowDialog(sendAddressInfo, this, "填写寄件人地址");
        }

        /// <summary>
        /// Copies each order's Phone into Tel, which CreateData sends as consignee_telephone.
        /// </summary>
        private void AutoTel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this._viewModel.OrderList)
            {
                order.Tel = order.Phone;
            }
        }

        /// <summary>
        /// Holds the order rows and lookup lists the window binds to, and raises PropertyChanged
        /// for its notifying properties. It makes the network calls: it fetches shipping methods
        /// after the owner window loads and submits orders one by one inside ThreadProxy jobs.
        /// Progress is reported through IsWaiting and WaitMessage.
        /// </summary>
        internal class ViewModel : INotifyPropertyChanged
        {
            /// <summary>
            /// Each initial row in OrderList wraps the element of _datas at the same index.
            /// </summary>
            private System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> _datas;
            /// <summary>
            /// Passed to LogisticsHelper.Mapping together with the company when shipping ways are
            /// mapped.
            /// </summary>
            private JSON.GTA.API.Contract.ShopType _shopType;
            private MainWindow _owner;
            private System.Collections.ObjectModel.ReadOnlyCollection<JSON.GTA.Logistics.ZENRIRO.Entity.SJPostType> _declareTypes;
            private System.Collections.ObjectModel.ReadOnlyCollection<JSON.GTA.Logistics.ZENRIRO.Entity.SJPostType> _isReturns;
            /// <summary>
            /// Backing delegate for the explicit PropertyChanged event. [NonSerialized] leaves it
            /// out of field-based serialization of the view model.
            /// </summary>
            [NonSerialized]
            private PropertyChangedEventHandler _propertyChanged;
            private bool _isWaiting;
            private string _waitMessage;
            private ReadOnlyCollection<SJPostType> _postTypeList;

            /// <summary>
            /// GetDeclareTypes must run before the rows are built. Each new SJOrder takes
            /// DeclareTypes[3] (Value "4") and IsReturns[0] (Value Y) as defaults, and both lists
            /// are null until that call.
            /// </summary>
            public ViewModel(MainWindow owner, System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type)
            {
                this._owner = owner;
                this._datas = datas;
                this._shopType = type;
                this.GetDeclareTypes();
                SJOrder[] orders = new SJOrder[this._datas.Count];
                for (int i = 0; i < orders.Length; i++)
                {
                    orders[i] = new SJOrder(this._datas[i])
                    {
                        DeclareType = this.DeclareTypes[3],
                        IsReturn = this.IsReturns[0]
                    };
                }
                this.OrderList = new ObservableCollection<SJOrder>(orders);
                // Subscribing here defers the shipping-method request until the owner window
                // raises Loaded. PostTypeList stays null until that request succeeds.
                this._owner.Loaded += new System.Windows.RoutedEventHandler(this._owner_Loaded);
            }

            public System.Collections.ObjectModel.ReadOnlyCollection<JSON.GTA.Logistics.ZENRIRO.Entity.SJPostType> DeclareTypes
            {
                get
                {
                    return this._declareTypes;
                }
                set
                {
                    // The setters in this class compare references, so assigning the same
                    // collection instance raises nothing, while a new collection with equal
                    // content does raise.
                    if (this._declareTypes != value)
                    {
                        this._declareTypes = value;
                        this.OnPropertyChanged("DeclareTypes");
                    }
                }
            }

            /// <summary>
            /// Builds the two fixed lookup lists in code. Entry order matters because the
            /// constructor picks its defaults by index.
            /// </summary>
            private void GetDeclareTypes()
            {
                List<SJPostType> declareTypes = new System.Collections.Generic.List<SJPostType>
                {
                    new SJPostType("礼品", "1"),
                    new SJPostType("商品货样", "2"),
                    new SJPostType("文件 ", "3"),
                    new SJPostType("其他 ", "4")
                };
                List<SJPostType> isReturns = new System.Collections.Generic.List<SJPostType>
                {
                    new SJPostType("退回", "Y"),
                    new SJPostType("不退回", "N")
                };
                this.IsReturns = new ReadOnlyCollection<SJPostType>(isReturns);
                this.DeclareTypes = new ReadOnlyCollection<SJPostType>(declareTypes);
            }

            public System.Collections.ObjectModel.ReadOnlyCollection<JSON.GTA.Logistics.ZENRIRO.Entity.SJPostType> IsReturns
            {
                get
                {
                    return this._isReturns;
                }
                set
                {
                    if (this._isReturns != value)
                    {
                        this._isReturns = value;
                        this.OnPropertyChanged("IsReturns");
                    }
                }
            }

            /// <summary>
            /// Runs inside the ThreadProxy job started from _owner_Loaded and returns the company's
            /// shipping methods as name/code pairs. A failed account check throws the sentinel
            /// message that GetLogisticsWayCallback compares against to open the login dialog
            /// instead of an error box.
            /// </summary>
            private List<SJPostType> GetCurrency()
            {
                try
                {
                    if (!Common.Current.GetAccount(this._owner._company))
                    {
                        throw new System.Exception("201803210000");
                    }
                    List<SJPostType> list = new System.Collections.Generic.List<SJPostType>();
                    using (System.Net.WebClient webClient = new System.Net.WebClient())
                    {
                        string postType = this.GetPostType(this._owner._company);
                        // Company 206 gets a form-encoded post whose response body is the JSON
                        // itself. A success field of "0" turns cnmessage into the thrown error.
                        if ((int)this._owner._company == 206)
                        {
                            webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                            JObject response = JObject.Parse(System.Text.Encoding.UTF8.GetString(webClient.UploadData(Common.GetSubmitUri(), "POST", System.Text.Encoding.UTF8.GetBytes(postType))));
                            if (response.Value<string>("success") == "0")
                            {
                                throw new System.Exception(response.Value<string>("cnmessage"));
                            }
                            foreach (JToken way in response.Value<JArray>("data"))
                            {
                                string code = way.Value<string>("code");
                                string name = way.Value<string>("cnname");
                                // SJPostType takes the display name first and the code second, so
                                // Name holds cnname and Value holds code.
                                list.Add(new SJPostType(name, code));
                            }
                        }
                        else
                        {
                            // Other companies get a SOAP call. The JSON payload is the text of the
                            // first ServiceEntranceResult element in the reply.
                            webClient.Headers["Content-Type"] = "text/xml; charset=utf-8";
                            webClient.Headers["SOAPAction"] = "http://tempuri.org/ServiceEntrance";
                            string xml = webClient.UploadString(Common.GetSubmitUri(), "POST", postType);
                            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                            // With XmlResolver null, LoadXml does not fetch external DTDs or
                            // entities referenced by the reply.
                            xmlDocument.XmlResolver = null;
                            xmlDocument.LoadXml(xml);
                            foreach (JToken way in (JObject.Parse(xmlDocument.GetElementsByTagName("ServiceEntranceResult")[0].InnerText)["data"] as JArray))
                            {
                                string code = way["code"].ToString();
                                string name = way["cnname"].ToString();
                                list.Add(new SJPostType(name, code));
                            }
                        }
                        return list;
                    }
                }
                catch (System.Exception ex)
                {
                    // Rewrapping keeps only Message, which is what the callback's sentinel
                    // comparison relies on. The original exception type and stack trace are not
                    // passed on.
                    throw new System.Exception(ex.Message);
                }
            }

            /// <summary>
            /// Builds the request body for the shipping-method query. For LogisticsCompany.SFect it
            /// is a form string calling getcustomershippingmethod, with the label token as
            /// identify. For any other company it is a SOAP envelope calling getshippingmethod with
            /// an empty paramsJson element. Both forms carry the account id as appToken and the
            /// password as appKey.
            /// </summary>
            public string GetPostType(LogisticsCompany company)
            {
                if (company == LogisticsCompany.SFect)
                {
                    return string.Concat(new string[]
                    {
                        "appToken=",
                        Common.Current.AccountId,
                        "&appKey=",
                        Common.Current.AccountPassword,
                        "&serviceMethod=getcustomershippingmethod&identify=",
                        Common.Current.LableToken
                    });
                }
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                stringBuilder.Append("<s:Envelope xmlns:s =\"http://schemas.xmlsoap.org/soap/envelope/\">");
                stringBuilder.Append("<s:Body>");
                stringBuilder.Append(" <ServiceEntrance xmlns=\"http://tempuri.org/\" xmlns:i =\"http://www.w3.org/2001/XMLSchema-instance\">");
                stringBuilder.AppendFormat("<appToken>{0}</appToken>", Common.Current.AccountId);
                stringBuilder.AppendFormat("<appKey>{0}</appKey>", Common.Current.AccountPassword);
                stringBuilder.AppendFormat("<serviceMethod>{0}</serviceMethod>", "getshippingmethod");
                stringBuilder.AppendFormat("<paramsJson/>", new object[0]);
                stringBuilder.Append("</ServiceEntrance>");
                stringBuilder.Append("</s:Body>");
                stringBuilder.Append("</s:Envelope>");
                return stringBuilder.ToString();
            }

            /// <summary>
            /// Sets the waiting text, then hands GetCurrency to ThreadProxy, with
            /// GetLogisticsWayCallback receiving its result or error.
            /// </summary>
            private void _owner_Loaded(object sender, System.Windows.RoutedEventArgs e)
            {
                this.IsWaiting = true;
                this.WaitMessage = "正在获取物流渠道信息……";
                System.Func<List<JSON.GTA.Logistics.ZENRIRO.Entity.SJPostType>> func = new System.Func<System.Collections.Generic.List<JSON.GTA.Logistics.ZENRIRO.Entity.SJPostType>>(this.GetCurrency);
                System.Action<ThreadProxyCallbackResult> callback = new System.Action<ThreadProxyCallbackResult>(this.GetLogisticsWayCallback);
                ThreadProxy.Execute<List<SJPostType>>(func, callback, null);
            }

            /// <summary>
            /// Clears the waiting flag first, whatever the outcome. On success the list becomes
            /// PostTypeList and the automatic mapping runs at once, filling PostType for every
            /// order it can match.
            /// </summary>
            private void GetLogisticsWayCallback(JSON.GTA.Utilities.ThreadProxyCallbackResult obj)
            {
                this.IsWaiting = false;
                if (obj.HasError)
                {
                    if (obj.Error.Message == "201803210000")
                    {
                        Login.ShowDialog(this._owner);
                        return;
                    }
                    MessageBoxHelper.ShowMessage(obj.Error.Message);
                    return;
                }
                else
                {
                    this.PostTypeList = new System.Collections.ObjectModel.ReadOnlyCollection<JSON.GTA.Logistics.ZENRIRO.Entity.SJPostType>(obj.Result as System.Collections.Generic.List<JSON.GTA.Logistics.ZENRIRO.Entity.SJPostType>);
                    this.MappingShippingWay();
                }
            }

            /// <summary>
            /// Sends the distinct original shipping ways of all rows, plus the loaded method names
            /// (null when none have loaded), to LogisticsHelper, which returns a way-to-name
            /// dictionary. For example, rows with ways A, A and B send [A, B]. A result of {A:
            /// Express} sets both A rows to the method named Express, and B rows keep their
            /// PostType. A mapped name absent from PostTypeList sets null.
            /// </summary>
            public void MappingShippingWay()
            {
                string[] orders = this.OrderList.Select((SJOrder o) => o.Source.OldLogistics.ShippingWay).Distinct<string>().ToArray<string>();
                string[] customerWays = this.PostTypeList?.Select((SJPostType o) => o.Name).ToArray<string>();
                Dictionary<string, string> mapping = new LogisticsHelper().Mapping(this._shopType, this._owner._company, orders, customerWays, true);
                if (mapping != null)
                {
                    foreach (SJOrder order in this.OrderList)
                    {
                        string value;
                        if (mapping.TryGetValue(order.Source.OldLogistics.ShippingWay, out value))
                        {
                            order.PostType = this.PostTypeList.FirstOrDefault((SJPostType o) => o.Name == value);
                        }
                    }
                }
            }

            /// <summary>
            /// Explicit add and remove keep subscribers in _propertyChanged, which
            /// OnPropertyChanged invokes.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    this._propertyChanged = (PropertyChangedEventHandler)System.Delegate.Combine(this._propertyChanged, value);
                }
                remove
                {
                    this._propertyChanged = (PropertyChangedEventHandler)System.Delegate.Remove(this._propertyChanged, value);
                }
            }

            /// <summary>
            /// The null check skips raising when no handler is attached, because the delegate field
            /// is null then.
            /// </summary>
            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (this._propertyChanged != null)
                {
                    this._propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
            /// <summary>
            /// Changed only inside the view model. It is true while shipping methods are fetched
            /// and while a submit batch runs.
            /// </summary>
            public bool IsWaiting
            {
                get
                {
                    return this._isWaiting;
                }
                private set
                {
                    if (this._isWaiting != value)
                    {
                        this._isWaiting = value;
                        this.OnPropertyChanged("IsWaiting");
                    }
                }
            }

            public string WaitMessage
            {
                get
                {
                    return this._waitMessage;
                }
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
            /// Assigned once in the constructor and afterwards changed only by adding, removing and
            /// clearing rows. The grid follows those through the collection's own change events
            /// rather than PropertyChanged.
            /// </summary>
            public ObservableCollection<SJOrder> OrderList
            {
                get;
                private set;
            }

            public ReadOnlyCollection<SJPostType> PostTypeList
            {
                get
                {
                    return this._postTypeList;
                }
                set
                {
                    if (this._postTypeList != value)
                    {
                        this._postTypeList = value;
                        this.OnPropertyChanged("PostTypeList");
                    }
                }
            }
            /// <summary>
            /// Resets each row through SJOrder.Reset, then re-runs the automatic shipping-method
            /// mapping over all rows.
            /// </summary>
            internal void RessetAll()
            {
                foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder order in this.OrderList)
                {
                    this.Reset(order);
                }
                this.MappingShippingWay();
            }

            internal void Reset(JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder item)
            {
                item.Reset();
            }

            /// <summary>
            /// Takes a snapshot of the submitted rows before removing any, because removing from
            /// OrderList while the query still enumerates it would throw. If every row is
            /// submitted, including the case of an empty list, the user chooses between closing the
            /// window with DialogResult true and clearing the list.
            /// </summary>
            internal void RemoveSubmited()
            {
                JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder[] submitted = (from o in this.OrderList
                                                                      where o.IsSubmitted
                                                                      select o).ToArray<JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder>();
                if (this.OrderList.Count == submitted.Length)
                {
                    if (MessageBoxHelper.ConfirmYesNo(Lang.AllSubmittedIsCloseWindow, null))
                    {
                        this._owner.DialogResult = new bool?(true);
                    }
                    else
                    {
                        this.OrderList.Clear();
                    }
                }
                else
                {
                    for (int i = 0; i < submitted.Length; i++)
                    {
                        JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder item = submitted[i];
                        this.Remove(item);
                    }
                }
            }

            internal void Remove(JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder item)
            {
                this.OrderList.Remove(item);
            }

            /// <summary>
            /// Sends only rows not yet submitted. When none remain, SubmitSelect shows
            /// NotCanSubmitOrder instead.
            /// </summary>
            internal void SubmitAll()
            {
                this.SubmitSelect((from o in this.OrderList
                                   where !o.IsSubmitted
                                   select o).ToArray<JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder>());
            }

            internal void Submit(JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder item)
            {
                this.SubmitSelect(new JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder[]
                {
                    item
                });
            }

            /// <summary>
            /// Starts one ThreadProxy job for the whole array and passes the array again as the
            /// callback tag, so SubmitedCallback can resend exactly these rows after a fresh login.
            /// A null or empty array only shows a message.
            /// </summary>
            internal void SubmitSelect(params JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder[] orderList)
            {
                System.Func<JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder[], bool> func = new System.Func<JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder[], bool>(this.submitSelect);
                System.Action<ThreadProxyCallbackResult> callback = new System.Action<ThreadProxyCallbackResult>(this.SubmitedCallback);
                if (orderList != null && orderList.Length > 0)
                {
                    ThreadProxy.Execute<JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder[], bool>(func, orderList, callback, orderList);
                    return;
                }
                MessageBoxHelper.ShowMessage(JSON.GTA.Lang.NotCanSubmitOrder);
            }

            /// <summary>
            /// An UnlicensedException offers the login dialog. When the user agrees and that dialog
            /// returns true, the same rows are submitted again. Any other error is shown as text.
            /// On success, if at least one row was accepted, the user may remove submitted rows
            /// from the list.
            /// </summary>
            private void SubmitedCallback(ThreadProxyCallbackResult obj)
            {
                if (obj.HasError)
                {
                    if (obj.Error is UnlicensedException)
                    {
                        if (MessageBoxHelper.ConfirmYesNo("用户Id或密码有误，是否请重新输入？", null) && Login.ShowDialog(_owner))
                        {
                            this.SubmitSelect(obj.Tag as JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder[]);
                        }
                    }
                    else
                    {
                        MessageBoxHelper.ShowMessage(obj.Error.Message);
                    }
                }
                else
                {
                    bool anySucceeded = (bool)obj.Result;
                    if (anySucceeded && MessageBoxHelper.ConfirmYesNo(Lang.IsRemoveSubmitted, null))
                    {
                        this.RemoveSubmited();
                    }
                }
            }

            /// <summary>
            /// Submits rows one after another and carries on past failed rows, whose reasons
            /// submitSingle stores in ErrorMessage. The progress fraction is set before each row:
            /// for three rows it is 0, 1/3 and 2/3. The finally block clears the waiting state even
            /// if a row throws. Returns true when any row succeeded.
            /// </summary>
            private bool submitSelect(JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder[] items)
            {
                this.IsWaiting = true;
                bool anySucceeded = false;
                try
                {
                    for (int i = 0; i < items.Length; i++)
                    {
                        this.WaitMessage = string.Format(JSON.GTA.Formats.SubmittingOrder, (double)i * 1.0 / (double)items.Length);
                        if (this.submitSingle(items[i]))
                        {
                            anySucceeded = true;
                        }
                    }
                }
                finally
                {
                    this.WaitMessage = string.Empty;
                    this.IsWaiting = false;
                }
                return anySucceeded;
            }

            /// <summary>
            /// Returns true only when the service reports success. Validation text from item.Error
            /// is read first; when it is not blank it becomes the ErrorMessage and nothing is sent.
            /// Otherwise, a missing shipper-address file, a network or parse failure, or a null
            /// reference while building the request is caught and stored as ErrorMessage, so one
            /// bad row does not end the batch.
            /// </summary>
            private bool submitSingle(JSON.GTA.Logistics.ZENRIRO.Entity.SJOrder item)
            {
                string error = item.Error;
                // Cleared before the attempt so text from an earlier try does not stay on a row.
                item.ErrorMessage = System.String.Empty;
                if (System.String.IsNullOrWhiteSpace(error))
                {
                    try
                    {
                        SendAddressInfo sendAddressInfo = new SendAddressInfo();
                        if (File.Exists(Common.SaveUrl + string.Format("\\{0}ShipperAddess.json", this._owner._company.ToString())))
                        {
                            sendAddressInfo = Common.ReadAddess();
                        }
                        else
                        {
                            throw new System.Exception("寄件人地址为空");
                        }
                        string text = System.String.Empty;
                        string submitData = this.GetSubmitData(CreateData(item, sendAddressInfo), item.Identify);
                        using (WebClient webClient = new WebClient())
                        {
                            if ((int)this._owner._company == 206)
                            {
                                webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                                text = System.Text.Encoding.UTF8.GetString(webClient.UploadData(Common.GetSubmitUri(), "POST", System.Text.Encoding.UTF8.GetBytes(submitData)));
                                JObject response = JObject.Parse(text);
                                if (response["success"].Value<string>() == "1")
                                {
                                    JObject data = (response["data"] as JObject);
                                    string trackingNo = data["shipping_method_no"].Value<string>();
                                    data["refrence_no"].Value<string>();
                                    // The stored totals sum Weight × Num and UnitPrice × Num over
                                    // all products. Weights 0.5 × 2 and 0.2 × 1 with prices 3 × 2
                                    // and 4 × 1 give weight 1.2 and price 10. Because the weight
                                    // sum is nullable, one product without Weight makes the whole
                                    // total null.
                                    double? totalWeight = new double?(0.0);
                                    double totalPrice = 0.0;
                                    foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct product in item.ProductList)
                                    {
                                        totalWeight = totalWeight + product.Weight * (double)product.Num;
                                        totalPrice += product.UnitPrice * (double)product.Num;
                                    }
                                    // The tracking number fills both the first and the fifth
                                    // constructor arguments, and the chosen method's Name is
                                    // recorded. IsSubmitted then keeps the row out of SubmitAll
                                    // and marks it for RemoveSubmited.
                                    item.Source.NewLogistics = new LogisticsResult2(trackingNo, item.PostType.Name, new double?(totalPrice), totalWeight, trackingNo, null, null, null);
                                    item.ErrorMessage = System.String.Empty;
                                    item.IsSubmitted = true;
                                    return true;
                                }
                                // Form-branch failures store only cnmessage as the row's error.
                                item.ErrorMessage = response.Value<string>("cnmessage");
                            }
                            else
                            {
                                webClient.Headers["Content-Type"] = "text/xml; charset=utf-8";
                                webClient.Headers["SOAPAction"] = "http://tempuri.org/ServiceEntrance";
                                // UploadData without a method argument posts the bytes, the same
                                // HTTP method the form branch names explicitly.
                                text = System.Text.Encoding.UTF8.GetString(webClient.UploadData(Common.GetSubmitUri(), System.Text.Encoding.UTF8.GetBytes(submitData)));
                                System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
                                xmlDocument.XmlResolver = null;
                                xmlDocument.LoadXml(text);
                                JObject response = JObject.Parse(xmlDocument.GetElementsByTagName("ServiceEntranceResult")[0].InnerText);
                                JObject data = (response["data"] as JObject);
                                if (response["success"].Value<string>() == "1")
                                {
                                    string trackingNo = data["shipping_method_no"].Value<string>();
                                    data["refrence_no"].Value<string>();
                                    double? totalWeight = new double?(0.0);
                                    double totalPrice = 0.0;
                                    foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct product in item.ProductList)
                                    {
                                        totalWeight = totalWeight + product.Weight * (double)product.Num;
                                        totalPrice += product.UnitPrice * (double)product.Num;
                                    }
                                    item.Source.NewLogistics = new LogisticsResult2(trackingNo, item.PostType.Name, new double?(totalPrice), totalWeight, trackingNo, null, null, null);
                                    item.ErrorMessage = System.String.Empty;
                                    item.IsSubmitted = true;
                                    return true;
                                }
                                string cnMessage = response.Value<string>("cnmessage");
                                string enMessage = response["enmessage"].Value<string>();
                                // SOAP failures show the Chinese and English messages joined with
                                // a slash, for example "a/b".
                                item.ErrorMessage = cnMessage + "/" + enMessage;
                            }
                        }
                        return false;
                    }
                    catch (System.Exception ex)
                    {
                        item.ErrorMessage = ex.Message;
                        return false;
                    }
                }
                item.ErrorMessage = error;
                return false;
            }

            /// <summary>
            /// Wraps the order JSON in the create-order request: form fields for company 206,
            /// otherwise a SOAP envelope calling createorder. Both carry the account id as appToken
            /// and the password as appKey. Only the form body adds the label token as identify.
            /// </summary>
            private string GetSubmitData(string jsondata, string identify)
            {
                if ((int)this._owner._company == 206)
                {
                    return string.Concat(new string[]
                    {
                        "appToken=",
                        Common.Current.AccountId,
                        "&appKey=",
                        Common.Current.AccountPassword,
                        "&serviceMethod=createorder&identify=",
                        Common.Current.LableToken,
                        "&paramsJson=",
                        System.Net.WebUtility.UrlEncode(jsondata)
                    });
                }
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                stringBuilder.Append("<s:Envelope xmlns:s =\"http://schemas.xmlsoap.org/soap/envelope/\">");
                stringBuilder.Append("<s:Body>");
                stringBuilder.Append(" <ServiceEntrance xmlns=\"http://tempuri.org/\" xmlns:i =\"http://www.w3.org/2001/XMLSchema-instance\">");
                stringBuilder.AppendFormat("<appToken>{0}</appToken>", Common.Current.AccountId);
                stringBuilder.AppendFormat("<appKey>{0}</appKey>", Common.Current.AccountPassword);
                stringBuilder.AppendFormat("<serviceMethod>{0}</serviceMethod>", "createorder");
                // The JSON is XML-escaped here, and the form branch above URL-encodes it, so text
                // with & or < in it keeps the request structure intact.
                stringBuilder.AppendFormat("<paramsJson>{0}</paramsJson>", System.Security.SecurityElement.Escape(jsondata));
                stringBuilder.Append("</ServiceEntrance>");
                stringBuilder.Append("</s:Body>");
                stringBuilder.Append("</s:Envelope>");
                return stringBuilder.ToString();
            }

            /// <summary>
            /// Builds the create-order JSON from one row and the shipper address. Anonymous-type
            /// property names become the JSON keys. country_code and several optional fields are
            /// sent as empty strings, and order_pieces is fixed at "1". PostType, DeclareType,
            /// IsReturn and each product's Unit are dereferenced, so a row lacking any of them
            /// throws here, and submitSingle shows that as the row's error.
            /// </summary>
            internal static string CreateData(SJOrder order, SendAddressInfo info)
            {
                var data = new
                {
                    reference_no = order.CustomerOrderNo,
                    shipping_method = order.PostType.Value,
                    country_code = "",
                    order_weight = order.TotalWeight,
                    order_pieces = "1",
                    mail_cargo_type = order.DeclareType.Value,
                    is_return = order.IsReturn.Value,
                    order_info = "",
                    buyer_id = "",
                    shipper = new
                    {
                        shipper_name = info.SendContact,
                        shipper_company = "",
                        shipper_countrycode = info.SendCountry,
                        shipper_street = info.SendAddress,
                        shipper_city = info.SendCity,
                        shipper_province = info.SendProvince,
                        shipper_district = "",
                        shipper_postcode = info.SendPostCode,
                        shipper_areacode = "",
                        shipper_telephone = info.SendTel,
                        shipper_mobile = "",
                        shipper_email = ""
                    },
                    consignee = new
                    {
                        consignee_name = order.ReceiverName,
                        consignee_company = order.CompanyName,
                        consignee_countrycode = order.Country,
                        consignee_street = (order.Address1 + " " + order.Address2),
                        consignee_city = order.City,
                        consignee_province = order.State,
                        consignee_district = "",
                        consignee_postcode = order.Zip,
                        consignee_telephone = order.Tel,
                        consignee_mobile = order.TelandPhone,
                        consignee_email = order.Email,
                        consignee_areacode = "",
                        consignee_certificatetype = "",
                        consignee_certificatecode = "",
                        consignee_doorplate = ""
                    },
                    invoice = new System.Collections.ArrayList()
                };
                // Each product becomes one invoice entry. consignee_street above joins Address1
                // and Address2 with one space, so "1 Main St" and "Apt 2" give "1 Main St Apt 2".
                foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct product in order.ProductList)
                {
                    var invoiceItem = new
                    {
                        sku = product.ItemCode,
                        invoice_enname = product.PkgEnName,
                        invoice_cnname = product.PkgCnName,
                        invoice_quantity = product.Num,
                        unit_code = product.Unit.Value,
                        hs_code = product.HaikwanCode,
                        invoice_unitcharge = product.UnitPrice,
                        invoice_note = product.Distribution,
                        invoice_url = "",
                        invoice_info = ""
                    };
                    data.invoice.Add(invoiceItem);
                }
                // With Json.NET's default settings, null properties are written as null, so an
                // unset TotalWeight is sent as order_weight: null.
                return JsonConvert.SerializeObject(data);
            }
        }
    }
}
