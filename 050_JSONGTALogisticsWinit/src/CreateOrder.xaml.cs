/*
 * Modal window for reviewing and bulk-editing a batch of shipping orders before submitting them.
 * The constructor builds a ViewModel from the source orders and shop type and binds it as
 * DataContext, and every handler then edits _viewModel.Orders or the items in it. Submissions go
 * through ThreadProxy with the progress bar shown until SubmitCallback runs, and a successful one
 * leads on to removing submitted orders. Whenever a removal empties the list, DialogResult is set
 * to true, which closes the window and makes the static ShowDialog return true.
 */
using JSON.GTA;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using JSON.GTA.API.Contract;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.Winit
{
    public partial class CreateOrder : BaseWindow
    {
        /// <summary>
        /// Holds the order and channel lists the handlers edit. It is assigned once in the
        /// constructor and also used as DataContext, so the bindings and the code-behind work on
        /// the same objects.
        /// </summary>
        private ViewModel _viewModel;
        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            this.InitializeComponent();
            this.DataContext = _viewModel = new ViewModel(this, datas, type);
        }

        /// <summary>
        /// Can be called from any thread: off the UI thread it re-invokes itself through the
        /// application Dispatcher and waits for the dialog to close. A null dialog result, as after
        /// Close without DialogResult, counts as false.
        /// </summary>
        public static Boolean ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (System.Windows.Application.Current.IsUIThread())
            {
                var dialogResult = new CreateOrder(datas, type).ShowDialog();
                return dialogResult == true ? true : false;
            }
            else
            {
                return (Boolean)System.Windows.Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, Boolean>(ShowDialog), datas, type);
            }
        }
        /// <summary>
        /// 提交当前单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubmitSingle_Click(Object sender, RoutedEventArgs e)
        {
            // ValidationLogin runs first and short-circuits: with no stored account the login
            // window opens, and if that is cancelled no confirmation is asked and nothing is
            // submitted.
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                this.IsShowProgressBar = true;
                // Each row's button carries its bound order in Tag.
                var data = (WinitOrder)((Button)sender).Tag;
                // Uses the single-order overload of Submit; SubmitAll_Click passes an array to
                // another overload and shares the same callback.
                ThreadProxy.Execute<WinitOrder, Boolean>(this._viewModel.Submit, data, SubmitCallback);
            }
        }
        /// <summary>
        /// Clears the progress bar whatever the outcome; only a true Result goes on to removing
        /// submitted orders, so a failed submit leaves the list unchanged.
        /// </summary>
        private void SubmitCallback(ThreadProxyCallbackResult obj)
        {
            this.IsShowProgressBar = false;
            if ((Boolean)obj.Result)
            {
                removeSubmited();
            }
        }

        /// <summary>
        /// Removes every order whose IsSubmitted flag is set, but only after the user agrees.
        /// </summary>
        private void removeSubmited()
        {
            //每次更新完后，检测已提交的订单，并提示，任务结束后删除已提交记录
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))//移除订单列表中已经提交过的订单
            {
                // ToArray takes a snapshot so items can be removed from Orders while looping.
                foreach (var item in this._viewModel.Orders.Where(o => o.IsSubmitted).ToArray())
                {
                    this._viewModel.Orders.Remove(item);
                }
                // An empty list leaves nothing to edit, so DialogResult = true closes the modal
                // window and ShowDialog returns true.
                if (this._viewModel.Orders.Count == 0)
                {
                    this.DialogResult = true;  //关闭窗体
                }
            }
        }

        /// <summary>
        /// 初始化当前单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetSingle_Click(Object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                ((WinitOrder)((Button)sender).Tag).Reset();
            }
        }
        /// <summary>
        /// 移除当前单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RemoveSingle_Click(Object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                var order = (WinitOrder)((Button)sender).Tag;
                this._viewModel.Orders.Remove(order);
                // Same close rule as removeSubmited: removing the last order closes the window
                // with a true result.
                if (this._viewModel.Orders.Count == 0)
                {
                    this.DialogResult = true;  //关闭窗体
                }
            }
        }
        
        /// <summary>
        /// 设置账户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetAccount_Click(Object sender, RoutedEventArgs e)
        {
            LoginWindow.ShowWindow();
        }

        /// <summary>
        /// 选择订单交寄方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Otypes_Click(Object sender, RoutedEventArgs e)
        {
            var menuItem = (MenuItem)sender;
            var tag = menuItem.Tag.ToString();
            foreach (var item in this._viewModel.Orders)
            {
                // Finds the channel whose Value equals the menu item's Tag and assigns it to every
                // order; with no match FirstOrDefault yields null, so every order is left with no
                // channel.
                item.Channel = this._viewModel.Channels.FirstOrDefault(s => s.Value == tag);
            }
        }

        /// <summary>
        /// 统一修改商家编码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareNameSetAs_Click(Object sender, RoutedEventArgs e)
        {
            // The Tag comes from the clicked MenuItem in e.OriginalSource, not from sender.
            // "Replace" overwrites every SkuCode in every order; any other tag opens
            // FindAndReplace and maps each existing code through dialog.Executed. An empty input
            // makes every product fail the SkuCode check in OrderProduct.
            var tag = ((MenuItem)e.OriginalSource).Tag.ToString();
            if (tag == "Replace")
            {
                var newStr = String.Empty;
                if (InputDialog.ShowInputDialog("统一设置商家编码", ref newStr))
                {
                    foreach (var item in this._viewModel.Orders)
                    {
                        foreach (var subItem in item.OrderProducts)
                        {
                            subItem.SkuCode = newStr;
                        }
                    }
                }
            }
            else
            {
                var dialog = new FindAndReplace();
                dialog.Owner = this;
                if (dialog.ShowDialog() == true)
                {
                    foreach (var item in this._viewModel.Orders)
                    {
                        foreach (var subItem in item.OrderProducts)
                        {
                            subItem.SkuCode = dialog.Executed(subItem.SkuCode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 统一修改产品规则
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclareRuleSetAs_Click(Object sender, RoutedEventArgs e)
        {
            // Same flow as DeclareNameSetAs_Click, applied to Specification; OrderProduct does not
            // validate that field, so an empty input is accepted.
            var tag = ((MenuItem)e.OriginalSource).Tag.ToString();
            if (tag == "Replace")
            {
                var newStr = String.Empty;
                if (InputDialog.ShowInputDialog("统一设置产品规则", ref newStr))
                {
                    foreach (var item in this._viewModel.Orders)
                    {
                        foreach (var subItem in item.OrderProducts)
                        {
                            subItem.Specification = newStr;
                        }
                    }
                }
            }
            else
            {
                var dialog = new FindAndReplace();
                dialog.Owner = this;
                if (dialog.ShowDialog() == true)
                {
                    foreach (var item in this._viewModel.Orders)
                    {
                        foreach (var subItem in item.OrderProducts)
                        {
                            subItem.Specification = dialog.Executed(subItem.Specification);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Applies the operation named by type and rounds to disits decimal places, e.g. Divide 10
        /// by 3 gives 3.33 with the default of 2. "Replace" returns value, and an unknown type
        /// returns source unchanged.
        /// </summary>
        private Double Calc(Double source, Double value, String type, Int32 disits = 2)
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
        /// 统一设置产品件数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeclarePiecesSetAs_Click(Object sender, RoutedEventArgs e)
        {
            // The Tag names the operation; Converter turns it into the localized word shown in the
            // prompt title.
            var type = (String)(((MenuItem)e.OriginalSource).Tag);
            var v = 0;
            if (InputDialog.ShowInputDialog(String.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref v))
            {
                foreach (var item in this._viewModel.Orders)
                {
                    foreach (var subItem in item.OrderProducts)
                    {
                        // Both arguments are Int32, so the integer overload of Calc is chosen.
                        var value = Calc(subItem.DeclareQuantity, v, type);
                        // Results below 1 are clamped to 1 so the positive-quantity rule in
                        // OrderProduct keeps holding, e.g. quantity 3 with Subtract 5 gives -2 and
                        // is stored as 1.
                        if (value < 1)
                        {
                            subItem.DeclareQuantity = 1;
                        }
                        else
                        {
                            subItem.DeclareQuantity = value;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Returns null for an unrecognized type, and String.Format then leaves that slot in the
        /// title empty.
        /// </summary>
        private String Converter(String type)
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
        /// Integer arithmetic: Divide truncates toward zero, so 7 Divide 2 gives 3. Dividing by 0
        /// throws DivideByZeroException, which is caught so the source value is kept.
        /// </summary>
        private Int32 Calc(Int32 source, Int32 value, String type)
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
        /// 初始化全部
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResetAll_Click(Object sender, RoutedEventArgs e)
        {
            // One confirmation resets every order; the list itself keeps all its entries.
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var item in this._viewModel.Orders)
                {
                    item.Reset();
                }

            }
        }
        #region 批量提交
        /// <summary>
        /// 批量提交
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubmitAll_Click(Object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                this.IsShowProgressBar = true;
                // ToArray passes a snapshot, so later changes to Orders do not alter the array
                // being submitted.
                ThreadProxy.Execute<WinitOrder[], Boolean>(this._viewModel.Submit, this._viewModel.Orders.ToArray(), SubmitCallback);
            }
        }


        #endregion

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Eixt_Click(Object sender, RoutedEventArgs e)
        {
            // Closes without setting DialogResult, so ShowDialog reports false.
            this.Close();
        }

        /// <summary>
        /// 匹配仓库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MappingWays_Click(Object sender, RoutedEventArgs e)
        {
            this._viewModel.MappingWays();
        }
    }
}
