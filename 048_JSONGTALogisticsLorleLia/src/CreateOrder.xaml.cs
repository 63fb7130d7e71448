/*
 * Modal window in which LorleLia orders are edited and submitted. The ViewModels instance built
 * from the store orders is the data context and owns the Orders collection. The click handlers
 * confirm with the user, check the OAuth login and run submission through ThreadProxy with
 * DefaultCallback. Submitted rows can then be removed, and the window closes with a true result
 * once the list is empty.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.LorleLia
{
    /// <summary>
    /// 下单窗口
    /// </summary>
    public partial class CreateOrder : BaseWindow
    {
        private readonly ViewModels _viewModels;

        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            InitializeComponent();
            DataContext = _viewModels = new ViewModels(this, datas, type);
        }

        /// <summary>
        /// 显示下单窗口，在界面线程上打开
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // Off the UI thread, the same method is invoked again on the dispatcher;
            // Dispatcher.Invoke blocks until the dialog closes and returns its result boxed, hence
            // the cast.
            if (Application.Current.IsUIThread())
            {
                return new CreateOrder(datas, type).ShowDialog() == true;
            }
            return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                // The button's Tag holds the row's LorleLiaOrder. The login check runs before the
                // confirmation, so a user with no saved tokens is sent to the authorization window
                // first.
                ThreadProxy.Execute<LorleLiaOrder, bool>(_viewModels.Submit, (LorleLiaOrder)((Button)sender).Tag, DefaultCallback);
            }
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                // ToArray passes a snapshot, so rows removed while the submission runs do not
                // change the batch.
                ThreadProxy.Execute<LorleLiaOrder[], bool>(_viewModels.Submit, _viewModels.Orders.ToArray(), DefaultCallback);
            }
        }

        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error);
                return;
            }
            // A false result or a declined prompt leaves every row in place. The ToArray snapshot
            // is needed because removing from Orders while its Where query is being enumerated
            // would throw.
            if ((bool)obj.Result && MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {
                foreach (var item in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                {
                    _viewModels.Orders.Remove(item);
                }
                // With no rows left there is nothing more to submit, so the dialog closes with a
                // true result, as it does in RemoveSingle_Click.
                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                ((LorleLiaOrder)((Button)sender).Tag).reset();
            }
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                _viewModels.Orders.Remove((LorleLiaOrder)((Button)sender).Tag);
                if (_viewModels.Orders.Count == 0)
                {
                    DialogResult = true;
                }
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            Authorization.ShowWindow();
        }

        private void MappingWays_Click(object sender, RoutedEventArgs e)
        {
            _viewModels.MappingWays();
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
