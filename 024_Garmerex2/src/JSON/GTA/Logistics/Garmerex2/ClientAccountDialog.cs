/*
 * Dialog for entering and checking a company's credentials. It edits its own ClientAccount loaded
 * from storage, not the client's. Only after a test request with the entered values succeeds are
 * they saved and re-read into the client's Account. ShowDialog moves to the UI thread through the
 * dispatcher when called from elsewhere.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using JSON.GTA;
using System;
using System.Windows;

namespace JSON.GTA.Logistics.Garmerex2
{
    /// <summary>
    /// ClientAccountDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ClientAccountDialog
    {
        private readonly ClientAccount _account;
        private readonly GarmerexLogistics _client;

        /// <summary>
        /// Returns true only when the credentials passed the test request and were saved; a
        /// cancelled or closed window gives false.
        /// </summary>
        public static bool ShowDialog(GarmerexLogistics client)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
                return new ClientAccountDialog(client).ShowDialog() == true;

            return (bool)Application.Current.Dispatcher.Invoke(new Func<GarmerexLogistics, bool>(ShowDialog), client);
        }

        public ClientAccountDialog(GarmerexLogistics client)
        {
            this._client = client;
            Title = string.Format("请输入{0}的授权账号", this._client.Company.GetDisplayName());
            InitializeComponent();
            this.DataContext = _account = new ClientAccount();
            _account.Read(this._client.Company);
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            base.IsShowProgressBar = true;
            // Invalid input is reported locally without a network call. Valid input is checked by
            // running GarmerexRequestEmsKinds.Request on a background thread with the entered Id
            // and key.
            if (this._account.IsValid())
            {
                ThreadProxy.Execute(new GarmerexRequestEmsKinds().Request, this._client.Company, _account.Id, _account.SecretKey, RequestCallbcak);
            }
            else
            {
                base.IsShowProgressBar = false;
                MessageBoxHelper.ShowMessage(this._account.Error);
            }
        }

        private void RequestCallbcak(ThreadProxyCallbackResult result)
        {
            base.IsShowProgressBar = false;
            if (result.HasError)
            {
                MessageBoxHelper.ShowMessage(result.Error.Message);
            }
            else
            {
                // Save persists the dialog's copy, then Read reloads the client's Account from
                // storage so that both hold the same values.
                this._account.Save(this._client.Company);
                this._client.Account.Read(this._client.Company);
                DialogResult = true;
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting false closes the window and makes ShowDialog return false.
            DialogResult = false;
        }
    }
}
