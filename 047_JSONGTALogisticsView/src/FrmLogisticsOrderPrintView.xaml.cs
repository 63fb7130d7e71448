/*
 * Code-behind of the print window. The constructor builds the print view model from orders grouped
 * by client account and sets it as DataContext, leaving display and printing to the XAML bindings
 * and the view model.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using JSON.GTA.ControlLibrary;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.View
{
    /// <summary>
    /// FrmLogisticsOrderPrintView.xaml 的交互逻辑
    /// </summary>
    public partial class FrmLogisticsOrderPrintView : BaseWindow
    {
        FrmLogisticsOrderPrintViewModel _frmLogisticsOrderPrintViewModel;
        public FrmLogisticsOrderPrintView(Dictionary<LogisticsClientAccount, List<LogisticsOrder>> logisticsOrderDictionary)
        {
            InitializeComponent();
            _frmLogisticsOrderPrintViewModel = new FrmLogisticsOrderPrintViewModel(logisticsOrderDictionary);
            this.DataContext = _frmLogisticsOrderPrintViewModel;
        }
    }
}
