/*
 * A user control that holds a bindable list of customs product entries and deletes one when its
 * delete button is clicked, after the user confirms, while always keeping at least one entry.
 */
using JSON.GTA.ControlLibrary;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;

namespace JSON.GTA.Logistics.SoldaLio
{
    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Registered with no default metadata, so Datas stays null until it is bound or set, which
        /// is why the delete handler checks for null.
        /// </summary>
        public static readonly DependencyProperty DatasProperty =
            DependencyProperty.Register(
                "Datas",
                typeof(ObservableCollection<ProductInfo>),
                typeof(CustomsInfo));

        public CustomsInfo()
        {
            InitializeComponent();
        }

        public ObservableCollection<ProductInfo> Datas
        {
            get { return (ObservableCollection<ProductInfo>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        /// <summary>
        /// The sender is cast directly to ImageButton, so this handler expects to be attached only
        /// to those buttons.
        /// </summary>
        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            ImageButton ImageButton = (ImageButton)sender;
            ObservableCollection<ProductInfo> ProductInfoList = this.Datas;
            if (ProductInfoList != null)
            {
                // With two entries, one may be removed. With one entry, only a message is shown.
                if (ProductInfoList.Count > 1)
                {
                    if (MessageBoxHelper.Confirm("确定移除指定的报关产品"))
                    {
                        // If Tag is not a ProductInfo, the cast gives null and no listed item is
                        // matched for removal.
                        ProductInfo ProductInfo = ImageButton.Tag as ProductInfo;
                        ProductInfoList.Remove(ProductInfo);
                    }
                }
                else
                {
                    MessageBoxHelper.ShowMessage("至少保留一项报关信息");
                }
            }
        }
    }
}
