/*
 * A user control that edits the products declared for customs on one order, bound to a collection
 * of OrderProduct, with lookup tables that map displayed count-unit and currency names to their
 * codes. Its delete handler removes the product behind the clicked button after confirmation, and
 * never lets the list drop below one entry.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.LogisticsDock;

namespace JSON.GTA.Logistics.WeDo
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

        // Using a DependencyProperty as the backing store for Data.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DatasProperty =
            DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        /// <summary>
        /// Maps the displayed count unit to its code. The same instance is returned through
        /// CountUnit, so bindings can use it as a lookup source.
        /// </summary>
        Dictionary<string, string> _countUnit = new Dictionary<string, string> { { "件", "PCS" } };
        public Dictionary<string, string> CountUnit
        {
            get { return _countUnit; }
        }

        /// <summary>
        /// Maps displayed currency names to their three-letter codes, read-only through Currency.
        /// </summary>
        Dictionary<string, string> _currency = new Dictionary<string, string> { { "美元", "USD" }, { "欧元", "EUR" }, { "英镑", "GBP" } };
        public Dictionary<string, string> Currency
        {
            get { return _currency; }
        }


        /// <summary>
        /// Defaults to null, and then the delete handler does nothing.
        /// </summary>
        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }


        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            // The button's Tag carries the OrderProduct to remove, so the handler expects to be
            // wired only to ImageButton instances.
            ImageButton item = (ImageButton)sender;

            var souce = this.Datas;
            if (souce != null)
            {
                // With a single product left, removal is refused and a message is shown, so at
                // least one customs product always remains.
                if (souce.Count > 1)
                {
                    //Confirm
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        OrderProduct product = item.Tag as OrderProduct;
                        souce.Remove(product);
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
