/*
 * Supplies the login check, the login XML payload, the stored account lookup and the order service
 * address used by the order window. Every account read goes through LogisticsClientHelper.Read for
 * this carrier, and the login check falls back to the login window when the stored entry is not
 * usable.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml;
namespace JSON.GTA.Logistics.YunTu
{
    public static class Helper
    {
        /// <summary>
        /// Returns true without showing anything when exactly one non-blank account entry is
        /// stored; otherwise the login window's result decides.
        /// </summary>
        public static bool ValidationLogin() {
            var accounts = LogisticsClientHelper.Read(LogisticsCompany.云途物流);
            if (accounts != null && accounts.Length == 1 && !string.IsNullOrWhiteSpace( accounts[0])) {
                return true;
            }
            return LoginWindow.ShowWindow();
        }

        /// <summary>
        /// Wraps datas[0] in a clientid element under CreateAndPreAlertOrderService; other entries
        /// are ignored and an empty array throws IndexOutOfRangeException.
        /// </summary>
        public static string GetLoginXml(string[] datas) {
            var ms = new System.IO.MemoryStream();
            var settings = new System.Xml.XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(true);
            settings.Indent = true;
            using (var writer = System.Xml.XmlWriter.Create(ms, settings)) {
                writer.WriteStartElement("CreateAndPreAlertOrderService");
                writer.WriteElementString("clientid", datas[0]);
                writer.WriteFullEndElement();
            }
            var result = System.Text.Encoding.UTF8.GetString(ms.ToArray());
            // The UTF-8 preamble decodes to a leading U+FEFF character; cutting at the first '<'
            // drops it and keeps the XML declaration.
            return result.Substring(result.IndexOf('<'));
        }

        public static string[] GetCusPas() {
            return LogisticsClientHelper.Read(LogisticsCompany.云途物流);
        }

        /// <summary>
        /// Picks the test or live order endpoint from LogisticsHelper.IsSandBox on every call.
        /// </summary>
        public static string CreadOrderUri()
        {
            if(LogisticsHelper.IsSandBox())
            return "https://test.api.canhold.com.cn/api/Erp/PostOrder ";
            else
                return "https://api.canhold.com.cn/api/Erp/PostOutStoreOrder";
        }

        /// <summary>
        /// The print service that the label request names in its url element; it also lists the
        /// channels.
        /// </summary>
        public static string PrintServiceUri()
        {
            return "http://labels.print-service.example:9595/";
        }
    }
}
