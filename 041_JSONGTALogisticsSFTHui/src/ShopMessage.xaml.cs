/*
 * Code-behind for a dialog that loads its XAML layout and closes with DialogResult true when the
 * OK button is clicked.
 */
using System.Windows;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.SFTHui
{
    /// <summary>
    /// 店铺信息（店铺名称、网址）窗口
    /// </summary>
    public partial class ShopMessage : BaseWindow
    {
        public ShopMessage()
        {
            InitializeComponent();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
