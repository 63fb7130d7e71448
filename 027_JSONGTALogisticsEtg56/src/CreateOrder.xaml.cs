/*
 * Runs a modal editor over a batch of logistics orders. The static ShowDialog opens it on the UI
 * thread, and the constructor wraps the incoming orders in a ViewModels instance that is both the
 * data context and the owner of the Orders list that every handler edits. Row buttons carry their
 * Etg56Order in Tag. The submit handlers check the stored login, ask for confirmation, then hand
 * the work to ThreadProxy with DefaultCallback, which prunes submitted orders. The window closes
 * with a true result once the list is empty, and that is what ShowDialog reports to its caller.
 * Bulk menu handlers rewrite names, declared values, counts and weights on every product of every
 * order, with the menu item's Tag choosing the operation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.Etg56.Properties;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.Etg56 {
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow {

        /// <summary>
        /// Created once in the constructor and shared by all handlers. Its Orders collection is the
        /// live list the window shows and edits.
        /// </summary>
        private ViewModels _viewModels;

        /// <summary>
        /// The view model gets a reference to this window as well as the orders and the shop type.
        /// </summary>
        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type) {
            this.InitializeComponent();
            this.DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// 显示创建订单界面,返回值是True表示创建成功,反之则失败
        /// </summary>
        /// <param name="datas">订单集合</param>
        /// <returns></returns>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type) {
            // On the UI thread the dialog runs directly. From any other thread this same method is
            // re-invoked through the application dispatcher, which blocks until the dialog closes.
            if (ApplicationExt.IsUIThread(Application.Current)) {
                // DialogResult is set to true only when the order list becomes empty, in
                // RemoveSubmit or RemoveSingle_Click. Any other close leaves it null, which does
                // not equal true, so the method returns false.
                return new CreateOrder(datas, type).ShowDialog() == true;
            }
            // Dispatcher.Invoke returns the recursive call's result boxed as object, so it is
            // unboxed back to bool.
            return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e) {
            // Login is checked before the confirmation prompt. If no stored credentials exist and
            // the login window is cancelled, the user is never asked to confirm.
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem)) {
                var button = (Button)sender;
                // The order comes from the clicked button's Tag, so the row template must bind Tag
                // to its Etg56Order.
                Etg56Order data = (Etg56Order)button.Tag;
                ThreadProxy.Execute(_viewModels.Submit, data, DefaultCallback);
            }
        }

        private void DefaultCallback(ThreadProxyCallbackResult obj) {
            // Submit's result arrives as an object and is cast to bool. Only a true result leads
            // on to removing submitted orders.
            if ((bool)obj.Result)
                this.RemoveSubmit();
        }

        /// <summary>
        /// 移除完成后的订单,如果订单已没有项则关闭窗口
        /// </summary>
        private void RemoveSubmit() {
            // Declining the prompt keeps the submitted orders visible in the list.
            if (!MessageBoxHelper.Confirm(Confirms.RemoveSubmitted)) {
                return;
            }
            // ToArray takes a snapshot first, because removing items from an ObservableCollection
            // while enumerating it throws InvalidOperationException. Only orders flagged
            // IsSubmitted are dropped, so orders that failed in a batch stay in the list.
            foreach (var item in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray()) {
                _viewModels.Orders.Remove(item);
            }
            // Setting DialogResult on a modal window closes it, so an emptied list ends the dialog
            // with a success result.
            if (_viewModels.Orders.Count == 0) {
                this.DialogResult = true;
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e) {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem)) {
                var button = (Button)sender;
                Etg56Order data = (Etg56Order)button.Tag;
                // reset reloads the editable fields and the product list from the order's Source,
                // discarding the user's edits.
                data.reset();
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e) {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem)) {
                var button = (Button)sender;
                Etg56Order data = (Etg56Order)button.Tag;
                // Removing the last order closes the dialog with a true result, the same as a
                // fully submitted batch.
                _viewModels.Orders.Remove(data);
                if (_viewModels.Orders.Count == 0)
                    this.DialogResult = true;
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e) {
            // The login window's result is ignored here. ValidationLogin reads the stored
            // credentials again when a submit is made.
            LoginWindow.ShowWindow();
        }

        private void MappingWays_Click(object sender, RoutedEventArgs e) {
            _viewModels.MappingWays();
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e) {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems)) {
                // reset does not touch IsSubmitted, so any submitted order still in the list keeps
                // that flag.
                foreach (var item in _viewModels.Orders) {
                    item.reset();
                }
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e) {
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems)) {
                // A snapshot array of all current orders is submitted, so later changes to the
                // Orders collection do not alter the batch being sent.
                ThreadProxy.Execute(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback);
            }
        }

        private void Eixt_Click(object sender, RoutedEventArgs e) {
            // Closing without setting DialogResult makes ShowDialog return false.
            this.Close();
        }

        #region 自定义报关信息功能
        /// <summary>
        /// 统一批量设置报关英文名的处理逻辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e) {
            // The menu item's Tag selects the mode. "Replace" asks for one value and writes it as
            // EnName on every product of every order. Any other tag opens FindAndReplace and
            // passes each existing name through its Executed method.
            if ((e.OriginalSource as MenuItem).Tag.ToString() == "Replace") { 
                string value = string.Empty;
                // Cancelling the input dialog leaves all names unchanged. Accepting an empty input
                // sets every name to an empty string.
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref value)) {
                    foreach (var item in _viewModels.Orders) {
                        foreach (var sub in item.ContainProduct) {
                            sub.EnName = value;
                        }
                    }
                }
            }else{
                FindAndReplace window = new FindAndReplace();
                // Setting Owner keeps the find-and-replace dialog tied to this window while it is
                // open.
                window.Owner = this;
                if (window.ShowDialog()==true) {
                    foreach (var item in _viewModels.Orders) {
                        foreach (var sub in item.ContainProduct) {
                            sub.EnName=window.Executed(sub.EnName);
                        }
                    }
                }
                window=null;
            }
        }

        /// <summary>
        /// 统一批量设置报关中文名的处理逻辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareCnNameSetAs_Click(object sender, RoutedEventArgs e) {
            // Uses the same two modes as DeclareNameSetAs_Click, applied to CnName instead.
            if ((e.OriginalSource as MenuItem).Tag.ToString() == "Replace") {
                string value = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref value)) {
                    foreach (var item in _viewModels.Orders) {
                        foreach (var sub in item.ContainProduct) {
                            sub.CnName = value;
                        }
                    }
                }
            }else{
                FindAndReplace window = new FindAndReplace();
                window.Owner = this;
                if (window.ShowDialog()==true) {
                    foreach (var item in _viewModels.Orders) {
                        foreach (var sub in item.ContainProduct) {
                            sub.CnName = window.Executed(sub.CnName);
                        }
                    }
                }
                window = null;
            }
        }

        /// <summary>
        /// 统一批量设置报关金额的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e) {
            // The Tag names the operation: Add, Subtract, Multiply, Divide or Replace. Converter
            // turns it into the label shown in the prompt, and the same tag drives Calc.
            string calcType = (e.OriginalSource as MenuItem).Tag as string;
            Double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat,Converter(calcType)),ref value)) {
                foreach (var item in _viewModels.Orders) {
                    foreach (var sub in item.ContainProduct) {
                        // Uses the double overload of Calc. For example, 12.5 with Multiply by 1.1
                        // gives 13.75 after rounding to two digits.
                        sub.DelcareValue = Calc(sub.DelcareValue, value, calcType);
                    }
                }
            }
        }


        /// <summary>
        /// 统一批量设置报关数量的处理逻辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e) {
            string calcType = (e.OriginalSource as MenuItem).Tag as string;
            int value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(calcType)), ref value)) {
                foreach (var item in _viewModels.Orders) {
                    foreach (var sub in item.ContainProduct) {
                        // Uses the int overload of Calc, so Divide truncates: 7 divided by 2 gives
                        // 3.
                        var result = Calc(sub.Count, value, calcType);
                        // Results below 1 are raised to 1. For example, a count of 3 with Subtract
                        // 5 gives -2, which is stored as 1.
                        if (result < 1)
                        {
                            sub.Count = 1;
                        }
                        else{
                            sub.Count = result;
                        }
                       
                    }
                }
            }
        }

        /// <summary>
        /// int类型统一批量计算的方法
        /// </summary>
        /// <param name="source"></param>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private int Calc(int source, int value, string type)
        {
            // A null or unknown type returns the source unchanged, and Replace ignores the source.
            switch (type)
            {
                case "Add":
                    {
                        // In C#'s default unchecked context, a result too large for int wraps
                        // around instead of throwing.
                        return source + value;
                    }
                case "Subtract":
                    {
                        return source - value;
                    }
                case "Multiply":
                    {
                        return source * value;
                    }
                case "Divide":
                    {
                        try
                        {
                            // Dividing by zero throws DivideByZeroException. The catch returns the
                            // source, so 5 divided by 0 stays 5.
                            return source / value;
                        }
                        catch { 
                            return source;
                        }
                    }
                case "Replace":
                    {
                        return value;
                    }
                default:
                    {
                        return source;
                    }
            }
        }

        /// <summary>
        /// Every arithmetic result is rounded to disits decimal places, two by default.
        /// Math.Round's default midpoint mode rounds halves to the even neighbour.
        /// </summary>
        private double Calc(double source, double value, string type,int disits=2) {
            switch (type) { 
                case "Add":
                    {
                        return Math.Round(source + value, disits);
                    }
                case "Subtract":
                    {
                        return Math.Round(source - value, disits);
                    }
                case "Multiply":
                    {
                        return Math.Round(source * value, disits);
                    }
                case "Divide":
                    {
                        // A zero divisor returns the source unchanged, since floating-point
                        // division would otherwise give infinity or NaN.
                        if (value == 0) {
                            return source;
                        }
                        // For example, 10 divided by 3 gives 3.33.
                        return Math.Round(source / value, disits);
                    }
                case "Replace":
                    {
                        // Replace returns the input exactly as typed, without rounding.
                        return value;
                    }
                default:
                    {
                        return source;
                    }
            }
        }

        /// <summary>
        /// 字符转义
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string Converter(string type) {
            // An unknown or null tag yields null, which string.Format renders as an empty
            // placeholder in the prompt title.
            switch (type)
            {
                case "Add":
                    {
                        return Properties.Resources.AddTitle;
                    }
                case "Subtract":
                    {
                        return Properties.Resources.SubtractTitle;
                    }
                case "Multiply":
                    {
                        return Properties.Resources.MultiplyTitle;
                    }
                case "Divide":
                    {
                        return Properties.Resources.DivideTitle;
                    }
                case "Replace":
                    {
                        return Properties.Resources.ReplaceTitle;
                    }
                default:
                    {
                        return null;
                    }
            }
        }



        /// <summary>
        /// 统一批量设置报关重量的处理逻辑（kg）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareWeightSetAs_Click(object sender, RoutedEventArgs e) {
            string calcType = (e.OriginalSource as MenuItem).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareWeightTitleFormat, Converter(calcType)), ref value)) {
                foreach (var item in _viewModels.Orders) {
                    foreach (var sub in item.ContainProduct) {
                        // Weight goes through the double Calc and, unlike piece counts, is not
                        // raised to any minimum afterwards.
                        sub.Weigth = Calc(sub.Weigth, value, calcType);
                    }
                }
            }
        }
        #endregion


    }
}
