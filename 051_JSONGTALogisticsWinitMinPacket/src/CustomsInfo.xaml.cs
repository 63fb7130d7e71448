/*
 * User control that shows an order's products through the Datas dependency property and lets the
 * user delete them one at a time, never the last one.
 */
namespace JSON.GTA.Logistics.WinitMinPacket
{
    #region Using Directives

    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using JSON.GTA.ControlLibrary;

    #endregion

    public partial class CustomsInfo : UserControl
    {

        /// <summary>
        /// Registered with a null default, so Datas stays null until something binds or assigns it.
        /// </summary>
        public static readonly DependencyProperty DatasProperty =
            DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo),
                                        new PropertyMetadata(null));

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
        /// Each delete button carries its OrderProduct in Tag. With a null list nothing happens,
        /// and with one product left a message is shown instead, so the list never drops below one
        /// entry. Removal asks for confirmation first.
        /// </summary>
        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as ImageButton;
            var source = Datas;
            if (source != null)
            {
                if (Datas.Count > 1)
                {
                    if (MessageBoxHelper.Confirm("是否移除当前产品"))
                    {
                        var product = (button as FrameworkElement).Tag as OrderProduct;
                        source.Remove(product);
                    }
                }
                else
                {
                    MessageBoxHelper.ShowMessage("订单产品至少保留一个");
                }
            }

        }
    }
}
