/*
 * Shows a modal window where a batch of logistics orders, wrapped in a ViewModels object that is
 * bound as DataContext, is edited and submitted to Express139. Each submit handler checks three
 * things in turn: the stored login, then the sender address, then the user's confirmation. It then
 * hands the work to ThreadProxy.Execute with DefaultCallback, which reports errors or, on a true
 * result, offers to drop the submitted orders. The bulk menu handlers rewrite one field of every
 * product in every order; the clicked menu item's Tag picks the operation and the two Calc
 * overloads apply it. The dialog closes with a true result once the order list becomes empty.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.Utilities;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Entity;
using JSON.GTA.Logistics.Express139.Properties;
using System.Collections.ObjectModel;

namespace JSON.GTA.Logistics.Express139
{

    public partial class CreateOrder : BaseWindow
    {
        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type)
            : base()
        {
            InitializeComponent();
            // The view model gets this window and the incoming orders. The same instance is kept
            // in _viewModels, so the handlers change the very collection the bindings display.
            this.DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        ViewModels _viewModels;

        /// <summary>
        /// Only shows the error message. A successful result is handled by DefaultCallback, not
        /// here.
        /// </summary>
        private void DefulatCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error.Message);
            }
        }

        /// <summary>
        /// Can be called from any thread. On the UI thread it opens the dialog directly; otherwise
        /// it runs itself again through the application dispatcher and unboxes the bool. It returns
        /// true only when DialogResult was set to true, which happens once every order has been
        /// removed, and false when the window is simply closed.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type)
        {
            if (System.Windows.Application.Current.IsUIThread())
                return new CreateOrder(datas, type).ShowDialog() == true;
            else
                return (bool)System.Windows.Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, API.Contract.ShopType, bool>(ShowDialog), datas, type);
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            // Each gate must pass before the next runs. First comes a saved login, which may be
            // obtained through LoginWindow, then a valid sender address, which may need
            // configuring first, and finally the user's confirmation.
            if (Helper.ValidationLogin())
                if (GetAddress())
                    if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
                    {
                        // Each row's Button carries its own order in Tag, so only the clicked row
                        // is submitted.
                        var tag = (Express139Order)((Button)sender).Tag;
                        ThreadProxy.Execute(_viewModels.Submit, tag, DefaultCallback);
                    }
        }

        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            // A result without an error is cast to bool. False leaves the list untouched; true
            // leads to the removal prompt.
            if (obj.HasError)
                DefulatCallback(obj);
            else if ((bool)obj.Result)
                RemoveSubmit();
        }

        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray takes a snapshot, so the loop does not enumerate the same collection it
                // removes items from.
                foreach (Express139Order p in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                    _viewModels.Orders.Remove(p);

                // Setting DialogResult closes the modal window and makes ShowDialog return true.
                if (_viewModels.Orders.Count == 0)
                    DialogResult = true;
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
                ((Express139Order)((Button)sender).Tag).Reset();
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                // Removes only the clicked row's order; removing the last one ends the dialog the
                // same way RemoveSubmit does.
                var tag = (Express139Order)((Button)sender).Tag;
                _viewModels.Orders.Remove(tag);
                if (_viewModels.Orders.Count == 0)
                    DialogResult = true;
            }
        }

        /// <summary>
        /// Opens the sender settings dialog and then validates again. Together with GetAddress this
        /// repeats until the address is valid or the user declines.
        /// </summary>
        private bool ConfigAddress()
        {
            // 配置发件人信息
            SenderSetter.ShowDialog(this);
            return GetAddress();
        }

        /// <summary>
        /// Reloads the address into the view model and returns true when its Error text is blank.
        /// Otherwise it asks whether to configure the sender now: No returns false, and Yes opens
        /// the settings and checks again.
        /// </summary>
        private bool GetAddress()
        {
            _viewModels.GetAddress();
            var error = _viewModels.Address.Error;
            if (string.IsNullOrWhiteSpace(error))
                return true;
            else
                return MessageBoxHelper.ConfirmYesNo(string.Format(Properties.Resources.WarehouseOrderSenderInvalidIsConfig, error), this) && ConfigAddress();
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            // The login dialog's result is ignored here; the submit handlers check the login again
            // themselves.
            JSON.GTA.Logistics.Express139.LoginWindow.ShowWindow();
        }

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

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            // Submits a snapshot array of all orders rather than the live collection.
            if (Helper.ValidationLogin())
                if (GetAddress())
                    if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
                        ThreadProxy.Execute(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback);
        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void SenderAddress_Click(object sender, RoutedEventArgs e)
        {
            ConfigAddress();
        }

        private void Insurance_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's Tag holds the Value of one insurance option, and the matching option
            // is applied to every order. When nothing matches, FirstOrDefault gives every order
            // the default value.
            MenuItem menu = sender as MenuItem;
            var value = menu.Tag as string;
            foreach (var item in _viewModels.Orders)
            {
                item.Insurance = _viewModels.Insurances.FirstOrDefault(p => p.Value == value);
            }
        }

        /// <summary>
        /// Same scheme as Insurance_Click, applied to the delivery type.
        /// </summary>
        private void Deliverytype_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menu = sender as MenuItem;
            var value = menu.Tag as string;
            foreach (var item in _viewModels.Orders)
            {
                item.Deliverytype = _viewModels.Deliverytypes.FirstOrDefault(p => p.Value == value);
            }
        }

        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the menu item actually clicked, which can be a sub-item of the one
            // that owns the handler. A Tag of "Replace" overwrites the name; any other Tag runs a
            // find-and-replace.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string value = System.String.Empty;
                // The value starts empty, and EnName is overwritten on every product only when the
                // dialog returns true.
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref value))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            product.EnName = value;
                        }
                    }
                }
            }
            else
            {
                var inputDialog = new FindAndReplace { Owner = this };
                if (inputDialog.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            // Executed transforms each existing name, so each product keeps its
                            // own edited text instead of one shared value.
                            product.EnName = inputDialog.Executed(product.EnName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like DeclareNameSetAs_Click, but on the Chinese name CnName.
        /// </summary>
        private void DeclareCnNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string value = System.String.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref value))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            product.CnName = value;
                        }
                    }
                }
            }
            else
            {
                var inputDialog = new FindAndReplace { Owner = this };
                if (inputDialog.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            product.CnName = inputDialog.Executed(product.CnName);
                        }
                    }
                }
            }
        }

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The Tag names the arithmetic operation, and Converter turns that name into a
            // resource word for the prompt title.
            var type = (e.OriginalSource as MenuItem).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        // With Tag "Multiply" and input 1.1, a declared value of 2 becomes 2.2
                        // after Calc rounds it to two decimals.
                        product.DelcareValue = Calc(product.DelcareValue, value, type);
                    }
                }
            }
        }

        /// <summary>
        /// Integer variant, used for piece counts because the input there is an int. Division
        /// truncates, so 10 Divide 3 gives 3. Dividing by zero throws DivideByZeroException, and
        /// the catch returns the unchanged source. An unknown operation name also returns the
        /// source.
        /// </summary>
        private int Calc(int source, int value, string type)
        {
            switch (type)
            {
                case "Add": return source + value;
                case "Subtract": return source - value;
                case "Multiply": return source * value;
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
                default: return source;
            }
        }

        /// <summary>
        /// Floating-point variant that rounds each arithmetic result to disits decimal places, two
        /// by default; for example, 10 Divide 3 gives 3.33. Replace returns the value without
        /// rounding.
        /// </summary>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            switch (type)
            {
                case "Add": return System.Math.Round(source + value, disits);
                case "Subtract": return System.Math.Round(source - value, disits);
                case "Multiply": return System.Math.Round(source * value, disits);
                case "Divide":
                    // Dividing a double by zero yields infinity or NaN instead of throwing, so it
                    // is this zero check, not the catch, that keeps the source value.
                    if (value == 0)
                        return source;
                    try
                    {
                        return System.Math.Round(source / value, disits);
                    }
                    catch
                    {
                        return source;
                    }
                case "Replace":
                    return value;
                default: return source;
            }
        }

        /// <summary>
        /// Maps an operation name to its resource title. An unknown name returns null, which
        /// string.Format renders as an empty string in the prompt.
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

        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = (e.OriginalSource as MenuItem).Tag as string;
            Int32 value = 0;
            // The input is read as an Int32, so the integer Calc overload handles it.
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        var temp = Calc(product.Count, value, type);
                        // Counts are kept at 1 or more: a count of 2 with Subtract 5 gives -3,
                        // which is stored as 1.
                        if (temp < 1)
                        {
                            product.Count = 1;
                        }
                        else
                        {
                            product.Count = temp;
                        }
                    }
                }
            }
        }

        private void DeclareWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = (e.OriginalSource as MenuItem).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareWeightTitleFormat, Converter(type)), ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        // Weights go through the double Calc, so results are rounded to two
                        // decimals and Divide by 0 leaves the weight unchanged.
                        product.Weigth = Calc(product.Weigth, value, type);
                    }
                }
            }
        }
    }
}
