/*
 * User control that lists the customs products of one order through the bindable Datas property
 * and lets the user delete entries. Deleting is refused while one or no items remain and otherwise
 * needs confirmation, so an order keeps at least one customs product.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Imlb2c.Properties;

namespace JSON.GTA.Logistics.Imlb2c
{
    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : UserControl
    {
        /// <summary>
        /// Registered with a null default, so the list exists only once a binding or caller
        /// supplies one.
        /// </summary>
        public static readonly DependencyProperty DatasProperty = DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        public CustomsInfo()
        {
            InitializeComponent();
        }

        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        /// <summary>
        /// Does nothing when no list is bound. The product to remove comes from the clicked
        /// button's Tag, and removal goes through the bound ObservableCollection so the view
        /// updates.
        /// </summary>
        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            var button = (ImageButton)sender;
            var items = Datas;
            if (items == null)
            {
                return;
            }
            if (items.Count <= 1)
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.ProductContainsAtLeastOneCustoms);
                return;
            }
            if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts) == true)
            {
                var product = button.Tag as OrderProduct;
                items.Remove(product);
            }
        }
    }
}
