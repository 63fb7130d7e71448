/*
 * Code-behind only runs InitializeComponent; the bindings in the XAML supply all of the behaviour.
 */
using System.Windows.Controls;

namespace JSON.GTA.Logistics.View
{
    /// <summary>
    /// 按物流账号分组的待打印订单（数据上下文为 FrmLogisticsOrderPrintViewModel）
    /// </summary>
    public partial class UcLogisticsOrderGroupByAccountView : UserControl
    {
        public UcLogisticsOrderGroupByAccountView()
        {
            InitializeComponent();
        }
    }
}
