/*
 * Code-behind for a modal window that edits and submits a batch of orders held by a ViewModel,
 * which is built from the incoming orders and shop type and set as the DataContext. Per-row
 * buttons find their order through the button's Tag. Submission first requires a stored account,
 * then hands the ViewModel's Submit to ThreadProxy with the progress bar shown, and SubmitCallback
 * hides it again. Menu handlers apply one value, or an arithmetic operation named by the menu
 * item's Tag, to every order or every product. The dialog closes with a true result once
 * submitting or removing leaves the order list empty.
 */
using JSON.GTA;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.OneWorld.Properties;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.OneWorld
{
    using API.Contract;
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Created once in the constructor and shared by every handler. The order list and the
        /// lookup lists used by the bulk menus all live here.
        /// </summary>
        private ViewModel _viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateOrder"/> class.
        /// </summary>
        /// <param name="datas">The datas.</param>
        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();

            this.DataContext = this._viewModel = new ViewModel(this, datas, type);
        }

        /// <summary>
        /// Returns true only when the window closed with DialogResult true. A call from another
        /// thread is marshalled through the Dispatcher back into this same method, which then runs
        /// on the UI thread.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                var dialog = new CreateOrder(datas, type);
                return dialog.ShowDialog() == true;
            }
            else
                return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, Boolean>(ShowDialog), new object[] { datas, type });
        }

        #region Private Methods

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            // ValidationLogin opens the login window when no account is stored. Nothing is
            // submitted unless that yields true and the user confirms.
            if(Helper.ValidationLogin())
                if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
                {
                    this.IsShowProgressBar = true;
                    var target = (OneWorldOrder)((Button)sender).Tag;
                    // The clicked order goes to the single-order Submit overload, and
                    // SubmitCallback receives its bool result.
                    ThreadProxy.Execute<OneWorldOrder, bool>(this._viewModel.Submit, target, SubmitCallback, null);
                }
        }

        private void SubmitCallback(ThreadProxyCallbackResult obj)
        {
            this.IsShowProgressBar = false;
            // On failure the progress bar is hidden and the list is left as it was.
            if ((bool)obj.Result)
            {
                removeSubmited();
            }
        }

        private void removeSubmited()
        {
            // Removal of submitted orders needs its own confirmation, so the user can keep them
            // visible.
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray takes a snapshot of the lazy query, because removing from Orders while
                // enumerating it directly would throw.
                foreach (var o in (from o in this._viewModel.Orders where o.IsSubmitted == true select o).ToArray())
                {
                    this._viewModel.Orders.Remove(o);
                }
                if (this._viewModel.Orders.Count == 0)
                    this.DialogResult = true;
            }
        }

        /// <summary>
        /// Reset is done by the order itself, so this handler only confirms and locates the row.
        /// </summary>
        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                var target = (OneWorldOrder)((Button)sender).Tag;

                target.Reset();
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                var target = (OneWorldOrder)((Button)sender).Tag;
                this._viewModel.Orders.Remove(target);
                if (this._viewModel.Orders.Count == 0)
                    this.DialogResult = true;
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            LoginWindow.ShowWindow();
        }

        private void Type_nos_Click(object sender, RoutedEventArgs e)
        {
            var mi = (MenuItem)sender;
            var val = mi.Tag.ToString();
            foreach (var o in _viewModel.Orders)
            {
                // The menu Tag is matched against each entry's Value. With no match,
                // FirstOrDefault gives null, and that null is assigned to every order.
                o.BatteryType = this._viewModel.BatteryTypes.FirstOrDefault(s => s.Value == val);
            }
        }
        private void Otypes_Click(object sender, RoutedEventArgs e)
        {
            var mi = (MenuItem)sender;
            var val = mi.Tag.ToString();
            foreach (var o in _viewModel.Orders)
            {
                o.Channel = this._viewModel.Channels.FirstOrDefault(s => s.Value == val);
            }
        }

        private void Warehouser_Click(object sender, RoutedEventArgs e)
        {
            var mi = (MenuItem)sender;
            var val = mi.Tag.ToString();
            foreach (var o in _viewModel.Orders)
            {
                o.Warehouse = this._viewModel.Warehouses.FirstOrDefault(s => s.Value == val);
            }
        }

        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {

            // OriginalSource is the submenu item actually clicked, and its Tag chooses the mode.
            // "Replace" sets one typed text on every Remark; any other tag opens a
            // find-and-replace dialog.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                var name = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref name))
                {
                    foreach (var order in this._viewModel.Orders)
                    {
                        order.Remark = name;
                    }
                }
            }
            else
            {
                var wind = new FindAndReplace();
                wind.Owner = this;
                if (wind.ShowDialog() == true)
                {
                    foreach (var o in this._viewModel.Orders)
                    {
                        // The dialog's Executed transforms each existing Remark in turn, so orders
                        // keep their own text apart from the replaced part.
                        o.Remark = wind.Executed(o.Remark);
                    }
                }
            }
        }

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The Tag names the operation ("Add", "Subtract", "Multiply", "Divide", "Replace").
            // Converter turns it into the wording of the prompt, and Calc applies it to each
            // product.
            var sType = ((MenuItem)e.OriginalSource).Tag as string;
            var price = 0.0;
            if (InputDialog.ShowInputDialog(String.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(sType)), ref price))
            {
                foreach (var order in this._viewModel.Orders)
                {
                    foreach (var product in order.OrderProducts)
                    {
                        product.DeclarePrice = this.Calc(product.DeclarePrice, price, sType);
                    }
                }
            }
        }

        private void DeclareWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            var sType = ((MenuItem)e.OriginalSource).Tag as string;
            var weight = 0.00;
            if (InputDialog.ShowInputDialog(String.Format(Properties.Resources.DeclareWeightTitleFormat, Converter(sType)), ref weight))
            {
                foreach (var order in this._viewModel.Orders)
                {
                    foreach (var product in order.OrderProducts)
                    {
                        product.DeclareWeight = this.Calc(product.DeclareWeight, weight, sType);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the named operation and rounds to disits places (two by default). Example: 3.2
        /// "Add" 1.05 gives 4.25. An unknown type returns source unchanged.
        /// </summary>
        private double Calc(double source, double value, string type,int disits=2)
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
                    var result = 0.00;
                    try
                    {
                        // A zero divisor leaves the value unchanged instead of dividing. For
                        // example, 12.5 "Divide" 0 stays 12.5.
                        result = value == 0 ? source : Math.Round(source / value, disits);
                    }
                    catch
                    {
                        result = source;
                    }
                    return result;
                case "Replace":
                    // "Replace" returns the typed value without rounding.
                    return value;
                default:
                    return source;
            }
        }

        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var sType = ((MenuItem)e.OriginalSource).Tag as string;
            var count = 0;
            if (InputDialog.ShowInputDialog(String.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(sType)), ref count))
            {
                foreach (var order in this._viewModel.Orders)
                {
                    foreach (var product in order.OrderProducts)
                    {
                        var value = this.Calc(product.DeclareQuantity, count, sType);
                        // Quantities never drop below 1. For example, a quantity of 2 with
                        // "Subtract" 5 gives -3, and 1 is stored.
                        if (value < 1)
                            product.DeclareQuantity = 1;
                        else
                            product.DeclareQuantity = value;
                    }
                }
            }
        }

        /// <summary>
        /// Maps an operation tag to its resource title for the input prompt. Unknown tags give
        /// null.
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
        /// Integer counterpart of Calc with no rounding step. Division truncates, so 7 "Divide" 2
        /// gives 3.
        /// </summary>
        private Int32 Calc(Int32 source, Int32 value, string type)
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
                    var result = 0;
                    try
                    {
                        result = source / value;
                    }
                    catch
                    {
                        // Integer division by zero throws DivideByZeroException, and catching it
                        // keeps the original source.
                        result = source;
                    }
                    return result;
                case "Replace":
                    return value;
               default:
                    return source;
            }
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var o in this._viewModel.Orders)
                    o.Reset();
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if(Helper.ValidationLogin())
                if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
                {
                    this.IsShowProgressBar = true;
                    // The array snapshot goes to the Submit overload that takes all orders, and
                    // the same SubmitCallback handles the result.
                    ThreadProxy.Execute<OneWorldOrder[], bool>(this._viewModel.Submit, this._viewModel.Orders.ToArray(), SubmitCallback, null);
                }
        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            // Both mapping handlers leave all the work to the ViewModel.
            this._viewModel.MappingWays();
        }

        private void WarehouseWays_Click(object sender, RoutedEventArgs e)
        {
            this._viewModel.MappingWareHouseWays();
        }

        #endregion Private Methods
    }
}
