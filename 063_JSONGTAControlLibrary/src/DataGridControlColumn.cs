using System.Windows.Controls;

namespace JSON.GTA.ControlLibrary
{
    /// <summary>
    /// 以控件模板显示（CellTemplate）和编辑（CellEditingTemplate）单元格的 DataGrid 列。
    /// </summary>
    public class DataGridControlColumn : DataGridTemplateColumn
    {
    }
}
