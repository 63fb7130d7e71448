/*
 * Shows a bound list of customs product entries and lets the user delete one through a button
 * whose Tag carries the entry, while always keeping at least one entry in the list.
 */
using JSON.GTA.ControlLibrary;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.ZENRIRO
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

        public ObservableCollection<JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct> Datas
        {
            get { return (ObservableCollection<JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }
        /// <summary>
        /// Defaults to null, in which case delete clicks do nothing.
        /// </summary>
        public static readonly DependencyProperty DatasProperty =
            DependencyProperty.Register("Datas", typeof(System.Collections.ObjectModel.ObservableCollection<JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        private void DeleteItem_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ImageButton btn = (ImageButton)sender;
            var items = this.Datas;
            if (items != null)
            {
                // A list with a single entry is never emptied; the user is told instead. Otherwise
                // removal waits for confirmation.
                if (items.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        // If the Tag's entry is not in the list, Remove leaves the collection
                        // unchanged.
                        Entity.SJOrderProduct item = btn.Tag as Entity.SJOrderProduct;
                        items.Remove(item);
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
