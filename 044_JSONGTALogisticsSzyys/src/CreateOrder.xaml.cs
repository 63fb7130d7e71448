/*
 * Shows a modal window where the user reviews a batch of logistics orders, edits them in bulk and
 * submits them. The constructor wraps the incoming orders and shop type in a ViewModels instance.
 * That instance is both the data context and the owner of the Orders collection that every handler
 * reads or changes. Submitting checks the stored credentials first, then the sender address, then
 * asks for confirmation, and runs the view model's Submit on a worker through ThreadProxy. The
 * worker's callback then offers to drop the submitted orders. The bulk menu handlers rewrite one
 * field on every order, or on every product of every order, and the window closes with a true
 * result once no orders remain.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Szyys.Properties;
using JSON.GTA.Utilities;

#endregion

namespace JSON.GTA.Logistics.Szyys
{
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Shared view model and also the DataContext, so the bindings and the handlers work on the
        /// same Orders collection.
        /// </summary>
        private ViewModels _viewModels;

        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();
            DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// Opens the window modally and returns true only when it closed with DialogResult true; a
        /// null or false result gives false. It can be called from any thread: off the UI thread it
        /// calls itself again through the dispatcher, so the window is created on the UI thread,
        /// and Invoke blocks until that call returns.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (Application.Current.IsUIThread())
            {
                bool? ret = new CreateOrder(datas, type).ShowDialog();
                return ret.HasValue && ret.Value;
            }

            return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
        }

        /// <summary>
        /// Submits the single order bound to the clicked button's Tag. The method returns early if
        /// credentials are missing and the user does not supply them, if the sender address is
        /// invalid and the user chooses not to fix it, or if the user declines the confirmation.
        /// </summary>
        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (!Helper.ValidationLogin())
            {
                return;
            }

            if (!GetAddress())
            {
                return;
            }


            if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                var vm = (SzyysOrder)(sender as Button).Tag;
                // Submit runs off the UI thread, and DefaultCallback receives its result
                // afterwards.
                ThreadProxy.Execute(_viewModels.Submit, vm, DefaultCallback);
            }
        }

        /// <summary>
        /// Expects the worker's Result to be a boolean success flag; only when it is true does it
        /// offer to remove the submitted orders.
        /// </summary>
        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }

        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray takes a snapshot first, because removing items from the observable
                // collection while enumerating it would throw.
                foreach (var order in _viewModels.Orders.Where((o) => o.IsSubmitted).ToArray())
                {
                    _viewModels.Orders.Remove(order);
                }

                // Setting DialogResult to true closes the window, and the static ShowDialog then
                // returns true.
                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }

        /// <summary>
        /// Resets only the order bound to the clicked button, after confirmation.
        /// </summary>
        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (!MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                return;
            }

            var vm = (SzyysOrder)(sender as Button).Tag;
            vm.reset();
        }

        /// <summary>
        /// Removes one order after confirmation; removing the last one closes the dialog as
        /// successful.
        /// </summary>
        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (!MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                return;
            }

            var vm = (SzyysOrder)(sender as Button).Tag;
            _viewModels.Orders.Remove(vm);
            if (_viewModels.Orders.Count == 0)
            {
                DialogResult = true;
            }
        }

        /// <summary>
        /// Opens the sender setter modally, then validates again. Because GetAddress can call back
        /// into this method, the user keeps being prompted until the address is valid or they
        /// decline.
        /// </summary>
        private bool ConfigAddress()
        {
            SenderSetter.ShowDialog(this);
            return GetAddress();
        }

        /// <summary>
        /// Reloads the sender address into the view model and treats a blank Error as valid.
        /// Otherwise it shows the error and asks whether to configure the address now: No returns
        /// false, and Yes opens the setter and checks again.
        /// </summary>
        private bool GetAddress()
        {
            _viewModels.GetAddress();
            string error = _viewModels.Address.Error;
            if (string.IsNullOrWhiteSpace(error))
            {
                return true;
            }

            return MessageBoxHelper.ConfirmYesNo(string.Format(Properties.Resources.WarehouseOrderSenderInvalidIsConfig, error), this) && ConfigAddress();
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            // Opens the login window; its result is not used here.
            LoginWindow.ShowWindow();
        }

        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            _viewModels.MappingWays();
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (!MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                return;
            }

            // Resets every order in place; unlike submitting or removing, this leaves the
            // collection's membership unchanged.
            foreach (var order in _viewModels.Orders)
            {
                order.reset();
            }
        }

        /// <summary>
        /// Uses the same guards as SubmitSingle_Click, but hands Submit a snapshot array of all
        /// current orders.
        /// </summary>
        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (!Helper.ValidationLogin())
            {
                return;
            }

            if (!GetAddress())
            {
                return;
            }

            if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                ThreadProxy.Execute(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback);
            }
        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void SenderAddress_Click(object sender, RoutedEventArgs e)
        {
            ConfigAddress();
        }


        /// <summary>
        /// The menu item's Tag holds the option value. The first option whose Value equals it is
        /// assigned to every order; when none matches, each order receives FirstOrDefault's default
        /// instead.
        /// </summary>
        private void PaymentTypeId_Click(object sender, RoutedEventArgs e)
        {
            var eSender = sender as MenuItem;
            var value = eSender.Tag as string;

            foreach (var order in _viewModels.Orders)
            {
                order.PaymentTypeId = _viewModels.PaymentTypeIds.FirstOrDefault((p) => p.Value == value);
            }
        }

        /// <summary>
        /// Works like PaymentTypeId_Click, but sets the pack type of every order.
        /// </summary>
        private void PackTypeId_Click(object sender, RoutedEventArgs e)
        {
            var eSender = sender as MenuItem;
            var value = eSender.Tag as string;

            foreach (var order in _viewModels.Orders)
            {
                order.PackTypeId = _viewModels.PackTypeIds.FirstOrDefault((p) => p.Value == value);
            }
        }


        /// <summary>
        /// The clicked menu item comes from OriginalSource. A Tag of "Replace" sets every product's
        /// English name to the typed text, even when that text is empty. Any other Tag opens
        /// FindAndReplace and rewrites each name through Executed, but only when that dialog
        /// returns true.
        /// </summary>
        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = e.OriginalSource as MenuItem;
            if (mi.Tag.ToString() == "Replace")
            {
                string text = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref text))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            product.EnName = text;
                        }
                    }
                }
            }
            else
            {
                var findAndReplace = new FindAndReplace();
                findAndReplace.Owner = this;
                bool? ret = findAndReplace.ShowDialog();
                var ok = ret.HasValue && ret.Value;
                if (ok)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            product.EnName = findAndReplace.Executed(product.EnName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the same as DeclareNameSetAs_Click for the Chinese name, with the same two modes.
        /// </summary>
        private void DeclareCnNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = e.OriginalSource as MenuItem;
            if (mi.Tag.ToString() == "Replace")
            {
                string text = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref text))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            product.CnName = text;
                        }
                    }
                }
            }
            else
            {
                var findAndReplace = new FindAndReplace();
                findAndReplace.Owner = this;
                bool? ret = findAndReplace.ShowDialog();
                var ok = ret.HasValue && ret.Value;
                if (ok)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            product.CnName = findAndReplace.Executed(product.CnName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The Tag names the operation (Add, Subtract, Multiply, Divide or Replace). Converter
        /// turns it into a title for the prompt, and the double Calc applies it to each product's
        /// declared value. For example, Multiply with 1.5 turns 10 into 15.
        /// </summary>
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = e.OriginalSource as MenuItem;
            var info = mi.Tag as string;

            double text = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(info)), ref text))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        product.DelcareValue = Calc(product.DelcareValue, text, info);
                    }
                }
            }
        }

        /// <summary>
        /// Integer version of the operation switch, used for piece counts. Division truncates, so 7
        /// Divide 2 gives 3. Dividing by zero throws, and the catch returns the unchanged source;
        /// an unknown operation name also returns the source.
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
        /// Double version of the switch: each arithmetic result is rounded to disits decimal places
        /// (2 by default), so 10 Divide 3 gives 3.33. A zero divisor returns the source before
        /// dividing, because double division by zero yields Infinity instead of throwing. Replace
        /// returns the input without rounding.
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
                    if (value == 0)
                    {
                        return source;
                    }

                    try
                    {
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
        /// Maps an operation name to its localized title for the input prompt; an unknown name
        /// gives null, which string.Format renders as empty text.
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
        /// Applies the integer operation to every product's Count and clamps the result to at least
        /// 1. For example, subtracting 5 from a count of 3 gives -2, and Replace with 0 gives 0;
        /// both store 1.
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = e.OriginalSource as MenuItem;
            var info = mi.Tag as string;
            int num = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(info)), ref num))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        int value = Calc(product.Count, num, info);
                        if (value < 1)
                        {
                            product.Count = 1;
                        }
                        else
                        {
                            product.Count = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like the price handler, but changes product weight, using the double Calc with
        /// two-decimal rounding.
        /// </summary>
        private void DeclareWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = e.OriginalSource as MenuItem;
            var info = mi.Tag as string;

            double text = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareWeightTitleFormat, Converter(info)), ref text))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        product.Weigth = Calc(product.Weigth, text, info);
                    }
                }
            }
        }
    }
}
