/*
 * User control that lists a bindable collection of OrderProduct customs lines and deletes a line
 * on request, but never removes the last one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Veldevex.Properties;

namespace JSON.GTA.Logistics.Veldevex
{
    /// <summary>
    /// Customsinfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : System.Windows.Controls.UserControl
    {
        public CustomsInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wraps DatasProperty so the collection can be bound from XAML; reads and writes go
        /// through the dependency property.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Datas.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DatasProperty =
            DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>),
            typeof(CustomsInfo), new PropertyMetadata(null));

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            var button = (ImageButton)sender;
            var collection = this.Datas;
            if (collection != null)
            {
                // At least one product must remain. A single remaining item can't be deleted, and
                // a message says so instead. When no collection is bound, the click does nothing.
                if (collection.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        // The delete button's Tag holds the product on its row.
                        var product = button.Tag as OrderProduct;
                        collection.Remove(product);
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
