/*
 * Shows a dialog listing logistics orders to submit and lets the user edit, reset, remove and
 * submit them one at a time or all together. The dialog forwards data and remote calls to a
 * ViewModels instance, which also serves as its binding context. Menu handlers apply one value, or
 * one arithmetic step, to a field across every order or every product. Any handler that empties
 * the order list sets DialogResult to true, which closes the window and makes the static
 * ShowDialog return true.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using JSON.GTA.API.Contract;
using JSON.GTA.Utilities;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.CydaTix
{
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Holds the ViewModels instance that is also the DataContext, so the handlers change the
        /// same Orders collection the view is bound to.
        /// </summary>
        private ViewModels _viewModels;

        /// <summary>
        /// Each incoming LogisticsOrder2 is wrapped as an Order by the ViewModels constructor, and
        /// the shop type is kept for shipping-way mapping.
        /// </summary>
        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();

            Title = string.Format("提交到{0}", Helper.LogisticsName);
            // The ViewModels constructor subscribes to this window's Loaded event, so loading the
            // shipping channels starts only once the window is shown.
            DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// Returns true only when the dialog closes with DialogResult true, which the handlers here
        /// set only after the order list becomes empty.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                return new CreateOrder(datas, type).ShowDialog() == true;
            }
            else
            {
                // When called off the UI thread, this method calls itself through the application
                // dispatcher, so the window is always created on the UI thread, and the caller
                // blocks until the dialog closes.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
            }
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // The clicked button's DataContext is the order in that row, and
                // ThreadProxy.Execute runs the single-order Submit overload with it, then passes
                // the returned bool to DefaultCallback.
                ThreadProxy.Execute(_viewModels.Submit, (Order)((System.Windows.Controls.Button)sender).DataContext, DefaultCallback, null);
            }
        }

        /// <summary>
        /// Shared by single and bulk submission, and obj.Result carries the bool returned by the
        /// Submit overload that ran.
        /// </summary>
        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            // A false result leaves the list as it is, and any error message has already been
            // shown by the submit logic.
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }

        /// <summary>
        /// Takes effect only if the user confirms, and then removes every order marked IsSubmitted,
        /// not just the one that was just sent.
        /// </summary>
        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray takes a snapshot first, because removing items from an
                // ObservableCollection while enumerating it throws InvalidOperationException.
                var items = _viewModels.Orders.Where(o => o.IsSubmitted).ToArray();
                foreach (var item in items)
                {
                    _viewModels.Orders.Remove(item);
                }
                if (_viewModels.Orders.Count == 0)
                {
                    // Setting DialogResult closes the modal window, and the static ShowDialog then
                    // returns true.
                    DialogResult = true;
                }
            }
        }

        /// <summary>
        /// Resets only the order bound to the clicked row's button, and the other orders are left
        /// as they are.
        /// </summary>
        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                ((Order)((System.Windows.Controls.Button)sender).DataContext).Reset();
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                var order = (Order)((System.Windows.Controls.Button)sender).DataContext;
                // If this removes the last order, the window closes with DialogResult true, the
                // same as when every order has been submitted.
                _viewModels.Orders.Remove(order);
                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }

        private void DeclareSkuCode_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's Tag picks the mode: "Replace" overwrites every value, and any other
            // tag opens a find-and-replace dialog. A null Tag throws here.
            var tag = ((System.Windows.Controls.MenuItem)e.OriginalSource).Tag.ToString();
            if (tag == "Replace")
            {
                string value = string.Empty;
                // ref value receives the user's text, and the loop runs only when the input dialog
                // returns true.
                if (InputDialog.ShowInputDialog("统一设置商家编码：", ref value))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProducts)
                        {
                            product.SkuCode = value;
                        }
                    }
                }
            }
            else
            {
                // Owner is set so that the find-and-replace dialog stays modal over this window.
                var win = new FindAndReplace();
                win.Owner = this;
                if (win.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProducts)
                        {
                            // win.Executed maps each current SKU code to its new value, so the
                            // edit works on each product's own text, not on one shared value.
                            product.SkuCode = win.Executed(product.SkuCode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same Replace versus find-and-replace split as the SKU code handler, but
        /// edits HsCode on each product of each order.
        /// </summary>
        private void HsCode_Click(object sender, RoutedEventArgs e)
        {
            var tag = ((System.Windows.Controls.MenuItem)e.OriginalSource).Tag.ToString();
            if (tag == "Replace")
            {
                string value = string.Empty;
                if (InputDialog.ShowInputDialog("统一设置海关编码：", ref value))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProducts)
                        {
                            product.HsCode = value;
                        }
                    }
                }
            }
            else
            {
                var win = new FindAndReplace();
                win.Owner = this;
                if (win.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProducts)
                        {
                            product.HsCode = win.Executed(product.HsCode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the same value on every order at order level, not per product, and has no
        /// find-and-replace mode.
        /// </summary>
        private void CridCard_Click(object sender, RoutedEventArgs e)
        {
            string value = string.Empty;
            if (InputDialog.ShowInputDialog("统一设置护照信息：", ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    order.CridCard = value;
                }
            }
        }

        /// <summary>
        /// Writes the entered tax number onto every order, and cancelling the input dialog leaves
        /// all orders unchanged.
        /// </summary>
        private void TaxNo_Click(object sender, RoutedEventArgs e)
        {
            string value = string.Empty;
            if (InputDialog.ShowInputDialog("统一设置纳税号：", ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    order.TaxNo = value;
                }
            }
        }
        /// <summary>
        /// Uses the same Replace or find-and-replace pattern for the Chinese declaration name of
        /// every product.
        /// </summary>
        private void DeclareNameSetAsCN_Click(object sender, RoutedEventArgs e)
        {
            var tag = ((System.Windows.Controls.MenuItem)e.OriginalSource).Tag.ToString();
            if (tag == "Replace")
            {
                string value = string.Empty;
                if (InputDialog.ShowInputDialog("统一设置中文名：", ref value))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProducts)
                        {
                            product.DeclareNameCn = value;
                        }
                    }
                }
            }
            else
            {
                var win = new FindAndReplace();
                win.Owner = this;
                if (win.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProducts)
                        {
                            product.DeclareNameCn = win.Executed(product.DeclareNameCn);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same Replace or find-and-replace pattern for the English declaration name of
        /// every product.
        /// </summary>
        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            var tag = ((System.Windows.Controls.MenuItem)e.OriginalSource).Tag.ToString();
            if (tag == "Replace")
            {
                string value = string.Empty;
                if (InputDialog.ShowInputDialog("统一设置英文名：", ref value))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProducts)
                        {
                            product.DeclareNameEn = value;
                        }
                    }
                }
            }
            else
            {
                var win = new FindAndReplace();
                win.Owner = this;
                if (win.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProducts)
                        {
                            product.DeclareNameEn = win.Executed(product.DeclareNameEn);
                        }
                    }
                }
            }
        }

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The Tag names the operation passed to Calc, and because 'as' is used, a missing Tag
            // gives null, which Calc treats as "leave unchanged".
            string type = ((System.Windows.Controls.MenuItem)e.OriginalSource).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format("统一设置报关价："), ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProducts)
                    {
                        // Each product's own price is combined with the single entered value, so
                        // "Add" with 5 turns prices 10 and 20 into 15 and 25.
                        product.DeclarePrice = Calc(product.DeclarePrice, value, type);
                    }
                }
            }
        }

        /// <summary>
        /// Quantities go through the integer Calc overload, so "Divide" truncates, for example 7 /
        /// 2 gives 3.
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            string type = ((System.Windows.Controls.MenuItem)e.OriginalSource).Tag as string;
            int value = 0;
            if (InputDialog.ShowInputDialog(string.Format("统一设置数量："), ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProducts)
                    {
                        var val = Calc(product.DeclareQuantity, value, type);
                        // Results below 1 are clamped to 1, for example quantity 3 with "Subtract"
                        // 5 gives -2 and is stored as 1.
                        if (val < 1)
                        {
                            product.DeclareQuantity = 1;
                        }
                        else
                        {
                            product.DeclareQuantity = val;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the operation named by type and rounds to disits decimal places. For example, 10
        /// with "Divide" 3 gives 3.33. "Replace" returns value unrounded, and an unknown or null
        /// type returns source unchanged.
        /// </summary>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            switch (type)
            {
                case "Add":
                    return Math.Round((source + value), disits);
                case "Subtract":
                    return Math.Round((source - value), disits);
                case "Multiply":
                    return Math.Round((source * value), disits);
                case "Divide":
                    double result;
                    try
                    {
                        // Double division by zero does not throw, so the explicit zero check is
                        // what keeps the source value instead of storing Infinity or NaN.
                        result = value == 0 ? source : Math.Round((source / value), disits);
                    }
                    catch
                    {
                        result = source;
                    }
                    return result;
                case "Replace":
                    return value;
            }
            return source;
        }
        /// <summary>
        /// This integer overload does no rounding, and its sums and products wrap on overflow under
        /// the default unchecked context.
        /// </summary>
        private int Calc(int source, int value, string type)
        {
            switch (type)
            {
                case "Add":
                    return (source + value);
                case "Subtract":
                    return (source - value);
                case "Multiply":
                    return (source * value);
                case "Divide":
                    int result;
                    try
                    {
                        // Integer division by zero throws DivideByZeroException, and the catch
                        // turns that into "keep the source value".
                        result = source / value;
                    }
                    catch
                    {
                        result = source;
                    }
                    return result;
                case "Replace":
                    return value;
            }
            return source;
        }

        /// <summary>
        /// Maps the same operation tags that Calc accepts to Chinese display words, and returns
        /// null for any other tag.
        /// </summary>
        private string Converter(string type)
        {
            switch (type)
            {
                case "Add":
                    return "加";
                case "Subtract":
                    return "减";
                case "Multiply":
                    return "乘";
                case "Divide":
                    return "除";
                case "Replace":
                    return "替换";
            }
            return null;
        }

        private void WeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Prompts for one weight and applies the tagged operation to every product's
            // DeclareWeight, rounded to 2 places by the double Calc overload.
            string type = ((System.Windows.Controls.MenuItem)e.OriginalSource).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format("统一设置报关重量："), ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProducts)
                    {
                        product.DeclareWeight = Calc(product.DeclareWeight, value, type);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the field handlers above, this reads Tag from sender rather than OriginalSource,
        /// and matches it against the Name of each language entry.
        /// </summary>
        private void NLanguagesList_Click(object sender, RoutedEventArgs e)
        {
            var obj = (System.Windows.Controls.MenuItem)sender;
            var tag = obj.Tag as string;
            foreach (var el in _viewModels.Orders)
            {
                // FirstOrDefault sets NLanguage to null on every order when no entry's Name equals
                // the Tag.
                el.NLanguage = _viewModels.NLanguagesList.FirstOrDefault(p => p.Name == tag);
            }
        }

        /// <summary>
        /// Sets the same ItemType on every order by matching the Tag to an entry's Name, and gives
        /// null when nothing matches.
        /// </summary>
        private void ItemTypes_Click(object sender, RoutedEventArgs e)
        {
            var obj = (System.Windows.Controls.MenuItem)sender;
            var tag = obj.Tag as string;
            foreach (var el in _viewModels.Orders)
            {
                el.ItemType = _viewModels.ItemTypes.FirstOrDefault(p => p.Name == tag);
            }
        }

        /// <summary>
        /// Sets the same NpayWay on every order by matching the Tag to an entry's Name, and gives
        /// null when nothing matches.
        /// </summary>
        private void NPayWays_Click(object sender, RoutedEventArgs e)
        {
            var obj = (System.Windows.Controls.MenuItem)sender;
            var tag = obj.Tag as string;

            foreach (var el in _viewModels.Orders)
            {
                el.NpayWay = _viewModels.NPayWays.FirstOrDefault(p => p.Name == tag);
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            // Only opens the account window, and shipping channels are not reloaded here.
            InputClientAccount.ShowWindow();
        }

        /// <summary>
        /// Reruns the automatic channel assignment, overwriting any EMSKIND values the user has
        /// changed by hand.
        /// </summary>
        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            _viewModels.MappingWays();
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var order in _viewModels.Orders)
                {
                    order.Reset();
                }
            }
        }

        /// <summary>
        /// Checks login before asking for confirmation, so a failed login skips the prompt
        /// entirely.
        /// </summary>
        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin())
            {
                if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
                {
                    // A snapshot array is submitted, so the later removal of submitted orders does
                    // not change the collection the submit loop is iterating.
                    ThreadProxy.Execute(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback, null);
                }
            }
        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes the static ShowDialog return false.
            Close();
        }
    }
}
