/*
 * Collects a token and a key in a modal dialog. It prefills both from the pair that
 * Helper.GetCusPas returns. On OK it stores them under Helper.Company through
 * LogisticsClientHelper.Save and closes with a true result. ShowWindow opens the dialog on the UI
 * thread, going through the application dispatcher when called from another thread, and returns
 * true only when the dialog was confirmed.
 */
using System;
using System.Windows;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Imlb2c.Properties;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.Imlb2c
{
  /// <summary>
  /// LoginWindow.xaml 的交互逻辑
  /// </summary>
  public partial class LoginWindow : BaseWindow
  {
    public LoginWindow()
	{
	  this.InitializeComponent();

	  // The prefill applies only when exactly two parts come back: index 0 is the token and index
	  // 1 is the key. A null result or any other length leaves both boxes as the XAML set them.
	  string[] valueSplitByPlus = Helper.GetCusPas();
	  if (valueSplitByPlus != null && valueSplitByPlus.Length == 2)
	  {
		this.txtToken.Text = valueSplitByPlus[0];
		this.txtKEY.Text = valueSplitByPlus[1];
	  }
	  else
	  {
		if (string.IsNullOrEmpty(this.txtKEY.Text))
		  this.txtKEY.Focus();
	  }

	  // This check runs after the key check, so when both boxes are empty the token box ends up
	  // with focus.
	  if (string.IsNullOrEmpty(this.txtToken.Text))
	  {
		this.txtToken.Focus();
	  }
	}

	/// <summary>
	/// 显示登录框
	/// </summary>
	/// <returns></returns>
	internal static bool ShowWindow()
	{
	  bool? dialogResult = null;

	  if (JSON.GTA.ApplicationExt.IsUIThread(System.Windows.Application.Current))
	  {
		var login = new LoginWindow() { };
		dialogResult = login.ShowDialog();
	  }
	  else
	  {
		// Calls ShowWindow again on the dispatcher thread, where the IsUIThread branch builds the
		// dialog; Invoke returns an object that is cast back to bool?.
		dialogResult = (bool?)System.Windows.Application.Current.Dispatcher
		  .Invoke(new Func<bool>(LoginWindow.ShowWindow));
	  }

	  // A null or false dialog result both give false.
	  if (dialogResult.HasValue && dialogResult.Value)
	  {
		return true;
	  }

	  return false;
	}

	/// <summary>
	/// 确定登录
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void OK_Click(object sender, RoutedEventArgs e)
	{
	  // The token is checked before the key, so only the first blank field is reported, and
	  // nothing is saved until both hold non-blank text.
	  if (string.IsNullOrWhiteSpace(this.txtToken.Text))
		MessageBoxHelper.ShowMessage(Properties.Resources.UserTokenNotNull);
	  else if (string.IsNullOrWhiteSpace(this.txtKEY.Text.ToString()))
		MessageBoxHelper.ShowMessage(Properties.Resources.UserKeyNotNull);
	  else
	  {
		LogisticsClientHelper.Save(global::JSON.GTA.Logistics.Imlb2c.Helper.Company, new string[] { this.txtToken.Text, this.txtKEY.Text });
		// Setting DialogResult closes the modal dialog and makes ShowWindow return true.
		this.DialogResult = true;
	  }
	}

	/// <summary>
	/// 取消登录
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void Cancel_Click(object sender, RoutedEventArgs e)
	{
	  this.DialogResult = false;
	}
  }
}
