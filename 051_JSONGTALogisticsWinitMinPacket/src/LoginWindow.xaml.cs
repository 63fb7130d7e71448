/*
 * Modal window that collects the three account fields, checks that each is non-blank and stores
 * them through LogisticsClientHelper for this logistics company. Helper.ValidationLogin and
 * CreateOrder open it through ShowWindow, which returns true only when the user saved.
 */
namespace JSON.GTA.Logistics.WinitMinPacket
{
    #region Using Directives

    using System;
    using System.Windows;
    using JSON.GTA.API.Contract;
    using System.Windows.Controls;
    using JSON.GTA.ControlLibrary;

    #endregion

    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            // Prefills the boxes from any stored account so the user edits it instead of retyping
            // it.
            var account = Helper.GetAccount();
            if (account != null && account.Length==3)
            {
                cusNo.Text = account[0];
                clientKey.Text = account[1];
                clientToken.Text = account[2];
            }
        }

        /// <summary>
        /// Works from any thread, like CreateOrder.ShowDialog: it marshals to the dispatcher when
        /// needed and blocks for the result.
        /// </summary>
        internal static bool ShowWindow()
        {
            if (Application.Current.IsUIThread())
            {
                var result = new LoginWindow().ShowDialog();
                return result == true;
            }
            return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
        }

        private void Canecl_Click(object sender, RoutedEventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Fields are checked in order, and the first blank one stops with a message. Values are
        /// trimmed before saving, and DialogResult true closes the window.
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(cusNo.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage("用户编号不能为空");
                return;
            }

            if (string.IsNullOrWhiteSpace(clientKey.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage("用户密码不能为空");
                return;
            }

            if (string.IsNullOrWhiteSpace(clientToken.Text.Trim()))
            {
                MessageBoxHelper.ShowMessage("用户Token不能为空");
                return;
            }

            LogisticsClientHelper.Save(LogisticsCompany.Winit_Min_Packet, new string[] { cusNo.Text.Trim(), clientKey.Text.Trim(), clientToken.Text.Trim() });
            this.DialogResult = true;
        }
    }
}
