/*
 * Provides a control that lists OrderProduct customs entries from a bindable collection and lets
 * the user delete rows. The Datas dependency property carries the collection from the owner. Each
 * delete button carries its OrderProduct in Tag, and the handler removes that item from the bound
 * collection itself, so the owner sees the change through the shared ObservableCollection.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Etg56.Properties;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.Etg56 {
    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : UserControl {
        public CustomsInfo() {
            this.InitializeComponent();
        }
        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        /// <summary>
        /// Registered with a null default, so the control holds no list until the owner binds one.
        /// </summary>
        public static readonly DependencyProperty DatasProperty =
            DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        private void DeleteItem_Click(object sender, RoutedEventArgs e) {
            ImageButton _sender = (ImageButton)sender;
            var datas = this.Datas;
            // With no bound collection, a click does nothing. With a single entry, a message is
            // shown instead of removing it, so this control never removes the last row.
            if (datas != null) { 
                if (datas.Count>1) {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts)) {
                        var data = _sender.Tag as OrderProduct;
                        datas.Remove(data);
                    }
                  }else{
                    MessageBoxHelper.ShowMessage(Properties.Resources.ProductContainsAtLeastOneCustoms);
                }
            }
        }
    }
}
