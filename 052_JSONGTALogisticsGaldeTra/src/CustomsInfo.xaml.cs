/*
 * Code-behind for a user control that edits an order's customs product lines. The control works on
 * whatever collection is placed in the Datas dependency property. Its delete handler removes the
 * row whose button was clicked, after asking for confirmation, and it refuses to remove the last
 * remaining line. Because the collection is observable, a removal shows up in any bound view
 * without further work.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.GaldeTra.Entity;
using JSON.GTA.Logistics.GaldeTra.Properties;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.GaldeTra
{
    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : UserControl
    {
        /// <summary>
        /// 注册DatasProperty依赖属性
        /// </summary>
        public static readonly DependencyProperty DatasProperty =
            DependencyProperty.Register("Datas"
                                      , typeof(ObservableCollection<XPOrderProduct>)
                                      , typeof(CustomsInfo)
                                      , new PropertyMetadata(null));

        public CustomsInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取或设置明细列表
        /// </summary>
        public ObservableCollection<XPOrderProduct> Datas
        {
            get { return (ObservableCollection<XPOrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            // Every delete button carries its row's XPOrderProduct in Tag; the handler relies on
            // this to know which line to remove.
            ImageButton button = (ImageButton)sender;

            ObservableCollection<XPOrderProduct> list = this.Datas;

            // With no collection assigned, the click does nothing.
            if (list != null)
            {
                // Keeps at least one customs line: with a single line left, the user sees a
                // message instead of a confirmation prompt.
                if (list.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        XPOrderProduct item = button.Tag as XPOrderProduct;
                        // ObservableCollection raises its change notification here, so a bound
                        // list drops the row without further code.
                        list.Remove(item);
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
