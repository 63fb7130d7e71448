/*
 * Declares three routed UI commands owned by the Watermark type, each with its text and its name
 * set to the same word.
 */
using System.Windows.Input;

namespace JSON.GTA.Commands
{
    /// <summary>
    /// 自定义命令类 可以根据自己的需要添加自定义属性
    /// <remarks>
    /// 自定义命令
    /// 1.基于ICommand
    /// 2.基于RoutedUICommmand
    /// </remarks>
    /// </summary>
    public static class Watermark
    {
        //继承RoutedUICommand 我们可以为命令的属性赋值
        public static readonly RoutedUICommand Add =
            new RoutedUICommand("Add", "Add",
                typeof(Watermark));

        /// <summary>
        /// A routed command runs only where a CommandBinding for it is found along the route.
        /// </summary>
        public static readonly RoutedUICommand Remove =
            new RoutedUICommand("Remove", "Remove",
                typeof(Watermark));

        public static readonly RoutedUICommand Toggle =
            new RoutedUICommand("Toggle", "Toggle",
                typeof(Watermark));
    }
}
