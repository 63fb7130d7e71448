/*
 * Hosts the dialog where pending logistics orders are reviewed, bulk-edited and submitted. The
 * constructor wraps the incoming orders and shop type in a ViewModels object and makes it the data
 * context. Every handler then reads or changes that object's Orders collection and SenderAddress.
 * Submission passes three gates in turn: a stored account, a valid sender address and a user
 * confirmation. Only then does the view model's Submit run through ThreadProxy, and a true result
 * leads to clearing the submitted rows. Removing the last remaining order sets DialogResult to
 * true, which closes the window and makes ShowDialog return true.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.EShun.Properties;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.EShun
{
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Shared by every handler; assigned once in the constructor and never replaced.
        /// </summary>
        private ViewModels _viewModels;

        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this.InitializeComponent();
            // The same instance becomes the binding source and the field, so bindings and
            // code-behind work on one Orders collection.
            this.DataContext = this._viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// 显示创建订单的对话框
        /// </summary>
        /// <param name="datas">The datas.</param>
        /// <returns></returns>
        internal static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // On the UI thread the window is created and shown modally here, and only an explicit
            // DialogResult of true counts as success.
            if (ApplicationExt.IsUIThread(Application.Current))
                return new CreateOrder(datas, type).ShowDialog() == true;

            // Off the UI thread the call is marshalled to the application dispatcher, which
            // re-enters this method on the UI thread and takes the branch above.
            return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
        }

        /// <summary>
        /// 递交单个.
        /// </summary>
        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            // The checks run in a fixed order: account first, then sender address, then
            // confirmation, so the user is never asked to confirm a submission that would lack
            // credentials or a sender.
            if (!Helper.ValidationLogin())
                return;

            if (!this.GetAddress())
                return;

            if (!MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
                return;

            var btn = (Button)sender;
            // The button's Tag carries the order of its row; the cast throws if Tag holds any
            // other type.
            var data = (EShunOrder)btn.Tag;
            // Submit runs through ThreadProxy with this one order, and DefaultCallback receives
            // its result.
            ThreadProxy.Execute(this._viewModels.Submit, data, this.DefaultCallback);
        }

        /// <summary>
        /// 递交所有.
        /// </summary>
        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (!Helper.ValidationLogin())
                return;

            if (!this.GetAddress())
                return;

            if (!MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
                return;

            // ToArray takes a snapshot, so Submit works on a fixed array rather than the live
            // collection that RemoveSubmit later edits.
            ThreadProxy.Execute(this._viewModels.Submit, this._viewModels.Orders.ToArray(), this.DefaultCallback);
        }

        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            // Result is cast straight to bool, so Submit must hand back a boolean; true starts the
            // optional cleanup of submitted rows.
            if ((bool)obj.Result)
                this.RemoveSubmit();
        }

        /// <summary>
        /// 清除已经递交的订单
        /// </summary>
        private void RemoveSubmit()
        {
            // Cleanup is optional: declining leaves submitted rows visible in the list.
            if (!MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
                return;

            // Matching rows are copied to an array first, because removing items while enumerating
            // the ObservableCollection itself would throw.
            var submitted = this._viewModels.Orders.Where(o => o.IsSubmitted).ToArray();
            foreach (var item in submitted)
                this._viewModels.Orders.Remove(item);
            // An empty list means nothing is left to handle, so the dialog closes with a positive
            // result.
            if (this._viewModels.Orders.Count == 0)
                this.DialogResult = true;
        }

        /// <summary>
        /// 重置单个
        /// </summary>
        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            var confirm = MessageBoxHelper.Confirm(Confirms.ResetCurrentItem);
            if (!confirm)
                return;

            var btn = (Button)sender;
            var data = (EShunOrder)btn.Tag;
            // Asks the order to reset itself; which fields that restores is decided inside the
            // order type.
            data.reset();
        }

        /// <summary>
        /// 去除单个
        /// </summary>
        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            var confirm = MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem);
            if (!confirm)
                return;

            var btn = (Button)sender;
            var data = (EShunOrder)btn.Tag;
            // Unlike RemoveSubmit, this removes the row whether or not it was submitted.
            this._viewModels.Orders.Remove(data);
            if (this._viewModels.Orders.Count == 0)
                this.DialogResult = true;
        }

        /// <summary>
        /// 设定账户
        /// </summary>
        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            // The login result is ignored here; Helper.ValidationLogin checks the stored account
            // again at submit time.
            LoginWindow.ShowWindow();
        }

        /// <summary>
        /// 设置寄件人
        /// </summary>
        private void Sender_Click(object sender, RoutedEventArgs e)
        {
            this.ConfigAddress();
        }

        /// <summary>
        /// 获取寄件人.
        /// </summary>
        private bool GetAddress()
        {
            // Refreshes the sender address in the view model before its Error text is checked;
            // blank or whitespace error text counts as valid.
            this._viewModels.GetAddress();
            var err = this._viewModels.SenderAddress.Error;
            if (string.IsNullOrWhiteSpace(err))
                return true;

            // The editor opens only when the user answers yes. ConfigAddress then calls back into
            // GetAddress, so the two methods loop until the address is valid or the user declines.
            return MessageBoxHelper.ConfirmYesNo(string.Format("寄件人信息有误：{0}，是否现在编辑！", err), this)
                && this.ConfigAddress();
        }

        private bool ConfigAddress()
        {
            // The setter's own dialog result is ignored; validity is judged solely by re-reading
            // the address afterwards.
            SenderSetter.ShowDialog(this);
            return this.GetAddress();
        }

        /// <summary>
        /// 找出小包号.
        /// </summary>
        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            this._viewModels.MappingWays();
        }


        /// <summary>
        /// 重置所有的订单
        /// </summary>
        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            var confirm = MessageBoxHelper.Confirm(Confirms.ResetAllItems);
            if (!confirm)
                return;

            this._viewModels.Orders.ToList().ForEach(o => o.reset());
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 重量进位处理.
        /// </summary>
        private void WeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The clicked menu item's Tag names the operation ("Add", "Subtract", "Multiply",
            // "Divide" or "Replace") and drives both the prompt text and Calc.
            var tag = ((MenuItem)e.OriginalSource).Tag as string;
            double value = 0;
            // The input starts at 0 and is applied only when the dialog returns true. For an
            // unknown tag, Converter returns null and the title is formatted with an empty
            // operation word.
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareWeightTitleFormat, Converter(tag)), ref value))
            {
                foreach (var order in this._viewModels.Orders)
                {
                    // Applies to every order at once. For example, weight 1.234 with "Add" and 0.5
                    // gives 1.734, which rounds to 1.73.
                    order.Weight = Calc(order.Weight, value, tag);
                }
            }
        }

        /// <summary>
        /// 转化为文字
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string Converter(string type)
        {
            // Maps an operation tag to its localized label for dialog titles; any other tag yields
            // null.
            switch (type)
            {
                case "Add"://加
                    return Properties.Resources.AddTitle;
                case "Subtract"://减
                    return Properties.Resources.SubtractTitle;
                case "Multiply"://乘
                    return Properties.Resources.MultiplyTitle;
                case "Divide"://除
                    return Properties.Resources.DivideTitle;
                case "Replace":
                    return Properties.Resources.ReplaceTitle;//替换
                default:
                    return null;
            }

        }
        /// <summary>
        /// 根据参数计算
        /// </summary>
        /// <param name="source">源</param>
        /// <param name="value">值</param>
        /// <param name="type">计算类型</param>
        /// <param name="disits">保留小数的位数</param>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            // Double arithmetic rounded to disits decimal places, two by default. An unrecognized
            // tag returns source unchanged.
            switch (type)
            {
                case "Add"://加
                    return Math.Round(source + value, disits);
                case "Subtract"://减
                    return Math.Round(source - value, disits);
                case "Multiply"://乘
                    return Math.Round(source * value, disits);
                case "Divide"://除
                    double result;
                    try
                    {
                        // Dividing by zero is treated as a no-op, so 1.5 with "Divide" and 0 stays
                        // 1.5.
                        result = value == 0 ? source : Math.Round(source / value, disits);
                    }
                    catch
                    {
                        result = source;
                    }
                    return result;
                case "Replace":
                    // Replace ignores source and returns the entered value.
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Integer variant with no rounding. Division truncates, so 7 with "Divide" and 2 gives 3.
        /// </summary>
        private int Calc(int source, int value, string type)
        {
            switch (type)
            {
                case "Add"://加
                    return source + value;
                case "Subtract"://减
                    return source - value;
                case "Multiply"://乘
                    return source * value;
                case "Divide"://除
                    int result;
                    try
                    {
                        // Integer division by zero throws DivideByZeroException; the catch turns
                        // it into a no-op that returns source.
                        result = source / value;
                    }
                    catch
                    {
                        result = source;
                    }
                    return result;
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// 申报价格.
        /// </summary>
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Same operation set as weight, but applied to the unit price of every product in
            // every order.
            var tag = ((MenuItem)e.OriginalSource).Tag as string;
            double value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(tag)), ref value))
            {
                foreach (var order in this._viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        product.Amount = Calc(product.Amount, value, tag);
                    }
                }
            }
        }

        /// <summary>
        /// 申报英文名.替换
        /// </summary>
        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // "Replace" sets one English name for all products; any other tag opens a
            // find-and-replace dialog. Tag.ToString() throws if the item has no Tag.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string value = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref value))
                {
                    foreach (var order in this._viewModels.Orders)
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
                // Owned by this window so it opens modally above it. Its rules are applied only
                // when it returns true.
                FindAndReplace findreplace = new FindAndReplace();
                findreplace.Owner = this;
                var result = findreplace.ShowDialog();
                if (result == true)
                {
                    foreach (var order in this._viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            // Each product's name passes through the dialog's Executed, which
                            // returns the new text.
                            product.EnName = findreplace.Executed(product.EnName);
                        }
                    }
                }
                findreplace = null;
            }
        }

        /// <summary>
        /// 申报件数.
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var tag = ((MenuItem)e.OriginalSource).Tag as string;
            int value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(tag)), ref value))
            {
                foreach (var order in this._viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        // Uses the integer Calc, then clamps the result so no count drops below 1.
                        // For example, 2 with "Subtract" and 5 gives -3, which is stored as 1.
                        var result = Calc(product.Count, value, tag);
                        if (result < 1)
                            product.Count = 1;
                        else
                            product.Count = result;
                    }
                }
            }
        }
    }
}
