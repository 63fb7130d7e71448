/*
 * Keeps the carrier company for the current operation in the static Company field. From it the
 * class derives the stored credentials, the login check, the sender-address file and the
 * web-service endpoint. Company must be set first; DBangLogistics sets it at the start of each
 * operation, and LoginWindow reads it.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace JSON.GTA.Logistics.DBang
{
    public static class Helper
    {
        public static LogisticsCompany Company;
        public static bool ValidationLogin()
        {
            // Stored credentials count only as exactly two non-blank strings. Anything else opens
            // the login dialog, and the result is whether the user confirmed it and saved a pair.
            string[] strs = LogisticsClientHelper.Read(Company);
            if (strs != null && strs.Length == 2 && !string.IsNullOrWhiteSpace(strs[0]) && !string.IsNullOrWhiteSpace(strs[1]))
            {
                return true;
            }
            else
            {
                return LoginWindow.ShowWindow();
            }

        }
        public static string GetLoginXml(string[] datas)
        {
            var memoryStream = new MemoryStream();
            var xmlWriterSettings = new XmlWriterSettings();
            // The output is UTF-8 with a byte-order mark. The Substring at the first '<' removes
            // that mark from the decoded string.
            xmlWriterSettings.Encoding = new UTF8Encoding(true);
            xmlWriterSettings.Indent = true;
            using (var newXmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings))
            {
                newXmlWriter.WriteStartElement("CreateAndPreAlertOrderService");
                newXmlWriter.WriteElementString("clientid", datas[0]);
                newXmlWriter.WriteFullEndElement();
            }
            string datasxml = Encoding.UTF8.GetString(memoryStream.ToArray());
            return datasxml.Substring(datasxml.IndexOf('<')); ;
        }

        public static string[] GetCusPas()
        {
            // Returns the stored values as read, which may be null or of any length, so callers
            // check the length.
            return LogisticsClientHelper.Read(Company);
        }

        /// <summary>
        /// 获取寄件人信息
        /// </summary>
        /// <returns></returns>
        public static string GetSendFileName()
        {

            // Only LogisticsCompany.DBang and LogisticsCompany.MYID have a sender-address file
            // under the data path. Any other company gets an empty string.
            switch (Company)
            {
                case LogisticsCompany.DBang:
                    return Path.Combine(AppUtility.DataPath, "DBangSendAddress.xml");
                case LogisticsCompany.MYID:
                    return Path.Combine(AppUtility.DataPath, "IMLPacketSendAddress.xml");
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// 域名
        /// </summary>
        /// <returns></returns>
        public static string CreadOrderUri()
        {
            // The endpoint is chosen by company, and any other company gets an empty string.
            switch (Company)
            {
                case LogisticsCompany.DBang:
                    return "https://cbs.deppon.com/default/svc/web-service";
                case LogisticsCompany.MYID:
                    return "http://203.0.113.10/default/svc/web-service";
                default:
                    return string.Empty;
            }
        }
    }
}
