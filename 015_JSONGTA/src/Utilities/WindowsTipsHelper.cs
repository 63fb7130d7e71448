using System.Windows.Forms;

namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 显示系统消息委托
    /// </summary>
    /// <param name="title">消息框标题</param>
    /// <param name="message">消息</param>
    public delegate void ShowMessageDelegate(string title, string message);

    /// <summary>
    /// 设置系统消息委托
    /// </summary>
    /// <param name="message">消息</param>
    public delegate void SetMessageDelegate(string message);
}
