/*
 * A user control that lists the customs declaration products of an order from the bindable Datas
 * collection. Each row's delete button carries its product in Tag. Deleting asks for confirmation
 * and is refused when only one product remains, so this button never empties the list.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.DranoRo.Entity;
using JSON.GTA.Logistics.DranoRo.Properties;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.DranoRo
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
        #region DependencyProperty

        /// <summary>
        /// DependencyProperty as the backing store for Datas.This enables animation, styling, binding, etc...
        /// </summary>
        public static readonly DependencyProperty DatasProperty =
       DependencyProperty.Register("Datas", typeof(System.Collections.ObjectModel.ObservableCollection<JSON.GTA.Logistics.DranoRo.Entity.BOrderProduct>), typeof(JSON.GTA.Logistics.DranoRo.CustomsInfo), new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets Datas
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<JSON.GTA.Logistics.DranoRo.Entity.BOrderProduct> Datas
        {
            get { return (System.Collections.ObjectModel.ObservableCollection<JSON.GTA.Logistics.DranoRo.Entity.BOrderProduct>)this.GetValue(DatasProperty); }
            set { this.SetValue(DatasProperty, value); }
        }

        #endregion

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            // The sender is the row's ImageButton, whose Tag names the product to remove.
            var btn = (ImageButton)sender;
            var source = this.Datas;
            // When no collection is bound, the click does nothing.
            if (source != null)
            {
                // At least one declared product must remain; with only one left, a message is
                // shown instead.
                if (source.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        var product = btn.Tag as BOrderProduct;
                        // Removing from the ObservableCollection raises a change notification, so
                        // bound lists update at once.
                        source.Remove(product);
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
