/*
 * A window that asks the print service for a label PDF covering a fixed set of tracking numbers,
 * in the size picked from PrintType. Build_Click builds an XML request with the stored username
 * and password and posts it as raw XML to Helper.PrintUrl. On a status of 0 it opens the returned
 * PDF_URL and closes the window; any other status shows the returned error message.
 */
using System.Collections.Generic;
using System.Windows;
using JSON.GTA.ControlLibrary;
using System;
using System.IO;
using System.Xml;
using JSON.GTA.Logistics.CDEKSystem.Properties;
using System.Net;
using System.Text;

namespace JSON.GTA.Logistics.CDEKSystem
{
    /// <summary>
    /// PrintLabels.xaml 的交互逻辑
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        string[] printIds;
        CDEKSystemLogistics Client;
        /// <summary>
        /// labelSize exists only after InitializeComponent, so the size list is bound after that
        /// call.
        /// </summary>
        public PrintLabels(string[] trackings, CDEKSystemLogistics client)
        {
            this.Client = client;
            this.printIds = trackings;
            InitializeComponent();
            this.labelSize.ItemsSource = PrintType;
        }

        /// <summary>
        /// Label size choices for labelSize, each pairing a display text with a number.
        /// </summary>
        static readonly IEnumerable<KeyValuePair<string, int>> PrintType = new KeyValuePair<string, int>[]{
            new KeyValuePair<string, int>("A4",1),
            new KeyValuePair<string, int>("4x4",2)
        };

        private void Build_Click(object sender, RoutedEventArgs e)
        {
            // datas[0] and datas[1] become the username and password elements of the request.
            var datas = Helper.CusIdAndToken();
            var xmlStr = GetXmlDatas(this.printIds, datas);
            string msg = null;

            using (var webc = new WebClient())
            {
                try
                {
                    // Any transport failure shows a generic message and stops; unlike
                    // CDEKSystemLogistics.Print, the XML is posted directly rather than as a form
                    // field.
                    msg = Encoding.UTF8.GetString(webc.UploadData(Helper.PrintUrl, "POST", UTF8Encoding.UTF8.GetBytes(xmlStr)));
                }
                catch
                {
                    MessageBoxHelper.ShowMessage("服务链接失败，请稍后再试或联系星达客服！");
                    return;
                }
            }
            // An empty reply is ignored without any message; a reply that is not well-formed XML
            // shows the same generic message as a transport failure.
            if (!string.IsNullOrWhiteSpace(msg))
            {
                XmlDocument x = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the reply are not
                // fetched while loading.
                x.XmlResolver = null;
                try
                {
                    x.LoadXml(msg);
                }
                catch (XmlException)
                {
                    MessageBoxHelper.ShowMessage("服务链接失败，请稍后再试或联系星达客服！");
                    return;
                }
                string status = XmlNodeExt.GetElementInnerText(x, "status");
                // Only status 0 counts as success, and the window closes only if opening PDF_URL
                // did not throw; otherwise it stays open and shows the URL it got.
                if (string.Compare(status, "0") == 0)
                {
                    string add = XmlNodeExt.GetElementInnerText(x, "PDF_URL");
                    try
                    {
                        ProcessHelper.OpenUri(add);
                        Close();
                    }
                    catch
                    {
                        MessageBoxHelper.ShowMessage("返回的不是有效的链接地址！" + XmlNodeExt.GetElementInnerText(x, "PDF_URL"));
                    }
                }
                else
                {
                    MessageBoxHelper.ShowMessage(XmlNodeExt.GetElementInnerText(x, "error_message"));
                }
            }
        }

        /// <summary>
        /// Writes UTF-8 with a byte-order mark, so the decoded string begins with U+FEFF before
        /// "&lt;?xml"; cutting from the first '&lt;' drops that character.
        /// </summary>
        private string GetXmlDatas(string[] trackingNums, string[] datas)
        {
            MemoryStream stream = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(true);
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("root");
                writer.WriteElementString("username", datas[0]);
                writer.WriteElementString("password", datas[1]);
                // A size must be selected before Build is clicked; otherwise SelectedValue is null
                // and ToString throws.
                writer.WriteElementString("printcode",this.labelSize.SelectedValue.ToString());
                writer.WriteStartElement("barcodes");
                foreach (var num in trackingNums)
                {
                    writer.WriteElementString("barcode", num);
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            var xmlstr = Encoding.UTF8.GetString(stream.ToArray());
            return xmlstr.Substring(xmlstr.IndexOf('<'));
        }
    }
}
