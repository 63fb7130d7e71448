/*
 * Hosts a modal window where a batch of orders, wrapped in a view model built from the passed
 * orders and shop type, is edited in bulk and submitted. Menu handlers either assign one value or
 * apply an arithmetic step to every order, or to every product of every order. Submit handlers
 * first check the login and the sender address, then hand the view model's Submit to
 * ThreadProxy.Execute. Its callback offers to remove the submitted orders. The dialog closes with
 * a true result whenever the order list becomes empty.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
namespace JSON.GTA.Logistics.SFTHui
{
    public partial class CreateOrder : BaseWindow
    {
        private ViewModels _viewModels;

        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas,ShopType type)
        {
            InitializeComponent();

            // The view model is kept in a field as well as set as DataContext, because every
            // handler reads its Orders and Sender directly.
            this.DataContext = this._viewModels = new ViewModels(datas, type);
        }

        /// <summary>
        /// 显示对话框
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                var result = new CreateOrder(datas, type).ShowDialog();
                // ShowDialog returns bool?, and both null and false become false. Callers
                // therefore see true only when DialogResult was set to true, which happens here
                // once the order list is emptied.
                return result == true;
            }
            // Off the UI thread, this method is re-invoked synchronously on the dispatcher, and
            // the bool it returns is unboxed.
            return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
        }

        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            // The order of the short-circuit checks matters: login first, then the sender address
            // check (which may open the address editor), and the confirmation prompt last.
            if (Helper.ValidationLogin() && VerifyPickup() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                // An array snapshot of the orders taken at click time is passed to Submit, and
                // DefaultCallback receives the outcome.
                ThreadProxy.Execute(this._viewModels.Submit, (this._viewModels.Orders).ToArray(), this.DefaultCallback);
            }
        }

        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            // Result is unboxed as bool, so Submit must yield a bool. Only true leads to the
            // prompt that removes submitted orders.
            if ((bool)obj.Result)
            {
                this.RemoveSubmit();
            }
        }

        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                // The query is materialised with ToArray before removing, because removing items
                // from the collection while enumerating the live query would break the
                // enumeration.
                foreach (var order in (from o in _viewModels.Orders
                                       where o.IsSubmitted
                                       select o).ToArray())
                {
                    this._viewModels.Orders.Remove(order);
                }

                // Setting DialogResult closes the modal window with true once nothing is left in
                // the list.
                if (this._viewModels.Orders.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }

        /// <summary>
        /// Does the same removal as RemoveSubmit, but it is started by the user rather than after a
        /// successful submit.
        /// </summary>
        private void RemoveSubmited_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                foreach (var order in (from o in _viewModels.Orders
                                       where o.IsSubmitted
                                       select o).ToArray())
                {
                    this._viewModels.Orders.Remove(order);
                }

                if (this._viewModels.Orders.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var order in this._viewModels.Orders)
                {
                    order.reset();
                }
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            LoginWindow.ShowWindow();
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                // Each row's button carries its own order in Tag, so the handler acts on that row
                // regardless of the current selection.
                var order = (SFOrder)((Button)sender).Tag;
                this._viewModels.Orders.Remove(order);
                // Removing the last remaining row closes the dialog with a true result.
                if (this._viewModels.Orders.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                ((SFOrder)((Button)sender).Tag).reset();
            }
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && VerifyPickup() && MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                var order = (SFOrder)((Button)sender).Tag;
                // Only this order is submitted, but the shared callback then offers to remove
                // every order marked as submitted, not just this one.
                ThreadProxy.Execute(this._viewModels.Submit, order, this.DefaultCallback);
            }
        }

        private bool VerifyPickup()
        {
            var error = this._viewModels.Sender.Error;
            // Returns true at once when the sender has no error. Otherwise it asks Yes/No with the
            // error text and, on Yes, opens the address editor, passing only if the address is
            // saved. Because && binds tighter than ||, answering No returns false without opening
            // the editor.
            return string.IsNullOrWhiteSpace(error) || MessageBoxHelper.ConfirmYesNo(string.Format(Properties.Resources.WarehouseOrderSenderInvalidIsConfig,error),this) && this.PickupSetter();
        }

        private void SenderAddress_Click(object sender, RoutedEventArgs e)
        {
            this.PickupSetter();
        }

        private bool PickupSetter()
        {
            // A true result means AddressInfo found no Error, so the sender is saved. Any other
            // result calls LoadPickupAddress and returns false, which makes VerifyPickup block the
            // submit.
            if (AddressInfo.ShowDialog(this._viewModels.Sender, this, "发件人地址信息配置") == true)
            {
                this._viewModels.SavePickupAddress();
                return true;
            }

            this._viewModels.LoadPickupAddress();
            return false;
        }

        private void Express_Click(object sender, RoutedEventArgs e)
        {
            // The chosen ExpressType is the DataContext of OriginalSource, the item actually
            // clicked, rather than of sender. That single value is then assigned to every order.
            var dataItem = (ExpressType)((MenuItem)e.OriginalSource).DataContext;
            foreach (var order in this._viewModels.Orders)
            {
                order.ExpressType = dataItem;
            }
        }

        private void PayMethod_Click(object sender, RoutedEventArgs e)
        {
            var dataItem = (PayMethod)((MenuItem)e.OriginalSource).DataContext;
            foreach (var order in this._viewModels.Orders)
            {
                order.PayMethod = dataItem;
            }
        }

        private void NeedReturn_Click(object sender, RoutedEventArgs e)
        {
           // Here the value comes from the Tag of the handler's own menu item. A Tag that is not a
           // string yields null, and that null is written to every order.
           var dataItem = ((MenuItem)sender).Tag as string;
            foreach (var order in this._viewModels.Orders)
            {
                order.ReturnTrackingNo = dataItem;
            }
        }

        private void IsBat_Click(object sender, RoutedEventArgs e)
        {
           var dataItem = ((MenuItem)sender).Tag as string;
            foreach (var order in this._viewModels.Orders)
            {
                order.IsBat = dataItem;
            }
        }

        private void StartTiem_Click(object sender, RoutedEventArgs e)
        {
            DateTime? dataTime = null;
            // The time is applied only when the dialog is confirmed and a value was entered.
            // Convert.ToDateTime unwraps the boxed nullable value.
            if(InputDateTime.ShowInputDialog("取件时间",ref dataTime) && dataTime !=null)
            {
                foreach (var order in this._viewModels.Orders)
                {
                    order.SendStartTime = Convert.ToDateTime(dataTime);
                }
            }
        }

        private void DeclareUnitSetAs_Click(object sender, RoutedEventArgs e)
        {
            var dataItem = (UnitCode)((MenuItem)e.OriginalSource).DataContext;
            foreach (var order in this._viewModels.Orders)
            {
                foreach (var product in order.ContainProduct)
                {
                    product.Unit = dataItem;
                }
            }
        }

        private void CurrencySetAs_Click(object sender, RoutedEventArgs e)
        {
            var dataItem = (CurrencyCode)((MenuItem)e.OriginalSource).DataContext;
            foreach (var order in this._viewModels.Orders)
            {
                foreach (var product in order.ContainProduct)
                {
                    product.Currency = dataItem;
                }
                // The order-level declared currency is set to the same value as its products'
                // currency.
                order.DeclaredCurrency = dataItem;
            }
        }

        private void WeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            var weight = 0.00;
            // The entered weight replaces the weight of every product in every order.
            if (InputDialog.ShowInputDialog(Properties.Resources.WeightSetAsTitle, ref weight))
            {
                foreach (var order in this._viewModels.Orders)
                {
                    foreach (var product in order.ContainProduct)
                    {
                        product.Weight = weight;
                    }
                }
            }
        }

        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The clicked item's Tag selects the mode. "Replace" sets one entered name on every
            // product. Any other tag opens FindAndReplace and rewrites each existing name through
            // its Executed method.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                var value = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref value))
                {
                    foreach (var order in this._viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            product.Name = value;
                        }
                    }
                }
            }
            else
            {
                var objWin = new FindAndReplace();
                objWin.Owner = this;
                if (objWin.ShowDialog() == true)
                {
                    foreach (var order in this._viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            product.Name = objWin.Executed(product.Name);
                        }
                    }
                }
            }
        }

        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var strFun = ((MenuItem)e.OriginalSource).Tag as string;
            var value = 0;
            // Converter turns the operation tag into the localised word shown in the prompt, and
            // Calc then applies that same operation to each product's count.
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, this.Converter(strFun)), ref value))
            {
                foreach (var order in this._viewModels.Orders)
                {
                    foreach (var item in order.ContainProduct)
                    {
                        // Counts are clamped to at least 1. For example, Subtract 5 from a count
                        // of 3 gives -2 and stores 1, and Divide 1 by 3 gives 0 and also stores 1.
                        var amount = this.Calc(item.Count, value, strFun);
                        if (amount < 1)
                        {
                            item.Count = 1;
                        }
                        else
                        {
                            item.Count = amount;
                        }
                    }
                }
            }
        }

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            var strFun = ((MenuItem)e.OriginalSource).Tag as string;
            var value = 0.00;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, this.Converter(strFun)), ref value))
            {
                foreach (var order in this._viewModels.Orders)
                {
                    foreach (var item in order.ContainProduct)
                    {
                        // Amounts are not clamped, so Subtract can give negative values. Results
                        // are rounded to two decimals: for example, 10.00 Divide 3 gives 3.33.
                        item.Amount = this.Calc(item.Amount, value, strFun);
                    }
                }
            }
        }

        private void Phone_Click(object sender, RoutedEventArgs e)
        {
            foreach(var order in this._viewModels.Orders)
            {
                // A blank Tel is filled from Mobile, otherwise a blank Mobile is filled from Tel.
                // Orders with both numbers filled are left unchanged.
                if(string.IsNullOrWhiteSpace(order.Tel))
                {
                    order.Tel = order.Mobile;
                }
                else if(string.IsNullOrWhiteSpace(order.Mobile))
                {
                    order.Mobile = order.Tel;
                }
            }
        }

        /// <summary>
        /// Applies the operation named by type, and an unknown type returns source unchanged.
        /// Integer division truncates, so 7 Divide 2 gives 3. Division by zero throws, is caught,
        /// and returns source.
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
        /// Every arithmetic result is rounded to disits places (two by default), while Replace
        /// returns value unrounded. Zero is checked explicitly because double division by zero
        /// yields infinity or NaN instead of throwing.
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
        /// Returns null for an unrecognised tag, which string.Format renders as an empty string in
        /// the prompt.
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

        private void SetShopMsg_Click(object sender, RoutedEventArgs e)
        {
            // Shows the shop message dialog modally, and its result is not used.
            new ShopMessage().ShowDialog();
        }

        private void DeclareNameCnSetAs_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same two modes as DeclareNameSetAs_Click, but works on NameCn instead of
            // Name.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                var value = string.Empty;
                if (InputDialog.ShowInputDialog("统一设置中文品名：", ref value))
                {
                    foreach (var order in this._viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            product.NameCn = value;
                        }
                    }
                }
            }
            else
            {
                var objWin = new FindAndReplace();
                objWin.Owner = this;
                if (objWin.ShowDialog() == true)
                {
                    foreach (var order in this._viewModels.Orders)
                    {
                        foreach (var product in order.ContainProduct)
                        {
                            product.NameCn = objWin.Executed(product.NameCn);
                        }
                    }
                }
            }
        }
    }
}
