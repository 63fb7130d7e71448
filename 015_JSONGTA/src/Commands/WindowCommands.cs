/*
 * Exposes three routed UI commands for maximizing, minimizing and resizing a window. Each is
 * created on the first read of its property and then cached in a private static field, with Window
 * as owner type.
 */
using System.Windows;
using System.Windows.Input;

namespace JSON.GTA.Commands
{
    public static class WindowCommands
    {
        private static RoutedUICommand _maximized;
        private static RoutedUICommand _minimized;
        private static RoutedUICommand _resize;

        public static RoutedUICommand Maximized
        {
            get
            {
                if (_maximized == null)
                {
                    // The first argument is the text shown to users and the second is the command
                    // name; every later read returns this same instance.
                    _maximized = new RoutedUICommand("最大化", "Maximized", typeof(Window));
                }
                return _maximized;
            }
        }
        public static RoutedUICommand Minimized
        {
            get
            {
                if (_minimized == null)
                {
                    _minimized = new RoutedUICommand("最小化", "Minimized", typeof(Window));
                }
                return _minimized;
            }
        }
        public static RoutedUICommand Resize
        {
            get
            {
                if (_resize == null)
                {
                    _resize = new RoutedUICommand("改变大小", "ReSize", typeof(Window));
                }
                return _resize;
            }
        }
    }
}
