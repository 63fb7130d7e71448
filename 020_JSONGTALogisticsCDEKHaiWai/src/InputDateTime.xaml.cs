/*
 * A modal dialog for picking an optional date and time. It is pre-filled from the caller's
 * variable and writes the chosen value back only when the user confirms.
 */
using System;
using System.Windows;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.CDEKHaiWai
{
    /// <summary>
    /// InputDateTime.xaml 的交互逻辑
    /// </summary>
    public partial class InputDateTime : BaseWindow
    {
        public static readonly DependencyProperty dateTimeProperty =
            DependencyProperty.Register("dateTime", typeof(DateTime?), typeof(InputDateTime), new PropertyMetadata(null));

        public InputDateTime()
        {
            InitializeComponent();
        }

        public DateTime? dateTime
        {
            get { return (DateTime?)GetValue(dateTimeProperty); }
            set { SetValue(dateTimeProperty, value); }
        }

        /// <summary>
        /// Returns true and overwrites value only on OK. On cancel or close, value keeps what was
        /// passed in, which may be null.
        /// </summary>
        public static bool ShowInputDialog(string title, ref DateTime? value)
        {
            var inputDate = new InputDateTime();
            inputDate.Title = title;
            inputDate.dateTime = value;
            if (inputDate.ShowDialog() == true)
            {
                value = inputDate.dateTime;
                return true;
            }
            return false;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal window and makes ShowDialog return this value.
            this.DialogResult = true;
        }

        private void Canecl_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
