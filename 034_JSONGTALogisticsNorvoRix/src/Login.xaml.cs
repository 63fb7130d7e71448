/*
 * Login dialog that checks an API account and password against the carrier's login service. On
 * success it stores them, with the returned customer id as the token, through Common.SetAccount.
 * The credentials are serialized to a JSON object, UTF-8 encoded and put into the submit URI's
 * query string as Base64. The reply is parsed as JSON. The static ShowDialog moves the call to the
 * UI thread and reports true only when a login succeeded.
 */
namespace JSON.GTA.Logistics.NorvoRix
{
    using JSON.GTA.ControlLibrary;
    using JSON.GTA.Logistics.NorvoRix.Properties;
    using JSON.GTA.Utilities;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Login.xaml 的交互逻辑
    /// </summary>
    public partial class Login : BaseWindow
    {
        public Login()
        {
            this.InitializeComponent();
            // Storage is read again here only to decide whether to prefill; the values themselves
            // come from Common.Current.
            var datas = LogisticsClientHelper.Read(LogisticsCompany.NorvoRixJson);
            if (datas != null && datas.Length == 3)
            {
                this.appToken.Text = Common.Current.AccountId;
                this.appKey.Text = Common.Current.AccountPassword;
            }
            else
            {
                this.appToken.Text = String.Empty;
                this.appKey.Text = String.Empty;
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            #region dd
            if (String.IsNullOrWhiteSpace(this.appToken.Text))
            {
                MessageBoxHelper.ShowMessage("API账号不能为空");
                return;
            }

            if (String.IsNullOrWhiteSpace(this.appKey.Text))
            {
                MessageBoxHelper.ShowMessage("API密码不能为空");
                return;
            }

            try
            {
                using (var web = new System.Net.WebClient())
                {
                    // For example, id "a" and password "b" serialize to {"Id":"a","Password":"b"},
                    // whose Base64 fills {1} while "login" fills {0}.
                    var result = Encoding.UTF8.GetString(web.DownloadData(
                        String.Format(Common.GetSubmitUri(), "login", Convert.ToBase64String(Encoding.UTF8.GetBytes(GetLogin())))));
                    JObject jsonObj = JObject.Parse(result);
                    // Success is recognised only by this exact "error" text. Any other value is
                    // shown to the user, with the known validation phrase replaced by a Chinese
                    // message.
                    if (jsonObj["error"].Value<String>() == "succcess")
                    {
                        string customerId = jsonObj["customerid"].Value<String>();
                        // The id is trimmed but the password is kept as typed. The customerid
                        // becomes LableToken, which CheckAccount requires.
                        Common.Current.SetAccount(this.appToken.Text.Trim(), this.appKey.Text, customerId);
                        this.DialogResult = true;
                        this.Close();
                    }
                    else
                    {
                        MessageBoxHelper.ShowMessage(jsonObj["error"].Value<String>().Replace("Login failed validation", "账号验证失败,请重新输入!"));
                    }
                }
            }
            catch (System.Net.WebException ex)
            {
                MessageBoxHelper.ShowMessage(ex.Message);
            }
            catch (JsonReaderException ex)
            {
                MessageBoxHelper.ShowMessage(ex.Message);
            }
            #endregion
        }
        private string GetLogin()
        {
            return JsonConvert.SerializeObject(new
            {
                Id = this.appToken.Text,
                Password = this.appKey.Text,
            });
        }

        public static bool ShowDialog(Window owner)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                Login login = new Login() { Owner = owner };
                bool? res = login.ShowDialog();
                // A null result, meaning the window was closed without setting one, counts as
                // false.
                return res == true ? true : false;
            }
            else
            {
                // This re-enters the method on the UI thread and unboxes its bool result.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<Window, bool>(ShowDialog), owner);
            }
        }
    }
}
