using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace JSON.GTA.Logistics
{
    /// <summary>
    /// 物流账号（用户自己填入的授权信息），按物流公司一行一个值保存在程序设置目录的 Logistics 文件夹。
    /// </summary>
    public static class LogisticsClientHelper
    {
        /// <summary>
        /// 未指定物流公司时使用的设置文件名
        /// </summary>
        private const string DefaultFileName = "LogisticsClient.txt";

        private static string GetFileName(LogisticsCompany company)
        {
            // The number, not the name, keys the file, so two spellings of one company share it.
            return Path.Combine(LogisticsHelper.SettingPath, string.Format("Client{0}.txt", (int)company));
        }

        /// <summary>
        /// 保存物流公司的账号信息
        /// </summary>
        public static void Save(LogisticsCompany company, params string[] values)
        {
            File.WriteAllLines(GetFileName(company), values);
        }

        /// <summary>
        /// 保存物流公司的账号信息
        /// </summary>
        public static void Save<T>(LogisticsCompany company, T values) where T : IEnumerable<string>
        {
            Save(company, values.ToArray());
        }

        /// <summary>
        /// 读取物流公司的账号信息，未保存时返回 null
        /// </summary>
        public static string[] Read(this LogisticsCompany company)
        {
            return Read(GetFileName(company));
        }

        /// <summary>
        /// 保存不属于某个物流公司的设置
        /// </summary>
        public static void Save(params string[] values)
        {
            File.WriteAllLines(Path.Combine(LogisticsHelper.SettingPath, DefaultFileName), values);
        }

        /// <summary>
        /// 读取不属于某个物流公司的设置，未保存时返回 null
        /// </summary>
        public static string[] Read()
        {
            return Read(Path.Combine(LogisticsHelper.SettingPath, DefaultFileName));
        }

        /// <summary>
        /// 是否已保存不属于某个物流公司的设置
        /// </summary>
        public static bool Exists()
        {
            return File.Exists(Path.Combine(LogisticsHelper.SettingPath, DefaultFileName));
        }

        private static string[] Read(string fileName)
        {
            return File.Exists(fileName) ? File.ReadAllLines(fileName) : null;
        }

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
    }
}
