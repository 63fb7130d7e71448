using JSON.GTA.UserInterface;

namespace JSON.GTA.Logistics
{
    /// <summary>
    /// 宿主程序提供的界面服务（消息框、映射窗口），由宿主启动时设置。
    /// </summary>
    public static class UserInterfaceFactory
    {
        /// <summary>
        /// 消息提示
        /// </summary>
        public static IMessage Message { get; set; }

        /// <summary>
        /// 通用窗口（映射窗口等）
        /// </summary>
        public static ICommon Common { get; set; }
    }
}
