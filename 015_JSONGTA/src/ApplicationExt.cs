using System.Windows;

namespace JSON.GTA
{
    /// <summary>
    /// Application 扩展
    /// </summary>
    public static class ApplicationExt
    {
        /// <summary>
        /// 当前线程是否为界面线程。没有 WPF 程序（Application 为空）时没有要切换的界面线程，按是处理。
        /// </summary>
        public static bool IsUIThread(this Application application)
        {
            return application == null || application.Dispatcher.CheckAccess();
        }
    }
}
