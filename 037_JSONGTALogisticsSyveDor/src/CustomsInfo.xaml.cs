/*
 * A user control that lists customs product rows bound to the Datas dependency property. Each
 * row's delete button removes that row's product after the user confirms. The control refuses to
 * remove the last remaining product, so at least one customs row stays.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.SyveDor.Properties;
using JSON.LogisticsDock;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace JSON.GTA.Logistics.SyveDor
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
        public ObservableCollection<OrderProductLDO> Datas
        {
            get { return (ObservableCollection<OrderProductLDO>)GetValue(CustomsInfo.DatasProperty); }
            set { SetValue(CustomsInfo.DatasProperty, value); }
        }

        /// <summary>
        /// Defaults to null, and while it is unset the delete handler does nothing.
        /// </summary>
        public static readonly DependencyProperty DatasProperty =
            DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProductLDO>), typeof(CustomsInfo), new PropertyMetadata(null));


        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            // The button's Tag is expected to carry the OrderProductLDO of its row.
            var btn = (ImageButton)sender;
            if (Datas != null)
            {
                // With one item left no confirmation is asked; the user only sees a message and
                // nothing is removed.
                if (Datas.Count > 1)
                {
                    bool confirm = MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts);
                    if (confirm)
                    {
                        var product = btn.Tag as OrderProductLDO;
                        Datas.Remove(product);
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
