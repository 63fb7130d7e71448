/*
 * User control that lists customs product lines from its Datas dependency property. The host binds
 * an observable collection to it, so a removal shows at once. Each row's delete button carries its
 * product in Tag. The handler asks for confirmation before removing a line and refuses when only
 * one line remains, so at least one always stays.
 */
namespace JSON.GTA.Logistics.NorvoRix
{
    using JSON.GTA.ControlLibrary;
    using JSON.GTA.Logistics.NorvoRix.Entity;
    using JSON.GTA.Logistics.NorvoRix.Properties;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// CustomsInfo.xaml 的交互逻辑
    /// </summary>
    public partial class CustomsInfo : UserControl
    {
        /// <summary>
        /// The default is null, and the delete handler does nothing until a collection is bound.
        /// </summary>
        public static readonly DependencyProperty DatasProperty = DependencyProperty.Register("Datas", typeof(ObservableCollection<JCOrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));
        public CustomsInfo()
        {
            this.InitializeComponent();
        }

        public ObservableCollection<JCOrderProduct> Datas
        {
            get { return (ObservableCollection<JCOrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            ImageButton button = (ImageButton)sender;
            if (this.Datas != null)
            {
                // With exactly one line left, the user only gets a message, so the list never
                // becomes empty through this button.
                if (this.Datas.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        // Tag holds the row's product; if it is not a JCOrderProduct, obj is null
                        // and Remove finds nothing to remove.
                        var obj = button.Tag as JCOrderProduct;
                        this.Datas.Remove(obj);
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
