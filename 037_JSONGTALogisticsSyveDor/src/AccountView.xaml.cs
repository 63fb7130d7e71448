/*
 * A modal dialog where the user enters the account ID and key for one company, pre-filled from the
 * stored pair. OK checks that both fields are non-blank, saves them through LogisticsClientHelper
 * and closes the dialog with a true result. ShowWindow moves onto the UI thread and reports
 * whether the user confirmed.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.SyveDor.Properties;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.SyveDor
{
    /// <summary>
    /// AccountView.xaml 的交互逻辑
    /// </summary>
    public partial class AccountView : BaseWindow
    {
        private LogisticsCompany _company;
        public AccountView(LogisticsCompany company)
        {
            _company = company;
            InitializeComponent();
            // Besides reading the pair, this call refreshes AccountHelper.Account when the pair is
            // valid.
            var array = AccountHelper.GetClientAccount(company);
            if (array != null)
            {
                txtAccountId.Text = array[0];
                txtAccountKey.Text = array[1];
            }
            else
            {
                txtAccountId.Focus();
            }
        }

        #region Event Handler
        void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtAccountId.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.ApiTokenNotNull);
                return;
            }
            if (string.IsNullOrWhiteSpace(txtAccountKey.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.KeyNotNull);
                return;
            }
            LogisticsClientHelper.Save(_company, new string[] { txtAccountId.Text.Trim(), txtAccountKey.Text.Trim() });
            // Setting DialogResult closes the modal window and makes ShowDialog return true.
            DialogResult = true;
        }

        void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false.
            Close();
        }
        #endregion

        internal static bool ShowWindow(LogisticsCompany company)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                var dialogResult = new AccountView(company).ShowDialog();
                // Only an explicit true counts as confirmation; a null or false result gives
                // false.
                if (!(dialogResult.HasValue && dialogResult.Value))
                {
                    return false;
                }
                return dialogResult.HasValue;
            }
            // Off the UI thread, it calls itself synchronously through the dispatcher, so the
            // branch above runs on the UI thread and the caller blocks until the dialog closes.
            return (bool)Application.Current.Dispatcher.Invoke(new System.Func<LogisticsCompany, bool>(ShowWindow), company);
        }
    }
}
