/*
 * Shows a batch of logistics orders as editable orders and submits them to the provider picked in
 * Helper.Company. The constructor wraps the incoming data in one ViewModels instance whose Orders
 * collection every handler reads and changes. A submit must first pass the login check, then a
 * valid sender address, then the user's confirmation. After that, _viewModels.Submit runs through
 * ThreadProxy and DefaultCallback handles its result. Once every order has been submitted or
 * removed, the dialog closes with a true result. The bulk menu handlers read an operation name
 * from the clicked item's Tag and apply it through Calc to weight, unit price or count.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.API.Contract;
using JSON.GTA.BLL;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.DalviTia;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.DalviTia
{
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Created once in the constructor and also used as the DataContext, so bindings and
        /// handlers work on the same Orders collection.
        /// </summary>
        private ViewModels _viewModels;

        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();
            DataContext = _viewModels = new ViewModels(this, datas, type);
            // Helper.Company must already be set, since the title and the login and address
            // helpers depend on it.
            Title = string.Format("提交给{0}", Helper.Company.GetDisplayName());
        }

        /// <summary>
        /// When called off the UI thread, this marshals itself through a synchronous
        /// Dispatcher.Invoke, and the re-entered call takes the UI-thread branch.
        /// </summary>
        internal static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (Application.Current.IsUIThread())
            {
                var flag = new CreateOrder(datas, type).ShowDialog();
                // ShowDialog yields null when the window closes without DialogResult being set
                // (for example via Eixt_Click), and that counts as false.
                return flag != null && flag.Value;
            }
            return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            // The && chain stops at the first false. The login check may open LoginWindow and the
            // address check may open the sender editor, both before any confirmation is asked.
            if (Helper.ValidationLogin() && GetAddress() && MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // The button's Tag carries the order of its own row.
                var order = (DalviTiaOrder)((Button)sender).Tag;
                // Submit runs off the UI thread, and its outcome arrives in DefaultCallback.
                ThreadProxy.Execute(_viewModels.Submit, order, DefaultCallback, null);
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && GetAddress() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                // Passes an array snapshot of the orders rather than the live observable
                // collection.
                var param = _viewModels.Orders.ToArray();
                ThreadProxy.Execute(_viewModels.Submit, param, DefaultCallback, null);
            }
        }

        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            // Result is cast straight to bool, so Submit has to return a boolean.
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }

        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray collects the submitted orders first, because removing items from a
                // collection while enumerating a query over it throws InvalidOperationException.
                foreach (var item in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                {
                    _viewModels.Orders.Remove(item);
                }
                if (_viewModels.Orders.Count == 0)
                {
                    // Setting DialogResult closes the window and makes ShowDialog return true.
                    DialogResult = true;
                }
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                var order = (DalviTiaOrder)((Button)sender).Tag;
                order.reset();
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                var order = (DalviTiaOrder)((Button)sender).Tag;
                _viewModels.Orders.Remove(order);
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

        private bool GetAddress()
        {
            // Reloads the sender address into the view model, then treats a blank Error as valid.
            _viewModels.GetAddress();
            var error = _viewModels.SenderAddress.Error;
            if (string.IsNullOrWhiteSpace(error))
            {
                return true;
            }
            // Answering yes opens the editor, and ConfigAddress validates again. The two methods
            // recurse until the address is valid or the user answers no.
            return MessageBoxHelper.ConfirmYesNo(string.Format("寄件人信息有误：{0}{1}是否现在编辑！", error, Environment.NewLine), this) && ConfigAddress();
        }

        private bool ConfigAddress()
        {
            // Whatever the editor's result, validity is decided by rereading the address.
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

        private void WeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The Tag names the operation: Add, Subtract, Multiply, Divide or Replace. Calc leaves
            // the value unchanged for any other tag.
            string item = ((MenuItem)e.OriginalSource).Tag as string;
            double value = 0;
            var heading = string.Format("统一设置报关重量：{0}", Converter(item));
            // value starts at 0 and is filled in through ref only when the dialog is accepted.
            if (InputDialog.ShowInputDialog(heading, ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    // Example: weight 1.234 with Multiply 2 gives 2.468, which rounds to 2.47.
                    order.Weight = Calc(order.Weight, value, item);
                }
            }
        }

        /// <summary>
        /// Tag 和显示名称中文对应。
        /// </summary>
        /// <param name="type">Tag</param>
        /// <returns></returns>
        private string Converter(string type)
        {
            // An unknown tag returns null, which string.Format renders as an empty string in the
            // heading.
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
                    break;
            };
            return null;
        }

        /// <summary>
        /// Add, Subtract and Multiply are rounded to disits decimals. Replace returns value
        /// unrounded, and an unknown type returns source. Example: 10 Divide 3 gives 3.33.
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
                    double re;
                    // Dividing by zero would produce infinity or NaN, so the weight or price is
                    // kept as it was.
                    if (value == 0)
                    {
                        re = source; // value 为 0 时不计算。
                    }
                    else
                    {
                        re = Math.Round(source / value, disits);
                    }
                    return re;
                case "Replace":
                    return value;
                default:
                    break;
            };
            return source;
        }

        /// <summary>
        /// Integer version used for counts. Division truncates, so 7 Divide 2 gives 3.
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
                    int re;
                    try
                    {
                        re = source / value;
                    }
                    catch
                    {
                        // DivideByZeroException from a zero divisor is caught, and the count stays
                        // unchanged.
                        re = source; // value 为 0 时不计算。
                    }
                    return re;
                case "Replace":
                    return value;
                default:
                    break;
            };
            return source;
        }

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            string item = ((MenuItem)e.OriginalSource).Tag as string;
            double value = 0;
            var heading = string.Format("统一设置报关单价：{0}", Converter(item));
            if (InputDialog.ShowInputDialog(heading, ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        // Amount is a per-product unit price, so the operation applies to every
                        // product in every order.
                        product.Amount = Calc(product.Amount, value, item);
                    }
                }
            }
        }

        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Only the "Replace" tag overwrites all English names. Any other tag opens
            // FindAndReplace, and dialog.Executed rewrites each name.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                var value = string.Empty;
                if (InputDialog.ShowInputDialog("统一设置品名：", ref value))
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
            string item = ((MenuItem)e.OriginalSource).Tag as string;
            int value = 0;
            var heading = string.Format("统一设置数量：{0}", Converter(item));
            if (InputDialog.ShowInputDialog(heading, ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        var num = Calc(product.Count, value, item);
                        // Counts are clamped to at least 1, so 2 Subtract 5 gives -3 and is stored
                        // as 1. This matches OrderProduct's rule that a count below 1 is an error.
                        if (num < 1)
                        {
                            product.Count = 1;
                        }
                        else
                        {
                            product.Count = num;
                        }
                    }
                }
            }
        }
    }
}
