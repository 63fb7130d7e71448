/*
 * User control that lists one order's customs declaration products through the Datas dependency
 * property. Its delete button removes a product after confirmation, but never the last one.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.EcExpress
{
    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑：一个订单的海关申报品。
    /// </summary>
    public partial class CustomsInfo : UserControl
    {
        public CustomsInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered with a null default, so Datas is null until it is set or bound; the delete
        /// handler does nothing in that case.
        /// </summary>
        public static readonly DependencyProperty DatasProperty = DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            var datas = Datas;
            if (datas != null)
            {
                // At least one declaration product must remain. With a single entry, the user is
                // told so and nothing is removed.
                if (datas.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        datas.Remove(((FrameworkElement)sender).Tag as OrderProduct);
                    }
                }
                else
                {
                    MessageBoxHelper.ShowMessage(Properties.Resources.ProductContainsAtLeastOneCustoms);
                }
            }
        }
    }
}
