/*
 * Edits a list of declared products bound through the Datas dependency property. One button adds a
 * blank OrderProduct. A delete button removes the OrderProduct held in its Tag after the user
 * confirms. Both handlers do nothing when Datas is unset.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.TELBEDEX
{
    /// <summary>
    /// 申报信息
    /// </summary>
    public partial class DeclareInvoices : UserControl
    {
        public static readonly DependencyProperty DatasProperty = DependencyProperty.Register("Datas", typeof(ObservableCollection<OrderProduct>), typeof(DeclareInvoices), new PropertyMetadata());
        public DeclareInvoices()
        {
            InitializeComponent();
        }

        public ObservableCollection<OrderProduct> Datas
        {
            get { return (ObservableCollection<OrderProduct>)this.GetValue(DatasProperty); }
            set { this.SetValue(DatasProperty, value); }
        }

        /// <summary>
        /// 删除申报信息
        /// </summary>
        private void DeleteItem_Click(object sender, RoutedEventArgs e)
        {
            var delete = (ImageButton)sender;
            var dataSource = this.Datas;
            if (dataSource != null)
            {
                // At least one item must remain, so with a single item the user gets a message
                // instead of a removal.
                if (dataSource.Count > 1)
                {
                    if (MessageBoxHelper.Confirm("确定移除指定申报信息"))
                    {
                        // The button's Tag is expected to hold the row's OrderProduct; any other
                        // object becomes null through the as-cast.
                        var target = (delete.Tag as OrderProduct);
                        dataSource.Remove(target);
                    }
                }
                else
                {
                    MessageBoxHelper.ShowMessage("请至少保留一个申报信息");
                }
            }
        }
        /// <summary>
        /// 新增申报信息
        /// </summary>
        private void NewItem_Click(object sender, RoutedEventArgs e)
        {
            var dataSource = this.Datas;
            if (dataSource != null) dataSource.Add(new OrderProduct());
        }
    }
}
