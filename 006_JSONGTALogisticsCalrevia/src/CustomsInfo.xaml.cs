/*
 * Shows the customs product lines of one order through the Datas dependency property and lets the
 * user delete a line, but never the last remaining one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.Calrevia.Properties;

namespace JSON.GTA.Logistics.Calrevia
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

        /// <summary>
        /// Defaults to null, and while it is null the delete handler does nothing.
        /// </summary>
        public static readonly DependencyProperty DatasProperty = DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            var btn = (ImageButton)sender;

            var collection = this.Datas;
            if (collection != null)
            {
                // At least one product must remain: with a single entry a message is shown instead
                // of a confirmation.
                if (collection.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        // The button's Tag holds its row's product; a missing or unknown entry
                        // makes Remove return false and change nothing.
                        var entity = (((FrameworkElement)btn).Tag as OrderProduct);
                        collection.Remove(entity);
                    }
                }
                else MessageBoxHelper.ShowMessage(Properties.Resources.ProductContainsAtLeastOneCustoms);
            }
        }
    }
}
