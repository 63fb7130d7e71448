/*
 * Hosts the order-creation window and its commands. The window creates a ViewModels as its
 * DataContext and submits one order or all orders through ThreadProxy with DefaultCallback. After
 * a submission that returns true, it offers to drop the submitted orders and closes with a true
 * dialog result once the list is empty. Bulk menu commands rewrite product names, Chinese names,
 * weights, counts and prices across all orders, using Calc for the arithmetic and Converter for
 * the dialog titles. Sender address edits go through a dialog and are then saved, or reloaded on
 * cancel, through the view model.
 */
using System;
using System.Linq;
using Res = JSON.GTA.Logistics.Weldetor.Properties.Resources;

namespace JSON.GTA.Logistics.Weldetor {
    public partial class CreateOrder : JSON.GTA.ControlLibrary.BaseWindow {
        private ViewModels _viewModels;
        /// <summary>
        /// The view model is created after InitializeComponent, so its Loaded subscription and the
        /// DataContext bindings attach to the initialized window.
        /// </summary>
        public CreateOrder(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type) {
            InitializeComponent();
            base.DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// Off the UI thread, it calls itself again through the application dispatcher and waits
        /// for the result, so the window is created on the UI thread. It returns true only when the
        /// dialog closes with DialogResult true, which RemoveSubmit and RemoveSingle_Click set once
        /// no orders remain.
        /// </summary>
        public static bool ShowDialog(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type) {
            if (System.Windows.Application.Current.IsUIThread()) {
                return new CreateOrder(datas, type).ShowDialog() == true;
            } else {
                return (bool)System.Windows.Application.Current.Dispatcher.Invoke(new Func<System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2>, JSON.GTA.API.Contract.ShopType, bool>(ShowDialog), datas, type);
            }
        }

        #region Order Method

        private void SubmitSingle_Click(object sender, System.Windows.RoutedEventArgs e) {
            if (JSON.GTA.ControlLibrary.MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem)) {
                // The clicked button's Tag holds the order its row is bound to.
                var order = (WeldetorOrder)((System.Windows.Controls.Button)sender).Tag;
                JSON.GTA.Utilities.ThreadProxy.Execute(_viewModels.Submit, order, DefaultCallback);
            }
        }

        #endregion

        #region Address Method
        /// <summary>
        /// Shows the sender setter, then checks again. ConfigAddress and GetAddress call each other
        /// until the address is valid or the user declines.
        /// </summary>
        private bool ConfigAddress() {
            JSON.GTA.ControlLibrary.SenderSetter.ShowDialog(this);
            return GetAddress();
        }

        private bool GetAddress() {
            _viewModels.GetAddress();
            string error = _viewModels.Address.Error;
            if (string.IsNullOrWhiteSpace(error)) {
                return true;
            } else {
                // Declining returns false without opening the setter; accepting opens it and
                // repeats the check.
                return JSON.GTA.ControlLibrary.MessageBoxHelper.ConfirmYesNo(string.Format(Res.WarehouseOrderSenderInvalidIsConfig, error), this)
                   && ConfigAddress();
            }
        }

        #endregion

        /// <summary>
        /// Result is the boolean from Submit. For submit-all it reflects only the last order, and
        /// false means the list is left as it is.
        /// </summary>
        private void DefaultCallback(JSON.GTA.Utilities.ThreadProxyCallbackResult obj) {
            if ((bool)obj.Result) {
                RemoveSubmit();
            }
        }

        private void RemoveSubmit() {
            if (JSON.GTA.ControlLibrary.MessageBoxHelper.Confirm(Confirms.RemoveSubmitted)) {
                // The submitted orders are copied into an array first, because removing from the
                // live collection while enumerating it would throw.
                foreach (var o in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray()) {
                    _viewModels.Orders.Remove(o);
                }
                if (_viewModels.Orders.Count == 0) {
                    DialogResult = true;
                }
            }
        }

        private void ResetSingle_Click(object sender, System.Windows.RoutedEventArgs e) {
            if (JSON.GTA.ControlLibrary.MessageBoxHelper.Confirm(Confirms.ResetCurrentItem)) {
                ((WeldetorOrder)((System.Windows.Controls.Button)sender).Tag).reset();
            }
        }

