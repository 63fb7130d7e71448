/*
 * Shows the customs product lines bound through Datas and lets the user delete a line with its row
 * button. A delete must be confirmed, and it is refused with a message when only one line is left,
 * so this control never empties the bound collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.DBang
{
    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : UserControl
    {
        //绑定的产品信息集合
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

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            var button = (ImageButton)sender;
            var datas = this.Datas;
            if (datas == null)
            {
                return;
            }
            // Removal is allowed only with two or more items. The row's delete button carries its
            // OrderProduct in Tag.
            if (datas.Count > 1)
            {
                if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                {
                    var dd = button.Tag as OrderProduct;
                    datas.Remove(dd);
                }
            }
            else
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.ProductContainsAtLeastOneCustoms);
            }
        }
    }
}
