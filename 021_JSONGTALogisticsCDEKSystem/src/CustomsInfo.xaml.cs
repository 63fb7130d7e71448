/*
 * A WPF user control that shows a bindable list of OrderProduct declarations and lets the user
 * remove rows, but never lets the list drop below one entry.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.CDEKSystem
{
    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : UserControl
    {
        /// <summary>
        /// Registered as a dependency property so the XAML can bind it; it defaults to null, and
        /// deletion then does nothing.
        /// </summary>
        public static readonly DependencyProperty DatasProperty =
           DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        public CustomsInfo()
        {
            this.InitializeComponent();
        }


        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's Tag is expected to hold its row's OrderProduct, and that object
            // is what gets removed.
            var sendButton = (ControlLibrary.ImageButton)sender;

            var datas = Datas;
            if (datas == null)
                return;

            // With two or more rows the user must confirm before removal; with one left, a message
            // is shown instead, so at least one declaration always remains.
            if (datas.Count > 1)
            {
                if ((ControlLibrary.MessageBoxHelper.Confirm("是否从订单中移除产品申报信息")))
                {
                    var data = sendButton.Tag as OrderProduct;
                    datas.Remove(data);
                }
            }
            else
            {
                ControlLibrary.MessageBoxHelper.ShowMessage("请至少保留一个产品申报信息");
            }
        }
    }
}
