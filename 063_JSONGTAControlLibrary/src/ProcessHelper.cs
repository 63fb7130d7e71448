/*
 * Thin wrappers over Process.Start. They let the shell open a URI or file with its associated
 * program, or start Explorer with a given file selected.
 */
using System.Diagnostics;

namespace JSON.GTA.ControlLibrary
{
    /// <summary>
    /// 用系统默认程序打开网址、文件和文件夹
    /// </summary>
    public static class ProcessHelper
    {
        /// <summary>
        /// 用默认浏览器打开网址
        /// </summary>
        public static void OpenUri(string uri)
        {
            Process.Start(uri);
        }

        /// <summary>
        /// 用默认程序打开文件
        /// </summary>
        public static void OpenFile(string fileName)
        {
            Process.Start(fileName);
        }

        /// <summary>
        /// 打开文件所在的文件夹并选中该文件
        /// </summary>
        public static void OpenDirectory(string fileName)
        {
            // Quotes the path so spaces survive. For example, C:\a b\c.txt becomes the argument
            // /select,"C:\a b\c.txt".
            Process.Start("explorer.exe", "/select,\"" + fileName + "\"");
        }
    }
}
