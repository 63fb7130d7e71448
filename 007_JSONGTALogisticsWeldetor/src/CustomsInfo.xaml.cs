/*
 * Hosts an editable list of customs products, bound through the Datas dependency property, and
 * removes a product when its delete button is clicked. Removal asks for confirmation first. It is
 * refused with a message while only one product remains, so this control never takes the list
 * below one item.
 */
namespace JSON.GTA.Logistics.Weldetor
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using JSON.GTA.ControlLibrary;

    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : UserControl
    {
        public CustomsInfo()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Registered with a null default, so Datas stays null until a binding or caller supplies a
        /// collection, and until then the delete handler does nothing.
        /// </summary>
        public static readonly DependencyProperty DatasProperty =
            DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));
        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            var current = (ImageButton)sender;
            var colls = this.Datas;
            if (colls != null)
            {
                if (colls.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        // The clicked button's Tag carries the product to remove; if the Tag is
                        // not an OrderProduct, the as-cast yields null.
                        OrderProduct  delproducts = ((FrameworkElement)current).Tag as OrderProduct;
                        colls.Remove(delproducts);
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
