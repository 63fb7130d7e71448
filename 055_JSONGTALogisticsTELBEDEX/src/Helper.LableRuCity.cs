/*
 * Builds a lookup from upper-cased English city names to Russian city names, read from a
 * comma-separated text file next to the executable. The public LableRuCityDic field holds the
 * result once the type is initialized.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.BLL;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Controls;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Web;
using System.Windows;

namespace JSON.GTA.Logistics.TELBEDEX
{
    internal static partial class Helper
    {
        private static string dir = string.Empty;
        public static readonly string FourPXSeasUri = GetServiceUri();
        public static Dictionary<string, string> LableRuCityDic = GetLableRuCity();

        /// <summary>
        /// 城市英文名（大写，店铺订单中的写法）与俄文名的对照表，随插件放在 Logistics\TELBEDEX\LableRuCity.txt，
        /// 每行“英文名,俄文名”；查询网点时以俄文名请求。没有这个文件时对照表为空（不查询网点）
        /// </summary>
        public static Dictionary<string, string> GetLableRuCity()
        {
            var dic = new Dictionary<string, string>();
            string file = System.IO.Path.Combine(AppUtility.ExecPath, "Logistics", "TELBEDEX", "LableRuCity.txt");
            if (!System.IO.File.Exists(file))
            {
                return dic;
            }
            foreach (string line in System.IO.File.ReadAllLines(file))
            {
                string[] pair = line.Split(',');
                // Lines without exactly one comma are skipped. Keys are trimmed and upper-cased,
                // and a repeated key keeps its first value; for example, " kazan , Kazan" is
                // stored as KAZAN mapped to Kazan.
                if (pair.Length == 2 && !dic.ContainsKey(pair[0].Trim().ToUpper()))
                {
                    dic.Add(pair[0].Trim().ToUpper(), pair[1].Trim());
                }
            }
            return dic;
        }
    }
}