        private void RemoveSingle_Click(object sender, System.Windows.RoutedEventArgs e) {
            if (JSON.GTA.ControlLibrary.MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem)) {
                var order = (WeldetorOrder)((System.Windows.Controls.Button)sender).Tag;
                _viewModels.Orders.Remove(order);
                if (_viewModels.Orders.Count == 0) {
                    DialogResult = true;
                }
            }
        }

        private void SenderAddress_Click(object sender, System.Windows.RoutedEventArgs e) {
            PickupSetter();
        }

        #region Pickup Method

        private bool PickupSetter() {
            // OK saves the edited sender to its file. Cancel reloads it from the file, which
            // replaces the Sender instance and discards the dialog's edits.
            if (AddressInfo.ShowDialog(_viewModels.Sender, this, "发件人地址信息配置") == true) {
                _viewModels.SavePickupAddress();
                return true;
            } else {
                _viewModels.LoadPickupAddress();
                return false;
            }
        }

        /// <summary>
        /// Passes when the sender has no error text, or when the user agrees to edit it and then
        /// confirms the edit.
        /// </summary>
        private bool VerifyPickup() {
            string error = _viewModels.Sender.Error;
            return string.IsNullOrWhiteSpace(error) ||
                    (JSON.GTA.ControlLibrary.MessageBoxHelper.ConfirmYesNo(string.Format("提交到乐递的地址信息有误，是否现在编辑", error), this)
                    && PickupSetter());
        }

        #endregion

        private void SetAccount_Click(object sender, System.Windows.RoutedEventArgs e) {
            LoginWindow.ShowWindow();
        }

        private void MappingWays_Click(object sender, System.Windows.RoutedEventArgs e) {
            _viewModels.MappingWays();
        }

        private void ResetAll_Click(object sender, System.Windows.RoutedEventArgs e) {
            if (JSON.GTA.ControlLibrary.MessageBoxHelper.Confirm(Confirms.ResetAllItems)) {
                foreach (WeldetorOrder order in _viewModels.Orders) {
                    order.reset();
                }
            }
        }

        private void SubmitAll_Click(object sender, System.Windows.RoutedEventArgs e) {
            if (JSON.GTA.ControlLibrary.MessageBoxHelper.Confirm(Confirms.SubmitAllItems)) {
                JSON.GTA.Utilities.ThreadProxy.Execute(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback);
            }
        }

