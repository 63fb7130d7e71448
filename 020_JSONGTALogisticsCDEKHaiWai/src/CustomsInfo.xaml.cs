/*
 * Shows an editable list of customs declaration products, bound through the Datas dependency
 * property. The user can remove an entry after confirming, but the list is never allowed to drop
 * below one product.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.CDEKHaiWai
{
    /// <summary>
    /// 报关信息
    /// </summary>
    public partial class CustomsInfo : UserControl
    {
        public CustomsInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backed by DatasProperty so XAML can bind it. It defaults to null, and then the delete
        /// handler does nothing.
        /// </summary>
        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        public static readonly DependencyProperty DatasProperty =
            DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        private void DeleteItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The clicked button's Tag carries the product row it belongs to. That row is removed
            // only when more than one product remains and the user confirms.
            var delButton = (ImageButton)sender;
            var values = Datas;
            if (values != null)
            {
                if (values.Count > 1)
                {
                    //确认删除当前报关产品
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        var order = delButton.Tag as OrderProduct;
                        values.Remove(order);
                    }
                }
                else
                {
                    //产品至少包括一个报关
                    MessageBoxHelper.ShowMessage(Properties.Resources.ProductContainsAtLeastOneCustoms);
                }
            }

        }
    }
}
