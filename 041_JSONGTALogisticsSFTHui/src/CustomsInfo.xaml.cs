/*
 * Provides a user control for editing the customs product lines of an order. The currency list,
 * unit list and product collection come from outside through dependency properties, so they can be
 * bound. The delete button handler asks for confirmation, then removes the product row carried in
 * the button's Tag, and it always keeps at least one row in the collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.SFTHui
{
    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : UserControl
    {

        /// <summary>
        /// Registered with a null default, so the control shows no currency choices until a caller
        /// or binding sets Currencys.
        /// </summary>
        public static readonly DependencyProperty CurrencysProperty =
           DependencyProperty.Register("Currencys", typeof(IEnumerable<CurrencyCode>), typeof(CustomsInfo), new PropertyMetadata(null));
        public IEnumerable<CurrencyCode> Currencys
        {
            get { return (IEnumerable<CurrencyCode>)GetValue(CurrencysProperty); }
            set { SetValue(CurrencysProperty, value); }
        }

        public static readonly DependencyProperty UnitsProperty =
            DependencyProperty.Register("Units", typeof(IEnumerable<UnitCode>), typeof(CustomsInfo), new PropertyMetadata(null));
        public IEnumerable<UnitCode> Units
        {
            get { return (IEnumerable<UnitCode>)GetValue(UnitsProperty); }
            set { SetValue(UnitsProperty, value); }
        }

        public static readonly DependencyProperty DatasProperty =
        DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        public CustomsInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The sender is cast directly to ImageButton, so this handler must only be wired to
        /// ImageButton instances whose Tag holds the row's OrderProduct.
        /// </summary>
        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            ImageButton btn = (ImageButton)sender;

            var temp = this.Datas;
            // With no collection bound, nothing happens and no message is shown.
            if (temp != null)
            {
                // The last remaining row is never removed. The user gets a message instead, so
                // this button cannot empty the collection.
                if (temp.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        var item = btn.Tag as OrderProduct;
                        temp.Remove(item);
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
