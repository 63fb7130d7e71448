/*
 * Shows a modal list of logistics orders that are about to be sent to one logistics company, and
 * lets the user bulk-edit, reset, remove and submit them. The constructor builds a
 * LogisticsOrdersViewModel that owns the Orders collection, and every handler edits that
 * collection or its products. Submissions run through ThreadProxy. DefaultCallback then offers to
 * drop the submitted orders, and the dialog closes with a true result once the list is empty. The
 * IsUpload checkbox state is kept in a file between sessions through ProductExtensionMethod.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.SyveDor.Properties;
using JSON.GTA.Utilities;
using JSON.LogisticsDock;
using JSON.GTA;

namespace JSON.GTA.Logistics.SyveDor
{
    /// <summary>
    /// 物流单列表窗口
    /// </summary>
    public partial class LogisticsOrdersView : BaseWindow
    {

        #region 属性、变量
        /// <summary>
        /// 窗口视图模型
        /// </summary>
        private LogisticsOrdersViewModel _viewModels;

        /// <summary>
        /// 公司名称
        /// </summary>
        private LogisticsCompany Company;

        #endregion

        #region 构造函数

        public LogisticsOrdersView(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type, LogisticsCompany company)
        {

            // The title is set from the company's display name before the XAML is loaded.
            Title = string.Format("提交给{0}", company.GetDisplayName());
            InitializeComponent();
            Company = company;
            // The view model gets a reference to this window together with the orders, shop type
            // and company. It also becomes the binding source for the whole window.
            DataContext = _viewModels = new LogisticsOrdersViewModel(this, datas, type, company);
            // The checkbox is restored only when the settings file exists. Its text is parsed as
            // the Boolean that IsUpload_Click wrote.
            if (File.Exists(ProductExtensionMethod.path))
            {
                IsUpload.IsChecked = bool.Parse(ProductExtensionMethod.GetReadLine());
            }

        }

        #endregion

        #region 窗口处理
        /// <summary>
        /// 作为模式对话框打开窗口
        /// </summary>
        /// <returns>响应结果</returns>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type, LogisticsCompany company)
        {
            // WPF windows must be created on the UI thread. When called from another thread, the
            // method re-invokes itself through the application dispatcher, which runs this branch
            // synchronously.
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                // The nullable DialogResult is mapped so that null, for example after the Exit
                // button or the close box, counts as false.
                return new LogisticsOrdersView(datas, type, company).ShowDialog() == true ? true : false;
            }
            // Dispatcher.Invoke returns the inner call's bool boxed as an object, so it is unboxed
            // here.
            return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, LogisticsCompany, bool>(ShowDialog), datas, type, company);
        }

        #endregion

        #region 按钮事件

        /// <summary>
        /// 提交当前物流单
        /// </summary>
        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {

            if (MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // The order comes from the row's DataContext, so the button must sit inside an
                // item bound to a NiumenLogisticsOrderLDO.
                var order = (NiumenLogisticsOrderLDO)((Button)sender).DataContext;
                // Submission runs through ThreadProxy, and DefaultCallback receives the outcome
                // afterwards.
                ThreadProxy.Execute(_viewModels.Submit, order, DefaultCallback);
            }
        }
        /// <summary>
        /// Shared by single and bulk submit. The result is cast to bool, so the submit delegate
        /// must return a Boolean. Only a true result leads to the removal prompt.
        /// </summary>
        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }
        /// <summary>
        /// 删除已发送过的订单
        /// </summary>
        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                try
                {
                    // ToArray takes a snapshot first, because removing from the collection while a
                    // LINQ query is still enumerating it would throw.
                    foreach (var o in _viewModels.Orders.Where(o => o.IsSubmited).ToArray())
                    {
                        _viewModels.Orders.Remove(o);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure during removal is shown as the full exception text rather than
                    // rethrown.
                    MessageBoxHelper.ShowDialogMessage(ex.ToString());
                }
                // Setting DialogResult closes the modal window and makes ShowDialog return true,
                // so an emptied list counts as a completed submission.
                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }

        /// <summary>
        /// 托运申报英文名称统一
        /// </summary>
        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs args)
        {
            //检查是不是Replace操作
            if (((MenuItem)args.OriginalSource).Tag.ToString() == "Replace")
            {
                // A menu item tagged "Replace" overwrites every product's English name with one
                // typed value. Any other tag opens the find-and-replace dialog instead.
                var value = string.Empty;
                // The value is passed by ref, so the dialog writes the user's input back into it.
                // Nothing changes if the dialog is cancelled.
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref value))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ProductList)
                        {
                            product.TradeNameEn = value;
                        }
                    }
                }
            }
            else
            {
                var viewModel = new FindAndReplace();
                // Setting Owner keeps the find-and-replace dialog centred on and above this
                // window.
                viewModel.Owner = this;
                if (viewModel.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ProductList)
                        {
                            // Executed transforms each existing name, so products keep the parts
                            // of their names that the pattern does not match.
                            product.TradeNameEn = viewModel.Executed(product.TradeNameEn);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 托运申报中文名称统一
        /// </summary>
        private void DeclareNameCnSetAs_Click(object sender, RoutedEventArgs args)
        {
            //检查是不是Replace操作
            if (((MenuItem)args.OriginalSource).Tag.ToString() == "Replace")
            {
                // Same flow as the English-name handler, but it writes TradeNameCn.
                var value = string.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref value))
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ProductList)
                        {
                            product.TradeNameCn = value;
                        }
                    }
                }
            }
            else
            {
                var viewModel = new FindAndReplace();
                viewModel.Owner = this;
                if (viewModel.ShowDialog() == true)
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        foreach (var product in order.ProductList)
                        {
                            product.TradeNameCn = viewModel.Executed(product.TradeNameCn);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 托运申报价格统一
        /// </summary>
        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The menu item's Tag selects the operation: Add, Subtract, Multiply, Divide or
            // Replace. Converter turns it into the prompt text.
            var type = (e.OriginalSource as MenuItem).Tag as string;
            var tag = 0.0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(type)), ref tag))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ProductList)
                    {
                        // The decimal value makes a round trip through double so it can use the
                        // shared Calc. For example, 10.50 multiplied by 1.2 becomes 12.6 after
                        // rounding to two digits.
                        product.DeclareValue = (decimal)Calc((double)product.DeclareValue, tag, type);

                    }
                }
            }
        }

        /// <summary>
        /// 托运申报件数统一
        /// </summary>
        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = (e.OriginalSource as MenuItem).Tag as string;
            int tag = 0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePiecesTitleFormat, Converter(type)), ref tag))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ProductList)
                    {
                        // The integer overload of Calc is used, so division truncates. For
                        // example, 7 divided by 2 gives 3.
                        int value = Calc(product.Quantity, tag, type);
                        // Results below one are raised to one. For example, 3 minus 5 gives −2,
                        // which is stored as 1, so no product ends up with zero or negative
                        // pieces.
                        if (value < 1)
                        {
                            product.Quantity = 1;
                        }
                        else
                        {
                            product.Quantity = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 数值计算
        /// </summary>
        private double Calc(double source, double value, string type, int disits = 2)
        {
            // Results are rounded to disits decimal places. An unknown or null type leaves the
            // source unchanged, so a menu item with an unexpected Tag edits nothing.
            switch (type)
            {
                case "Add":
                    return Math.Round(source + value, disits);
                case "Subtract":
                    return Math.Round(source - value, disits);
                case "Multiply":
                    return Math.Round(source * value, disits);
                case "Divide":
                    // Dividing by zero keeps the original value. For example, 8 divided by 0 stays
                    // 8, and 7 divided by 3 gives 2.33.
                    if (value == 0)
                    {
                        return source;
                    }
                    try
                    {
                        return Math.Round(source / value, disits);
                    }
                    catch //除零异常
                    {
                        return source;
                    }
                case "Replace":
                    // Replace ignores the source and uses the typed number as it is, without
                    // rounding.
                    return value;
                default:
                    return source;
            }
        }

        /// <summary>
        /// 件数计算
        /// </summary>
        private Int32 Calc(Int32 source, Int32 value, string type)
        {
            // Whole-number counterpart of Calc with no rounding. Division truncates toward zero.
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
                        // Integer division by zero throws DivideByZeroException. The catch below
                        // turns it into "keep the original count".
                        return source / value;
                    }
                    catch //除零异常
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
        /// 转换操作类型
        /// </summary>
        private string Converter(string type)
        {
            // Maps the operation Tag to its localised title for the input prompt. An unknown tag
            // yields null, which string.Format renders as an empty string.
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
        /// 托运申报重量统一
        /// </summary>
        private void WeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            var type = (e.OriginalSource as MenuItem).Tag as string;
            var tag = 0.0;
            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclareWeightTitleFormat, Converter(type)), ref tag))
            {
                foreach (var order in _viewModels.Orders)
                {
                    foreach (var product in order.ProductList)
                    {
                        // Same path as the price handler, with the rounding precision of two
                        // digits stated explicitly.
                        product.DeclareWeight = (decimal)Calc((double)product.DeclareWeight, tag, type, 2);
                    }
                }
            }

        }

        /// <summary>
        /// 修改手机号码
        /// </summary>
        private void SetTel_Click(object sender, RoutedEventArgs e)
        {
            foreach (var order in _viewModels.Orders)
            {
                // Only a blank telephone or one shorter than six characters is treated as missing.
                // An existing usable number is left alone.
                if (string.IsNullOrWhiteSpace(order.Tel) || order.Tel.Length < 6)
                {
                    // The mobile number is copied only when it has at least six characters. For
                    // example, a four-character Tel is replaced by an eleven-character Mobile.
                    if (order.Mobile.Length >= 6)
                    {
                        order.Tel = order.Mobile;
                    }
                }
            }
        }

        /// <summary>
        /// 邮编地区重新刷新
        /// </summary>
        private void RefreshPostArea_Click(object sender, RoutedEventArgs e)
        {
            foreach (var order in _viewModels.Orders)
            {
                // The post area is recomputed from each order's current postcode for the company
                // given to the constructor, so edits to postcodes take effect.
                order.PostArea = AccountHelper.GetPostArea(order.Postcode, Company);
            }
        }

        /// <summary>
        /// 重置当前物流单
        /// </summary>
        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
                {
                    // This button carries the order in its Tag, unlike the submit button, which
                    // reads its DataContext.
                    var order = (NiumenLogisticsOrderLDO)((Button)sender).Tag;
                    // The slot is located by order number. The reset copy is then written into
                    // that same index, so the list keeps its order.
                    var index = _viewModels.Orders.IndexOf(o => o.Number == order.Number);
                    _viewModels.Orders[index] = _viewModels.Reset(order.Number);


                }
            }
            catch (Exception ex)
            {
                // Any failure during lookup or reset is reported in a message dialog, and the list
                // is left as it was before the failing step.
                MessageBoxHelper.ShowDialogMessage(ex.ToString());
            }
        }
        /// <summary>
        /// 删除当前物流单
        /// </summary>
        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                var order = (NiumenLogisticsOrderLDO)((Button)sender).Tag;
                // Removal matches the object taken from the button's Tag.
                _viewModels.Orders.Remove(order);
            }
        }
        /// <summary>
        /// 设置账户事件
        /// </summary>
        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            // Opens the account settings for the company, so the user can set up the login that
            // SubmitAll_Click checks.
            AccountView.ShowWindow(_viewModels.Company);
        }

        /// <summary>
        /// 自动匹配揽件方式
        /// </summary>
        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            // Delegates automatic matching of the pickup method to the view model.
            _viewModels.MappingWays();
        }

        /// <summary>
        /// 全部重置
        /// </summary>
        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
                {
                    // An index loop is used because assigning items during a foreach over the
                    // collection would invalidate the enumerator.
                    for (int i = 0; i < _viewModels.Orders.Count; i++)
                    {
                        _viewModels.Orders[i] = _viewModels.Reset(_viewModels.Orders[i].Number);
                    }
                    // Pickup-method matching is run again on the freshly reset orders.
                    _viewModels.MappingWays();
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowDialogMessage(ex.ToString());
            }
        }

        /// <summary>
        /// 全部提交
        /// </summary>
        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            // The company login is validated before the confirmation prompt, so nothing is
            // submitted without a valid account.
            if (AccountHelper.ValidationLogin(_viewModels.Company))
            {
                if (MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
                {
                    // A snapshot array is submitted, so later edits to the collection do not
                    // affect the batch already handed to the background call.
                    ThreadProxy.Execute(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback);
                }
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void Eixt_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog report false.
            Close();
        }

        /// <summary>
        /// Persists the checkbox state to the settings file each time it is clicked. The
        /// constructor reads that text back.
        /// </summary>
        private void IsUpload_Click(object sender, RoutedEventArgs e)
        {
            ProductExtensionMethod.Writes(IsUpload.IsChecked.ToString());
        }

        /// <summary>
        /// 付款方选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Payment_Click(object sender, RoutedEventArgs e)
        {
            var type = string.Empty;
            // The entered text must be exactly "1", "2" or "3". Cancelling the prompt changes
            // nothing.
            if (InputDialog.ShowInputDialog("请输入数字:1.月结,2.现付,3.到付", ref type))
            {
                if (type == "1")
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        // The chosen payment method is applied to every order in the list.
                        order.NiumenPayWay = NiumenPayWay.Balanced;
                    }
                }
                else if (type == "2")
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        order.NiumenPayWay = NiumenPayWay.Cash;
                    }
                }
                else if (type == "3")
                {
                    foreach (var order in _viewModels.Orders)
                    {
                        order.NiumenPayWay = NiumenPayWay.Arrive;
                    }
                }
                else
                {
                    // Any other input leaves all orders unchanged and shows an error message.
                    MessageBoxHelper.ShowDialogMessage("请输入正确的数字编号！");
                }
            }
        }

        /// <summary>
        /// Merges each usable mobile number into the telephone field. For example, Tel "A" and
        /// Mobile "B" become Tel "AB" with an empty Mobile.
        /// </summary>
        private void SetTels_Click(object sender, RoutedEventArgs e)
        {
            foreach (var order in _viewModels.Orders)
            {
                // Only mobiles with at least six characters are moved. Because Mobile is then
                // cleared, running the command again does not append it a second time.
                if (order.Mobile.Length >= 6)
                {
                    order.Tel = order.Tel + order.Mobile;
                    order.Mobile = "";
                }
            }
        }
        #endregion
    }
}
