/*
 * Lets the user review a batch of LogisticsOrder2 records as SFCOrder items held in a shared
 * ViewModels, edit them in bulk, and submit them. Before either submit path runs, three checks
 * must pass in order: the login values, the sender address, and a confirmation. ViewModels.Submit
 * then runs through ThreadProxy, and DefaultCallback offers to drop the orders that were
 * submitted. Bulk menu handlers apply one entered value to every order or product. For counts and
 * prices, the operation named in the menu item's Tag is carried out by Calc. The window closes
 * with a true result once no orders are left.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.SFC;
using JSON.GTA.Logistics.SFC.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JSON.GTA.Utilities;
using System.ServiceModel;

namespace JSON.GTA.Logistics.SFC
{
    /// <summary>
    /// CreateOrder.xaml 的交互逻辑
    /// </summary>
    /// 
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Both DataContext and the handlers use this one instance, so the Orders and Address the
        /// bindings show are the same ones the handlers change.
        /// </summary>
        private ViewModels _viewModels;

        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();
            DataContext = _viewModels = new ViewModels(this,datas, type);
        }


        /// <summary>
        /// Returns true only when the window closes with DialogResult true. Off the UI thread it
        /// calls itself again through Dispatcher.Invoke, which blocks the caller until the window
        /// is closed.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                return new CreateOrder(datas,type).ShowDialog() == true;
            }
            else
            {
                // Dispatcher.Invoke returns object, so the bool result of the re-entrant call is
                // unboxed here.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
            }
        }

        //单个的创建
        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            // The && chain short-circuits: the login check comes first, then the address check
            // (which may open the sender dialog), then the confirmation. If any step fails,
            // nothing is submitted.
            if (Helper.ValidationLogin() && GetAddress() && MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // Each row's button carries its SFCOrder in Tag.
                var order = (SFCOrder)((Button)sender).Tag;
                ThreadProxy.Execute(_viewModels.Submit, order,
                     DefaultCallback);

            }
        }

        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
   
            // Result is the value Submit returned, unboxed as bool. Only true leads to the offer
            // to remove submitted orders.
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                var order = (SFCOrder)((Button)sender).Tag;
                order.Reset();
            }
        }

        /// <summary>
        /// Runs only after the user confirms. It removes every order marked IsSubmitted and sets
        /// DialogResult true when Orders ends up empty.
        /// </summary>
        void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray takes a snapshot first, so Orders is not changed while it is being
                // enumerated.
                foreach (var item in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                {
                    _viewModels.Orders.Remove(item);
                }
                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                var order = (SFCOrder)((Button)sender).Tag;

                
                _viewModels.Orders.Remove(order);

                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }


        /// <summary>
        /// Refreshes Address through the view model and returns true when its Error is blank.
        /// Otherwise it asks whether to configure the sender. A yes opens SenderSetter and checks
        /// again through ConfigAddress, so this repeats until the address is valid or the user
        /// answers no, which returns false.
        /// </summary>
        private bool GetAddress()
        {
            _viewModels.GetAddress();
            var error = _viewModels.Address.Error;
            if (string.IsNullOrWhiteSpace(error))
            {
                return true;
            }
            else
            {
                return MessageBoxHelper.ConfirmYesNo(string.Format(Properties.Resources.WarehouseOrderSenderInvalidIsConfig, error), this) && ConfigAddress();

            }
        }

        /// <summary>
        /// Opens the sender dialog and then validates again. SenderAddress_Click ignores this
        /// result.
        /// </summary>
        private bool ConfigAddress()
        {
            SenderSetter.ShowDialog(this);
            return GetAddress();
        }

        private void RemoteConfirms_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = (MenuItem)sender;
            // The menu Tag must hold an integer string. That key is matched against
            // SFCOrder.RemoteConfirms, and when nothing matches, FirstOrDefault gives the default
            // value.
            var key = int.Parse(menuItem.Tag.ToString());
            foreach (var item in _viewModels.Orders)
            {
                // Every order gets the same RemoteConfirms entry.
                item.IsRemoteConfirm = SFCOrder.RemoteConfirms.FirstOrDefault(s => s.Key == key);
            }
        }

        private void DeclareCnNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // A Tag of "Replace" overwrites every product's DetaiDescriptionCN with one typed
            // value. Any other Tag opens FindAndReplace and passes each current description
            // through Executed.
            var tag = ((MenuItem)e.OriginalSource).Tag.ToString();
            if (tag == "Replace")
            {
                var value = string.Empty;
                // The input starts empty, and products change only when the dialog is confirmed.
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref value))
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.ContainProduct)
                        {
                            product.DetaiDescriptionCN = value;
                        }
                    }
                }
            }
            else
            {
                var instance = new FindAndReplace();
                instance.Owner = this;
                if (instance.ShowDialog() == true)
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.ContainProduct)
                        {
                            product.DetaiDescriptionCN = instance.Executed(product.DetaiDescriptionCN);
                        }
                    }
                }
            }
        }

        private void DeclareEnNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Works like DeclareCnNameSetAs_Click but on the English DetaiDescription.
            var tag = ((MenuItem)e.OriginalSource).Tag.ToString();
            if (tag == "Replace")
            {
                var value = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref value))
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.ContainProduct)
                        {
                            product.DetaiDescription = value;
                        }
                    }
                }
            }
            else
            {
                var instance = new FindAndReplace();
                instance.Owner = this;
                if (instance.ShowDialog() == true)
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.ContainProduct)
                        {
                            product.DetaiDescription = instance.Executed(product.DetaiDescription);
                        }
                    }
                }
            }
        }

        private void TouBaoSetAs_Click(object sender, RoutedEventArgs e)
        {
            var value = 0.0d;
            if (InputDialog.ShowInputDialog(Properties.Resources.TouBaoSetAsTitle, ref value))
            {
                foreach (var item in _viewModels.Orders)
                {
                    // The double input is narrowed to float and set as Evaluate on every order.
                    item.Evaluate = (float)value;
                }
            }
        }

        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            // A Tag that is not a string becomes null. Converter then gives a null title, and Calc
            // leaves each quantity unchanged.
            var type = ((MenuItem)e.OriginalSource).Tag as string;
            int value = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref value))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var product in item.ContainProduct)
                    {
                        var calc = Calc(product.DetailQuantity, value, type);
                        // Results below 1 are raised to 1. For example, 3 Subtract 5 gives -2,
                        // stored as 1, and integer 3 Divide 5 gives 0, also stored as 1.
                        if (calc < 1)
                        {
                            product.DetailQuantity = 1;
                        }
                        else
                        {
                            product.DetailQuantity = calc;
                        }
                    }
                }
            }
        }

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = ((MenuItem)e.OriginalSource).Tag as string;
            var value = 0.0d;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref value))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var product in item.ContainProduct)
                    {
                        // Uses the double overload, so results are rounded to 2 places; for
                        // example, 10 Divide 3 gives 3.33.
                        product.DetailWorth = Calc(product.DetailWorth, value, type);
                    }
                }
            }
        }


        /// <summary>
        /// Integer arithmetic on a quantity. Divide truncates (7 Divide 2 gives 3), and division by
        /// zero throws, is caught, and returns source unchanged. An unknown type also returns
        /// source.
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
                    {
                        try
                        {
                            return source / value;
                        }
                        catch
                        {
                            return source;
                        }
                    }
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Rounds Add, Subtract, Multiply and Divide results to disits places (2 by default).
        /// Replace returns value without rounding.
        /// </summary>
        private double Calc(double source, double value, string type, int disits=2)
        {

            switch (type)
            {
                case "Add":
                    return Math.Round(source + value,disits);
                case "Subtract":
                    return Math.Round(source - value, disits);
                case "Multiply":
                    return Math.Round(source * value, disits);
                case "Divide":
                    {
                        // Double division by zero does not throw; it would give infinity or NaN.
                        // Zero is therefore checked explicitly and source is returned.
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
                    }
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Maps an operation Tag to the localized word used in the input prompts, or null for any
        /// other Tag.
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
                    {
                        return null;
                    }
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            LoginWindow.ShowWindow();
        }

        private void SenderAddress_Click(object sender, RoutedEventArgs e)
        {
            ConfigAddress();
        }

        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            _viewModels.MappingWays();
        }

        private void MatchCountry_Click(object sender, RoutedEventArgs e)
        {
            // Starts country matching in the view model, passing true.
            _viewModels.MatchCountry(true);
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var item in _viewModels.Orders)
                {
                    item.Reset();
                }
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && GetAddress() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                // Passes an array copy of all current orders rather than the live Orders
                // collection, whether or not they were already submitted.
                ThreadProxy.Execute(_viewModels.Submit, _viewModels.Orders.ToArray(),
                      DefaultCallback);
            }
        }
        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            // Closes without setting DialogResult, so the static ShowDialog returns false.
            Close();
        }

        private void CnMaterialAs_Click(object sender, RoutedEventArgs e)
        {
            // The input starts as null, and every product's CnMaterial is set only when the dialog
            // is confirmed.
            string value = null;
            if (InputDialog.ShowInputDialog(Properties.Resources.CnMaterialAsTitle, ref value))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var product in item.ContainProduct)
                    {
                        product.CnMaterial = value;
                    }
                }
            }
        }

        private void EnMaterialAs_Click(object sender, RoutedEventArgs e)
        {
            // Same as CnMaterialAs_Click, applied to EnMaterial.
            string value = null;
            if (InputDialog.ShowInputDialog(Properties.Resources.EnMaterialAsTitle, ref value))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var product in item.ContainProduct)
                    {
                        product.EnMaterial = value;
                    }
                }
            }
        }

    }
}
