/*
 * Sets up the folder layout under the executable's directory and offers small file-based helpers
 * for settings and logs. The static constructor resolves the executable path and creates the
 * template, data, download, settings and monthly log folders if they are absent, so the other
 * helpers can assume those folders exist. Settings are kept as plain text files, line lists or a
 * small XML key/value format that ReadDictionaryForSetting and SaveDictionaryForSetting read and
 * write symmetrically. Exceptions are flattened into text with ToDetail and written to uniquely
 * named log files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Net;

namespace JSON.GTA
{
    /// <summary>
    /// 软件实用常用常数及方法
    /// </summary>
    public static class AppUtility
    {
        /// <summary>
        ///  MS订单打印多页设置，记录文件名
        /// </summary>
        public const string MsOrderPageSizeFileName = "MsPageCount.txt";

        /// <summary>
        /// 默认浏览器设置
        /// </summary>
        public const string SettingForDefaultBrowser = "DefaultBrowser.txt";

        /// <summary>
        /// 销售助手显示标记设置
        /// </summary>
        public const string IsShowMarkSetting = "IsShopMarkSetting.txt";

        /// <summary>
        /// 库存预警数自定义参数
        /// </summary>
        public const string InventoryWarningSetting = "InventoryWarning";

        /// <summary>
        /// 物流对应关系
        /// </summary>
        public const string LogisticsSetter = "LogisticsSetter.xml";

        /// <summary>
        /// 归档已取消的订单
        /// </summary>
        public const string IsArchiveEndOrder = "IsArchiveEndOrder";

        /// <summary>
        /// 上次选择的店铺
        /// </summary>
        public const string SelectShopsRecord = "SelectShopsRecord";

        /// <summary>
        /// 商品编码同步
        /// </summary>
        public const string IsAutoSmtProductSku = "IsAutoSmtProductSku";

        /// <summary>
        /// blueQQ发送类型
        /// </summary>
        public const string HighSetter = "HighSetter";

        static AppUtility()
        {
            // Uses the entry assembly, so paths are relative to the started executable rather than
            // to this library.
            ExecFile = System.Reflection.Assembly.GetEntryAssembly().Location;
            ExecPath = Path.GetDirectoryName(ExecFile);

            MsOrderPath = Path.Combine(ExecPath, "MsOrderTemplate");
            if (!Directory.Exists(MsOrderPath))
                Directory.CreateDirectory(MsOrderPath);

            // Each folder is created only when missing; CreateDirectory would also create missing
            // parent folders.
            DataPath = Path.Combine(ExecPath, "Data");
            if (!Directory.Exists(DataPath))
                Directory.CreateDirectory(DataPath);

            CaiNiaoTemplatePath = Path.Combine(ExecPath, "CaiNiao");
            if (!Directory.Exists(CaiNiaoTemplatePath))
                Directory.CreateDirectory(CaiNiaoTemplatePath);

            DownloadPath = Path.Combine(ExecPath, "Download");
            if (!Directory.Exists(DownloadPath))
                Directory.CreateDirectory(DownloadPath);

            SettingsPath = Path.Combine(ExecPath, "Settings");
            if (!Directory.Exists(SettingsPath))
                Directory.CreateDirectory(SettingsPath);

            //品牌设置
            SettingsBrandPath = Path.Combine(SettingsPath, "Brands");
            if (!Directory.Exists(SettingsBrandPath))
                Directory.CreateDirectory(SettingsBrandPath);

            //消息分类信息
            MessageCustomCategoryPath = Path.Combine(SettingsPath, "MessageCustomCategory");
            if (!Directory.Exists(MessageCustomCategoryPath))
                Directory.CreateDirectory(MessageCustomCategoryPath);
            //日志文件夹
            LogPath = Path.Combine(ExecPath, "Log", DateTime.Now.ToString("yyyyMM"));
            if (!Directory.Exists(LogPath))
                Directory.CreateDirectory(LogPath);

        }

        /// <summary>
        /// 写入异常日志
        /// </summary>
        /// <param name="prefix">日志文件名前缀</param>
        /// <param name="ex">记录的异常</param>
        /// <returns>写入的文件绝对路径</returns>
        public static string WriteLog(string prefix, System.Exception ex)
        {
            // Flattens the exception chain with ToDetail, then writes it like any text log.
            return WriteLog(prefix, ex.ToDetail());
        }
        /// <summary>
        /// 获取异常里异常详细
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static string ToDetail(this System.Exception ex)
        {
            StringBuilder sb = new StringBuilder();

            Exception logEx = ex;
            // Walks from the outer exception inward, so the output lists the outermost exception
            // first and each inner one after it.
            while (logEx != null)
            {
                string tips = string.Empty;
                // These message fragments indicate a missing file or a method/assembly mismatch,
                // so a reinstall hint is added before that exception's message.
                if (logEx.Message.IndexOf("系统找不到指定的文件") > -1
                    || logEx.Message.IndexOf("The module was expected to contain an assembly manifest") > -1
                    || logEx.Message.IndexOf("Method not found") > -1
                    || logEx.Message.IndexOf("找不到方法") > -1)
                {
                    tips = @"<b>软件缺少重要文件，请联系QQ客服：10000000；或至官网重新下载安装：www.vendor.example</b>";
                }

                if (!string.IsNullOrWhiteSpace(tips))
                {
                    sb.AppendLine(tips);
                }

                sb.AppendLine(logEx.Message);
                sb.AppendLine(logEx.StackTrace);
                // A blank line separates each exception in the chain.
                sb.AppendLine();

                logEx = logEx.InnerException;
            }

            return sb.ToString();
        } 
        /// <summary>
        /// 写入异常日志
        /// </summary>
        /// <param name="prefix">日志文件名前缀</param>
        /// <param name="content">写入内容</param>
        /// <returns>写入的文件绝对路径</returns>
        public static string WriteLog(string prefix, string content)
        {
            // A 16-character random suffix gives each call its own file; for example prefix "Sync"
            // yields a name of the form Sync_ followed by 16 characters and .txt.
            string filepath = Path.Combine(LogPath, prefix + '_' + JSON.GTA.Utilities.StringUtility.BuildRandomString(16) + ".txt");
            System.IO.File.WriteAllText(filepath, content);
            return filepath;
        }

        /// <summary>
        /// 当前软件运行的绝对路径
        /// </summary>
        public static string ExecFile { get; private set; }

        /// <summary>
        /// 当前软件运行的Bin目录
        /// </summary>
        public static string ExecPath { get; private set; }

        /// <summary>
        /// MS发货订单的模板目录
        /// </summary>
        public static string MsOrderPath { get; private set; }

        /// <summary>
        /// 当前软件运行的数据目录
        /// </summary>
        public static string DataPath { get; private set; }

        /// <summary>
        /// 菜鸟打印任务模板对应的样式文件
        /// </summary>
        public static string CaiNiaoTemplatePath { get; private set; }

        /// <summary>
        /// 下载目录
        /// </summary>
        public static string DownloadPath { get; private set; }

        /// <summary>
        /// 软件设置值目录
        /// </summary>
        public static string SettingsPath { get; private set; }

        /// <summary>
        /// 软件日志目录
        /// </summary>
        public static string LogPath { get; private set; }
      
        /// <summary>
        /// 品牌定义目录
        /// </summary>
        public static string SettingsBrandPath { get; private set; }
        /// <summary>
        /// 消息分类自定义数据存储目录
        /// </summary>
        public static string MessageCustomCategoryPath { get; private set; }

        /// <summary>
        /// 读取文本类型的软件参数
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <returns></returns>
        public static string ReadForSetting(string fileName)
        {
            // fileName is relative to SettingsPath; a missing file reads as an empty string, the
            // same as an empty file.
            string filepath =Path.Combine(SettingsPath, fileName);
            if (System.IO.File.Exists(filepath))
                return System.IO.File.ReadAllText(filepath);
            else return string.Empty;
        }
        /// <summary>
        /// 保存文本类型的软件参数
        /// </summary>
        /// <param name="fileName">文件名称</param>
        public static void SaveForSetting(string fileName,string content)
        {
            // Both branches overwrite the file at the same path under SettingsPath.
            if (null == content)
            {
                System.IO.File.WriteAllText(Path.Combine(SettingsPath, fileName), null);
            }
            else
                System.IO.File.WriteAllText(Path.Combine(SettingsPath, fileName), content);
        }

        /// <summary>
        /// 读取单列表软件上记录
        /// </summary>
        /// <param name="fullFileName"></param>
        /// <returns></returns>
        public static string[] ReadFileForTxt(string fullFileName)
        {
            // Three outcomes: the file's lines, null when the file does not exist, or an empty
            // array when reading fails, so callers must handle both null and empty.
            try
            {
                if (System.IO.File.Exists(fullFileName))
                    return System.IO.File.ReadAllLines(fullFileName);
                else return null;
            }
            catch (Exception)
            {
            }
            return new string[] { };
        }
        /// <summary>
        /// 保存单列表类型的软件参数
        /// </summary>
        /// <param name="fullFileName">文件名称</param>
        /// <param name="content">文件内容</param>
        public static void  SaveFileForTxt(string fullFileName, string[] content)
        {
            // Takes a full path, unlike the settings helpers, and overwrites any existing file.
            System.IO.File.WriteAllLines(fullFileName, content);
        }

        /// <summary>
        /// 读取字典类型的软件参数
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <returns></returns>
        public static Dictionary<string, string> ReadDictionaryForSetting(string fileName)
        {
            // Always returns a dictionary: empty when the file is missing or cannot be loaded.
            string filepath =Path.Combine(SettingsPath, fileName);
            Dictionary<string, string> settings = new Dictionary<string, string>();
            if (System.IO.File.Exists(filepath))
            {
                try
                {
                    XmlDocument xml = new XmlDocument();
                    // Clearing XmlResolver stops the loader from fetching external DTDs or
                    // entities named in the file.
                    xml.XmlResolver = null;
                    xml.Load(filepath);
                    var itemss = xml.DocumentElement.GetElementsByTagName("Item");
                    foreach (XmlNode item in itemss)
                    {
                        var key= item.GetAttributeValue("Key");
                        // Items without a usable Key are skipped; a repeated key keeps the last
                        // Value read.
                        if (!string.IsNullOrWhiteSpace(key))
                        {
                            settings[key] = item.GetAttributeValue("Value");
                        }
                    }
                }
                catch
                {
                }
            }
            return settings;
        }
        /// <summary>
        /// 保存字典类型的软件参数
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <param name="datas">数据内容</param>
        public static bool SaveDictionaryForSetting(string fileName,Dictionary<string, string> datas)
        {
            string filepath = Path.Combine(SettingsPath, fileName);
            try
            {
                // Writes an Items root holding one Item element per pair with Key and Value
                // attributes, the shape ReadDictionaryForSetting expects; an existing file is
                // overwritten.
                using (var writer = XmlWriter.Create(filepath))
                {
                    writer.WriteStartElement("Items");
                    foreach (var item in datas)
                    {
                        writer.WriteStartElement("Item");
                        writer.WriteAttributeString("Key", item.Key);
                        writer.WriteAttributeString("Value", item.Value);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                return true;
            }
            catch
            {
                // Any write error is reported only as false, with no log.
                return false;
            }
        }

        /// <summary>
        /// 获取软件设置路径的绝对路径
        /// </summary>
        /// <param name="key">设置Key</param>
        /// <returns></returns>
        public static string GetSettingFileName(string key)
        {
            // For example key "Print" maps to Print.settings inside SettingsPath.
            return Path.Combine(SettingsPath, key + ".settings");
        }

        /// <summary>
        /// 重启软件
        /// </summary>
        public static void Restart()
        {
            // Launches a new instance with a flag that skips confirmation; the current process
            // keeps running, so the caller must exit it.
            System.Diagnostics.Process.Start(ExecFile, "-RestartSoftNoConfirm");
        }

        /// <summary>
        /// 确认响应是否被劫持
        /// </summary>
        /// <param name="response"></param>
        public static void CheckIsHijacked(this WebResponse response)
        {            
            // Only a content type whose media type is "text/html", ignoring case, is inspected. A
            // value carrying a charset parameter also matches.
            if (string.Compare((response.ContentType ?? string.Empty).Split(';')[0].Trim(), "text/html", true) == 0)
            {
                // The body is read in full and searched for a fixed domain marker; when found,
                // HijackedException is thrown, and other content types are never read here.
                string html = JSON.GTA.Utilities.RequestHelper.GetResponseString(response);
                if (html.IndexOf("lnk0.com", StringComparison.CurrentCultureIgnoreCase) != -1)
                {
                    throw new HijackedException();
                }
            }
        }
    }
}
