/*
 * A user control that shows a list of OrderProduct items through the Datas dependency property and
 * lets the user delete rows from it. Each delete button finds its row through its own Tag, so that
 * Tag must hold the row's OrderProduct. A row is removed only after the user confirms, and the
 * list can never drop below one item.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.GalnoVan.Properties;
using JSON.GTA.Utilities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.GalnoVan
{
    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The default is null, so Datas stays null until a binding or a caller sets it; while it
        /// is null the delete handler does nothing.
        /// </summary>
        public static readonly DependencyProperty DatasProperty = DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        public CustomsInfo()
        {
            this.InitializeComponent();
        }

        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        /// <summary>
        /// Removal is allowed only while more than one item exists; with one item, or with an empty
        /// list, a message is shown instead and nothing is removed.
        /// </summary>
        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            var x = sender as ImageButton;
            var s = this.Datas;
            if (s != null)
            {
                if (s.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        var a = x.Tag as OrderProduct;
                        s.Remove(a);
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
