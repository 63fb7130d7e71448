/*
 * A user control that lists the customs product lines of one order through the bindable Datas
 * collection. It lets the user delete lines but always keeps at least one.
 */
#region

using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Szyys.Properties;

#endregion

namespace JSON.GTA.Logistics.Szyys
{
    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : UserControl
    {
        /// <summary>
        /// Registers Datas with a default of null, so handlers must allow for a missing collection.
        /// </summary>
        public static readonly DependencyProperty DatasProperty = DependencyProperty.Register(
            "Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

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
        /// The product to delete comes from the clicked button's Tag. A null Datas does nothing,
        /// and with one line or fewer left the method only shows a message.
        /// </summary>
        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            var btn = (ImageButton)sender;
            var datas = Datas;
            if (datas == null)
            {
                return;
            }

            if (datas.Count > 1)
            {
                if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                {
                    var tag = btn.Tag as OrderProduct;
                    datas.Remove(tag);
                }
            }
            else
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.ProductContainsAtLeastOneCustoms);
            }
        }
    }
}
