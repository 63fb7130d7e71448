/*
 * Loads Themes/Shared.xaml into one static dictionary on first use. It merges that dictionary into
 * the Application's resources, or into each element's own resources when there is no Application.
 */
using System;
using System.Windows;

namespace JSON.GTA.ControlLibrary
{
    /// <summary>
    /// Themes/Shared.xaml：窗口与用户控件 XAML 以 StaticResource 引用的 Shared* 样式。
    /// </summary>
    internal static class SharedResources
    {
        private static ResourceDictionary _dictionary;

        /// <summary>
        /// 把共享样式并入应用程序资源（只做一次）；没有 Application 时并入窗口自身资源。
        /// </summary>
        public static void EnsureMerged(FrameworkElement element)
        {
            if (_dictionary == null)
            {
                _dictionary = new ResourceDictionary { Source = new Uri("/JSON.GTA.ControlLibrary;component/Themes/Shared.xaml", UriKind.Relative) };
                if (Application.Current != null)
                {
                    Application.Current.Resources.MergedDictionaries.Add(_dictionary);
                }
            }
            if (Application.Current == null)
            {
                // Without an Application, every calling element merges the same dictionary
                // instance into its own resources.
                element.Resources.MergedDictionaries.Add(_dictionary);
            }
        }
    }
}
