/*
 * Runs the dialog where a batch of shop orders is edited and submitted to the HY express service.
 * The static ShowDialog builds the window on the UI thread, and the window passes the orders and
 * shop type to a ViewModels instance that holds the editable Orders collection. Each submit button
 * checks the stored login, then the sender address, then asks for confirmation, and only then runs
 * the view model's Submit through ThreadProxy; the callback offers to drop the orders that were
 * submitted. Menu handlers apply one typed operation to weight, quantity, price, names or HS code
 * across every order. Emptying Orders sets DialogResult to true, which closes the dialog as a
 * success.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JSON.GTA.Logistics;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.HY_express
{
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Set once in the constructor and read by every handler below; all bulk edits go through
        /// its Orders collection.
        /// </summary>
        private ViewModels _viewModels;

        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();
            // The same instance is both the binding source and the field, so changes the handlers
            // make to _viewModels.Orders show up in the bound UI.
            DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// Returns true only when the window ends with DialogResult true, which happens once Orders
        /// becomes empty after submitting or removing. Off the UI thread it calls itself again
        /// through Dispatcher.Invoke, so the window is always created and shown on the UI thread,
        /// and the boxed result is unboxed to bool.
        /// </summary>
        internal static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
                return new CreateOrder(datas, type).ShowDialog() == true;
            else
                return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
        }

        #region SubmitSingle_Click
        /// <summary>
        /// Submits the HYOrder carried in the clicked button's Tag. Three gates must pass in order:
        /// a stored login (or a successful login prompt), a valid sender address, and the user's
        /// confirmation.
        /// </summary>
        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin())
            {
                if (GetAddress())
                {
                    if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
                    {
                        HYOrder order = (HYOrder)((Button)sender).Tag;
                        // The view model's Submit runs through ThreadProxy, and DefaultCallback
                        // receives its bool result.
                        ThreadProxy.Execute<HYOrder, bool>(_viewModels.Submit, order, DefaultCallback, null);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the view model's sender address and returns true when its Error text is blank.
        /// Otherwise it asks whether to configure the sender. Yes opens the setter and checks again
        /// through ConfigAddress, so the two methods alternate until the address is valid. No
        /// returns false and cancels the submit.
        /// </summary>
        private bool GetAddress()
        {
            _viewModels.GetAddress();
            string error = _viewModels.Address.Error;

            if (string.IsNullOrWhiteSpace(error))
                return true;
            else
                return MessageBoxHelper.ConfirmYesNo(string.Format(Properties.Resources.WarehouseOrderSenderInvalidIsConfig, error), this) && ConfigAddress();
        }

        private bool ConfigAddress()
        {
            // The setter dialog is modal and owned by this window, so the address is checked again
            // only after the setter closes.
            SenderSetter.ShowDialog(this);
            return GetAddress();
        }

        /// <summary>
        /// Result is unboxed as bool, so the submitted delegate must produce a bool. True leads to
        /// the offer to remove the submitted orders.
        /// </summary>
        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            if ((bool)obj.Result)
                RemoveSubmit();
        }

        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray takes a snapshot, so items can be removed from Orders without changing
                // it while it is being enumerated.
                foreach (var order in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                    _viewModels.Orders.Remove(order);

                // Setting DialogResult closes the modal window and makes the static ShowDialog
                // return true.
                if (_viewModels.Orders.Count == 0)
                    DialogResult = true;
            }
        }
        #endregion

        #region ResetSingle_Click
        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            // The button's Tag carries the HYOrder of its own row, so only that order is reset.
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
                ((HYOrder)((Button)sender).Tag).Reset();
        }
        #endregion

        #region RemoveSingle_Click
        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                var item = (HYOrder)((Button)sender).Tag;
                _viewModels.Orders.Remove(item);

                // Removing the last order ends the dialog as a success, the same as after a
                // submit.
                if (_viewModels.Orders.Count == 0)
                    DialogResult = true;
            }
        }
        #endregion

        #region SetAccount_Click
        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            LoginWindow.ShowWindow();
        }
        #endregion

        #region MappingWays_Click
        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            _viewModels.MappingWays();
        }
        #endregion

        #region ResetAll_Click
        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            // One confirmation covers all orders, and each one is reset in turn.
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
                foreach (var item in _viewModels.Orders)
                    item.Reset();
        }
        #endregion

        #region SubmitAll_Click
        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin())
            {
                if (GetAddress())
                {
                    // ToArray hands the worker a separate array of every order currently in the
                    // list, taken at the moment of the click.
                    if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
                        ThreadProxy.Execute<HYOrder[], bool>(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback, null);
                }
            }
        }
        #endregion

        #region Eixt_Click
        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion

        #region DeclareWeightSetAs_Click
        private void DeclareWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The clicked menu item's Tag names the operation. Converter turns it into a localized
            // word for the prompt title.
            var type = ((MenuItem)e.OriginalSource).Tag as string;
            var value = 0D;

            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareWeightTitleFormat, Converter(type)), ref value))
                foreach (var order in _viewModels.Orders)
                    order.Order_weight = (float)Calc(order.Order_weight, value, type);
        }

        /// <summary>
        /// Applies the operation named by type to integers. An unknown type leaves source
        /// unchanged. For Divide, a zero divisor raises DivideByZeroException, which is caught and
        /// returns source. Otherwise the division truncates, so 7 Divide 2 gives 3.
        /// </summary>
        private int Calc(int source, int value, string type)
        {
            switch (type)
            {
                case "Add": return source + value;
                case "Subtract": return source - value;
                case "Multiply": return source * value;
                case "Divide":
                    {
                        try
                        {
                            return source / value;
                        }
                        catch
                        {
                            return source;
                        }
                    }
                case "Replace": return value;
                default: return source;
            }
        }

        /// <summary>
        /// The double variant rounds each arithmetic result to disits places (2 by default), so 10
        /// Divide 3 gives 3.33. Replace returns value without rounding. A zero divisor returns
        /// source unchanged instead of infinity.
        /// </summary>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            switch (type)
            {
                case "Add": return Math.Round(source + value, disits);
                case "Subtract": return Math.Round(source - value, disits);
                case "Multiply": return Math.Round(source * value, disits);
                case "Divide":
                    {
                        if (value == 0)
                            return source;

                        try
                        {
                            return Math.Round(source / value, disits);
                        }
                        catch
                        {
                            return source;
                        }
                    }
                case "Replace": return value;
                default: return source;
            }
        }

        /// <summary>
        /// Maps an operation tag to its resource title. An unknown tag gives null, which
        /// string.Format renders as empty text in the prompt.
        /// </summary>
        private string Converter(string type)
        {
            switch (type)
            {
                case "Add": return Properties.Resources.AddTitle;
                case "Subtract": return Properties.Resources.SubtractTitle;
                case "Multiply": return Properties.Resources.MultiplyTitle;
                case "Divide": return Properties.Resources.DivideTitle;
                case "Replace": return Properties.Resources.ReplaceTitle;
                default: return null;
            }
        }
        #endregion

        #region Mail_cargo_type_Click
        private void Mail_cargo_type_Click(object sender, RoutedEventArgs e)
        {
            var btn = (MenuItem)sender;
            // The Tag is parsed as an int key. A non-numeric Tag throws FormatException.
            var k = int.Parse(btn.Tag.ToString());

            foreach (var order in _viewModels.Orders)
                order.Mail_cargo_type = _viewModels.Mail_cargo_types.FirstOrDefault(s => s.Key == k);
        }
        #endregion

        #region DeclareNameSetAs_Click
        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The "Replace" tag sets every product's English customs title to the typed text. Any
            // other tag opens the find-and-replace dialog and rewrites each existing title
            // instead.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string val = string.Empty;

                if (JSON.GTA.ControlLibrary.InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref val))
                    foreach (var order in _viewModels.Orders)
                        foreach (var product in order.ContainProduct)
                            product.CustomsTitleEn = val;
            }
            else
            {
                var w = new JSON.GTA.ControlLibrary.FindAndReplace() { Owner = this };

                if (w.ShowDialog() == true)
                    foreach (var order in _viewModels.Orders)
                        foreach (var product in order.ContainProduct)
                            product.CustomsTitleEn = w.Executed(product.CustomsTitleEn);
            }
        }
        #endregion

        #region DeclareCnNameSetAs_Click
        private void DeclareCnNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Works the same way as DeclareNameSetAs_Click, branching on the "Replace" tag, but
            // applies to the Chinese customs title.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string val = string.Empty;

                if (JSON.GTA.ControlLibrary.InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref val))
                    foreach (var order in _viewModels.Orders)
                        foreach (var product in order.ContainProduct)
                            product.CustomsTitleCn = val;
            }
            else
            {
                var w = new JSON.GTA.ControlLibrary.FindAndReplace() { Owner = this };

                if (w.ShowDialog() == true)
                    foreach (var order in _viewModels.Orders)
                        foreach (var product in order.ContainProduct)
                            product.CustomsTitleCn = w.Executed(product.CustomsTitleCn);
            }
        }
        #endregion

        #region DeclarePiecesSetAs_Click
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = ((MenuItem)e.OriginalSource).Tag as string;
            var value = 0;

            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref value))
                foreach (var order in _viewModels.Orders)
                    foreach (var product in order.ContainProduct)
                    {
                        // Because value is an int, the int Calc overload is used.
                        var val = Calc(product.Quantity, value, type);

                        // Quantity never goes below 1. Example: quantity 3 with Subtract 5 gives
                        // -2, which is stored as 1.
                        if (val < 1)
                            product.Quantity = 1;
                        else
                            product.Quantity = val;
                    }
        }
        #endregion

        #region DeclarePriceSetAs_Click
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = ((MenuItem)e.OriginalSource).Tag as string;
            var value = 0D;

            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref value))
                foreach (var order in _viewModels.Orders)
                    foreach (var product in order.ContainProduct)
                        product.UnitPrice = Calc(product.UnitPrice, value, type);
        }
        #endregion

        #region HsCode_Click
        private void HsCode_Click(object sender, RoutedEventArgs e)
        {
            string hc = string.Empty;

            // Asks for one customs HS code and writes the same text into every product of every
            // order.
            if (InputDialog.ShowInputDialog("海关编码", ref hc))
                foreach (var order in _viewModels.Orders)
                    foreach (var product in order.ContainProduct)
                        product.CustomsHsCode = hc;
        }
        #endregion
    }
}
