/*
 * Lets the user choose a label paper size and the sections to print, then posts those choices with
 * the selected bill ids to a print service and opens the print URL it returns. The constructor
 * restores the last choices from a five-line settings file under the executable's folder.
 * Build_Click builds the XML with getXmlDatas and sends it. Only a response whose Ack text is true
 * makes WriterFile save the current choices before the window closes and the link opens.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace JSON.GTA.Logistics.YunTu
{
    /// <summary>
    /// Interaction logic for PrintLabels.xaml
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        /// <summary>
        /// Corpbillids and Client are stored before InitializeComponent. The paper list is bound
        /// right after it, so the restored selection below has entries to match.
        /// </summary>
        public PrintLabels(string[] corpbillids, YunTuLogistics client)
        {
            this.Corpbillids = corpbillids;
            this.Client = client;
            InitializeComponent();
            this.labelSize.ItemsSource = PrintType;

            if (File.Exists(this.Path))
            {
                var list = new List<string>();
                using (StreamReader sr = new StreamReader(this.Path))
                {
                    while (!sr.EndOfStream)
                    {
                        list.Add(sr.ReadLine());
                    }
                }

                // WriterFile writes exactly five CRLF-separated lines with no trailing line break.
                // Any other line count means the file is not in that format, so the first paper
                // size is chosen instead.
                if (list.Count == 5)
                {
                    var str = list.ToArray();
                    // The saved paper code is matched against each entry's Value. For example, a
                    // first line of A4-3 selects the A4(3 张) entry.
                    labelSize.SelectedItem = PrintType.Where(s => s.Value == str[0]).FirstOrDefault();
                    // When a line does not parse as a bool, that checkbox and the ones after it
                    // keep their current state, while the ones set before it stay set.
                    try
                    {
                        this.IsPrintAddress.IsChecked = bool.Parse(str[1]);
                        this.IsPrintDeclaration.IsChecked = bool.Parse(str[2]);
                        this.IsPrintDistributionInformation.IsChecked = bool.Parse(str[3]);
                        this.IsPrintTime.IsChecked = bool.Parse(str[4]);
                    }
                    catch { }
                }
                else
                {
                    this.labelSize.SelectedIndex = 0;
                }
            }
            else
            {
                this.labelSize.SelectedIndex = 0;
            }
        }

		private string[] Corpbillids;

        private YunTuLogistics Client;

        private IEnumerable<KeyValuePair<string, string>> _printType;

        public IEnumerable<KeyValuePair<string, string>> PrintType
        {
            get
            {
                if (_printType == null)
                {
                    // Each entry pairs the text shown in the list with the paper code that is sent
                    // as the paper element and saved as the first settings line. The array is
                    // built once and reused.
                    _printType = new[] {
                        new KeyValuePair<string,string>("标签(80*64)","80-64"),
                        new KeyValuePair<string,string>("标签(80*86)","80-86"),
                        new KeyValuePair<string,string>("标签(100*100)","100-100"),
                        new KeyValuePair<string,string>("标签(100*150)","100-150"),
                        new KeyValuePair<string,string>("A4(3 张)","A4-3"),
                        new KeyValuePair<string,string>("A4 6 张(80*86)","A4-6"),
                        new KeyValuePair<string,string>("A4(8 张)","A4-8"),
                        new KeyValuePair<string,string>("A4(4 张)","A4-4"),
                        new KeyValuePair<string,string>("A4 6 张(100*100)","A4-6-1"),
                    };
                }

                return _printType;
            }
        }

        private void Build_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Helper.ValidationLogin())
            {
                var strs = Helper.GetCusPas();
                // The XML is sent as the value of a single xml form field, in a UTF-8 body whose
                // ContentLength is the exact byte count.
                var xmlStr = "xml=" + getXmlDatas(strs);
                byte[] postDateStr = Encoding.UTF8.GetBytes(xmlStr);
                string html = null;
                try
                {
                    HttpWebRequest request = WebRequest.Create(Helper.PrintServiceUri()) as HttpWebRequest;
                    request.Method = "post";
                    request.ContentType = "application/x-www-form-urlencoded";
                    request.KeepAlive = false;
                    request.AllowAutoRedirect = false;
                    request.ContentLength = postDateStr.Length;
                    Stream stream = request.GetRequestStream();
                    stream.Write(postDateStr, 0, postDateStr.Length);
                    stream.Flush();
                    stream.Close();
                    using (StreamReader reader = new StreamReader((request.GetResponse() as HttpWebResponse).GetResponseStream(), Encoding.UTF8))
                    {
                        html = reader.ReadToEnd();
                    }
                }
                catch
                {
                    // Any request or response failure shows a service-not-found message and leaves
                    // html null, so the parsing below is skipped.
                    MessageBoxHelper.ShowDialogMessage(new NotFoundServiceException().Message);
                }
                if (!string.IsNullOrWhiteSpace(html))
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, loading the response never fetches external DTDs or
                    // entities.
                    doc.XmlResolver = null;
                    doc.LoadXml(html);
                    if (string.Compare(doc.GetElementInnerText("Ack"), "true") == 0)
                    {
                        // Settings are saved only after a successful Ack. The window closes before
                        // the print URL is opened.
                        WriterFile();
                        this.Close();
                        ProcessHelper.OpenUri(doc.GetElementInnerText("printurl"));
                    }
                    else
                    {
                        UserInterfaceFactory.Message.ShowMessage("提示", doc.GetElementInnerText("Errror"));
                    }
                }
            }
            else
            {
                // Without a login no request is sent: the window closes and the user is told to
                // log in first.
                Close();
                UserInterfaceFactory.Message.ShowMessage("提示", "请先登录后，再生成标签！");
            }
        }

        /// <summary>
        /// Builds the request document from the client id, the comma-joined bill ids, a fixed url,
        /// the selected paper code, the chosen content sections and the print-time flag.
        /// </summary>
        private string getXmlDatas(string[] strs)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                XmlWriterSettings setting = new XmlWriterSettings();
                setting.Indent = true;//设置为是否自动缩进
                using (XmlWriter xw = XmlWriter.Create(ms, setting))
                {
                    xw.WriteStartElement("GeOrdertPrintServiceRequest");
                    // The login window saves the customer code alone, so it is the only account field sent.
                    xw.WriteElementString("clientid", strs[0]);
                    xw.WriteElementString("corpbillid", string.Join(",", Corpbillids));
                    xw.WriteElementString("url", "http://labels.print-service.example:9595/");
                    xw.WriteElementString("paper", this.labelSize.SelectedValue.ToString());
                    // Sections are numbered 1 for address, 2 for declaration and 3 for
                    // distribution information, each followed by a comma. With address and
                    // distribution checked, the text becomes 1,3 once the trailing comma is
                    // trimmed.
                    StringBuilder sb = new StringBuilder();
                    if (this.IsPrintAddress.IsChecked == true)
                    {
                        sb.Append("1");
                        sb.Append(",");
                    }
                    if (this.IsPrintDeclaration.IsChecked == true)
                    {
                        sb.Append("2");
                        sb.Append(",");
                    }
                    if (this.IsPrintDistributionInformation.IsChecked == true)
                    {
                        sb.Append("3");
                        sb.Append(",");
                    }
                    if (!string.IsNullOrWhiteSpace(sb.ToString()))
                    {
                        sb.Remove(sb.Length - 1, 1);
                        xw.WriteElementString("content", sb.ToString());
                    }
                    else
                    {
                        // With no section checked, an empty content element is still written.
                        xw.WriteElementString("content", null);
                    }
                    // Print time is sent apart from content: 1 when checked, and 0 otherwise,
                    // including when the checkbox state is null.
                    if (this.IsPrintTime.IsChecked == true)
                    {
                        xw.WriteElementString("ifprinttime", "1");
                    }
                    else
                    {
                        xw.WriteElementString("ifprinttime", "0");
                    }
                    xw.WriteEndElement();
                }
                string s = Encoding.UTF8.GetString(ms.ToArray());
                // Everything before the first '<' is cut, such as a byte-order mark the UTF-8
                // writer may emit, so the text starts at the XML declaration.
                return s.Substring(s.IndexOf('<'));
            }
        }

        private void WriterFile()
        {
            if (this.labelSize.SelectedValue != null)
            {
                // FileMode.Create replaces any earlier settings file in full.
                using (FileStream fs = new FileStream(this.Path, FileMode.Create))
                {
                    // Each value is written with ToString and joined by CRLF, for example A4-3,
                    // True, False, True, False. A null checkbox writes an empty line, which
                    // bool.Parse in the constructor then rejects.
                    string stri = this.labelSize.SelectedValue.ToString() + "\r\n" + IsPrintAddress.IsChecked.ToString() + "\r\n" +
                    this.IsPrintDeclaration.IsChecked.ToString() + "\r\n" + this.IsPrintDistributionInformation.IsChecked.ToString() + "\r\n" +
                    this.IsPrintTime.IsChecked.ToString();
                    byte[] bt = Encoding.UTF8.GetBytes(stri);
                    fs.Write(bt, 0, bt.Length);
                }
            }
        }

        private string _path;
        public string Path
        {
            get
            {
                // The path is resolved once per window, and that first read also creates the
                // settings folder.
                if (_path == null)
                {
                    _path = GetPath();
                }
                return _path;
            }
        }

        public string GetPath()
        {
            string path = System.IO.Path.Combine(JSON.GTA.AppUtility.ExecPath, "Logistics", "Setting");

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // The file name is appended with a backslash rather than through Path.Combine, which
            // ends the path in Logistics\Setting\YunTu.inf.
            path += @"\YunTu.inf";
            return path;
        }
    }
}