        private void Eixt_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.Close();
        }

        private void DeclareNameSetAs_Click(object sender, System.Windows.RoutedEventArgs e) {
            // A menu Tag of Replace asks for one text and sets every product's name to it. Any
            // other tag opens a find-and-replace dialog that is applied to each name.
            if (((System.Windows.Controls.MenuItem)e.OriginalSource).Tag.ToString() == "Replace") {
                string txt = string.Empty;
                if (JSON.GTA.ControlLibrary.InputDialog.ShowInputDialog(Res.DeclareEnNameSetAsTitle, ref txt)) {
                    foreach (WeldetorOrder order in _viewModels.Orders) {
                        foreach (OrderProduct i in order.ContainProduct) {
                            i.Name = txt;
                        }
                    }
                }
            } else {
                JSON.GTA.ControlLibrary.FindAndReplace fr = new JSON.GTA.ControlLibrary.FindAndReplace();
                fr.Owner = this;
                if (fr.ShowDialog() == true) {
                    foreach (WeldetorOrder order in _viewModels.Orders) {
                        foreach (OrderProduct i in order.ContainProduct) {
                            i.Name = fr.Executed(i.Name);
                        }
                    }
                }
                fr = null;
            }
        }

        private void DeclareCnNameSetAs_Click(object sender, System.Windows.RoutedEventArgs e) {
            // Same two modes as DeclareNameSetAs_Click, applied to the Chinese name.
            if (((System.Windows.Controls.MenuItem)e.OriginalSource).Tag.ToString() == "Replace") {
                string txt = string.Empty;
                if (JSON.GTA.ControlLibrary.InputDialog.ShowInputDialog(Res.DeclareCnNameSetAsTitle, ref txt)) {
                    foreach (WeldetorOrder order in _viewModels.Orders) {
                        foreach (OrderProduct i in order.ContainProduct) {
                            i.CnName = txt;
                        }
                    }
                }
            } else {
                JSON.GTA.ControlLibrary.FindAndReplace fr = new JSON.GTA.ControlLibrary.FindAndReplace();
                fr.Owner = this;
                if (fr.ShowDialog() == true) {
                    foreach (WeldetorOrder order in _viewModels.Orders) {
                        foreach (OrderProduct i in order.ContainProduct) {
                            i.CnName = fr.Executed(i.CnName);
                        }
                    }
                }
                fr = null;
            }
        }

        private void WeightSetAs_Click(object sender, System.Windows.RoutedEventArgs e) {
            double txt = 0;
            // Sets the weight of every product in every order to the entered value.
            if (JSON.GTA.ControlLibrary.InputDialog.ShowInputDialog(Res.WeightSetAsTitle, ref txt)) {
                foreach (WeldetorOrder order in _viewModels.Orders) {
                    foreach (OrderProduct i in order.ContainProduct) {
                        i.Weight = txt;
                    }
                }
            }
        }

        private void DeclarePiecesSetAs_Click(object sender, System.Windows.RoutedEventArgs e) {
            string type = ((System.Windows.Controls.MenuItem)e.OriginalSource).Tag as string;
            int txt = 0;
            // The menu Tag selects the operation. Each count is recomputed with the integer Calc
            // and raised to at least 1, so count 2 minus 5 gives -3 and is stored as 1.
            if (JSON.GTA.ControlLibrary.InputDialog.ShowInputDialog(string.Format(Res.DeclarePiecesTitleFormat, Converter(type)), ref txt)) {
                foreach (WeldetorOrder order in _viewModels.Orders) {
                    foreach (OrderProduct i in order.ContainProduct) {
                        int newcount = Calc(i.Count, txt, type);
                        if (newcount < 1) {
                            i.Count = 1;
                        } else {
                            i.Count = newcount;
                        }
                    }
                }
            }
        }

        private void DeclarePriceSetAs_Click(object sender, System.Windows.RoutedEventArgs e) {
            string type = ((System.Windows.Controls.MenuItem)e.OriginalSource).Tag as string;
            double txt = 0;
            // Prices go through the double Calc, so each result except Replace is rounded to two
            // decimals.
            if (JSON.GTA.ControlLibrary.InputDialog.ShowInputDialog(string.Format(Res.DeclarePriceTitleFormat, Converter(type)), ref txt)) {
                foreach (WeldetorOrder order in _viewModels.Orders) {
                    foreach (OrderProduct i in order.ContainProduct) {
                        i.Amount = Calc(i.Amount, txt, type);
                    }
                }
            }
        }

        /// <summary>
        /// Integer division truncates, so 7 divided by 2 gives 3. Dividing by zero throws, the
        /// exception is caught, and source is returned unchanged. An unknown type also returns
        /// source.
        /// </summary>
        private int Calc(int source, int value, string type) {
            switch (type) {
                case "Add":
                    return source + value;
                case "Subtract":
                    return source - value;
                case "Multiply":
                    return source * value;
                case "Divide":
                    try {
                        return source / value;
                    } catch {
                        return source;
                    }
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Every result except Replace is rounded to disits decimals; 10 divided by 3 gives 3.33. A
        /// zero divisor returns source before dividing, because double division by zero yields
        /// infinity instead of throwing.
        /// </summary>
        private double Calc(double source, double value, string type, int disits = 2) {
            switch (type) {
                case "Add":
                    return Math.Round(source + value, disits);
                case "Subtract":
                    return Math.Round(source - value, disits);
                case "Multiply":
                    return Math.Round(source * value, disits);
                case "Divide":
                    try {
                        if (value == 0) {
                            return source;
                        }
                        return Math.Round(source / value, disits);
                    } catch {
                        return source;
                    }
                case "Replace":
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// Maps the menu Tag to the title fragment shown in the input dialog; an unknown tag gives
        /// null.
        /// </summary>
        private string Converter(string type) {
            switch (type) {
                case "Add": {
                    return Res.AddTitle;
                }
                case "Subtract": {
                    return Res.SubtractTitle;
                }
                case "Multiply": {
                    return Res.MultiplyTitle;
                }
                case "Divide": {
                    return Res.DivideTitle;
                }
                case "Replace": {
                    return Res.ReplaceTitle;
                }
                default: {
                    return null;

                }
            }
        }

    }
}
