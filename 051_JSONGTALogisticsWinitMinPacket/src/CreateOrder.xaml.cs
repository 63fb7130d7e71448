/*
 * Lets the user review a batch of logistics orders in a modal window, bulk-edit their warehouse,
 * delivery way, seller ID and customs declarations, and submit them. Every handler works on the
 * shared _viewModel, whose Orders collection holds the pending WinitOrder items, and bulk menus
 * loop over all of it. Submissions run through ThreadProxy. Its SubmitCallback clears the progress
 * bar and, on success, offers to drop the submitted orders. When Orders becomes empty the window
 * sets DialogResult to true, which closes it and makes the static ShowDialog return true; closing
 * it any other way returns false.
 */
namespace JSON.GTA.Logistics.WinitMinPacket
{
    #region Using Directives
    using System.Windows;
    using JSON.GTA.API.Contract;
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using JSON.GTA.Ebay.Entity;
    using JSON.GTA.Utilities;
    using System.Linq;
    using JSON.GTA.ControlLibrary;
    using System;
    using JSON.GTA.Logistics.WinitMinPacket.Properties;
    using System.IO;
    #endregion

    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Built in the constructor from the incoming orders and shop type and also set as
        /// DataContext, so bindings and handlers edit the same Orders collection.
        /// </summary>
        private ViewModel _viewModel;
        /// <summary>
        /// Read only when the seller-ID configuration window is opened, which receives it.
        /// </summary>
        private ShopType Type;
      
        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();            
            this.DataContext = _viewModel = new ViewModel(this,datas,type);
            Type = type;
        }

        /// <summary>
        /// Can be called from any thread. On the UI thread it opens the window modally; otherwise
        /// it calls itself again through the dispatcher and blocks until the dialog closes. A null
        /// DialogResult (closed without confirming) maps to false.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (Application.Current.IsUIThread())
            {
                var result = new CreateOrder(datas, type).ShowDialog();
                return result == true;
            }
            return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog),
                datas, type);
        }

        /// <summary>
        /// Each row's submit button carries its WinitOrder in Tag. Login is checked first, which
        /// may open LoginWindow; declining the login or the confirmation does nothing.
        /// </summary>
        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin())
            {
                if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
                {
                    IsShowProgressBar = true;
                    var order = (WinitOrder)(sender as Button).Tag;
                    // Submit runs through ThreadProxy, and the progress bar stays on until
                    // SubmitCallback runs.
                    ThreadProxy.Execute<WinitOrder, bool>(_viewModel.Submit, order, this.SubmitCallback);
                }
            }
        }

        /// <summary>
        /// Shared by single and batch submit. Result is unboxed to bool, so Submit must return one;
        /// a false result leaves the list untouched with the progress bar off.
        /// </summary>
        private void SubmitCallback(ThreadProxyCallbackResult obj)
        {
            IsShowProgressBar = false;
            if ((bool)obj.Result)
            {
                removeSubmited();
            }
        }

        private void removeSubmited()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray takes a snapshot first, because removing from Orders while the Where
                // query is still enumerating it would throw InvalidOperationException.
                var submiteds = _viewModel.Orders.Where(o => o.IsSubmitted).ToArray();
                foreach (var item in submiteds)
                {
                    _viewModel.Orders.Remove(item);
                }
                // With nothing left to handle, the dialog closes as confirmed.
                if (_viewModel.Orders.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                var order = (WinitOrder)(sender as Button).Tag;
                // Only this row's order is reset; what Reset restores is defined on WinitOrder.
                order.Reset();
            }
        }

        /// <summary>
        /// Drops the tagged order without submitting it; removing the last one closes the dialog
        /// with DialogResult true.
        /// </summary>
        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                var order = (WinitOrder)(sender as Button).Tag;
                _viewModel.Orders.Remove(order);
                if (_viewModel.Orders.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {           
            LoginWindow.ShowWindow();
        }

        /// <summary>
        /// Applies one warehouse to every order. The menu Tag is matched against each Warehouses
        /// entry's Value and the first match is assigned; if none matches, every order's Warehouse
        /// becomes null.
        /// </summary>
        private void Otypes_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menu = sender as MenuItem;
            string tag = menu.Tag.ToString();

            foreach (var item in _viewModel.Orders)
            {
                item.Warehouse = _viewModel.Warehouses.FirstOrDefault(s => s.Value == tag);
            }
        }

        /// <summary>
        /// Same pattern as Otypes_Click, applied to DeliveryWays.
        /// </summary>
        private void Way_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menu = sender as MenuItem;
            string tag = menu.Tag.ToString();

            foreach (var item in _viewModel.Orders)
            {
                item.DeliveryWay = _viewModel.DeliveryWays.FirstOrDefault(s => s.Value == tag);
            }
        }

        /// <summary>
        /// Applies the bulk-edit operation named by a menu Tag and rounds to disits decimals
        /// (default 2) using Math.Round's default to-even midpoint rule. Example: source 1.234,
        /// value 0.5 and "Add" give 1.734, returned as 1.73. "Divide" by zero and any unknown type
        /// return source unchanged, while "Replace" returns value as is.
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
                        if (value == 0)
                        {
                            return source;
                        }
                        return Math.Round((source / value), disits);
                    }
                    catch
                    {
                        return source;
                    }
                case "Replace":
                    return value;
            }
            return source;
        }

        /// <summary>
        /// The header text of the clicked menu item becomes every order's seller ID.
        /// </summary>
        private void SellerIDConfig_Click(object sender, RoutedEventArgs e)
        {
            var menu = sender as MenuItem;
            var id = menu.Header.ToString();
            foreach (var order in _viewModel.Orders)
            {
                order.EbaySellerId = id;
            }
        }

        /// <summary>
        /// The typed seller ID is written to every order only when the input dialog is confirmed.
        /// </summary>
        private void SellerID_Click(object sender, RoutedEventArgs e)
        {
            string input = null;
            if (JSON.GTA.ControlLibrary.InputDialog.ShowInputDialog(string.Format(Properties.Resources.SellerIDTitle ), ref input))
            {
                foreach (var order in _viewModel.Orders)
                {
                    order.EbaySellerId = input;
                }
            }
        }

        /// <summary>
        /// Tag names the operation (see Calc) and Converter turns it into prompt text. Each order's
        /// DeclareWeight is recomputed from its own current value, so "Multiply" by 2 doubles each
        /// weight separately.
        /// </summary>
        private void DeclareWiegthSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = (e.OriginalSource as MenuItem).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format("统一设置包裹重量为：{0}", Converter(type)), ref value))
            {
                foreach (var item in _viewModel.Orders)
                {
                    item.DeclareWeight = Calc(item.DeclareWeight, value, type);
                }
            }
        }

        /// <summary>
        /// Both DeclareQuantity and value are int, so the int overload of Calc is used: results are
        /// not rounded and division truncates. Results below 1 are raised to 1, so "Subtract" 5
        /// from a quantity of 3 gives -2 and stores 1.
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = (e.OriginalSource as MenuItem).Tag as string;
            int value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref value))
            {
                foreach (var item in _viewModel.Orders)
                {
                    foreach (var var in item.OrderProducts)
                    {
                        var calc = Calc(var.DeclareQuantity, value, type);
                        if (calc < 1)
                        {
                            var.DeclareQuantity = 1;
                        }
                        else
                        {
                            var.DeclareQuantity = calc;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like the piece count but on each product's DeclaredValue with the double Calc.
        /// Results below 1 are stored as 1: "Divide" 0.8 by 2 gives 0.4 and stores 1.
        /// </summary>
        private void DeclarePirceSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = (e.OriginalSource as MenuItem).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref value))
            {
                foreach (var item in _viewModel.Orders)
                {
                    foreach (var var in item.OrderProducts)
                    {
                        var calc = Calc(var.DeclaredValue, value, type);
                        if (calc < 1)
                        {
                            var.DeclaredValue = 1;
                        }
                        else
                        {
                            var.DeclaredValue = calc;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Whatever text the confirmed dialog returns replaces DeclaredNameCn on every product of
        /// every order.
        /// </summary>
        private void DeclareNameCn_Click(object sender, RoutedEventArgs e)
        {
            string text = null;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareEnNameSetAsTitle ), ref text))
            {
                foreach (var item in _viewModel.Orders)
                {
                    foreach (var var in item.OrderProducts)
                    {
                        var.DeclaredNameCn = text;
                    }
                }
            }
        }
        /// <summary>
        /// Same as DeclareNameCn_Click, but writes DeclaredNameEn.
        /// </summary>
        private void DeclareNameEn_Click(object sender, RoutedEventArgs e)
        {
            string text = null;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareEnNameSetAsTitle), ref text))
            {
                foreach (var item in _viewModel.Orders)
                {
                    foreach (var var in item.OrderProducts)
                    {
                        var.DeclaredNameEn = text;
                    }
                }
            }
        }



        /// <summary>
        /// Maps an operation tag to its localized prompt word. An unknown or null tag returns null,
        /// which string.Format renders as an empty string.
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
            }
            return null;
        }

        /// <summary>
        /// Integer version of Calc. Division truncates toward zero (7 / 2 gives 3). Division by
        /// zero throws DivideByZeroException, which the catch turns into returning source. Add and
        /// Multiply wrap on overflow unless checked arithmetic is enabled.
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
            }
            return source;
        }



        /// <summary>
        /// One confirmation resets every order.
        /// </summary>
        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var item in _viewModel.Orders)
                {
                    item.Reset();
                }
            }
        }

        /// <summary>
        /// Submits a snapshot array of all orders in one call to the Submit overload taking
        /// WinitOrder[]. SubmitCallback handles the outcome as it does for a single order.
        /// </summary>
        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin())
            {
                if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
                {
                    IsShowProgressBar = true;
                    ThreadProxy.Execute<WinitOrder[], bool>(_viewModel.Submit, _viewModel.Orders.ToArray(), this.SubmitCallback);
                }
            }
        }

        /// <summary>
        /// Closes without setting DialogResult, so ShowDialog reports false.
        /// </summary>
        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Delegates entirely to the view model.
        /// </summary>
        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            this._viewModel.MappingWays();
        }

        /// <summary>
        /// After the modal SellerIdConfig window closes, the seller-ID file is read back if it
        /// exists. The current shop's line is used only when it has exactly two comma-separated
        /// fields, and its second field becomes every order's seller ID; otherwise the orders keep
        /// their IDs.
        /// </summary>
        private void SenderIDConfig_Click(object sender, RoutedEventArgs e)
        {
            var window = new SellerIdConfig(Type);
            window.ShowDialog();
            if (File.Exists(Helper.FileUri))
            {
                foreach (var order in _viewModel.Orders)
                {
                    var id = Helper.GetSellerId();
                    if (id != null && id.Length == 2)
                    {
                        order.EbaySellerId = id[1];
                    }
                }
            }
        }

        /// <summary>
        /// Splits data on commas and appends each piece as its own line to the company file under
        /// GetConfigPath. For Winit_Min_Packet this is the same path as Helper.FileUri.
        /// </summary>
        public void Save(string data)
        {
            var arr = data.Split(',');
            File.AppendAllLines(Addessuri(LogisticsCompany.Winit_Min_Packet), arr);
        }

        private string Addessuri(LogisticsCompany name)
        {
            var uri = System.IO.Path.Combine(GetConfigPath(), name.ToString() + ".txt");
            return uri;
        }

        /// <summary>
        /// Returns the Logistics folder beside the executable, creating it first so that
        /// File.AppendAllLines in Save does not fail on a missing directory.
        /// </summary>
        public static string GetConfigPath()
        {
            var uri = System.IO.Path.Combine(AppUtility.ExecPath, "Logistics");
            if (!System.IO.Directory.Exists(uri))
            {
                System.IO.Directory.CreateDirectory(uri);
            }
            return uri;
        }

        /// <summary>
        /// Each selection change starts GetAddess on the view model through ThreadProxy.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ThreadProxy.Execute(_viewModel.GetAddess, GetAddessCallback);
        }

        /// <summary>
        /// Only clears the progress bar; the outcome of GetAddess is not read here.
        /// </summary>
        private void GetAddessCallback(ThreadProxyCallbackResult obj)
        {
            IsShowProgressBar = false;
        }

        
    }
}
