/*
 * Dialog code-behind for reviewing a batch of logistics orders and submitting them to the carrier
 * held in Helper.Company. The static ShowDialog builds the window on the UI thread, and the
 * constructor wraps the incoming orders in a ViewModels instance that all handlers edit. Button
 * handlers submit, reset or remove one order or all of them, and menu handlers apply bulk edits to
 * weights, quantities, Sku and verify options. Submissions run through ThreadProxy and report to
 * DefaultCallback, which prunes submitted rows; once the list is emptied by any route DialogResult
 * becomes true, and that is what ShowDialog returns.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.Imlb2c
{
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Single view model shared by every handler; it also serves as the DataContext, so
        /// removing an order from its Orders collection removes the row from the window.
        /// </summary>
        private ViewModels _viewModels;

        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // The title names the carrier through Helper.Company, so the company must be set
            // before the window is built, as Imlb2cLogistics does.
            Title = string.Format("提交给{0}", DisplayHelper.GetDisplayName(Helper.Company));

            InitializeComponent();

            // The same instance is stored in the field and bound as DataContext, so code changes
            // and bindings see one state.
            DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// Callable from any thread: off the UI thread it re-invokes itself through the dispatcher,
        /// which then takes the first branch. Returns true only when the dialog closes with
        /// DialogResult true, which happens when the order list is emptied.
        /// </summary>
        internal static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if ((Application.Current.IsUIThread()) == true)
            {
                return new CreateOrder(datas, type).ShowDialog() == true;
            }
            else
            {
                // Dispatcher.Invoke blocks the caller until the dialog closes and returns the
                // boolean result boxed as object, hence the cast.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
            }
        }

        /// <summary>
        /// Order of checks: a usable login first (which may open the login window), then the user's
        /// confirmation, and only then the background submit.
        /// </summary>
        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() == false)
            {
                return;
            }
            if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem) == false)
            {
                return;
            }
            // The row's button carries its order in Tag, so the handler knows which row was
            // clicked.
            var order = (Imlb2cOrder)((Button)sender).Tag;
            // Runs the submit off the UI thread and passes its boolean result to DefaultCallback.
            ThreadProxy.Execute<Imlb2cOrder, bool>(_viewModels.Submit, order, DefaultCallback, null);
        }

        /// <summary>
        /// Shared by single and bulk submit; a false result leaves the list untouched, so failed
        /// orders stay for correction.
        /// </summary>
        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            if ((bool)obj.Result == true)
            {
                RemoveSubmit();
            }
        }

        /// <summary>
        /// Asks before pruning; declining keeps submitted rows visible. Rows are picked by their
        /// IsSubmitted flag, not by which submit call ran.
        /// </summary>
        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted) == false)
            {
                return;
            }
            // ToArray snapshots the matches first, because removing from the collection while
            // enumerating the live query would throw.
            foreach (var order in _viewModels.Orders.Where(o => o.IsSubmitted == true).ToArray())
            {
                _viewModels.Orders.Remove(order);
            }
            // An empty list closes the dialog with a positive result.
            if (_viewModels.Orders.Count == 0)
            {
                this.DialogResult = true;
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem) == false)
            {
                return;
            }
            var order = (Imlb2cOrder)((Button)sender).Tag;
            order.Reset();
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem) == false)
            {
                return;
            }
            var order = (Imlb2cOrder)((Button)sender).Tag;
            _viewModels.Orders.Remove(order);
            if (_viewModels.Orders.Count == 0)
            {
                this.DialogResult = true;
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            LoginWindow.ShowWindow();
        }

        /// <summary>
        /// Mapping needs the channel list loaded in the view model; an empty or missing list only
        /// shows a message asking the user to reopen the submit window.
        /// </summary>
        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            if (_viewModels.Channels != null && _viewModels.Channels.Count > 0)
            {
                _viewModels.MappingWays();
                return;
            }
            else
            {
                MessageBoxHelper.ShowMessage("当前物流渠道为空，请从新进入提交界面获取");
            }

           
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems) == false)
            {
                return;
            }
            foreach (var order in _viewModels.Orders)
            {
                order.Reset();
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() == false)
            {
                return;
            }
            if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems) == false)
            {
                return;
            }
            // Passes a snapshot array of every order, so rows removed later do not disturb the
            // running submit.
            ThreadProxy.Execute<Imlb2cOrder[], bool>(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback, null);
        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The menu item's Tag names the operation (Add, Subtract, Multiply, Divide, Replace) and
        /// is also turned into the prompt text through Converter.
        /// </summary>
        private void DeclareWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            string action = (e.OriginalSource as MenuItem).Tag as string;
            // Starts at zero; cancelling the input dialog leaves every weight unchanged.
            var value = 0d;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareWeightTitleFormat,Converter(action)), ref value) == false)
            {
                return;
            }
            // Applies to every product of every order, not just a selection. Example: weight 1.234
            // with Multiply 2 gives 2.468, rounded to 2.47.
            foreach (var order in _viewModels.Orders)
            {
                foreach (var product in order.ContainProduct)
                {
                    product.Weight = Calc(product.Weight, value, action);
                }
            }
        }

        /// <summary>
        /// Integer variant used for quantities. Divide truncates (7 / 2 gives 3), and dividing by
        /// zero throws DivideByZeroException, which is caught so the source value comes back
        /// unchanged.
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
        /// Floating-point variant used for weights; results are rounded to disits decimals (default
        /// 2), except Replace, which returns the typed value as entered.
        /// </summary>
        private double Calc(double source, double value,string type,int disits = 2)
        {
            switch (type)
            {
                case "Add":
                    return Math.Round(source + value ,disits); 
                case "Subtract":
                    return Math.Round(source - value, disits);
                case "Multiply":
                    return Math.Round(source * value, disits);
                case "Divide":
                    try
                    {
                        // Floating division by zero would yield infinity or NaN rather than throw,
                        // so zero is caught explicitly and the source value is kept.
                        if (value == 0)
                        {
                            return source;
                        }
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
        /// Maps the operation tag to its localized title for the prompt; an unknown tag yields
        /// null, which string.Format renders as an empty string.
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
        /// The menu item's Tag holds an integer key; every order gets the matching Verifys entry,
        /// or the default value when no key matches. A Tag that is not an integer makes int.Parse
        /// throw.
        /// </summary>
        private void Mail_cargo_type_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = (MenuItem)sender;
            int pr = int.Parse(mi.Tag.ToString());

            foreach (var order in _viewModels.Orders)
            {
                order.Verify = _viewModels.Verifys.FirstOrDefault(s => s.Key == pr);
            }

        }

        /// <summary>
        /// Same key lookup as Mail_cargo_type_Click, applied to ForceVerify from the ForceVerifys
        /// list.
        /// </summary>
        private void ForceVerifys_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = (MenuItem)sender;
            int pr = int.Parse(mi.Tag.ToString());

            foreach (var order in _viewModels.Orders)
            {
                order.ForceVerify = _viewModels.ForceVerifys.FirstOrDefault(s => s.Key == pr);
            }
        }


        /// <summary>
        /// Although the menu is for names, both branches rewrite the product Sku of every product
        /// in every order.
        /// </summary>
        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = (e.OriginalSource as MenuItem).Tag.ToString();
            // Replace asks for a single value that overwrites every Sku; cancelling the input
            // leaves them as they are.
            if (type == "Replace")
            {
                var name = String.Empty;
                if (InputDialog.ShowInputDialog("统一设置Sku为:", ref name))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            product.Sku = name;
                        }
                    }
                }
            }
            else
            {
                // Any other tag opens the find-and-replace dialog owned by this window; each Sku
                // is replaced by what Executed returns for it.
                FindAndReplace w = new FindAndReplace();
                w.Owner = this;
                if (w.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            product.Sku = w.Executed(product.Sku);
                        }
                    }
                }
                w = null;
            }
        }

        /// <summary>
        /// Quantity counterpart of DeclareWeightSetAs, using the integer Calc.
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            string action = (e.OriginalSource as MenuItem).Tag as string;
            var value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(action)), ref value) == false)
            {
                return;
            }
            foreach (var order in _viewModels.Orders)
            {
                foreach (var product in order.ContainProduct)
                {
                    int va = Calc(product.Quantity, value, action);
                    // Quantities are kept at 1 or more: quantity 3 with Subtract 5 gives -2,
                    // stored as 1.
                    if (va < 1)
                    {
                        product.Quantity = 1;
                    }
                    else
                    {
                        product.Quantity = va;
                    }
                }
            }
        }

    }
}
