/*
 * Dialog for reviewing and submitting E邮宝 orders. The static ShowDialog always opens it on the UI
 * thread, and the constructor makes a ViewModels the DataContext; its Orders collection is the
 * list every handler reads and changes. Each row button gets its order from the button's
 * DataContext. Menu items carry an operation name in their Tag ("Add", "Subtract", "Multiply",
 * "Divide" or "Replace") that Calc applies to every row. Submissions run on a worker thread
 * through ThreadProxy; a true result offers to remove the submitted rows, and the dialog closes
 * with DialogResult true once no rows are left.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.Adakd2EUB
{
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Owns the Orders collection shared by all handlers below.
        /// </summary>
        ViewModels _viewModels;
        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas,ShopType type)
        {
            InitializeComponent();
            Title = "提交到艾递爱E邮宝";
            DataContext = _viewModels = new ViewModels(this, datas, type);
        }
        /// <summary>
        /// 显示对话框
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (Application.Current.IsUIThread())
            {
                // True only when DialogResult was set to true, which happens when the last row is
                // removed.
                if (new CreateOrder(datas,type).ShowDialog() == true)
                {
                    return true;
                }
                return false;
            }
            else
            {
                // Runs this same method on the UI thread with the same arguments; the boxed result
                // is cast back to bool.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(CreateOrder.ShowDialog), datas, type);
            }
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // The row's order comes from the clicked button's DataContext and is submitted on
                // a worker thread.
                ThreadProxy.Execute<AdakdOrder,bool>(_viewModels.Submit, (sender as Button).DataContext as AdakdOrder, DefaultCallback);
            }
        }

        void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            // Only a true result leads to the prompt to remove submitted rows.
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }

        void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray takes a snapshot first, so removing rows does not change the sequence
                // being enumerated.
                var submits = _viewModels.Orders.Where(o => o.IsSubmitted).ToArray();
                foreach (AdakdOrder order in submits)
                {
                    _viewModels.Orders.Remove(order);
                }
                // An empty list means everything was handled, so the dialog closes with true.
                if (_viewModels.Orders.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                AdakdOrder order = (sender as Button).DataContext as AdakdOrder;
                order.Reset();
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                AdakdOrder order = (sender as Button).DataContext as AdakdOrder;
                _viewModels.Orders.Remove(order);
                // Removing the last row also closes the dialog with true.
                if (_viewModels.Orders.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }


        private void DeclareNameSetAsCN_Click(object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as MenuItem;
            // Tag "Replace" asks for one text and sets it on every row; any other Tag opens
            // FindAndReplace and applies its Executed to each row's CGoods. Tag must not be null.
            if (item.Tag.ToString() == "Replace")
            {
                string str = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref str))
                {
                    foreach (AdakdOrder order in _viewModels.Orders)
                    {
                        order.CGoods = str;
                    }
                }
            }
            else
            {
                FindAndReplace dialog = new FindAndReplace();
                // Owner ties the find-and-replace dialog to this window.
                dialog.Owner = this;
                if (dialog.ShowDialog() == true)
                {
                    foreach (AdakdOrder order in _viewModels.Orders)
                    {
                        order.CGoods = dialog.Executed(order.CGoods);
                    }
                }
            }
        }

        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as MenuItem;
            // Same two modes as the handler above, applied to CGoodsA.
            if (item.Tag.ToString() == "Replace")
            {
                string str = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref str))
                {
                    foreach (AdakdOrder order in _viewModels.Orders)
                    {
                        order.CGoodsA = str;
                    }
                }
            }
            else
            {
                FindAndReplace dialog = new FindAndReplace();
                dialog.Owner = this;
                if (dialog.ShowDialog() == true)
                {
                    foreach (AdakdOrder order in _viewModels.Orders)
                    {
                        order.CGoodsA = dialog.Executed(order.CGoodsA);
                    }
                }
            }
        }

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as MenuItem;
            string type = item.Tag as string;
            double value = 0;
            // Converter puts the operation's title into the prompt, and the input starts at 0.
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref value))
            {
                foreach (AdakdOrder order in _viewModels.Orders)
                {
                    // Applies the same operation to every row; for example Add 1 to 10.456 gives
                    // 11.46 after rounding.
                    order.FPrice = Calc(order.FPrice, value, type);
                }
            }
        }

        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as MenuItem;
            string type = item.Tag as string; 
            int value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref value))
            {
                foreach (AdakdOrder order in _viewModels.Orders)
                {
                    int result = Calc(order.IQuantity, value, type);
                    // Results below 1 are raised to 1; for example 2 Subtract 5 gives -3, and 1
                    // Divide 2 gives 0, both of which become 1.
                    if (result < 1)
                        order.IQuantity = 1;
                    else
                        order.IQuantity = result;
                }
            }
        }

        /// <summary>
        /// Rounds to disits decimals (2 by default). Replace returns the input without rounding,
        /// and an unknown type returns source unchanged.
        /// </summary>
        double Calc(double source,double value,string type,int disits=2)
        {
            switch (type)
            {
                case "Add":
                    return Math.Round(source + value,disits);
                case "Subtract":
                    return  Math.Round(source - value, disits); 
                case "Multiply":
                    return Math.Round(source * value, disits); 
                case "Divide":
                    double result = source;
                    try
                    {
                        // A divisor of 0 keeps source; for example 10 Divide 3 gives 3.33, and 10
                        // Divide 0 stays 10.
                        result= value == 0 ? source : Math.Round(source / value, disits);
                    }
                    catch
                    {

                    }
                    return result; 
                case "Replace":
                    return value ;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Integer arithmetic without rounding; an unknown type returns source unchanged.
        /// </summary>
        int Calc(int source, int value,string type)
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
                    int result = source;
                    try
                    {
                        // Integer division truncates toward zero, so 7 / 2 gives 3; dividing by 0
                        // throws, the catch swallows it, and source is kept.
                        result =source / value;
                    }
                    catch 
                    {
                        
                    }
                    return result;
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Maps an operation name to its title resource; an unknown name gives null, which
        /// string.Format shows as an empty text.
        /// </summary>
        string Converter(string type)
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

        private void WeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as MenuItem;
            string type = item.Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareWeightTitleFormat, Converter(type)),ref value))
            {
                foreach (AdakdOrder order in _viewModels.Orders)
                {
                    // Weight uses the double Calc, so results are rounded to 2 decimals.
                    order.FWeight = Calc(order.FWeight, value,type);
                }
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            InputClientAccount.ShowWindow();
        }

        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            _viewModels.MappingWays();
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (AdakdOrder order in _viewModels.Orders)
                {
                    // Each row is copied again from its source order, which discards edits except
                    // Street2 and EMSKIND, since Reset does not set those two.
                    order.Reset(); 
                }
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            // Submitting all rows first requires Helper.ValidationLogin to pass; the single-row
            // submit does not call it here.
            if (Helper.ValidationLogin())
            {
                if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
                {
                    // ToArray hands the worker a fixed array rather than the live collection the
                    // UI may change.
                    ThreadProxy.Execute<AdakdOrder[],bool>(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback);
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
