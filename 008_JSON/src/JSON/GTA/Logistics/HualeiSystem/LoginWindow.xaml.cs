/*
 * Shows a modal login dialog that fills in stored credentials, checks that both fields are filled,
 * and runs the account check on a worker thread through ThreadProxy. login sends the username and
 * password to Helper.authAccount. On an acknowledged reply it saves the returned customer ids with
 * the credentials; otherwise it throws, and loginCallback shows that error while the dialog stays
 * open. The static Login returns whether the dialog closed with DialogResult true.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.HualeiSystem.Properties;
using JSON.GTA.Utilities;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Specialized;
using System.Windows;

namespace JSON.GTA.Logistics.HualeiSystem
{
	public partial class LoginWindow : BaseWindow
	{
		public LoginWindow()
		{
			InitializeComponent();
			var desName = Helper.Company.GetDisplayName();
			var tip = $"用户名和密码请找{desName}申请";
			// When the company description is a URL the hint goes to runWeb, whose click handler
			// opens that URL; otherwise it goes to txl.
			if (RegexHelper.IsMatch(RegexKinds.Url, Helper.Company.GetDisplayDescription()))
				runWeb.Text = tip;
			else
				txl.Text = tip;

			var cti = new CusIdAndToken();
			// Elements 2 and 3 hold the saved username and password, so an array with fewer than
			// four entries leaves both fields empty.
			if (cti.CusIdToken != null && cti.CusIdToken.Length >= 4)
			{
				userId.Text = cti.CusIdToken[2];
				userPassword.Password = cti.CusIdToken[3];
			}

			// Focus goes to the first empty field, so with a username present and no password the
			// password box gets it.
			if (string.IsNullOrWhiteSpace(userId.Text))
			{
				userId.Focus();
				return;
			}
			if (string.IsNullOrWhiteSpace(userPassword.Password))
			{
				userPassword.Focus();
			}
		}

		private void Login_Click(object sender, RoutedEventArgs e)
		{
			if (string.IsNullOrWhiteSpace(userId.Text))
			{
				MessageBoxHelper.ShowMessage(Properties.Resources.UserIdNotNull);
				return;
			}
			if (string.IsNullOrWhiteSpace(userPassword.Password))
			{
				MessageBoxHelper.ShowMessage(Properties.Resources.UserPasswordNotNull);
				return;
			}
			// The progress bar stays on until loginCallback sees an error; on success the dialog
			// closes instead.
			IsShowProgressBar = true;
			ThreadProxy.Execute(login, userId.Text, userPassword.Password, loginCallback);
		}

		private void loginCallback(ThreadProxyCallbackResult obj)
		{
			if (obj.HasError)
			{
				MessageBoxHelper.ShowMessage(obj.Error.Message);
				IsShowProgressBar = false;
				return;
			}
			// Setting DialogResult closes the modal window and makes Login return true.
			DialogResult = true;
		}

		private void login(string userName, string userPassword)
		{
			var pars = new NameValueCollection();
			pars.Add("username", userName);
			pars.Add("password", userPassword);
			var ret = Helper.CreateUrl(Helper.authAccount, pars);
			// The ack value is compared case-insensitively, so "True" also counts as success.
			if (string.Compare(ret["ack"].ToString(), "true", true) == 0)
			{
				LogisticsClientHelper.Save(Helper.Company, ret["customer_userid"].ToString(), ret["customer_id"].ToString(), userName, userPassword);
			}
			else
			{
				// Thrown so loginCallback shows it and keeps the window open.
				throw new Exception(Properties.Resources.LoginError);
			}
		}

		public static bool Login()
		{
			if (Application.Current.IsUIThread())
			{
				var win = new LoginWindow();
				return win.ShowDialog() == true;
			}
			else
			{
				// From another thread, Login calls itself through the dispatcher, takes the first
				// branch there and blocks the caller until the dialog closes.
				return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(Login));
			}
		}

		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}

		private void webSite_Click(object sender, RoutedEventArgs e)
		{
			LogisticsClientHelper.OpenUri(Helper.Company.GetDisplayDescription());
		}
	}
}
