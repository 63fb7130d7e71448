/*
 * Modal dialog that collects the HHExpNew token and key, pre-filling them from Helper.GetCusPas
 * when that returns a two-element array. ShowWindow opens the dialog from any thread. OK_Click
 * checks both fields before passing them to LogisticsClientHelper.Save and closing with a true
 * result.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Windows;

namespace JSON.GTA.Logistics.HHExpNew
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoginWindow" /> class.
        /// </summary>
        public LoginWindow()
        {
            InitializeComponent();
            // Index 0 is read as the token and index 1 as the key, the same order in which
            // OK_Click passes them to Save. A null array, or one of any other length, leaves both
            // boxes as they are.
            string[] cusPas = Helper.GetCusPas();
            if (cusPas != null && cusPas.Length == 2)
            {
                txtToken.Text = cusPas[0];
                txtKEY.Text = cusPas[1];
            }
            else
            {
                if (string.IsNullOrEmpty(txtKEY.Text))
                {
                    this.txtKEY.Focus();
                }
            }
            // This Focus call comes last, so whenever the token box is empty it takes focus, even
            // if the key box was focused just above.
            if (string.IsNullOrEmpty(txtToken.Text))
            {
                this.txtToken.Focus();
            }
        }

        internal static bool ShowWindow()
        {
            // On the UI thread the dialog is shown modally. ShowDialog returns a nullable bool, so
            // a window closed without a result counts as false.
            if (Application.Current.IsUIThread())
            {
                LoginWindow loginWin = new LoginWindow();
                return loginWin.ShowDialog() == true;
            }

            // From another thread, the method re-invokes itself synchronously through the
            // dispatcher, where the UI-thread branch is taken. The caller blocks until the dialog
            // closes.
            return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Each failed check shows a message and returns without setting DialogResult, so the
            // dialog stays open for correction. The token is checked before the key.
            if (string.IsNullOrWhiteSpace(txtToken.Text))
            {
                MessageBoxHelper.ShowMessage(JSON.GTA.Logistics.HHExpNew.Properties.Resources.UserTokenNotNull);
                return;
            }
            if (string.IsNullOrWhiteSpace(txtKEY.Text.ToString()))
            {
                MessageBoxHelper.ShowMessage(JSON.GTA.Logistics.HHExpNew.Properties.Resources.UserKeyNotNull);
                return;
            }
            // 保存登陆账户
            LogisticsClientHelper.Save<string[]>(LogisticsCompany.HHExpNew, new string[] { txtToken.Text, txtKEY.Text });
            //关闭窗体
            this.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // A false result makes ShowWindow return false.
            this.DialogResult = false;
        }


    }
}
