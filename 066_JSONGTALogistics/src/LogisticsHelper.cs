/*
 * Provides the settings folder, creating it when needed, and reads the sandbox flag from a file.
 * It also maps shop shipping ways to carrier channels. Mapping starts from a saved per-shop-type
 * and per-company file, fills gaps by matching names, and lets the operator confirm through
 * UserInterfaceFactory.Common. The confirmed result is saved back to that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics
{
    /// <summary>
    /// 物流插件共用的功能：设置目录、测试环境开关、店铺物流方式与物流商渠道的映射。
    /// </summary>
    public class LogisticsHelper
    {
        /// <summary>
        /// 物流插件的设置目录（程序设置目录下的 Logistics），不存在时创建
        /// </summary>
        public static string SettingPath
        {
            get
            {
                string path = Path.Combine(AppUtility.SettingsPath, "Logistics");
                // Checked on every access, so callers can write into the folder straight away.
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// 是否连接物流商的测试环境：设置目录下 SandBox.txt 的内容为 true 时
        /// </summary>
        public static bool IsSandBox()
        {
            string fileName = Path.Combine(SettingPath, "SandBox.txt");
            bool sandBox;
            // Only text that parses as true counts, for example "True" with surrounding
            // whitespace; "yes", unparsable text or a missing file give false.
            return File.Exists(fileName) && bool.TryParse(File.ReadAllText(fileName).Trim(), out sandBox) && sandBox;
        }

        /// <summary>
        /// 包裹的跟踪号
        /// </summary>
        public static List<string> GetTrackingNumberList(LogisticsPackage[] packages)
        {
            // Keeps package order; packages without a tracking number add null entries.
            return packages.Select(p => p.TrackingNumber).ToList();
        }

        /// <summary>
        /// 把店铺的物流方式映射到物流商的渠道。先用保存过的映射，再按名称相同（不分大小写）匹配；
        /// 有未映射的方式，或 ignoreChecking 为 false 时，打开映射窗口由操作者确认，确认后保存。
        /// </summary>
        /// <param name="shopType">店铺平台</param>
        /// <param name="company">物流公司</param>
        /// <param name="shopWays">店铺的物流方式</param>
        /// <param name="channels">物流商的渠道名称</param>
        /// <param name="ignoreChecking">全部已映射时不再打开窗口确认</param>
        /// <returns>每个店铺物流方式对应的渠道名称；操作者取消时返回 null</returns>
        public Dictionary<string, string> Mapping(ShopType shopType, LogisticsCompany company, string[] shopWays, string[] channels, bool ignoreChecking = false)
        {
            // Keyed by numeric enum values; for example, shop type 2 and company 5 give
            // Mapping2_5.xml.
            string fileName = Path.Combine(SettingPath, string.Format("Mapping{0}_{1}.xml", (int)shopType, (int)company));
            Dictionary<string, string> saved = AppUtility.ReadDictionaryForSetting(fileName);

            var mapping = new Dictionary<string, string>();
            foreach (string way in shopWays)
            {
                string channel;
                // A saved channel is used only if the carrier still offers it; otherwise the way
                // falls back to name matching.
                if (saved.TryGetValue(way, out channel) && channels.Contains(channel))
                {
                    mapping[way] = channel;
                }
                else
                {
                    // Case-insensitive, so a way "EMS" matches a channel "ems".
                    channel = channels.FirstOrDefault(c => string.Compare(c, way, true) == 0);
                    if (channel != null)
                        mapping[way] = channel;
                }
            }

            // Duplicate shop ways count once in mapping, so they always open the dialog.
            if (ignoreChecking && mapping.Count == shopWays.Length)
                return mapping;

            string title = string.Format(Lang.LogisticsWayMappingSourceTitleFormat, shopType.GetDisplayName(), company.GetDisplayName());
            var result = UserInterfaceFactory.Common.Mapping(title, shopWays, channels, true, mapping);
            // On cancel nothing is saved.
            if (result == null)
                return null;

            // Merges into the saved entries, so mappings for ways not in this call are kept.
            foreach (var item in result)
                saved[item.Key] = item.Value;
            AppUtility.SaveDictionaryForSetting(fileName, saved);
            return result;
        }
    }
}
