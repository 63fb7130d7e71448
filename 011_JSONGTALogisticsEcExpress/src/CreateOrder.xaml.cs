/*
 * Code-behind for the dialog that submits a batch of logistics orders to EcExpress. The
 * constructor wraps the incoming orders and shop type in a ViewModels instance, which is also the
 * data context; buttons then act on its Orders collection. Submitting requires a stored login,
 * then a valid sender address (the user is offered edits until it is valid or they decline), then
 * a confirmation. The submit goes through ThreadProxy, and a true result offers to drop the
 * submitted orders. Menu handlers apply one arithmetic or replace operation, picked by the clicked
 * item's Tag, to the weight, declared price, piece count or English name of every order. The
 * dialog closes with a true result once no orders remain.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.EcExpress
{
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Holds the Orders collection, SenderAddress and the Submit, MappingWays and GetAddress
        /// operations that the handlers call.
        /// </summary>
        private ViewModels _viewModels;

        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();
            // The same instance serves as the binding data context and as _viewModels for the
            // handlers, so both see one Orders collection.
            DataContext = _viewModels = new ViewModels(this, datas, type);
            Title = string.Format("提交给{0}", LogisticsCompany.EcExpress.GetDisplayName());
        }

        /// <summary>
        /// Returns true only when the dialog closed with DialogResult true, which this class sets
        /// only after the last order leaves the list. Called from a non-UI thread, it re-invokes
        /// itself through the dispatcher and returns that result.
        /// </summary>
        internal static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (Application.Current.IsUIThread())
            {
                var flag = new CreateOrder(datas, type).ShowDialog();
                // A null dialog result (closed without an explicit result) counts as false.
                return flag != null && flag.Value;
            }
            return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            // Order matters here: && stops at the first failing step, so the confirmation never
            // appears without a login and a valid sender address.
            if (Helper.ValidationLogin() && GetAddress() && MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // The clicked button's Tag carries the row's order. The cast throws if the Tag
                // holds anything else.
                var order = (EcExpressOrder)((Button)sender).Tag;
                // ThreadProxy runs Submit with this one order, then passes the outcome to
                // DefaultCallback.
                ThreadProxy.Execute(_viewModels.Submit, order, DefaultCallback, null);
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && GetAddress() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                // ToArray passes a snapshot, so later removals from Orders do not change the batch
                // being submitted.
                ThreadProxy.Execute(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback, null);
            }
        }

        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            // Result is cast to bool, so Submit's result must be a boolean. True leads to the
            // optional removal of submitted orders.
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }

        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray snapshots the matches first, because removing items from an
                // ObservableCollection while enumerating it throws InvalidOperationException.
                foreach (var item in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                {
                    _viewModels.Orders.Remove(item);
                }
                // An empty list closes the dialog with a true result. Otherwise the window stays
                // open for the remaining orders.
                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                ((EcExpressOrder)((Button)sender).Tag).reset();
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                // Removing the last row closes the dialog with true, as in RemoveSubmit.
                _viewModels.Orders.Remove((EcExpressOrder)((Button)sender).Tag);
                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            LoginWindow.ShowWindow();
        }

        private void Sender_Click(object sender, RoutedEventArgs e)
        {
            ConfigAddress();
        }

        /// <summary>
        /// 取发件人地址，有误时询问是否编辑。
        /// </summary>
        private bool GetAddress()
        {
            // Loads the current sender address into SenderAddress before its Error is read.
            _viewModels.GetAddress();
            var error = _viewModels.SenderAddress.Error;
            if (string.IsNullOrWhiteSpace(error))
            {
                return true;
            }
            // On a bad address the user may choose to edit it. ConfigAddress then calls back into
            // this method, so the two recurse until the address is valid (true) or the user
            // answers No (false).
            return MessageBoxHelper.ConfirmYesNo(string.Format("寄件人信息有误：{0}{1}是否现在编辑！", error, Environment.NewLine), this) && ConfigAddress();
        }

        private bool ConfigAddress()
        {
            // Opens the sender editor modally, then validates again through GetAddress.
            SenderSetter.ShowDialog(this);
            return GetAddress();
        }

        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            _viewModels.MappingWays();
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var item in _viewModels.Orders)
                {
                    item.reset();
                }
            }
        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Maps an operation tag to its title resource for the input prompt. An unknown tag gives
        /// null, which string.Format renders as empty text.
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

        /// <summary>
        /// Applies one operation to a double and rounds the result to disits decimals (default 2).
        /// For example, source 1.234 with value 0.1 and Add gives 1.334, returned as 1.23 + 0.1
        /// rounded to 1.33. Replace ignores source, and an unknown type returns source unchanged.
        /// </summary>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            switch (type)
            {
                case "Add": return Math.Round(source + value, disits);
                case "Subtract": return Math.Round(source - value, disits);
                case "Multiply": return Math.Round(source * value, disits);
                // Dividing by zero leaves the value unchanged instead of producing infinity.
                case "Divide": return value == 0 ? source : Math.Round(source / value, disits);
                case "Replace": return value;
                default: return source;
            }
        }

        /// <summary>
        /// Integer counterpart without rounding. Division truncates toward zero, so 7 with Divide 2
        /// gives 3, and division by zero again returns source.
        /// </summary>
        private int Calc(int source, int value, string type)
        {
            switch (type)
            {
                case "Add": return source + value;
                case "Subtract": return source - value;
                case "Multiply": return source * value;
                case "Divide": return value == 0 ? source : source / value;
                case "Replace": return value;
                default: return source;
            }
        }

        private void WeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the clicked menu item, and its Tag names the operation passed to
            // Converter and Calc.
            string type = ((MenuItem)e.OriginalSource).Tag as string;
            double value = 0;
            // Orders change only when the input dialog returns true. The value starts at 0.
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareWeightTitleFormat, Converter(type)), ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    // The same operation and value are applied to every order's weight.
                    order.Weight = Calc(order.Weight, value, type);
                }
            }
        }

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            string type = ((MenuItem)e.OriginalSource).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        // Updates the unit price of every declaration product in every order.
                        product.Amount = Calc(product.Amount, value, type);
                    }
                }
            }
        }

        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Replace sets one English name on every product. Any other tag opens FindAndReplace
            // and rewrites each name through its Executed method.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                var value = string.Empty;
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
                var dialog = new FindAndReplace { Owner = this };
                if (dialog.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            product.EnName = dialog.Executed(product.EnName);
                        }
                    }
                }
            }
        }

        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            string type = ((MenuItem)e.OriginalSource).Tag as string;
            int value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        var num = Calc(product.Count, value, type);
                        // Counts below 1 are raised to 1. For example, 3 pieces with Subtract 5
                        // gives -2, which is stored as 1.
                        product.Count = num < 1 ? 1 : num;
                    }
                }
            }
        }
    }
}
