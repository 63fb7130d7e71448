/*
 * Shows orders for TELBEDEX submission through a ViewModel and lets the user edit them in bulk.
 * Each menu handler applies one edit to every order in Items: declared quantity or price, HS code,
 * phone, mobile, door number, shipping method or payment. Submit and SubmitAll hand the work to
 * ThreadProxy with DefaultCallback, which clears the wait flag and, on success, offers to remove
 * the submitted orders. When that leaves the list empty, the window closes with true. The static
 * ShowDialog marshals itself to the UI thread.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.TELBEDEX
{
    /// <summary>
    /// LogisticsOrders.xaml 的交互逻辑
    /// </summary>
    public partial class LogisticsOrders : BaseWindow
    {
        /// <summary>
        /// This is both the DataContext and the source of Items, which every handler edits in
        /// place.
        /// </summary>
        private ViewModel _viewModel;

        // Methods
        private LogisticsOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this.InitializeComponent();
            base.DataContext = this._viewModel = new ViewModel(this, datas, type);
        }

        /// <summary>
        /// Applies the operation named by type, which is the menu item's Tag, and rounds to disits
        /// decimals with Math.Round's default to-even midpoint rule; for example, Divide 10 by 4
        /// gives 2.5.
        /// </summary>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            double num;
            switch (type)
            {
                case "Add":
                    return Math.Round((double) (source + value), disits);

                case "Subtract":
                    return Math.Round((double) (source - value), disits);

                case "Multiply":
                    return Math.Round((double) (source * value), disits);

                case "Divide":
                    try
                    {
                        // A zero divisor returns source unchanged instead of producing infinity.
                        num = value == 0 ? source : Math.Round((double) (source / value), disits);
                    }
                    catch
                    {
                        num = source;
                    }
                    return num;

                case "Replace":
                    // Replace returns the entered value as is, without rounding.
                    return value;
            }
            // An unrecognized operation name leaves the value unchanged.
            return source;
        }

        /// <summary>
        /// This is the integer counterpart of the double version, used for quantities. Division
        /// truncates, so 7 Divide 2 gives 3, and the catch turns a zero divisor into source
        /// unchanged.
        /// </summary>
        private int Calc(int source, int value, string type)
        {
            int num;
            switch (type)
            {
                case "Add":
                    return (source + value);

                case "Subtract":
                    return (source - value);

                case "Multiply":
                    return (source * value);

                case "Divide":
                    try
                    {
                        num = source / value;
                    }
                    catch
                    {
                        num = source;
                    }
                    return num;

                case "Replace":
                    return value;
            }
            return source;
        }

        /// <summary>
        /// Turns an operation name into the Chinese verb shown in the input prompt. An unknown name
        /// returns null, which string.Format renders as empty text.
        /// </summary>
        private string Converter(string type)
        {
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
            }
            return null;
        }

        /// <summary>
        /// The unsigned quantity is computed as a signed int so that Subtract can go below zero.
        /// Any result under 1 is then stored as 1; for example, quantity 2 Subtract 5 gives -3,
        /// which is stored as 1.
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            string tag = ((MenuItem) e.OriginalSource).Tag as string;
            int value = 0;
            if (InputDialog.ShowInputDialog(string.Format("将申报数量统一设置为{0}", this.Converter(tag)), ref value))
            {
                foreach (OrderInfo order in this._viewModel.Items)
                {
                    foreach (OrderProduct detail in order.DeclareInvoices)
                    {
                        int quantity = this.Calc((int) detail.Quantity, value, tag);
                        if (quantity < 1)
                        {
                            detail.Quantity = 1;
                        }
                        else
                        {
                            detail.Quantity = (uint) quantity;
                        }
                    }
                }
            }
        }

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            string tag = ((MenuItem) e.OriginalSource).Tag as string;
            double d = 0.0;
            // Each declared price is recomputed with two-decimal rounding; if the prompt is
            // cancelled, nothing changes.
            if (InputDialog.ShowInputDialog(string.Format("将申报价格{0}", this.Converter(tag)), ref d))
            {
                foreach (OrderInfo order in this._viewModel.Items)
                {
                    foreach (OrderProduct product in order.DeclareInvoices)
                    {
                        product.Price = this.Calc(product.Price, d, tag, 2);
                    }
                }
            }
        }

        private void Door_Click(object sender, RoutedEventArgs e)
        {
            string input = string.Empty;
            // Every order receives the same door number, including an empty one if the user
            // confirms an empty box.
            if (InputDialog.ShowInputDialog("将门牌号统一填写为：", ref input))
            {
                foreach (OrderInfo order in this._viewModel.Items)
                {
                    order.Building1 = input;
                }
            }
        }

        private void HsCode_Click(object sender, RoutedEventArgs e)
        {
            string input = string.Empty;
            // The HS code is written into ItemId on each declared product of each order.
            if (InputDialog.ShowInputDialog("统一设置海关编码", ref input))
            {
                foreach (OrderInfo order in this._viewModel.Items)
                {
                    foreach (OrderProduct product in order.DeclareInvoices)
                    {
                        product.ItemId = input;
                    }
                }
            }
        }

        private void Mobile_Click(object sender, RoutedEventArgs e)
        {
            string input = string.Empty;
            // Tag "1" puts the input in front of the existing mobile number and tag "2" replaces
            // it. Any other tag leaves the orders untouched.
            string tag = ((MenuItem) e.OriginalSource).Tag.ToString();
            if (InputDialog.ShowInputDialog("统一设置手机为：", ref input))
            {
                foreach (OrderInfo order in this._viewModel.Items)
                {
                    if (tag != null)
                    {
                        if (!(tag == "1"))
                        {
                            if (tag == "2")
                            {
                                order.Mobile = input;
                            }
                        }
                        else
                        {
                            order.Mobile = string.Concat(input, order.Mobile);
                            continue;
                        }
                        continue;
                    }
                }
            }
        }

        private void Phone_Click(object sender, RoutedEventArgs e)
        {
            string input = string.Empty;
            // The tags work the same way as in Mobile_Click, applied to Phone.
            string tag = ((MenuItem) e.OriginalSource).Tag.ToString();
            if (InputDialog.ShowInputDialog("统一设置电话为：", ref input))
            {
                foreach (OrderInfo order in this._viewModel.Items)
                {
                    if (tag != null)
                    {
                        if (!(tag == "1"))
                        {
                            if (tag == "2")
                            {
                                order.Phone = input;
                            }
                        }
                        else
                        {
                            order.Phone = string.Concat(input, order.Phone);
                            continue;
                        }
                        continue;
                    }
                }
            }
        }

        private void Otypes_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem) sender;
            // The tag is read from sender rather than OriginalSource, unlike the other menu
            // handlers.
            string str = item.Tag.ToString();
            foreach (OrderInfo order in this._viewModel.Items)
            {
                if ((order.OrderCitys != null) && (order.OrderCitys.Count != 0))
                {
                    // Method becomes the first MethodDic entry whose Value equals the tag, or the
                    // default when none matches.
                    order.Method = Enumerable.FirstOrDefault<Map>(this._viewModel.MethodDic, s => s.Value == str);
                }
                else
                {
                    // GetCitysite is called once for each order that has no city sites, before the
                    // method is chosen.
                    this._viewModel.GetCitysite();
                    order.Method = Enumerable.FirstOrDefault<Map>(this._viewModel.MethodDic, s => s.Value == str);
                }
            }
        }

        private void Pay_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem) e.OriginalSource;
            int num = -1;
            // A tag that is not an integer leaves Pay unchanged on every order.
            if (int.TryParse(item.Tag.ToString(), out num))
            {
                foreach (OrderInfo order in this._viewModel.Items)
                {
                    order.Pay = num;
                }
            }
        }

        private void Canecl_Click(object sender, RoutedEventArgs e)
        {
            base.DialogResult = false;
        }

        private void ChangeTaken_Click(object sender, RoutedEventArgs e)
        {
            // The result is ignored because the dialog stores the new key itself.
            InputTakenDialog.Login(this);
        }

        private void RemoveSumbited_Click(object sender, RoutedEventArgs e)
        {
            // The matches are copied to an array first, so removing items does not change the
            // sequence that is being enumerated.
            foreach (OrderInfo order in Enumerable.ToArray<OrderInfo>(Enumerable.Where<OrderInfo>(this._viewModel.Items, item => item.IsSubmitted)))
            {
                this._viewModel.Items.Remove(order);
            }
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            // This takes effect only after the user confirms, and then each order's own Reset
            // restores its state.
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (OrderInfo order in this._viewModel.Items)
                {
                    order.Reset();
                }
            }
        }

        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // The wait overlay is turned on before the background call, and DefaultCallback
                // turns it off again.
                this._viewModel.IsWaitting = true;
                this._viewModel.WaitMessage = "正在提交订单……";
                // The order to submit comes from the clicked button's CommandParameter.
                OrderInfo parameter = (OrderInfo)((Button)sender).CommandParameter;
                ThreadProxy.Execute(new Func<OrderInfo, bool>(this._viewModel.SubmitSingle), parameter, new Action<ThreadProxyCallbackResult>(this.DefaultCallback), null);
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            // Verification runs first and short-circuits, so the confirmation is not shown when it
            // fails. A snapshot array of Items is handed to Submit.
            if (Helper.Verification() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                ThreadProxy.Execute(new Func<OrderInfo[], bool>(this._viewModel.Submit), Enumerable.ToArray<OrderInfo>(this._viewModel.Items), new Action<ThreadProxyCallbackResult>(this.DefaultCallback), null);
            }
        }

        public void DefaultCallback(ThreadProxyCallbackResult result)
        {
            this._viewModel.IsWaitting = false;
            // The callback's Result is cast to bool, so the submit delegates are expected to
            // return a bool.
            if ((bool) result.Result)
            {
                this.RemoveSubmit();
            }
        }

        private void RemoveSubmit()
        {
            // Submitted orders are removed only after the user confirms.
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                foreach (OrderInfo order in Enumerable.ToArray<OrderInfo>(Enumerable.Where<OrderInfo>(this._viewModel.Items, o => o.IsSubmitted)))
                {
                    this._viewModel.Items.Remove(order);
                }
                // When nothing is left, the window closes with true. In this class, DialogResult
                // becomes true only here.
                if (this._viewModel.Items.Count == 0)
                {
                    base.DialogResult = true;
                }
            }
        }

        /// <summary>
        /// Returns true only when the window closed with DialogResult true, which means every order
        /// was submitted and removed. Off the UI thread, it re-invokes itself through the
        /// dispatcher and blocks until the window closes.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                bool? nullable = new LogisticsOrders(datas, type).ShowDialog();
                return (nullable.HasValue && nullable.GetValueOrDefault());
            }
            return (bool) Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(LogisticsOrders.ShowDialog), new object[] { datas, type });
        }
    }
}
