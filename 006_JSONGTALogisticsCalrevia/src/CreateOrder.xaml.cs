/*
 * Hosts a dialog for reviewing a batch of Calrevia logistics orders before upload. The constructor
 * wraps the incoming orders in a ViewModels instance that is both the data context and the owner
 * of the Orders collection every handler edits. Bulk menu handlers rewrite declaration names,
 * product titles, remarks, piece counts, prices and weights across all orders, taking the
 * operation from the clicked menu item's Tag and routing numbers through the two Calc overloads.
 * Submitting first checks for stored credentials, then runs ViewModels.Submit on a ThreadProxy
 * worker. A true result leads to RemoveSubmit, which drops submitted orders and closes the dialog
 * with a true result once none remain.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.API.Contract;
using JSON.GTA.Utilities;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.Calrevia
{
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Set once in the constructor; every handler reads and mutates its Orders collection.
        /// </summary>
        private ViewModels _viewModels;

        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();
            // The same instance becomes the DataContext, so bindings and handlers work on one
            // Orders collection.
            this.DataContext=_viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// Returns true only when the dialog closed with DialogResult true; closing through the
        /// exit button leaves it null, which maps to false. Off the UI thread it calls itself again
        /// through the dispatcher and blocks until the dialog closes.
        /// </summary>
        internal static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if(ApplicationExt.IsUIThread(Application.Current))
                return new CreateOrder(datas, type).ShowDialog() == true ? true : false;
            else return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>,ShopType,bool>(ShowDialog),datas,type);
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            // Login is checked first, which may open the login window; confirmation is asked only
            // once credentials are in place. The button's Tag carries the order bound to that row.
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                var data = (CalreviaOrder)((Button)sender).Tag;
                // Submit runs on a worker through ThreadProxy, and DefaultCallback receives its
                // boolean result.
                ThreadProxy.Execute<CalreviaOrder, bool>(_viewModels.Submit, data, DefaultCallback, null);
            }
        }

        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            // Result is unboxed as bool, so both Submit overloads must return a bool; false leaves
            // the list untouched.
            if ((bool)obj.Result) RemoveSubmit();
        }

        private void RemoveSubmit()
        {//移除上传的订单
            // ToArray snapshots the submitted orders first, because removing from the collection
            // while enumerating it would throw.
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                foreach (var item in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                {
                    _viewModels.Orders.Remove(item);
                }

                // Setting DialogResult closes the window once every order is gone, so ShowDialog
                // reports true.
                if (_viewModels.Orders.Count == 0) this.DialogResult = true;
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            // Reset is left to the order itself; the row stays in the list.
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                ((CalreviaOrder)((Button)sender).Tag).Reset();
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {//移除这个订单信息
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                // Removal happens right after confirmation, with no server call; an emptied list
                // closes the dialog as true, just as a completed submission does.
                var order = ((CalreviaOrder)((Button)sender).Tag);

                _viewModels.Orders.Remove(order);
                if (_viewModels.Orders.Count == 0) this.DialogResult = true;
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            // The login window's result is ignored here; the button only edits the stored
            // credentials.
            LoginWindow.ShowWindow();
        }

        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            _viewModels.MappingWays();
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var order in _viewModels.Orders) { order.Reset(); }
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                // An array copy is passed, so the worker never enumerates the live collection
                // while the UI may change it.
                ThreadProxy.Execute<CalreviaOrder[], bool>(_viewModels.Submit, (_viewModels.Orders).ToArray(), DefaultCallback, null);
            }
        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void DeclareCnNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // One handler serves several menu items and reads the Tag of the item that raised the
            // click: "Replace" sets one typed value on every order, and any other tag opens
            // find-and-replace.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                var value = string.Empty;

                if (InputDialog.ShowInputDialog(JSON.GTA.Logistics.Calrevia.Properties.Resources.DeclareCnNameSetAsTitle, ref value))
                {
                    foreach (var order in _viewModels.Orders) { order.TradeNameCn = value; }
                }
            }
            else
            {
                var fr = new FindAndReplace() { Owner = this };
                if (fr.ShowDialog() == true)
                {
                    // Executed applies the dialog's find-and-replace rule to each order's existing
                    // Chinese name.
                    foreach (var order in _viewModels.Orders) { order.TradeNameCn = fr.Executed(order.TradeNameCn); }
                }
                fr = null;
            }
        }

        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            var item = (MenuItem)e.OriginalSource;

            // Three modes: "Replace" sets one value, "CnNameAndSkuReplace" appends SKUs, and
            // anything else opens find-and-replace.
            if (item.Tag.ToString() == "Replace")
            {
                var value = string.Empty;

                if (InputDialog.ShowInputDialog(JSON.GTA.Logistics.Calrevia.Properties.Resources.DeclareEnNameSetAsTitle, ref value))
                {
                    foreach (var order in _viewModels.Orders) { order.TradeNameEn = value; }
                }
            }
            else if (item.Tag.ToString() == "CnNameAndSkuReplace")
            {
                // Appends each order's non-blank product SKUs, joined by "/", directly onto the
                // current English name with no separator: "Shirt" with SKUs A1 and B2 becomes
                // "ShirtA1/B2". Running it again appends the SKUs a second time.
                foreach (var order in _viewModels.Orders)
                {
                    var sku = new List<string>();

                    foreach (var product in order.ContainProduct)
                    {
                        if (!string.IsNullOrWhiteSpace(product.Sku))
                            sku.Add(product.Sku);
                    }
                    order.TradeNameEn = order.TradeNameEn + string.Join("/", sku);
                }
            }
            else
            {
                var fr = new FindAndReplace() { Owner = this };
                if (fr.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders) { order.TradeNameEn = fr.Executed(order.TradeNameEn); }
                }
                fr = null;
            }
        }

        private void ProductNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                var value = string.Empty;

                if (InputDialog.ShowInputDialog(JSON.GTA.Logistics.Calrevia.Properties.Resources.ProductNameSetAsTitle, ref value))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        // Every product line of every order receives the same English customs
                        // title.
                        foreach (var item in order.ContainProduct) { item.CustomsTitleEn = value; }
                    }
                }
            }
            else
            {
                var fr = new FindAndReplace() { Owner = this };
                if (fr.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var item in order.ContainProduct) { item.CustomsTitleEn = fr.Executed(item.CustomsTitleEn); }
                    }
                }
                fr = null;
            }
        }

        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The Tag names the operation (Add, Subtract, Multiply, Divide or Replace) and also
            // picks the prompt caption through Converter.
            var type = ((MenuItem)e.OriginalSource).Tag as string;
            var value = 0;

            if (InputDialog.ShowInputDialog(string.Format(JSON.GTA.Logistics.Calrevia.Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var item in order.ContainProduct)
                    {
                        // Results below 1 are clamped to 1, so a quantity never reaches zero or
                        // below: quantity 3 with Subtract 5 gives -2, which is stored as 1.
                        int count = Calc(item.Quantity, value, type);
                        if (count < 1) item.Quantity = 1;
                        else item.Quantity = count;
                    }
                }
            }
        }

        /// <summary>
        /// Integer division truncates, so 7 Divide 2 gives 3. Dividing by zero throws, and the
        /// catch turns that into the unchanged source; unknown tags also return the source.
        /// </summary>
        private int Calc(int source, int value, string type)
        {
            switch (type)
            {
                case "Add": return source + value;
                case "Subtract": return source - value;
                case "Multiply": return source * value;
                case "Divide":
                    try { return source / value; }
                    catch { return source; }
                case "Replace": return value;
                default: return source;
            }
        }

        /// <summary>
        /// Arithmetic results are rounded to disits places, two by default, so 10 Divide 3 gives
        /// 3.33. A zero divisor returns the source, while Replace returns value unrounded.
        /// </summary>
        private double Calc(double source, double value, string type,int disits = 2)
        {
            switch (type)
            {
                case "Add": return Math.Round(source + value, disits);
                case "Subtract": return Math.Round(source - value, disits);
                case "Multiply": return Math.Round(source * value, disits);
                case "Divide":
                    try { return value == 0 ? source : Math.Round(source / value, disits); }
                    catch { return source; }
                case "Replace": return value;
                default: return source;
            }
        }

        /// <summary>
        /// Maps an operation tag to its localized caption for the input prompt; an unknown tag
        /// gives null, which string.Format renders as empty text.
        /// </summary>
        private string Converter(string type)
        {
            switch (type)
            {
                case "Add": return JSON.GTA.Logistics.Calrevia.Properties.Resources.AddTitle;
                case "Subtract": return JSON.GTA.Logistics.Calrevia.Properties.Resources.SubtractTitle;
                case "Multiply": return JSON.GTA.Logistics.Calrevia.Properties.Resources.MultiplyTitle;
                case "Divide": return JSON.GTA.Logistics.Calrevia.Properties.Resources.DivideTitle;
                case "Replace": return JSON.GTA.Logistics.Calrevia.Properties.Resources.ReplaceTitle;
                default: return null;
            }
        }

        private void ProductRemarkSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same Replace-or-find pattern as the name handlers, applied to each
            // product's Remark.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                var value = string.Empty;

                if (InputDialog.ShowInputDialog(JSON.GTA.Logistics.Calrevia.Properties.Resources.ProductRemarkSetAsTitle, ref value))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var item in order.ContainProduct) { item.Remark = value; }
                    }
                }
            }
            else
            {
                var fr = new FindAndReplace() { Owner = this };
                if (fr.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var item in order.ContainProduct) { item.Remark = fr.Executed(item.Remark); }
                    }
                }
                fr = null;
            }
        }

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = ((MenuItem)e.OriginalSource).Tag as string;
            var value = 0.0;

            if (InputDialog.ShowInputDialog(string.Format(JSON.GTA.Logistics.Calrevia.Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    // The declared amount is an order-level value and, unlike piece counts, is not
                    // clamped: 5 with Subtract 8 stores -3.
                    order.DeclareAmount = Calc(order.DeclareAmount, value, type);
                }
            }
        }

        private void DeclareWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = ((MenuItem)e.OriginalSource).Tag as string;
            var value = 0.0;

            if (InputDialog.ShowInputDialog(string.Format(JSON.GTA.Logistics.Calrevia.Properties.Resources.DeclareWeightTitleFormat, Converter(type)), ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    // Weight goes through the same double Calc, so arithmetic results keep two
                    // decimals.
                    order.DeclareWeight = Calc(order.DeclareWeight, value, type);
                }
            }
        }
    }
}
