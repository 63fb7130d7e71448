/*
 * A WPF control that shows the customs product list held in its Datas dependency property and lets
 * the user delete individual products. Each delete asks for confirmation and is refused while the
 * list holds only one item, so the list can never be emptied.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.HHExpNew.Properties;

namespace JSON.GTA.Logistics.HHExpNew
{
    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo
    {
        public CustomsInfo()
        {
            InitializeComponent();
        }
        #region - Public properties -
        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }
        /// <summary>
        /// Registered with a null default, so the control has no product list until a binding or
        /// code assigns one.
        /// </summary>
        public static readonly DependencyProperty DatasProperty = DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));
        #endregion

        /// <summary>
        /// 删除指定项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            ImageButton button = (ImageButton)sender;
            var datas = Datas;
            // With no bound list, the click does nothing and no message is shown.
            if (datas != null)
            {
                if (datas.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        // The product to delete comes from the clicked button's Tag. If Tag is not
                        // an OrderProduct, Remove is given null and removes nothing.
                        datas.Remove(button.Tag as OrderProduct);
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
