/*
 * Modal dialog that collects a client number and password, checks them against the service and, on
 * success, stores them together with the returned code. The constructor pre-fills the fields from
 * saved credentials. OK_Click rejects blank input, then runs Login on a worker through ThreadProxy
 * so the network call stays off the UI thread. LoginCallBack handles the outcome on return. Only a
 * non-blank code closes the dialog with a true result, which ShowWindow hands back to
 * Helper.ValidationLogin.
 */
namespace JSON.GTA.Logistics.Weldetor
{
    using System;
    using System.Net;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Xml;
    using JSON.GTA.ControlLibrary;    
    using JSON.GTA.Utilities;

    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : BaseWindow
    {
        public LoginWindow()
        {
            InitializeComponent();
            var cusPas = Helper.GetCusPas();
            // Saved values fill the fields only when exactly two entries were stored; otherwise
            // both boxes start empty.
            if (cusPas != null && cusPas.Length == 2)
            {
                txtCustomerCode.Text = cusPas[0];
                userPassword.Password = cusPas[1];

            }
            // Focus goes to the customer code box while it is blank, otherwise to the password
            // box, so a returning user only has to confirm the password.
            if (string.IsNullOrWhiteSpace(txtCustomerCode.Text))
            {
                txtCustomerCode.Focus();
            }
            else
            {
                userPassword.Focus();
            }
        }

        internal static bool ShowWindow()
        {
            // A window must be created and shown on the UI thread, so a call from another thread
            // re-enters this method through the dispatcher and blocks until the dialog closes.
            if (Application.Current.IsUIThread())
            {
                var window = new LoginWindow();
                var r = window.ShowDialog();
                // ShowDialog returns a nullable bool; Cancel or closing the frame gives false or
                // null, and both count as a failed login.
                return r == true;
            }
            return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(ShowWindow));
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCustomerCode.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserCodeNotNull);
                return;
            }
            if (string.IsNullOrWhiteSpace(userPassword.Password.ToString()))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserTokenNotNull);
                return;
            }
            // The text values are read here on the UI thread and passed as arguments, because
            // Login runs on a worker and must not touch the controls.
            ThreadProxy.Execute<string, string, string>(Login, this.txtCustomerCode.Text, this.userPassword.Password.ToString(), LoginCallBack);
        }
        /// <summary>
        /// Returns the code element's text, which may be blank; deciding whether that counts as
        /// success is left to LoginCallBack.
        /// </summary>
        private string Login(string  clno, string  password)
        {
            using (WebClient client = new WebClient())
            {
                try
                {
                    string data = string.Format("clno={0}&password={1}", Uri.EscapeDataString(clno), Uri.EscapeDataString(password));
                    client.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                    string result = Encoding.UTF8.GetString(client.UploadData(Helper.WeldetorSubmitUrl, Encoding.UTF8.GetBytes(data)));
                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        var lastXml = new XmlDocument();
                        lastXml.LoadXml(result);
                        return lastXml.GetElementInnerText("code");
                    }
                    else
                    {
                        throw new Exception("账户认证失败！");
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }


            }
        }
        private void LoginCallBack(ThreadProxyCallbackResult obj)
        {
            // Worker errors, such as a failed request or an unparsable reply, are shown and the
            // dialog stays open for another attempt.
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message, null);
            }
            else
            {
                if (!string.IsNullOrWhiteSpace( obj.Result.ToString()))
                {
                    Helper.Code = obj.Result.ToString();
                    // Credentials are saved only after the service returned a code, so later calls
                    // to Helper.ValidationLogin can log in without showing this window.
                    LogisticsClientHelper.Save(LogisticsCompany.Weldetor, new[] { this.txtCustomerCode.Text, this.userPassword.Password.ToString() });
                    // Setting DialogResult closes the modal window and makes ShowDialog in
                    // ShowWindow return true.
                    this.DialogResult = true;
                }
                else
                {
                    MessageBoxHelper.ShowDialogMessage("code返回为空！", null);
                }

            }

        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
