/*
 * Asks the logistics service for a print-label page covering one or more bill ids and opens that
 * page in the browser. The window lists paper formats for the chosen company. On Build it reads
 * the stored credentials, turns the selected options into an XML request, and hands the upload to
 * ThreadProxy with BuildLabelCallback as the continuation. The callback parses the service's XML
 * reply. On success it opens the returned http or https address and closes the window; otherwise
 * it shows the service's error text or a generic message. A regex fallback handles replies that
 * the XML parser rejects.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace JSON.GTA.Logistics.VelmeTor
{
    /// <summary>
    /// PrintLabels.xaml 的交互逻辑
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        LogisticsCompany _company;
        /// <summary>
        /// Bill ids, sent comma-joined in the corpbillid element; the constructor ensures there is
        /// at least one.
        /// </summary>
        string[] _numbers;

        /// <summary>
        /// Null or empty ids throw before any control is built. Index 0 is selected so that
        /// BuildPrintData always has a paper value to read.
        /// </summary>
        public PrintLabels(string[] corpbillids, LogisticsCompany company)
        {
            if (corpbillids == null || corpbillids.Length == 0)
            {
                throw new ArgumentNullException("numbers");
            }
            _company = company;
            InitializeComponent();
            cmb_PaperSize.ItemsSource = GetPrintType();
            cmb_PaperSize.SelectedIndex = 0;
            _numbers = corpbillids;
        }
        private void Build_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string[] userInfo = LogisticsClientHelper.Read(_company);
                if (userInfo != null && userInfo.Length >= 2)
                {
                    // The request XML is built here, before the hand-off, because BuildPrintData
                    // reads the combo box and check boxes.
                    IsShowProgressBar = true;
                    this.ProgressMessage = "正在生成打印标签……";
                    string printData = BuildPrintData(userInfo);
                    ThreadProxy.Execute<string, string>(OnBuildLabel, printData, BuildLabelCallback, null);
                }
                else
                {
                    // With no stored pair, no request is sent. The catch below turns this and any
                    // other failure into a plain Exception carrying the same message.
                    throw new Exception("账户和验证码为空");
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Posts a form body with one field, xml, which holds the URL-encoded request. The target
        /// is the company's order service, with action=getOrderPrintLabel appended after its '?'.
        /// The reply is decoded as UTF-8 and returned raw for BuildLabelCallback to parse. A
        /// network failure or an unsupported company surfaces as an Exception carrying only the
        /// message.
        /// </summary>
        private string OnBuildLabel(string printData)
        {
            string result = string.Empty;
            using (WebClient client = new WebClient())
            {
                try
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    result = Encoding.UTF8.GetString(client.UploadData(Helper.GetUrl(_company) + "action=getOrderPrintLabel", Encoding.UTF8.GetBytes(string.Format("xml={0}", System.Web.HttpUtility.UrlEncode(printData)))));
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.Message);
                }
            }
            return result;
        }

        private void BuildLabelCallback(ThreadProxyCallbackResult result)
        {
            // The progress bar is hidden first, so every outcome below, errors included, clears
            // it.
            this.IsShowProgressBar = false;
            string re = string.Empty;
            if (result.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(result.Error.Message);
                return;
            }
            else
            {
                re = result.Result.ToString();
                if (!string.IsNullOrWhiteSpace(re))
                {
                    try
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.XmlResolver = null;
                        // Bare ampersands, such as those in query strings inside the print
                        // address, make the reply invalid XML. They are swapped for a placeholder
                        // before parsing and swapped back when printurl is read.
                        xmlDoc.LoadXml(re.Replace("&", "%json%"));
                        // The ack is compared lower-cased, so True and TRUE also count as success.
                        // Any value other than true or false gets the generic message.
                        string ack = xmlDoc.GetElementInnerText("Ack").ToLower();
                        if (ack == "true")
                        {
                            string printUrl = xmlDoc.GetElementInnerText("printurl").Replace("%json%", "&");
                            // Only absolute http or https addresses are opened, and the window
                            // closes only after OpenUri returns.
                            if (IsWebUri(printUrl))
                            {
                                ProcessHelper.OpenUri(printUrl);
                                this.Close();
                            }
                            else
                            {
                                MessageBoxHelper.ShowMessage("打印标签出现未知错误，请检查！");
                            }
                        }
                        else if (ack == "false")
                        {
                            // On a false ack, the text of the element named Errror is shown as the
                            // service's reason.
                            MessageBoxHelper.ShowMessage(xmlDoc.GetElementInnerText("Errror"));
                        }
                        else
                        {
                            MessageBoxHelper.ShowMessage("打印标签出现未知错误，请检查！");
                        }
                    }
                    catch
                    {
                        // Reached when parsing or reading the reply failed. A reply that still
                        // contains this exact ack fragment is treated as a success in a looser
                        // format.
                        Regex regex = new Regex("><Ack>true</Ack><");
                        if (regex.IsMatch(re))
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.XmlResolver = null;
                            // Every 'br' becomes 'br/', so unclosed tags such as <br> become <br/>
                            // and parse. This replacement applies to every occurrence of br in the
                            // text.
                            xmlDoc.LoadXml(re.Replace("br", "br/"));
                            string message = xmlDoc.GetElementInnerText("message");
                            // A non-blank message element is shown instead of opening anything.
                            if (!string.IsNullOrWhiteSpace(message))
                            {
                                MessageBoxHelper.ShowMessage(message);
                            }
                            else
                            {
                                Regex r = new Regex("http://.+fontSize=[0-9]{1,2}|https://.+fontSize=[0-9]{1,2}");
                                ProcessHelper.OpenUri(r.Match(re).Value);
                                this.Close();
                            }
                        }
                        else
                        {
                            // The reply is neither parseable XML nor contains the ack fragment, so
                            // the raw reply is shown for the user to see what the service sent.
                            MessageBoxHelper.ShowDialogMessage(re);
                        }
                    }
                }
                else
                {
                    MessageBoxHelper.ShowMessage("打印标签出现未知错误，请检查！");
                }
            }
        }

        /// <summary>
        /// Builds the GeOrdertPrintServiceRequest document as a string. Elements go through
        /// WriteElement, so blank values are left out entirely.
        /// </summary>
        private string BuildPrintData(string[] userInfo)
        {
            using (StringWriter sb = new StringWriter())
            {
                XmlWriter writer = XmlWriter.Create(sb);
                writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                writer.WriteStartElement("GeOrdertPrintServiceRequest");
                // authtoken is the stored check code and clientid the user id, matching the order
                // in which LoginWindow saves them. Blank stored strings mean these elements are
                // omitted.
                WriteElement(writer, "authtoken", userInfo[1]);
                WriteElement(writer, "clientid", userInfo[0]);
                WriteElement(writer, "corpbillid", string.Join(",", _numbers));
                WriteElement(writer, "url", Helper.GetUrl(_company).Substring(0, Helper.GetUrl(_company).LastIndexOf("/")));
                // Relies on the selection the constructor makes with SelectedIndex = 0; a null
                // SelectedValue would throw here.
                WriteElement(writer, "paper", cmb_PaperSize.SelectedValue.ToString());
                string content = string.Empty;
                // Content codes accumulate with a trailing comma. Checking address and info gives
                // "1,3,", which is trimmed below to "1,3"; with nothing checked, the element is
                // omitted.
                if (ckbAddr.IsChecked == true)
                {
                    content += "1,";
                }
                if (ckbPrice.IsChecked == true)
                {
                    content += "2,";
                }
                if (ckbInfo.IsChecked == true)
                {
                    content += "3,";
                }

                if (!string.IsNullOrWhiteSpace(content))
                {
                    WriteElement(writer, "content", content.Substring(0, content.Length - 1));
                }
                //打印时间
                if (ckb_IsPrintTime.IsChecked == true)
                {
                    WriteElement(writer, "ifprinttime", "1");
                }
                else
                {
                    WriteElement(writer, "ifprinttime", "0");
                }
                // Closes the root element. Flush pushes the writer's buffer into the StringWriter
                // before its text is read.
                writer.WriteEndElement();
                writer.Flush();
                writer.Close();
                return sb.ToString();
            }
        }

        /// <summary>
        /// The display text is the key and the request code the value. The five shared entries come
        /// first, so index 0, which the constructor selects, is the same for every company. After
        /// that the lists differ per company, and several display texts share codes such as 00.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> GetPrintType()
        {
            List<KeyValuePair<string, string>> printTypes = new List<KeyValuePair<string, string>>(){
                    new KeyValuePair<string, string>("EUB A4", "00"),
                    new KeyValuePair<string, string>("EUB 4x4", "01"),
                    new KeyValuePair<string, string>("EUB 4x6", "03"),
                    new KeyValuePair<string, string>("标签(100*100)","100-100"),
                new KeyValuePair<string, string>("标签(100*150)","100-150")
                   };
            // This company gets the same eleven extras as the final branch plus two more. The next
            // company gets its own three instead.
            if (_company == LogisticsCompany.YiwuTiangou)
            {
                printTypes.Add(new KeyValuePair<string, string>("标签(80*64)", "80-64"));
                printTypes.Add(new KeyValuePair<string, string>("标签(80*86)", "80-86"));
                printTypes.Add(new KeyValuePair<string, string>("A4", "00"));
                printTypes.Add(new KeyValuePair<string, string>("4*4标签", "01"));
                printTypes.Add(new KeyValuePair<string, string>("00", "00"));
                printTypes.Add(new KeyValuePair<string, string>("A4(3张)", "A4-3"));
                printTypes.Add(new KeyValuePair<string, string>("A4 6张(80*86)", "A4-6"));
                printTypes.Add(new KeyValuePair<string, string>("A4(8张)", "A4-8"));
                printTypes.Add(new KeyValuePair<string, string>("A4(4张)", "A4-4"));
                printTypes.Add(new KeyValuePair<string, string>("A4 6张(100*100)", "A4-6-1"));
                printTypes.Add(new KeyValuePair<string, string>("A4 2张(100*100)", "A4-2"));
                printTypes.Add(new KeyValuePair<string, string>("广州/佛山挂号8国", "1"));
                printTypes.Add(new KeyValuePair<string, string>("深圳挂号8国", "lab10_10"));
            }
            else if (_company == LogisticsCompany.HuaquanXiamen)
            {
                printTypes.Add(new KeyValuePair<string, string>("A4(1 张)", "A4-1"));
                printTypes.Add(new KeyValuePair<string, string>("A4 3 个订单", "A4-6-3"));
                printTypes.Add(new KeyValuePair<string, string>("A4 2 个订单+配货", "A4-6-1"));
            }
            else
            {
                printTypes.Add(new KeyValuePair<string, string>("标签(80*64)", "80-64"));
                printTypes.Add(new KeyValuePair<string, string>("标签(80*86)", "80-86"));
                printTypes.Add(new KeyValuePair<string, string>("A4", "00"));
                printTypes.Add(new KeyValuePair<string, string>("4*4标签", "01"));
                printTypes.Add(new KeyValuePair<string, string>("00", "00"));
                printTypes.Add(new KeyValuePair<string, string>("A4(3张)", "A4-3"));
                printTypes.Add(new KeyValuePair<string, string>("A4 6张(80*86)", "A4-6"));
                printTypes.Add(new KeyValuePair<string, string>("A4(8张)", "A4-8"));
                printTypes.Add(new KeyValuePair<string, string>("A4(4张)", "A4-4"));
                printTypes.Add(new KeyValuePair<string, string>("A4 6张(100*100)", "A4-6-1"));
                printTypes.Add(new KeyValuePair<string, string>("A4 2张(100*100)", "A4-2"));
            }
            return printTypes;
        }

        private static bool IsWebUri(string value)
        {
            Uri uri;
            // Relative addresses, empty text and schemes other than http and https, such as file,
            // return false.
            return Uri.TryCreate(value, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        private void WriteElement(XmlWriter writer, string name, string value)
        {
            // Null, empty or whitespace values write nothing, so the request simply lacks that
            // element.
            if (!string.IsNullOrWhiteSpace(value))
            {
                writer.WriteElementString(name, value);
            }
        }
    }
}
