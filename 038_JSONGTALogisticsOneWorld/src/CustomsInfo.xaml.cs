/*
 * User control that shows an order's product list through the Datas dependency property. Its
 * delete button removes the product stored in the button's Tag, after confirmation, but refuses
 * when only one product is left. Since Datas is an ObservableCollection, bound views update as
 * soon as a product is removed.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.OneWorld
{
    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : UserControl
    {
        public CustomsInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The default is null, and then the delete handler does nothing.
        /// </summary>
        public static readonly DependencyProperty DatasProperty = DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));
        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            var imageClick = (ImageButton)sender;
            var source = this.Datas;
            if (source != null)
            {
                // An order must keep at least one product, so the last one cannot be deleted.
                if (source.Count > 1)
                {
                    if (MessageBoxHelper.Confirm("是否移除当前产品"))
                    {
                        var value = ((FrameworkElement)imageClick).Tag as OrderProduct;
                        source.Remove(value);
                    }
                }
                else
                {
                    MessageBoxHelper.ShowMessage("订单产品至少保留一个");
                }
            }
        }
    }
}
