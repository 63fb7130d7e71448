/*
 * Batch editing window for outgoing logistics orders. The constructor wraps the incoming orders in
 * a ViewModel that becomes the DataContext, and most menu handlers apply one setting or arithmetic
 * change to every entry in _viewModel.Items. Arithmetic handlers read an operation name (Add,
 * Subtract, Multiply, Divide or Replace) from the menu item's Tag, ask for a number, and pass both
 * to the matching Calc overload. Submission goes through ThreadProxy.Execute with DefaultCallback
 * as the completion step, which offers to drop submitted items and closes the window with true
 * once none remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using JSON.GTA.ControlLibrary;
using System.Collections.ObjectModel;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.FourPXOverseas
{
    public partial class LogisticsOrders : BaseWindow
    {
        private ViewModel _viewModel;

        private LogisticsOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this.InitializeComponent();
            // The view model receives this window as well as the orders and shop type.
            this.DataContext = _viewModel = new ViewModel(this, datas, type);
        }

        //更新订单号
        private void UpdateOrderNO_Click(object sender, RoutedEventArgs e)
        {
            foreach (var item in _viewModel.Items)
            {
                // Keeps only the last 20 characters, so a 25-character number loses its first 5
                // characters and shorter numbers are left unchanged.
                if (item.OrderNo.Length > 20)
                {
                    item.OrderNo = item.OrderNo.Substring(item.OrderNo.Length - 20);
                }
            }
        }

        //接口
        private void LogisticsSetAs_Click(object sender, RoutedEventArgs e)
        {
            var item = sender as System.Windows.Controls.MenuItem;
            var str = item.Tag as string;
            foreach (var i in _viewModel.Items)
            {
                // The Tag holds a carrier code; if no channel matches, FirstOrDefault yields null
                // and every item's channel is cleared.
                i.Channel = _viewModel.LogisticsChannels.FirstOrDefault(t => t.CarrierCode == str);
            }
        }

        //保险
        private void InsurSetAs_Click(object sender, RoutedEventArgs e)
        {
            var item = sender as System.Windows.Controls.MenuItem;
            var str = item.Tag as string;
            foreach (var i in _viewModel.Items)
            {
                // Copies the menu item's Tag string onto every item; no check is made against a
                // list of allowed values.
                i.InsurType = str;
            }
        }

        //偏远区域
        private void RemoteAreasSetAs_Click(object sender, RoutedEventArgs e)
        {
            var item = sender as System.Windows.Controls.MenuItem;
            var str = item.Tag as string;
            foreach (var i in _viewModel.Items)
            {
                // Same pattern as the insurance setter: the Tag string becomes each item's
                // remote-area value.
                i.RemoteArea = str;
            }
        }

        /// <summary>
        ///  设置保险金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InsurValueSetAs_Click(object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as System.Windows.Controls.MenuItem;
            string str = item.Tag as string;

            // NaN is the starting value handed to the input dialog by reference; the dialog's
            // entry replaces it when the result is true.
            double value = double.NaN;

            var result = InputDialog.ShowInputDialog("将保险金额设置为：", ref value);
            if (result)
            {
                foreach (var i in _viewModel.Items)
                {
                    // An item with no insurance value is treated as 0, so "Add 5" gives it 5 and
                    // "Multiply" leaves it at 0.
                    i.InsurValue = Calc(i.InsurValue.HasValue ? i.InsurValue.Value : 0, value, str);
                }
            }
        }

        /// <summary>
        /// 批量修改申报数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as System.Windows.Controls.MenuItem;
            string str = item.Tag as string;
            int value = 0;
            // Converter turns the Tag into a word shown in the prompt; an unknown Tag gives null,
            // which string.Format renders as nothing.
            var result = InputDialog.ShowInputDialog(string.Format("将申报数量统一设置为{0}", Converter(str)), ref value);
            if (result)
            {
                foreach (var i in _viewModel.Items)
                {
                    foreach (var a in i.DeclareInvoices)
                    {
                        var v = Calc((int)a.DeclarePieces, value, str);
                        // Keeps each declared quantity at least 1: 3 with "Subtract 5" gives -2,
                        // which is stored as 1 before the cast back to uint.
                        if (v < 1)
                        {
                            a.DeclarePieces = 1;
                        }
                        else
                        {
                            a.DeclarePieces = (uint)v;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 批量设置申报价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as System.Windows.Controls.MenuItem;
            string str = item.Tag as string;
            double value = 0;
            var result = InputDialog.ShowInputDialog(string.Format("将申报价格统一设置为：{0}", Converter(str)), ref value);
            if (result)
            {
                foreach (var i in _viewModel.Items)
                {
                    foreach (var a in i.DeclareInvoices)
                    {
                        // Goes through the double Calc, so results are rounded to two decimal
                        // places unless the operation is Replace.
                        a.DeclareValue = (Calc((double)a.DeclareValue, value, str));
                    }
                }
            }
        }

        private void Canecl_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// 更换授权信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeTaken_Click(object sender, RoutedEventArgs e)
        {
            // The dialog's result is ignored; the new credentials only take effect on the next
            // request that reads them.
            InputTakenDialog.Login(this);
        }

        /// <summary>
        /// 对申报价格更换计算方案
        /// </summary>
        /// <param name="source"></param>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            // Rounds every arithmetic result to disits places; for example 10 divided by 3 gives
            // 3.33. Replace returns the new value unrounded, and an unknown operation returns the
            // source unchanged.
            switch (type)
            {
                case "Add":
                    return Math.Round(source + value, disits);
                case "Subtract":
                    return Math.Round(source - value, disits);
                case "Multiply":
                    return Math.Round(source * value, disits);
                case "Divide":
                    double result;
                    // Double division by zero does not throw, so a zero divisor keeps the source.
                    try { result = value == 0 ? source : Math.Round(source / value, disits); }
                    catch { result = source; }
                    return result;
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// 对申报个数更新计算方案
        /// </summary>
        /// <param name="source"></param>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private int Calc(int source, int value, string type)
        {
            // Integer counterpart of Calc without rounding. Division truncates, so 7 divided by 2
            // gives 3.
            switch (type)
            {
                case "Add":
                    return source + value;
                case "Subtract":
                    return source - value;
                case "Multiply":
                    return source * value;
                case "Divide":
                    int result;

                    // Dividing by zero throws for int; the catch keeps the original count instead.
                    try { result = source / value; }
                    catch { result = source; }
                    return result;
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// 获取中文计算倍数
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string Converter(string type)
        {
            // Maps each operation name to the word shown in the prompts; these names must stay the
            // same as the case labels in both Calc overloads.
            switch (type)
            {
                case "Add":
                    return "加";
                case "Subtract":
                    return "减";
                case "Multiply":
                    return "乘";
                case "Divide":
                    return "除";
                case "Replace":
                    return "替换";
                default:
                    return null;
            }
        }

        private void RemoveSumbited_Click(object sender, RoutedEventArgs e)
        {
            // The matches are copied with ToArray first so the collection is not modified while it
            // is being enumerated.
            foreach (var i in _viewModel.Items.Where(item => item.IsSubmitted).ToArray())
            {
                _viewModel.Items.Remove(i);
            }
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var i in _viewModel.Items)
                {
                    i.Reset();
                }
            }
        }

        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // The busy indicator stays on until DefaultCallback clears it when the submission
                // finishes.
                this._viewModel.IsWaitting = true;
                this._viewModel.WaitMessage = "正在提交订单……";
                // The order to submit comes from the clicked button's CommandParameter, which must
                // hold an OrderInfo or the cast throws.
                var item = (OrderInfo)((System.Windows.Controls.Button)sender).CommandParameter;
                JSON.GTA.Utilities.ThreadProxy.Execute(_viewModel.SubmitSingle, item, this.DefaultCallback);
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            // Credentials are checked, and the user may be prompted, before the confirmation; a
            // failed check returns without submitting anything.
            if (!Helper.Verification())
                return;

            if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                // Submits a snapshot of the items, so rows removed or added while the job runs do
                // not change what is sent.
                JSON.GTA.Utilities.ThreadProxy.Execute(_viewModel.Submit, _viewModel.Items.ToArray(), this.DefaultCallback);
            }
        }
        public void DefaultCallback(JSON.GTA.Utilities.ThreadProxyCallbackResult result)
        {
            this._viewModel.IsWaitting = false;
            // result.Result is cast to bool, so each submit method given to ThreadProxy must
            // return a boolean.
            if ((bool)result.Result)
            {
                this.RemoveSubmit();
            }
        }

        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                foreach (var i in _viewModel.Items.Where(o => o.IsSubmitted).ToArray())
                {
                    _viewModel.Items.Remove(i);
                }
                // The window closes with true only when nothing is left; that is the value
                // CreateOrders reports back.
                if (_viewModel.Items.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }

        /// <summary>
        /// 展开提交界面
        /// </summary>
        /// <param name="datas"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (Application.Current.IsUIThread())
            {
                return new LogisticsOrders(datas,type).ShowDialog() == true;
            }
            // Off the UI thread, calls ShowDialog again through the dispatcher and waits, so the
            // window is always created on the UI thread.
            return ((bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas,type));
        }


    }
}
