/*
 * User control that shows one order's products through the Datas dependency property and lets the
 * user delete them one at a time, never going below one product.
 */
using JSON.GTA;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.Winit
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

        /// <summary>
        /// Registered with a null default, so until a binding or caller sets it the delete handler
        /// does nothing.
        /// </summary>
        public static readonly DependencyProperty DatasProperty = DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        private void DeleteItem_Click(Object sender,RoutedEventArgs e)
        {
            var imgBtn = (ImageButton)sender;
            var orderProducts = Datas;
            if(orderProducts != null)
            {
                // Keeps at least one product per order: when only one is left, a message is shown
                // instead.
                if(orderProducts.Count > 1)
                {
                    if(MessageBoxHelper.Confirm("是否移除当前产品"))
                    {
                        // The button's Tag holds the row's product; if it is not an OrderProduct,
                        // as yields null and Remove finds nothing to remove.
                        var sourcedata = imgBtn.Tag as OrderProduct;
                        orderProducts.Remove(sourcedata);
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
