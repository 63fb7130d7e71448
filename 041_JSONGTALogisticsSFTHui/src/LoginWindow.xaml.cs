/*
 * Shows a modal dialog that collects the SF Express customer code, account key and optional card
 * id. It prefills these fields from LogisticsClientHelper storage and saves all three back when
 * the user confirms. ShowWindow can be called from any thread: it moves to the UI thread if needed
 * and reports whether the user confirmed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using JSON.GTA.ControlLibrary;


namespace JSON.GTA.Logistics.SFTHui
{
	public partial class LoginWindow : BaseWindow
	{
		public LoginWindow()
		{
			InitializeComponent();
            var data=LogisticsClientHelper.Read(LogisticsCompany.SFExpress);
            // Saved data is used only when it holds two or three entries; any other length leaves
            // every box empty.
            if (data != null && data.Length >= 2 && data.Length <= 3)
            {
                this.txtCustomerCode.Text = data[0];
                this.txtAccountKey.Text = data[1];
                if (data.Length == 3)
                    this.txtCardId.Text = data[2];
            }  
            // Focus goes to the first required box that is still blank, otherwise to the card id
            // box.
            if(string.IsNullOrWhiteSpace(this.txtCustomerCode.Text))
                this.txtCustomerCode.Focus();
            else if(string.IsNullOrWhiteSpace(this.txtAccountKey.Text))
                this.txtAccountKey.Focus();
            else
                this.txtCardId.Focus();
		}

		internal static bool ShowWindow()
		{
			if (Application.Current.IsUIThread())
			{
				var w = new LoginWindow();
				// ShowDialog returns bool?, so a null result and a false one, as after Cancel,
				// both become false.
				if (true.Equals(w.ShowDialog()))
					return true;
				else
					return false;
			}
			else
			{
				// Off the UI thread, this re-invokes the same method synchronously on the
				// dispatcher, so the dialog is created on the UI thread and the caller blocks
				// until it closes.
				return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(LoginWindow.ShowWindow));
			}
		}

		private void OK_Click(object sender, RoutedEventArgs e)
		{
            if (string.IsNullOrWhiteSpace(this.txtCustomerCode.Text.ToString() ))
            {
                ControlLibrary.MessageBoxHelper.ShowMessage(Properties.Resources.UserCodeNotNull);
                return;
            }
            if (string.IsNullOrWhiteSpace(this.txtAccountKey.Text.ToString() ))
            {
                ControlLibrary.MessageBoxHelper.ShowMessage(Properties.Resources.UserTokenNotNull);
                return;
            }
            // The card id may be blank but is still saved, so storage always receives three
            // entries; setting DialogResult closes the dialog with true.
            LogisticsClientHelper.Save(LogisticsCompany.SFExpress, new string[] { this.txtCustomerCode.Text, this.txtAccountKey.Text, this.txtCardId.Text });
            this.DialogResult = true;
		}

		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}
	}
}
