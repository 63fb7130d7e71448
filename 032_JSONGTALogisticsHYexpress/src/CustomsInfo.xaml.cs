/*
 * A user control that lists one order's customs products, bound through the Datas property, and
 * lets the user delete entries while keeping at least one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.Logistics;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.HY_express
{
    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : UserControl
    {
        /// <summary>
        /// Registered with a null default, so Datas stays null until it is bound or set.
        /// </summary>
        public static readonly DependencyProperty DatasProperty =
            DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        public CustomsInfo()
        {
            InitializeComponent();
        }

        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        #region DeleteItem_Click
        /// <summary>
        /// Removes the OrderProduct carried in the button's Tag after confirmation. When only one
        /// product remains, it shows a message and removes nothing. When Datas is null it does
        /// nothing.
        /// </summary>
        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            var btn = ((ImageButton)sender);
            var source = Datas;

            if (source != null)
            {
                if (source.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        var p = btn.Tag as OrderProduct;
                        source.Remove(p);
                    }
                }
                else
                    MessageBoxHelper.ShowMessage(Properties.Resources.ProductContainsAtLeastOneCustoms);
            }
        }
        #endregion
    }
}
