/*
 * A user control that lists one order's customs-declaration products, bound through the Datas
 * dependency property. Its delete button removes a product only after confirmation, and only while
 * more than one product remains, so this handler never empties the list.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.EShun.Properties;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.EShun
{
    /// <summary>
    /// 海关申报的限定.
    /// </summary>
    public partial class CustomsInfo : UserControl
    {
        /// <summary>
        /// Registered with a null default, so the list is absent until a binding or caller supplies
        /// one.
        /// </summary>
        public static readonly DependencyProperty DatasProperty = DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));
        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        public CustomsInfo()
            : base()
        {
            this.InitializeComponent();
        }

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            var delete_Button = (ImageButton)sender;
            var collection = this.Datas;
            // With no collection bound, the click does nothing.
            if (collection != null)
            {
                // A single remaining product is never removed here; the user gets a message
                // instead.
                if (collection.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        // The clicked button's Tag identifies the product row. If it isn't an
                        // OrderProduct, the as-cast yields null and Remove finds nothing.
                        var product_Source = delete_Button.Tag as OrderProduct;
                        collection.Remove(product_Source);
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
