/*
 * Login dialog that edits only the carrier token. It pre-fills the token stored in Common.Current
 * and, on OK, saves a non-blank token with an empty id and password. ShowDialog can be called from
 * any thread because it moves itself onto the UI thread when needed.
 */
using System;
using System.Windows;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.GaldeTra
{
    /// <summary>
    /// Login.xaml 的交互逻辑
    /// </summary>
    public partial class Login : BaseWindow
    {
        public Login()
            : base()
        {
            InitializeComponent();

            this.Token.Text = Common.Current.LableToken;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Checked here so the user sees a message instead of the ArgumentNullException that
            // SetAccount throws for a blank token.
            if (String.IsNullOrWhiteSpace(this.Token.Text))
            {
                MessageBoxHelper.ShowMessage("Token不能为空");

                return;
            }

            Common.Current.SetAccount("", "", this.Token.Text);
            // Setting DialogResult closes the modal window, and ShowDialog then returns true.
            this.DialogResult = true;
        }

        public static bool ShowDialog(Window owner)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                Login window = new Login();
                window.Owner = owner;

                return window.ShowDialog() == true;
            }
            else
            {
                // Calls this same method again on the UI thread and waits for it to finish; the
                // boxed result is cast back to bool.
                return (bool)Application.Current.Dispatcher.Invoke(new Func<Window, Boolean>(ShowDialog), owner);
            }
        }

    }
}
