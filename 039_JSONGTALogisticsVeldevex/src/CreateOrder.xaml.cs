/*
 * Shows a batch of logistics orders for review, lets the user edit them one at a time or in bulk,
 * and submits them. The constructor restores the upload checkbox from the file that Helper keeps.
 * It then builds the ViewModels instance, whose Orders collection every handler works on.
 * Submitting first checks the login and the sender address, then runs the view model's Submit
 * through ThreadProxy.Execute with DefaultCallback as the continuation. Bulk menu handlers read an
 * operation name from the clicked menu item's Tag and apply it to weights, declared amounts, piece
 * counts, English names or HS codes across every order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics.Veldevex.Properties;

namespace JSON.GTA.Logistics.Veldevex
{
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// The same instance is also the DataContext, so bindings and these handlers share one
        /// Orders collection.
        /// </summary>
        private ViewModels _viewModels;
        public CreateOrder(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();
            // The checkbox is restored only when the flag file exists; bool.Parse throws unless
            // the text reads as True or False.
            if (System.IO.File.Exists(Helper.path))
            {
                IsUpload.IsChecked = bool.Parse(Helper.GetReadLine());
            }
            this.DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// Returns true only when the window closed with DialogResult true, which happens once
        /// every order has been removed. Called off the UI thread, it calls itself again through
        /// the dispatcher so the window is built on the UI thread.
        /// </summary>
        internal static bool ShowDialog(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (Application.Current.IsUIThread())
            {
                return new CreateOrder(datas, type).ShowDialog() == true;
            }
            return (bool)Application.Current.Dispatcher.Invoke(new Func<System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            // The conditions short-circuit in order: login is checked first, then the sender
            // address, which may open editing dialogs, and only then is the user asked to confirm.
            if (Helper.ValidationLogin() && GetAddress() &&
                MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // Each row's submit button carries its own order in Tag.
                var order = (VeldevexOrder)((Button)sender).Tag;
                ThreadProxy.Execute<VeldevexOrder, bool>(_viewModels.Submit, order, DefaultCallback);
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && GetAddress() &&
                MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                // ToArray copies the current orders, so the submit works on a fixed set even if
                // Orders changes while it runs.
                ThreadProxy.Execute<VeldevexOrder[], bool>(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback);
            }
        }

        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            // Result is the boxed bool returned by Submit; only a true result offers to remove
            // submitted orders.
            if ((bool)obj.Result)
                RemoveSubmit();
        }

        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // The query is materialized before removing, because removing from the live
                // collection while enumerating it would throw.
                foreach (var order in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                {
                    _viewModels.Orders.Remove(order);
                }

                // Emptying the list closes the dialog with success, so ShowDialog returns true to
                // its caller.
                if (_viewModels.Orders.Count == 0)
                    this.DialogResult = true;
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                var order = (VeldevexOrder)((Button)sender).Tag;
                order.reset();
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                var order = (VeldevexOrder)((Button)sender).Tag;
                _viewModels.Orders.Remove(order);
                if (_viewModels.Orders.Count == 0)
                    this.DialogResult = true;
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

        /// <summary>
        /// Refreshes the sender address and checks its Error text. When there is an error and the
        /// user agrees to edit, ConfigAddress opens SenderSetter and calls back here. The pair
        /// repeats until the address is valid (true) or the user declines (false).
        /// </summary>
        private bool GetAddress()
        {
            _viewModels.GetAddress();
            string error = _viewModels.SenderAddress.Error;
            if (string.IsNullOrWhiteSpace(error))
                return true;
            return MessageBoxHelper.ConfirmYesNo(string.Format("寄件人信息有误，是否现在编辑！", error), this) && ConfigAddress();
        }

        private bool ConfigAddress()
        {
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
                foreach (var order in _viewModels.Orders)
                {
                    order.reset();
                }
            }
        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void WeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Tag holds the operation name: Add, Subtract, Multiply, Divide or Replace.
            var act = (e.OriginalSource as MenuItem).Tag as string;
            var value = 0.0;
            // value starts at 0 and holds the user's input only when the dialog returns true.
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareWeightTitleFormat, Converter(act)), ref value))
            {
                foreach (var item in _viewModels.Orders)
                {
                    item.Weight = Calc(item.Weight, value, act);
                }
            }
        }

        /// <summary>
        /// Maps an operation name to the localized title placed in the input prompt; an unknown
        /// name gives null.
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
        /// Applies the operation and rounds to disits decimal places, 2 by default. For example,
        /// 1.234 Multiply 2 gives 2.468, which rounds to 2.47. An unknown operation returns source
        /// unchanged.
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
                    try
                    {
                        // Dividing a double by zero gives Infinity instead of throwing, so zero is
                        // checked explicitly and leaves the value unchanged.
                        if (value == 0)
                            return source;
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
        /// Integer variant with no rounding; division truncates, so 7 Divide 2 gives 3. Dividing by
        /// zero throws DivideByZeroException, which the catch turns into an unchanged source.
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

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            var act = (e.OriginalSource as MenuItem).Tag as string;
            var value = 0.0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(act)), ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        // Changes the Amount of every product in every order; the double overload
                        // rounds each result to 2 places.
                        product.Amount = Calc(product.Amount, value, act);
                    }
                }
            }
        }

        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The Replace tag sets one English name on every product; any other tag opens the
            // find-and-replace dialog instead.
            if ((e.OriginalSource as MenuItem).Tag.ToString() == "Replace")
            {
                var text = string.Empty;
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
                var fr = new FindAndReplace { Owner = this };
                if (fr.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            // Each name is passed through the dialog's Executed and replaced by
                            // its result.
                            product.EnName = fr.Executed(product.EnName);
                        }
                    }
                }
            }
        }

        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var act = (e.OriginalSource as MenuItem).Tag as string;
            var value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(act)), ref value))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        // The result is clamped to at least 1 so OrderProduct's Count rule is
                        // never broken. For example, 2 Subtract 5 gives -3, which is stored as 1.
                        var count = Calc(product.Count, value, act);
                        if (count < 1)
                        {
                            product.Count = 1;
                        }
                        else
                        {
                            product.Count = count;
                        }
                    }
                }
            }
        }

        private void HsCode_Click(object sender, RoutedEventArgs e)
        {
            var text = string.Empty;
            // The entered text, even if empty, becomes the HS code of every product in every
            // order.
            if (InputDialog.ShowInputDialog("统一设置海关编码", ref text))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        product.HsCode = text;
                    }
                }
            }
        }

        private void IsUpload_Click(object sender, RoutedEventArgs e)
        {
            // Helper.Writes saves the checkbox state to the flag file and also updates
            // Helper.IsUpload.
            Helper.Writes(IsUpload.IsChecked.ToString());
        }
    }
}
