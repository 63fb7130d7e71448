/*
 * Implements the logistics contract for Weldetor. Order creation is handed to a dialog, tracking
 * queries are not supported, and label printing opens the service's print page for the given
 * package codes. The class holds no state, so Dispose has nothing to release. GetXmlDatas builds a
 * request document that pairs the credentials with one bill id and channel.
 */
namespace JSON.GTA.Logistics.Weldetor
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using JSON.GTA.API.Contract;
    using JSON.GTA.Utilities;

    public class WeldetorLogistics : ILogistics2, IDisposable
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.Weldetor; }
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // Only orders with a receiver and a country count here. If none qualify, the dialog is
            // skipped and false is returned; otherwise the full list, including orders without a
            // country, goes to the dialog.
            var qgs = datas.Where(d => d.Receiver != null && d.Receiver.Country != null).ToArray();
            return qgs.Length > 0 && CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            throw new NotSupportedException();
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            var numList = new List<string>();
            packageList.ToList().ForEach(t => { numList.Add(t.PackageCode); });
            // An empty package list is rejected with an exception rather than opening a print page
            // with no job numbers.
            if (numList.Count < 1)
            {
                throw new Exception("订单号为空！");
            }
            // Codes are joined with commas into a single query value; for example, packages A1 and
            // B2 give jobnos=A1,B2.
            string jobnos = string.Join(",", numList.ToArray());
            var uri = string.Format("{0}?jobnos={1}", Helper.WeldetorPrintUrl, jobnos);
            LogisticsClientHelper.OpenUri(uri);

            return true;

        }
        #region private methods


        private string GetXmlDatas(string[] strs, string[] corpbillidAChannels)
        {
            using (var ms = new MemoryStream())
            {
                var setting = new XmlWriterSettings();
                setting.Indent = true;
                using (var writer = XmlWriter.Create(ms, setting))
                {
                    writer.WriteStartElement("ChannelAndCorpBillidServiceRequest");
                    // strs follows the stored credential layout, with index 0 the client id and
                    // index 1 the token; corpbillidAChannels holds the bill id first, then the
                    // channel.
                    writer.WriteElementString("authtoken", strs[1]);
                    writer.WriteElementString("clientid", strs[0]);
                    writer.WriteStartElement("ChannelAndCorpBillidArray");
                    writer.WriteElementString("corpbillid", corpbillidAChannels[0]);
                    writer.WriteElementString("Channel", corpbillidAChannels[1]);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                var body = Encoding.UTF8.GetString(ms.ToArray());
                // The writer's default UTF-8 encoding emits a byte-order mark, so everything
                // before the first '<' is cut off, as in Helper.GetLoginXml.
                return body.Substring(body.IndexOf('<'));
            }
        }
        #endregion
        #region IDisposable 成员

        public void Dispose()
        {
        }

        #endregion
    }
}
