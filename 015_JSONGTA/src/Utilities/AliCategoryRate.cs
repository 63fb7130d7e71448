/*
 * Holds category id to rate pairs, read from a CategoryRate.xml cache in the application data
 * folder and refreshed from the same file on the API server. The first read of CateGoryRate loads
 * the local copy, then hands a download to ThreadProxy.Execute, whose callback swaps in the server
 * list. The download also overwrites the local file, so a later load reads it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace JSON.GTA.Utilities
{
    public static class AliCategoryRate
    {
        static readonly string filePath = Path.Combine(AppUtility.DataPath, "CategoryRate.xml");//缓存路径
        static List<KeyValuePair<long, double>> _categoryRate;
        public static List<KeyValuePair<long, double>> CateGoryRate
        {
            get
            {
                // A null list means not yet loaded; if reading the local file throws, the list
                // stays null and the next read tries again.
                if (_categoryRate == null)
                {
                    loadData();
                }
                return _categoryRate;
            }
        }

        static void loadData()
        {
            //本地
            if (File.Exists(filePath))
            {
                List<KeyValuePair<long, double>> kvList = new List<KeyValuePair<long, double>>();
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(filePath);
                XmlNodeList nodeList = doc.GetElementsByTagName("Items");
                foreach (XmlNode node in nodeList)
                {
                    // Items whose Id or Rate cannot be converted are skipped silently, and
                    // duplicate ids are kept as separate entries.
                    try
                    {
                        long id = Convert.ToInt64(node.GetAttributeValue("Id"));
                        double rate = Convert.ToDouble(node.GetAttributeValue("Rate"));
                        kvList.Add(new KeyValuePair<long, double>(id, rate));
                    }
                    catch { }
                }
                _categoryRate = kvList;
            }
            else
            {
                _categoryRate = new List<KeyValuePair<long, double>>();
            }

            //服务器端
            ThreadProxy.Execute<List<KeyValuePair<long, double>>>(() =>
            {
                return getOnlineCategoryRate();
            }, result =>
            {
                // The server list replaces the cached one only when the call reports no error, so
                // a failed download keeps the local or empty list.
                if (!result.HasError && result.Result is List<KeyValuePair<long, double>>)
                {
                    _categoryRate = result.Result as List<KeyValuePair<long, double>>;
                }
            }, null);
        }
        static List<KeyValuePair<long, double>> getOnlineCategoryRate()
        {
            List<KeyValuePair<long, double>> kvList = new List<KeyValuePair<long, double>>();
            var path = Path.Combine(WebUtility.GetApiUri(), "Data", "CategoryRate.xml");
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);
            var text = doc.InnerXml;
            // The raw XML is saved before parsing, so the cache file is rewritten even when some
            // items are later skipped.
            File.WriteAllText(filePath, text);
            XmlNodeList nodeList = doc.GetElementsByTagName("Items");
            foreach (XmlNode node in nodeList)
            {
                try
                {
                    long id = Convert.ToInt64(node.GetAttributeValue("Id"));
                    double rate = Convert.ToDouble(node.GetAttributeValue("Rate"));
                    kvList.Add(new KeyValuePair<long, double>(id, rate));
                }
                catch { }
            }
            return kvList;
        }
    }
}
