/*
 * Customs product list control whose items come from the Datas dependency property, so a parent
 * can bind its OrderProduct collection into it. Deleting a row removes it from that same bound
 * collection after confirmation, but the last remaining product cannot be removed.
 */
using JSON.GTA.ControlLibrary;
namespace JSON.GTA.Logistics.EKT
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : UserControl
    {
        /// <summary>
        /// 海关信息
        /// </summary>
        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        /// <summary>
        /// Registered with a null default. While Datas is unset, DeleteItem_Click does nothing.
        /// </summary>
        public static readonly DependencyProperty DatasProperty = DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        public CustomsInfo()
        {
            this.InitializeComponent();
        }

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            ImageButton btn = (ImageButton)sender;
            var collect = this.Datas;
            if (collect != null)
            {
                // When only one product is left, a message says at least one customs product is
                // required, and nothing is removed.
                if (collect.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Logistics.EKT.Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        // The button's Tag holds the row's OrderProduct. Because the collection is
                        // the bound one, the removal also shows in the owner's data.
                        var product = btn.Tag as OrderProduct;
                        collect.Remove(product);
                    }
                }
                else
                {
                    MessageBoxHelper.ShowMessage(Logistics.EKT.Properties.Resources.ProductContainsAtLeastOneCustoms);
                }
            }
        }
    }
}
