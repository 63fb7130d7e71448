/*
 * Code-behind for a WPF view that shows a bindable list of declared products. It lets the user
 * delete entries while always keeping at least one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.BRATALIX.Properties;

namespace JSON.GTA.Logistics.BRATALIX
{
    /// <summary>
    /// customsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo
    {
        public CustomsInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered as a dependency property with a null default so the view can bind to it.
        /// Deletions edit that collection in place rather than replacing it.
        /// </summary>
        public static readonly DependencyProperty DatasProperty =
            DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null)
                );


        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        /// <summary>
        /// Refuses to delete when only one product remains and asks for confirmation otherwise. The
        /// product comes from the clicked button's Tag; if the Tag is not an OrderProduct, Remove
        /// gets null and nothing is removed.
        /// </summary>
        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            var sender2 = (ImageButton)sender;
            var datas = this.Datas;
            if (datas != null)
            {
                if (datas.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        OrderProduct product = ((FrameworkElement)sender2).Tag as OrderProduct;

                        datas.Remove(product);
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
