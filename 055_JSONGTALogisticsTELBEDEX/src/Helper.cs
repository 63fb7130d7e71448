/*
 * Checks whether stored credentials exist for this logistics company, falling back to a login
 * dialog, and supplies the service address template. It also groups a lazily loaded city-mapping
 * list by city ID into a dictionary that is cached in a static field.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Windows.Documents;

namespace JSON.GTA.Logistics.TELBEDEX
{
    static partial class Helper
    {
        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        public static bool Verification()
        {
            string[] keyMap = LogisticsClientHelper.Read(LogisticsCompany.TELBEDEX);
            // Verification passes only when exactly one stored key is returned; null or any other
            // length goes to the dialog.
            if (keyMap != null && keyMap.Length == 1)
            {
                return true;
            }
            return InputTakenDialog.Login(null);
        }

        /// <summary>
        /// 服务路径
        /// </summary>
        /// <returns></returns>
        public static string GetServiceUri()
        {
            bool sandBox = LogisticsHelper.IsSandBox();

            // The string is a composite-format template with one {0} slot.
            return "https://api.marschroute.ru/{0}";
        }
        public static Dictionary<long, List<CityMap>> CityDic = null;
        public static List<CityMap> CityMaps = null;

        /// <summary>
        /// 获取CityMap
        /// </summary>
        /// <returns></returns>
        public static Dictionary<long, List<CityMap>> GetCityMapDic()
        {
            Dictionary<long, List<CityMap>> dic = new Dictionary<long, List<CityMap>>();
            // The list loads once; because GetCityMaps returns an empty, non-null list, later
            // calls reuse it and never reload.
            if (CityMaps == null)
            {
                CityMaps = GetCityMaps();
            }

            // Groups entries by CityId in list order, e.g. IDs 5, 5, 7 give {5: [first, second],
            // 7: [third]}.
            foreach (CityMap cityMap in CityMaps)
            {
                if (!dic.ContainsKey(cityMap.CityId))
                {
                    var lsit = new List<CityMap>();
                    lsit.Add(cityMap);
                    dic.Add(cityMap.CityId, lsit);
                }
                else
                {
                    List<CityMap> listCityMap = null;
                    if (dic.TryGetValue(cityMap.CityId, out listCityMap))
                    {
                        listCityMap.Add(cityMap);
                        dic[cityMap.CityId] = listCityMap;
                    }
                }
            }
            // Each call builds a new dictionary and replaces the cached one.
            CityDic = dic;
            return dic;
        }
        public static Dictionary<string, List<Place>> PlaceDic = null;

        /// <summary>
        /// GetCityMapDic 读取的 CityMap 列表；GetCityMapDic 没有调用方，此处不取数据，返回空列表
        /// </summary>
        public static List<CityMap> GetCityMaps()
        {
            return new List<CityMap>();
        }

    }
}
