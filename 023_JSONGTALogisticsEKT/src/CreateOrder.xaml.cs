/*
 * Shows the order-submission dialog for a list of logistics orders and connects its buttons and
 * menus to one ViewModels instance built from those orders. That instance is both the DataContext
 * and _viewModels, so the bulk edits made here to _viewModels.Orders and their ContainProduct
 * items are what the bindings display. Submissions go through ThreadProxy.Execute to
 * ViewModels.Submit, and DefaultCallback then offers to drop the submitted orders. In this class,
 * DialogResult becomes true only when the order list becomes empty. Helper.Company must be set
 * before construction, because the title and the login checks read it.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.EKT
{
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Created once in the constructor and shared with the bindings. Every handler reads and
        /// edits orders through it.
        /// </summary>
        private ViewModels _viewModels;

        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type)
        {
            this.InitializeComponent();

            // The title uses the display name of Helper.Company, so that static field must already
            // hold the right company when the window is built.
            Root.Title = string.Format("提交给{0}", DisplayHelper.GetDisplayName(Helper.Company));

            this.DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// Returns true only when the window closes with DialogResult true; closing it any other
        /// way gives false. Off the UI thread, the method runs itself again synchronously through
        /// the dispatcher, where the first branch runs, and then unboxes the result.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type)
        {
            if (System.Windows.Application.Current.IsUIThread())
            {
                if (new CreateOrder(datas, type).ShowDialog() == true) return true;
                else return false;

            }
            else
            {
                return (bool)System.Windows.Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, JSON.GTA.API.Contract.ShopType, bool>(ShowDialog), datas, type);
            }
        }
        #region 按钮事件事件

        /// <summary>
        /// 提交
        /// </summary>
        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            // Credentials are checked first. If no key/token pair is stored, the login dialog
            // opens, and cancelling it aborts the submit.
            if (!Helper.ValidationLogin()) return;
            if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // The row button's Tag holds that row's Order.
                var item = (Order)(((Button)sender).Tag);
                // Submit receives a single Order here, while SubmitAll_Click passes an Order array
                // to the same method. DefaultCallback receives the outcome.
                JSON.GTA.Utilities.ThreadProxy.Execute(_viewModels.Submit, item, this.DefaultCallback, null);
            }
        }

        private void DefaultCallback(Utilities.ThreadProxyCallbackResult obj)
        {
            // Result is unboxed as a bool. Only a true outcome leads to the removal prompt; false
            // leaves the list untouched.
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }

        /// <summary>
        /// 移除已经提交成功的
        /// </summary>
        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray takes a snapshot of the submitted orders first, because removing from
                // Orders while the Where query is still enumerating it would break the
                // enumeration.
                foreach (var item in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                {
                    _viewModels.Orders.Remove(item);
                }
                // Emptying the list sets DialogResult, which closes the window and makes
                // ShowDialog return true.
                if (_viewModels.Orders.Count == 0) base.DialogResult = true;
            }
        }

        /// <summary>
        /// 重置单个
        /// </summary>
        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            // Resetting is left to Order.reset; the row stays in the list.
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                ((Order)(((Button)sender).Tag)).reset();
            }
        }

        /// <summary>
        /// 移除单个
        /// </summary>
        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                var item = (Order)(((Button)sender).Tag);
                _viewModels.Orders.Remove(item);
                // Same rule as RemoveSubmit: removing the last row closes the window with a true
                // result.
                if (_viewModels.Orders.Count == 0) base.DialogResult = true;
            }
        }

        /// <summary>
        /// 账户设置
        /// </summary>
        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            // The dialog's result is ignored here. Credentials it saves are picked up by the next
            // ValidationLogin call.
            LoginWindow.ShowWindow();
        }

        /// <summary>
        /// 映射关系
        /// </summary>
        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            _viewModels.MappingWays();
        }

        /// <summary>
        /// 全部重置
        /// </summary>
        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var order in _viewModels.Orders)
                {
                    order.reset();
                }
            }
        }

        /// <summary>
        /// 全部提交
        /// </summary>
        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (!Helper.ValidationLogin()) return;
            if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                // ToArray passes a snapshot, so rows that RemoveSubmit removes later do not change
                // the array that was handed to Submit.
                JSON.GTA.Utilities.ThreadProxy.Execute(_viewModels.Submit, _viewModels.Orders.ToArray(), this.DefaultCallback, null);
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// 统一设置报税价值
        /// </summary>
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's Tag names the operation (Add, Subtract, Multiply, Divide or Replace)
            // that Calc and Converter switch on. Converter turns it into the word shown in the
            // prompt title.
            var type = (e.OriginalSource as MenuItem).Tag as string;
            // Starts at 0 and is overwritten through ref only when the dialog is confirmed.
            // Cancelling leaves every product unchanged.
            double defaultValue = 0;
            if (InputDialog.ShowInputDialog(string.Format(Logistics.EKT.Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref defaultValue))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        // Uses the double overload of Calc, so results are rounded to two
                        // decimals: for example, Divide by 3 turns 10 into 3.33.
                        product.DelcareValue = Calc(product.DelcareValue, defaultValue, type);
                    }
                }
            }
        }


        /// <summary>
        /// 验货
        /// </summary>
        private void Audit_Click(object sender, RoutedEventArgs e)
        {
            MenuItem muitemp = (MenuItem)sender;
            string value = muitemp.Tag.ToString();
            foreach (var order in _viewModels.Orders)
            {
                // Sets ForceVerify on every order to the Value of the ForceVerifys option that
                // matches the menu item's Tag text.
                order.ForceVerify = _viewModels.ForceVerifys.FirstOrDefault(s => s.Value == value).Value;
            }
        }

        private void IsAudit_Click(object sender, RoutedEventArgs e)
        {
            MenuItem muitemp = (MenuItem)sender;
            string value = muitemp.Tag.ToString();
            foreach (var order in _viewModels.Orders)
            {
                // Sets Verify on every order to the Value of the matching Verifys option, in the
                // same way as Audit_Click.
                order.Verify = _viewModels.Verifys.FirstOrDefault(s => s.Value == value).Value;
            }
        }

        /// <summary>
        /// 统一设置报税件数
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = (e.OriginalSource as MenuItem).Tag as string;
            int defaultValue = 0;
            if (InputDialog.ShowInputDialog(string.Format(Logistics.EKT.Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref defaultValue))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        // Integer arithmetic: Count 5 with Divide 2 gives 2 (the remainder is
                        // dropped), and Count 2 with Subtract 5 gives -3.
                        var temp = Calc(product.Count, defaultValue, type);
                        // Counts are kept at a minimum of 1, so -3 becomes 1, as do Replace 0 and
                        // Multiply 0.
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

        /// <summary>
        /// Applies the tagged operation to integers. An unknown or null type returns source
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
                    // Dividing by 0 throws DivideByZeroException, which is caught so the count
                    // stays as it was. Otherwise integer division truncates toward zero.
                    try { return source / value; }
                    catch { return source; }
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Used for price and weight. Every arithmetic result is rounded to disits decimals (2 by
        /// default), while Replace returns the entered value without rounding.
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
                    // The zero check is needed because double division by zero yields Infinity or
                    // NaN instead of throwing, so the catch alone would not keep source.
                    if (value == 0) return source;
                    try { return Math.Round(source / value, disits); }
                    catch { return source; }
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Maps the operation tag to its resource title. An unknown tag returns null, which
        /// string.Format renders as empty text.
        /// </summary>
        private string Converter(string type)
        {
            switch (type)
            {
                case "Add":
                    return Logistics.EKT.Properties.Resources.AddTitle;
                case "Subtract":
                    return Logistics.EKT.Properties.Resources.SubtractTitle;
                case "Multiply":
                    return Logistics.EKT.Properties.Resources.MultiplyTitle;
                case "Divide":
                    return Logistics.EKT.Properties.Resources.DivideTitle;
                case "Replace":
                    return Logistics.EKT.Properties.Resources.ReplaceTitle;
                default:
                    return null;
            }
        }

        /// <summary>
        /// 统一设置报税重量(kg)
        /// </summary>
        private void DeclareWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = (e.OriginalSource as MenuItem).Tag as string;
            double defaultValue = 0;
            if (InputDialog.ShowInputDialog(string.Format(Logistics.EKT.Properties.Resources.DeclareWeightTitleFormat, Converter(type)), ref defaultValue))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        // Works like the declared price: Weigth is rounded to two decimals by the
                        // double Calc.
                        product.Weigth = Calc(product.Weigth, defaultValue, type);
                    }
                }
            }
        }

        /// <summary>
        /// 统一设置产品SKU
        /// </summary>
        private void SkuSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Starts as null. Whatever the dialog returns, empty text included, replaces the Sku
            // of every product in every order.
            string defaultValue = null;
            if (InputDialog.ShowInputDialog("统一设置产品Sku", ref defaultValue))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        product.Sku = defaultValue;
                    }
                }
            }
        }
        #endregion
    }
}
