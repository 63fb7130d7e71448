/*
 * Supplies the fixed base addresses of the software's sites and opens web pages, preferring a
 * browser program named in the settings.
 */
using System.Diagnostics;
using System.IO;

namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 软件网站的地址与打开网页
    /// </summary>
    public static class WebUtility
    {
        /// <summary>
        /// 第三方登录授权后的回调地址
        /// </summary>
        public static string ApiCallbackUri
        {
            // Plain string concatenation works here because the base address ends with a slash.
            get { return GetApiUri() + "Login/callback.aspx"; }
        }

        /// <summary>
        /// 软件接口网站
        /// </summary>
        public static string GetApiUri()
        {
            return "http://api.vendor.example/";
        }

        /// <summary>
        /// 软件开放（打印等）网站
        /// </summary>
        public static string GetOpenUri()
        {
            return "http://open.vendor.example/";
        }

        /// <summary>
        /// 用设置的默认浏览器（Settings\DefaultBrowser.txt 中的程序路径）打开网页，未设置或程序不存在时用系统默认浏览器
        /// </summary>
        public static void OpenUrl(string url)
        {
            string browser = AppUtility.ReadForSetting(AppUtility.SettingForDefaultBrowser).Trim();
            // The setting must name an existing file. Otherwise Process.Start(url) lets the shell
            // open the address with its default handler.
            if (!string.IsNullOrEmpty(browser) && File.Exists(browser))
            {
                // The address is passed as the command-line argument of the configured browser
                // program.
                Process.Start(browser, url);
            }
            else
            {
                Process.Start(url);
            }
        }
    }
}
