/*
 * Lets the user review, bulk-edit and submit a batch of DradeFenOrder items held in
 * ViewModels.Orders. Bulk menu handlers read the clicked MenuItem's Tag ("Replace", "Add",
 * "Subtract", "Multiply", "Divide") and apply that operation to every product of every order, with
 * Calc doing the arithmetic and Converter supplying the operation's wording for the prompt.
 * Submissions run through ThreadProxy and finish in DefaultCallback, which offers to drop
 * submitted orders. Once Orders is empty, the window closes with a true result. The upload
 * checkbox, the sender address and the chosen channel are kept in files named by Helper paths.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.DradeFen.Properties;
using JSON.GTA.Utilities;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.DradeFen
{
    /// <summary>
    /// CreateOrder.xaml 的互动逻辑
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        ViewModels _viewModels;
        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();
            DataContext = _viewModels = new ViewModels(this, datas, type);
            // Restores the upload checkbox from the file that IsUpload_Click writes. bool.Parse
            // expects the text "True" or "False".
            if (File.Exists(Helper.path))
            {
                this.IsUpload.IsChecked = bool.Parse(Helper.GetReadLine());
            }
        }

        internal static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                return new CreateOrder(datas, type).ShowDialog() == true;
            }
            else
            {
                // Re-enters itself on the UI thread when called from another thread, and unboxes
                // the dispatcher's object result to bool.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
            }
        }

        void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            // Login is checked before the confirmation, so the user is not asked to confirm when
            // not logged in. Each row button carries its order in Tag.
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                var data = (DradeFenOrder)((Button)sender).Tag;
                ThreadProxy.Execute(_viewModels.Submit, data, DefaultCallback);
            }
        }

        /// <summary>
        /// Runs when a ThreadProxy submission finishes. A false Result leaves the list untouched,
        /// while true offers to remove the submitted orders.
        /// </summary>
        void DefaultCallback(ThreadProxyCallbackResult<bool> obj)
        {
            if (obj.Result)
            {
                RemoveSubmit();
            }
        }

        void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                var data = (DradeFenOrder)((Button)sender).Tag;
                data.reset();
            }
        }

        void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                var data = (DradeFenOrder)((Button)sender).Tag;
                _viewModels.Orders.Remove(data);
                // Removing the last order sets DialogResult to true, which closes the window, so
                // ShowDialog reports true.
                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }

        void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // ToArray takes a snapshot of the submitted orders first, so removing items does
                // not change the sequence still being enumerated.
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

        void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            LoginWindow.ShowWindow();
        }
        void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            _viewModels.MappingWays();
        }
        void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var item in _viewModels.Orders)
                {
                    item.reset();
                }
            }
        }

        void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                // Passes a copy of all orders, so the submit works on a fixed array even if the
                // list changes afterwards.
                ThreadProxy.Execute(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback);
            }
        }

        void Eixt_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Tag "Replace" sets every product's InvoiceTitle to one typed value. Any other tag
            // opens FindAndReplace and rewrites each existing title through dialog.Executed.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                // Starts empty and is filled through the ref parameter. Nothing changes unless the
                // input dialog returns true.
                var input = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref input))
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.OrderProduct)
                        {
                            product.InvoiceTitle = input;
                        }
                    }
                }
            }
            else
            {
                var dialog = new FindAndReplace
                {
                    Owner = this
                };
                if (dialog.ShowDialog() == true)
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.OrderProduct)
                        {
                            product.InvoiceTitle = dialog.Executed(product.InvoiceTitle);
                        }
                    }
                }
            }
        }

        private void DeclareNameCn_Click(object sender, RoutedEventArgs e)
        {
            // Same Replace / find-and-replace split as DeclareNameSetAs_Click, applied to each
            // product's Sku.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                var input = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref input))
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.OrderProduct)
                        {
                            product.Sku = input;
                        }
                    }
                }
            }
            else
            {
                var dialog = new FindAndReplace
                {
                    Owner = this
                };
                if (dialog.ShowDialog() == true)
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.OrderProduct)
                        {
                            product.Sku = dialog.Executed(product.Sku);
                        }
                    }
                }
            }
        }

        private void Phone_Click(object sender, RoutedEventArgs e)
        {
            // Fills whichever of the two phone fields is blank from the other. When both are
            // filled, neither changes. For example, BuyerTelePhone "" and BuyerPhone "123" gives
            // BuyerTelePhone "123".
            foreach (var item in _viewModels.Orders)
            {
                if (string.IsNullOrWhiteSpace(item.BuyerTelePhone))
                {
                    item.BuyerTelePhone = item.BuyerPhone;
                }
                else if (string.IsNullOrWhiteSpace(item.BuyerPhone))
                {
                    item.BuyerPhone = item.BuyerTelePhone;
                }
            }
        }

        private void DeclarePeihuo_Click(object sender, RoutedEventArgs e)
        {
            // Same Replace / find-and-replace split, applied to each product's SkuCode.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                var input = string.Empty;
                if (InputDialog.ShowInputDialog("统一设置配货信息：", ref input))
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.OrderProduct)
                        {
                            product.SkuCode = input;
                        }
                    }
                }
            }
            else
            {
                var dialog = new FindAndReplace
                {
                    Owner = this
                };
                if (dialog.ShowDialog() == true)
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.OrderProduct)
                        {
                            product.SkuCode = dialog.Executed(product.SkuCode);
                        }
                    }
                }
            }
        }

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The Tag names the arithmetic operation. Converter turns it into the label placed in
            // the prompt format.
            var type = ((MenuItem)e.OriginalSource).Tag as string;
            double input = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref input))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var product in item.OrderProduct)
                    {
                        // A missing amount is treated as 0 before the operation. For example, null
                        // with Add 5 gives 5, and null with Multiply 3 stays 0.
                        if (!product.InvoiceAmount.HasValue)
                        {
                            product.InvoiceAmount = 0;
                        }
                        product.InvoiceAmount = Calc(product.InvoiceAmount.Value, input, type);
                    }
                }
            }
        }

        /// <summary>
        /// Rounds each result to disits decimal places; Math.Round's default rounds a midpoint to
        /// the even digit. Example: 1.234 Add 1 gives 2.23. An unknown type returns source
        /// unchanged.
        /// </summary>
        double Calc(double source, double value, string type, int disits = 2)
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
                        // Dividing by zero keeps the source value instead of producing infinity.
                        // Example: 9 Divide 0 gives 9, and 10 Divide 4 gives 2.5.
                        return value == 0 ? source : Math.Round(source / value, disits);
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
        /// Integer version used for piece counts. Divide truncates, so 7 Divide 2 gives 3.
        /// </summary>
        int Calc(int source, int value, string type)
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
                        // Integer division by zero throws DivideByZeroException. The catch returns
                        // source unchanged.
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
        /// Maps an operation tag to its resource label. An unrecognised tag gives null, which
        /// string.Format renders as empty text.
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
                    return null;
            }
        }

        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = ((MenuItem)e.OriginalSource).Tag as string;
            var input = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref input))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var product in item.OrderProduct)
                    {
                        var value = Calc(product.InvoicePcs, input, type);
                        // The piece count is never allowed below 1. For example, 3 Subtract 5
                        // gives -2, so 1 is stored.
                        if (value < 1)
                        {
                            product.InvoicePcs = 1;
                        }
                        else
                        {
                            product.InvoicePcs = value;
                        }
                    }
                }
            }
        }

        private void WeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = ((MenuItem)e.OriginalSource).Tag as string;
            double input = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareWeightTitleFormat, Converter(type)), ref input))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var product in item.OrderProduct)
                    {
                        // An existing weight is recalculated and clamped at 0. For example, 0.5
                        // Subtract 1 gives -0.5, so 0 is stored. A missing weight takes the typed
                        // value directly, whatever the operation.
                        if (product.InvoiceWeight.HasValue)
                        {
                            product.InvoiceWeight = Calc(product.InvoiceWeight.Value, input, type) < 0 ? 0 : Calc(product.InvoiceWeight.Value, input, type);
                        }
                        else
                        {
                            product.InvoiceWeight = input;
                        }
                    }
                }
            }
        }

        private void IsUpload_Click(object sender, RoutedEventArgs e)
        {
            // Writes the checkbox state as text, which the constructor reads back with bool.Parse
            // on the next open.
            Helper.Writes(IsUpload.IsChecked.ToString());
        }

        private void SenderAddress_Click(object sender, RoutedEventArgs e)
        {
            // When the address file exists, its deserialized address is opened for editing.
            // Otherwise an empty dialog creates a new one, and AddressInfo saves to the same path.
            if (File.Exists(Helper.pathAddress))
            {
                AddressInfo.ShowDialog(SerializeHelper.Deserialize<SenderAddress>(Helper.pathAddress, SerializeType.Binary), this, "编辑寄件人地址", _viewModels);
            }
            else
            {
                AddressInfo.ShowDialog(null, this, "新增寄件人地址", _viewModels);
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips a selection that is not an DradeFenChannel; the channel id is written to a file
            // so the choice is kept.
            var channel = ((sender as ComboBox).SelectedValue) as DradeFenChannel;
            if (channel == null)
            {
                return;
            }
            var id = channel.Id;
            File.WriteAllText(Helper.FillAddress, id);
        }
    }
}
