/*
 * Shows the channel's address mismatches in a modal list and reports whether the operator chose to
 * sync: ShowWindow builds the window and binds the list, and only Refresh_Click sets a true
 * result.
 */
using System.Collections.Generic;
using System.Windows;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.SoldaLio
{
    /// <summary>
    /// 列出所选线上发货地址与渠道要求地址的不同之处
    /// </summary>
    public partial class ShowErrorMatchAddr : BaseWindow
    {
        private ShowErrorMatchAddr(List<GtaErrorMatchAddr> errorMatchAddrs)
        {
            InitializeComponent();
            this.errorList.ItemsSource = errorMatchAddrs;
        }

        /// <summary>
        /// 显示不符的地址；操作者选择同步地址时返回 true
        /// </summary>
        public static bool ShowWindow(List<GtaErrorMatchAddr> errorMatchAddrs)
        {
            var window = new ShowErrorMatchAddr(errorMatchAddrs);
            // ShowDialog returns a nullable bool, so closing any other way gives false or null,
            // and both count as false here.
            return window.ShowDialog() == true;
        }

        private void Refresh_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window opened with ShowDialog also closes it.
            this.DialogResult = true;
        }
    }
}
