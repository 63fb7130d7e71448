/*
 * A modal WPF window for reviewing, bulk-editing and submitting a batch of logistics orders. One
 * ViewModels instance built from the incoming orders holds the editable orders, the sender
 * address, the channels and the cargo-type list, and every click handler reads or edits that
 * state. Before anything is submitted, the login check, the sender address check and a user
 * confirmation must all pass. Submission runs through ThreadProxy with DefaultCallback, which can
 * then remove submitted orders. Emptying the order list by any route sets DialogResult to true,
 * which closes the window and makes the static ShowDialog return true.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.HHExpNew.Properties;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.HHExpNew
{
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder
    {
        /// <summary>
        /// Shared by every handler below and also used as the DataContext, so bound controls and
        /// code-behind edits act on the same Orders collection.
        /// </summary>
        private ViewModels _viewModels;
        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type)
        {
            InitializeComponent();
            // The field and the DataContext are set to the same instance in one expression, so
            // later replacements of one would not update the other.
            DataContext = _viewModels = new ViewModels(this, datas, type);
        }
        /// <summary>
        /// 窗体启动方法
        /// </summary>
        /// <param name="datas"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        internal static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type)
        {
            // Off the UI thread, the call re-enters this same method through Dispatcher.Invoke, so
            // the window is always created and shown on the UI thread.
            if (Application.Current.IsUIThread())
            {
                bool? result = new CreateOrder(datas, type).ShowDialog();
                // Only an explicit DialogResult of true counts as success, so closing through Exit
                // or the window frame yields false.
                return result == true && result != null;
            }
            else
            {
                return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, API.Contract.ShopType, bool>(ShowDialog), datas, type);
            }
        }
        /// <summary>
        /// 提交单票
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            // The && chain stops at the first failure, so a missing login or an invalid address
            // that the user declines to fix prevents both the confirmation prompt and the submit.
            if (Helper.ValidationLogin() && GetAddress() && MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // Each row's submit button carries its own order in Tag, so only that order is
                // sent.
                HHExpNewOrder current = (HHExpNewOrder)((Button)sender).Tag;
                ThreadProxy.Execute(_viewModels.Submit, current, DefaultCallback);
            }
        }
        /// <summary>
        /// 获取地址信息
        /// </summary>
        /// <returns></returns>
        private bool GetAddress()
        {
            // Refreshes the address in the view model first, so the Error check that follows sees
            // the current sender settings.
            _viewModels.GetAddress();
            string error = _viewModels.Address.Error;
            if (string.IsNullOrWhiteSpace(error)) return true;
            // Declining returns false. Accepting opens the sender settings through ConfigAddress,
            // which calls back into this method, so the prompt repeats until the address is valid
            // or the user declines.
            return MessageBoxHelper.ConfirmYesNo(string.Format(Properties.Resources.WarehouseOrderSenderInvalidIsConfig, error), this) && ConfigAddress();
        }
        /// <summary>
        /// 配置发货地址
        /// </summary>
        /// <returns></returns>
        private bool ConfigAddress()
        {
            // The dialog's own result is ignored, and validity is decided only by re-reading the
            // address afterwards.
            SenderSetter.ShowDialog(this);
            return GetAddress();
        }
        /// <summary>
        /// 提交回调
        /// </summary>
        /// <param name="obj"></param>
        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            // Runs when a submit finishes. Result is cast directly to bool, and only a true result
            // offers to remove submitted orders.
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }
        /// <summary>
        /// 移除已提交
        /// </summary>
        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // Submitted orders are copied to an array first, because removing items from
                // Orders while the Where query is still enumerating it would throw.
                HHExpNewOrder[] submitted = _viewModels.Orders.Where(o => o.IsSubmitted).ToArray();
                foreach (HHExpNewOrder o in submitted)
                {
                    _viewModels.Orders.Remove(o);
                }
                // When no orders remain, setting DialogResult to true closes the modal window with
                // a success result.
                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }
        /// <summary>
        /// 重置单票
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            // Reset acts only on the order tagged on the clicked row's button.
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                ((HHExpNewOrder)((Button)sender).Tag).Reset();
            }
        }
        /// <summary>
        /// 移除指定的申报单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                HHExpNewOrder current = (HHExpNewOrder)((Button)sender).Tag;
                // Removal happens without submitting, and removing the last order still closes the
                // dialog with true, the same as in RemoveSubmit.
                _viewModels.Orders.Remove(current);
                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }
        /// <summary>
        /// 设置下单账号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            // The login window's return value is not used here.
            LoginWindow.ShowWindow();
        }
        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            // Mapping needs channel data loaded earlier, so an empty or null list only shows a
            // message asking the user to re-open the window.
            if (_viewModels.Channels != null && _viewModels.Channels.Count > 0)
            {
                _viewModels.MappingWays();
            }
            else
            {
                MessageBoxHelper.ShowMessage("当前物流渠道为空，请从新进入提交界面获取");
            }
        }

        /// <summary>
        /// 设置发货人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SenderSetter_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same configure-then-revalidate loop as the submit path, but the outcome is
            // discarded.
            ConfigAddress();
        }
        /// <summary>
        /// 重置所有
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                // Reset is applied in place to each order, and there is no removal, so enumerating
                // Orders directly is fine here.
                foreach (HHExpNewOrder item in _viewModels.Orders)
                {
                    item.Reset();
                }
            }
        }
        /// <summary>
        /// 提交全部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && GetAddress() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                // Passes a snapshot array of all orders, so later edits to the collection do not
                // change the batch being submitted in the background.
                ThreadProxy.Execute(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback);
            }
        }
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 申报重量统一设置为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The clicked menu item's Tag holds the operation name, one of Add, Subtract,
            // Multiply, Divide or Replace, which drives both the prompt title and Calc.
            string type = ((MenuItem)e.OriginalSource).Tag as string;
            double number = 0;
            // Because number is a double, the double overload of Calc is chosen, and results are
            // rounded to two decimals. For example, 1.234 multiplied by 2 gives 2.468, which is
            // stored as 2.47.
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareWeightTitleFormat, Converter(type)), ref number))
            {
                foreach (HHExpNewOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct p in order.ContainProduct)
                    {
                        p.Weight = Calc(p.Weight, number, type);
                    }
                }
            }
        }
        /// <summary>
        /// 计算int
        /// </summary>
        /// <param name="source"></param>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private int Calc(int source, int value, string type)
        {
            // Integer arithmetic: Divide truncates, so 7 divided by 2 gives 3. An unrecognised
            // type leaves the value unchanged.
            switch (type)
            {
                case "Add":
                    return source + value;
                case "Subtract":
                    return source - value;
                case "Multiply":
                    return source * value;
                case "Divide":
                    {
                        int result;
                        try
                        {
                            // Dividing by zero throws, and the catch then keeps the original value
                            // instead of failing the whole bulk edit.
                            result = source / value;
                        }
                        catch
                        {
                            result = source;
                        }
                        return result;
                    }
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }
        /// <summary>
        /// 计算double
        /// </summary>
        /// <param name="source"></param>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            // Each arithmetic result is rounded to disits decimal places. Replace returns the
            // entered value unrounded, and an unknown type returns source unchanged.
            switch (type)
            {
                case "Add":
                    return Math.Round(source + value, disits);
                case "Subtract":
                    return Math.Round(source - value, disits);
                case "Multiply":
                    return Math.Round(source * value, disits);
                case "Divide":
                    {
                        double result;
                        try
                        {
                            // A zero divisor is checked explicitly and keeps the original value.
                            // For example, 5 divided by 0 stays 5, while 5 divided by 3 gives
                            // 1.67.
                            result = value == 0 ? source : Math.Round(source / value, disits);
                        }
                        catch
                        {
                            result = source;
                        }
                        return result;
                    }
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }
        /// <summary>
        /// 将枚举表示的功能转换为可读文字
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string Converter(string type)
        {
            // Supplies the operation word for the prompt titles. An unknown tag returns null,
            // which string.Format inserts as empty text.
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
        /// 统一设置运单类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Mail_cargo_type_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            // The Tag must hold an integer string, otherwise int.Parse throws before any order is
            // changed.
            int tag = int.Parse(item.Tag.ToString());
            foreach (var order in _viewModels.Orders)
            {
                // If no entry has a matching Key, each order receives the element type's default
                // value from FirstOrDefault.
                order.Mail_cargo_type = _viewModels.Mail_cargo_types.FirstOrDefault(s => s.Key == tag);
            }
        }
        /// <summary>
        /// 申报名统一设置为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // A Replace tag overwrites every product's English customs title with the entered
            // text. Any other tag opens a find-and-replace dialog and rewrites each title through
            // its Executed method.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string text = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref text))
                {
                    foreach (HHExpNewOrder order in _viewModels.Orders)
                    {
                        foreach (OrderProduct product in order.ContainProduct)
                        {
                            product.CustomsTitleEn = text;
                        }
                    }
                }
            }
            else
            {
                FindAndReplace far = new FindAndReplace();
                far.Owner = this;

                bool? result = far.ShowDialog();
                // Titles are rewritten only when the find-and-replace dialog returns true, and
                // cancelling leaves every product untouched.
                if (result == true && result != null)
                {
                    foreach (HHExpNewOrder order in _viewModels.Orders)
                    {
                        foreach (OrderProduct product in order.ContainProduct)
                        {
                            product.CustomsTitleEn = far.Executed(product.CustomsTitleEn);
                        }
                    }
                }
                far = null;
            }
        }
        /// <summary>
        /// 申报中文名统一设置为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareCnNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // This mirrors DeclareNameSetAs_Click but edits CustomsTitleCn instead of
            // CustomsTitleEn.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string text = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref text))
                {
                    foreach (HHExpNewOrder order in _viewModels.Orders)
                    {
                        foreach (OrderProduct product in order.ContainProduct)
                        {
                            product.CustomsTitleCn = text;
                        }
                    }
                }
            }
            else
            {
                FindAndReplace far = new FindAndReplace();
                far.Owner = this;

                bool? result = far.ShowDialog();
                if (result == true && result != null)
                {
                    foreach (HHExpNewOrder order in _viewModels.Orders)
                    {
                        foreach (OrderProduct product in order.ContainProduct)
                        {
                            product.CustomsTitleCn = far.Executed(product.CustomsTitleCn);
                        }
                    }
                }
                far = null;
            }
        }
        /// <summary>
        /// 申报件数统一设置为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            string type = ((MenuItem)e.OriginalSource).Tag as string;
            int number = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref number))
            {
                foreach (HHExpNewOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct p in order.ContainProduct)
                    {
                        // Uses the integer Calc, then clamps the result so the quantity is at
                        // least 1. For example, 3 minus 5 gives -2, which is stored as 1, and
                        // division by 0 keeps 3.
                        int result = Calc(p.Quantity, number, type);
                        if (result < 1)
                        {
                            p.Quantity = 1;
                        }
                        else
                        {
                            p.Quantity = result;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 订单保险金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareInsureSetAs_Click(object sender, RoutedEventArgs e)
        {
            double number = 0;
            // No operation choice is offered here: the entered amount replaces the insurance value
            // at the order level on every order.
            if (InputDialog.ShowInputDialog(string.Format("统一设置订单保险金额为：", ""), ref number))
            {
                foreach (HHExpNewOrder order in _viewModels.Orders)
                {
                    order.Order_insurance_value = number;
                }
            }
        }
        /// <summary>
        /// 申报价值统一设置为
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            string type = ((MenuItem)e.OriginalSource).Tag as string;
            double number = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref number))
            {
                foreach (HHExpNewOrder order in _viewModels.Orders)
                {
                    foreach (OrderProduct p in order.ContainProduct)
                    {
                        // The unit price goes through the double Calc, so it is rounded to two
                        // decimals, and division by zero keeps the old price.
                        p.UnitPrice = Calc(p.UnitPrice, number, type);
                    }
                }
            }
        }
    }
}
