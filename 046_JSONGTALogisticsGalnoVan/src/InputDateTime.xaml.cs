/*
 * A modal dialog that edits one nullable DateTime through the dateTime dependency property.
 * ShowInputDialog copies the caller's ref value into the property and shows the window. It writes
 * the edited value back only when OK has set DialogResult to true. Cancel, or closing the window,
 * leaves the caller's variable untouched.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.GalnoVan
{
    /// <summary>
    /// InputDateTime.xaml 的交互逻辑
    /// </summary>
    public partial class InputDateTime : BaseWindow
    {
        public InputDateTime()
        {
            InitializeComponent();
        }
        #region dp
        public static readonly DependencyProperty dateTimeProperty = DependencyProperty.Register("dateTime", typeof(DateTime?), typeof(InputDateTime), new PropertyMetadata());
        public DateTime? dateTime
        {
            get
            {
                return (DateTime?)GetValue(dateTimeProperty);
            }
            set
            {
                SetValue(dateTimeProperty, value);
            }
        }
        #endregion

        #region shwowbaby
        /// <summary>
        /// Returns true only when the window closed through OK; a DialogResult of null, from
        /// closing the window, counts as false.
        /// </summary>
        public static bool ShowInputDialog(string title, ref DateTime? value)
        {
            var inputWin = new InputDateTime();
            inputWin.Title = title;
            inputWin.dateTime = value;
            var result = inputWin.ShowDialog();
            if (result == true)
                value = inputWin.dateTime;
            inputWin = null;
            return result == true;
        }
        #endregion

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void Canecl_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
