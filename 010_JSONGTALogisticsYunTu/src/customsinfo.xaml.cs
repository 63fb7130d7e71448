/*
 * Shows the customs products bound through the Datas dependency property and lets the user delete
 * rows, provided at least one row remains.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.YunTu.Properties;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.YunTu {
    /// <summary>
    /// 显示关税产品信息
    /// </summary>
    public partial class CustomsInfo : UserControl {

        public CustomsInfo() {
            InitializeComponent();
        }

        /// <summary>
        /// The default value is null, so delete clicks do nothing until a collection is bound.
        /// </summary>
        public static readonly DependencyProperty DatasProperty = DependencyProperty.Register(
            "Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        /// <summary>
        /// 获取或设置关税产品数据集合
        /// </summary>
        public ObservableCollection<OrderProduct> Datas {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        /// <summary>
        /// The button's Tag carries the row's OrderProduct. With one product left the user only
        /// gets a message; with more, a confirmed delete removes it. A Tag that isn't an
        /// OrderProduct becomes null, and Remove then changes nothing.
        /// </summary>
        private void DeleteItem_Click(object sender, RoutedEventArgs e) {
            var button = ((ImageButton)sender);
            var ds = Datas;
            if (ds != null) {
                if (ds.Count > 1) {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts)) {
                        var pro = button.Tag as OrderProduct;
                        ds.Remove(pro);
                    }
                }
                else {
                    MessageBoxHelper.ShowMessage(Properties.Resources.ProductContainsAtLeastOneCustoms);
                }
            }
        }
    }
}
