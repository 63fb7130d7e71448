/*
 * Code-behind for a control that shows a bound collection of customs product lines and lets the
 * user delete a line with a per-row button. The button's Tag carries the OrderProduct that gets
 * removed. Each deletion asks for confirmation, and it is refused when only one line remains, so
 * the collection never drops below one entry through this handler.
 */
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.ControlLibrary;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using JSON.GTA.Logistics.ShunYouNew.Properties;
using ProcessHelper=JSON.GTA.ControlLibrary.ProcessHelper;
using MessageBox=JSON.GTA.ControlLibrary.MessageBoxHelper;

namespace JSON.GTA.Logistics.ShunYouNew
{
    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo
    {
        #region 依赖属性 Datas
        /// <summary>
        /// 依赖属性 Datas
        /// </summary>
        public static readonly DependencyProperty DatasProperty = DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        /// <summary>
        /// Product lines bound to the view; the delete handler edits this collection in place, so
        /// bound views see the removal through its collection-change notifications.
        /// </summary>
        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }
        #endregion

        public CustomsInfo()
        {
            InitializeComponent();
        }

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            var button = (ImageButton)sender;
            var datas = Datas;
            if (datas != null)
            {
                // When only one line is left it is not removed; the user gets a message instead.
                if (datas.Count > 1)
                {
                    if (MessageBox.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        var product = button.Tag as OrderProduct;
                        datas.Remove(product);
                    }
                }
                else
                {
                    MessageBox.ShowMessage(Properties.Resources.ProductContainsAtLeastOneCustoms); 
                }
            }
        }
    }
}
