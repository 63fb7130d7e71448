using System.Windows;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.SFTHui
{
    /// <summary>
    /// 店铺信息（店铺名称、网址）的设置窗口，保存在 ShopMessage 配置里
    /// </summary>
    public partial class ShopMessage : BaseWindow
    {
        public ShopMessage()
        {
            InitializeComponent();
            var values = Helper.Read("ShopMessage");
            if (values != null && values.Length == 2)
            {
                this.txtShopName.Text = values[0];
                this.txtWebsite.Text = values[1];
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            Helper.Save("ShopMessage", this.txtShopName.Text, this.txtWebsite.Text);
            this.DialogResult = true;
        }
    }
}
