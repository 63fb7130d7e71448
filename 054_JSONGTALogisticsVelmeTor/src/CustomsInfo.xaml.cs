/*
 * Shows a bindable list of customs product entries and lets the user delete one through a button
 * whose Tag carries that entry. It asks for confirmation first and refuses to remove the last
 * remaining entry.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.VelmeTor.Properties;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.VelmeTor
{
    /// <summary>
    /// Interaction logic for CustomsInfo.xaml
    /// </summary>
    public partial class CustomsInfo : UserControl
    {
        public CustomsInfo()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Backed by DatasProperty, which defaults to null. DeleteItem_Click edits this collection
        /// in place, so bound views see removals through ObservableCollection change notifications.
        /// </summary>
        public ObservableCollection<FenrozaOrderProduct> Datas
        {
            get { return (ObservableCollection<FenrozaOrderProduct>)GetValue(DatasProperty); }
            set { SetValue(DatasProperty, value); }
        }

        // Using a DependencyProperty as the backing store for DatasProperty.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DatasProperty =
            DependencyProperty.Register("Datas", typeof(ObservableCollection<FenrozaOrderProduct>), typeof(CustomsInfo), new PropertyMetadata(null));

        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            // The handler expects an ImageButton as sender; any other sender fails this cast.
            var ib = (ImageButton)sender;
            var list = this.Datas;
            if (list != null)
            {
                // A list holding one entry or none is never shrunk; the user is told instead that
                // at least one customs product must stay.
                if (list.Count > 1)
                {
                    if (MessageBoxHelper.Confirm(Properties.Resources.ConfirmTheRemovalTheCurrentCustomsProducts))
                    {
                        // The button's Tag must hold the entry itself. If it is not a
                        // FenrozaOrderProduct, data is null and Remove removes nothing unless the
                        // list holds a null.
                        FenrozaOrderProduct data = ib.Tag as FenrozaOrderProduct;
                        list.Remove(data);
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
