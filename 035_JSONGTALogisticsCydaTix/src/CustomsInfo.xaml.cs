/*
 * Backs a WPF user control that lists customs product entries, bound through the Datas dependency
 * property, and handles each row's delete button. A delete asks for confirmation and then removes
 * the row object held in the clicked button's Tag from that same collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.CydaTix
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


        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        public static readonly DependencyProperty DatasProperty =
            DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            ImageButton Btn = (ImageButton)sender;
            var source = this.Datas;
            if (source == null) return;
            // Deleting is refused while only one entry is left, so this handler never empties the
            // bound list; a null list is ignored.
            if (source.Count > 1)
            {
                if (MessageBoxHelper.Confirm("确定移除指定的报关产品？"))
                {
                    OrderProduct target = Btn.Tag as OrderProduct;
                    source.Remove(target);
                }
            }
            else
            {
                MessageBoxHelper.ShowMessage("至少保留一项报关信息！");
            }
        }
    }
}
