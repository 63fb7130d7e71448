/*
 * Code-behind only runs InitializeComponent; the bindings declared in the XAML supply all of the
 * behaviour.
 */
using System.Windows.Controls;

namespace JSON.GTA.Logistics.View
{
    /// <summary>
    /// 按物流规则分组的待提交订单（数据上下文为 FrmLogisticsOrderSubmitViewModel）
    /// </summary>
    public partial class UcLogisticsOrderGroupByLogisticsRuleView : UserControl
    {
        public UcLogisticsOrderGroupByLogisticsRuleView()
        {
            InitializeComponent();
        }
    }
}
