/*
 * Lists one order's declared products through the Datas dependency property and lets the user
 * delete rows. A delete needs confirmation and is refused when only one product remains, so this
 * control never empties the list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.DalviTia;

namespace JSON.GTA.Logistics.DalviTia
{
    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : System.Windows.Controls.UserControl
    {
        public CustomsInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to null, and when it is null delete clicks do nothing.
        /// </summary>
        public static readonly DependencyProperty DatasProperty = DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));
        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            ImageButton typeBtn = (ImageButton)sender;
            ObservableCollection<OrderProduct> datas = Datas;
            if (datas != null)
            {
                if (datas.Count > 1)
                {
                    if (MessageBoxHelper.Confirm("确定移除指定的报关产品！"))
                    {
                        // The button's Tag holds its row's product. If the Tag is not an
                        // OrderProduct, Remove gets null and the list is left unchanged.
                        OrderProduct bind = typeBtn.Tag as OrderProduct;
                        datas.Remove(bind);
                    }
                }
                else
                {
                    MessageBoxHelper.ShowMessage("至少保留一个报关产品！");
                }
            }
        }
    }
}
