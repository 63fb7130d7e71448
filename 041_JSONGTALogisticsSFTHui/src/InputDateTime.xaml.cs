/*
 * Implements a modal dialog for entering an optional date and time. ShowInputDialog copies the
 * caller's value into the dialog and shows it modally. It writes the edited value back through the
 * ref parameter only when the user confirms with OK, so Cancel leaves the caller's value
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.SFTHui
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

        public static bool ShowInputDialog(string title, ref DateTime? value)
        {
            var win = new InputDateTime();
            win.Title = title;
            win.dateTime = value;
            var ret = win.ShowDialog();
            // ShowDialog returns a nullable bool. This is true only for a result of true, since
            // GetValueOrDefault yields false for null.
            bool success = ret.GetValueOrDefault() && ret.HasValue;
            if (success)
                value = win.dateTime;
            win = null;
            return success;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog also closes it, and the value
            // becomes ShowDialog's return value.
            this.DialogResult = true;
        }

        private void Canecl_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        
    }
}
