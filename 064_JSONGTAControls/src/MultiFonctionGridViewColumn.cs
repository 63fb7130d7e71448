using System.Windows.Controls;

namespace JSON.GTA.Controls
{
    /// <summary>
    /// MultiFonctionListView 的列：点击列头时按 DisplayMemberBinding 的路径排序。
    /// </summary>
    public class MultiFonctionGridViewColumn : GridViewColumn
    {
    }
}
