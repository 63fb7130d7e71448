/*
 * Lets the user pick a label type and paper size for a set of order ids, then fetches the label
 * off the UI thread and opens the returned PDF. Build_Click sets the waiting flag and starts
 * GetLable through ThreadProxy. GetLableCallback clears the flag and reads the reply as XML. It
 * then either opens the pdfUrl and closes the window, or shows the ERROR text. CreateXmlData1
 * builds a label-print request XML from the same order ids and choices.
 */
using System.Collections.Generic;
using System.Xml;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using System.ComponentModel;
using System.IO;
using System.Text;


namespace JSON.GTA.Logistics.CDEKHaiWai
{
    public partial class PrintLabels : BaseWindow
    {
        /// <summary>
        /// Each pair couples a label description with a code from 1 to 4; the list is shared by
        /// every window instance because it is static.
        /// </summary>
        private static readonly IEnumerable<KeyValuePair<string, string>> PrintType = new[]
            {
              new KeyValuePair<string, string>("标准打印没有配货单", "1"),
              new KeyValuePair<string, string>("包含简版、整版配货单", "2"),
              new KeyValuePair<string, string>("简版配货单有配货名称*数量信息", "3"),
              new KeyValuePair<string, string>("整版配货单", "4")
            };
        /// <summary>
        /// 订单号
        /// </summary>
        private string[] Corpbillids;
        /// <summary>
        /// 构造函数
        /// </summary>
        public PrintLabels(string[] corpbillids)
        {
            // Stored before anything else so the id list is available when request XML is built.
            Corpbillids = corpbillids;
            InitializeComponent();
            this.labelSize.ItemsSource = PrintType;
            this.paperSize.ItemsSource = new Dictionary<string, string>() { { "a4","a4"},{"label","label"} };

            // Only paper size gets a default; with no label type chosen, SelectedValue is null and
            // Build_Click returns without starting a request.
            paperSize.SelectedIndex = 0;
            // The view model is also kept in vm so the handlers can toggle IsWaiting, which
            // bindings observe through the DataContext.
            this.DataContext = vm = new ViewModel();

        }
        private ViewModel vm;
        private class ViewModel : INotifyPropertyChanged
        {
            #region Public Fields
            private PropertyChangedEventHandler _propertyChanged;

            public event PropertyChangedEventHandler PropertyChanged
            {
                add { _propertyChanged += value; }
                remove { _propertyChanged -= value; }
            }

            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            #endregion

            #region Public Properties
            private bool _isWaiting;

            /// <summary>
            /// True while a label request runs; it is set in Build_Click and cleared first thing in
            /// GetLableCallback.
            /// </summary>
            public bool IsWaiting
            {
                get { return _isWaiting; }
                set
                {
                    if (_isWaiting != value)
                    {
                        _isWaiting = value;
                        OnPropertyChanged("IsWaiting");
                    }
                }
            }
            #endregion
        }
        private void Build_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (labelSize.SelectedValue == null)
            {
                return;
            }
            vm.IsWaiting = true;
            // paperSize always has a selection because the constructor sets index 0, so only
            // labelSize needs the null check above.
            ThreadProxy.Execute<string, string, string>(GetLable, labelSize.SelectedValue.ToString(), paperSize.SelectedValue.ToString(), GetLableCallback, null);
        }
        private void GetLableCallback(ThreadProxyCallbackResult obj)
        {
            // Cleared before any other step, so the waiting state ends on both the error path and
            // the success path.
            vm.IsWaiting = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                return;
            }
            var XML = (string)obj.Result;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(XML);

            #region  verifyOrder返回值
             
            // Success means the Head element's text is exactly OK; any other text takes the ERROR
            // branch.
            if (string.Compare(xmlDoc.GetElementInnerText("Head"), "OK") == 0)
            {
                XmlNodeList bodyNode = xmlDoc.GetElementsByTagName("Body");
                if (bodyNode.Count > 0)
                {
                    // The PDF address is the pdfUrl attribute of the first child under the first
                    // Body. With no Body element, nothing is opened and the window stays open.
                    ProcessHelper.OpenUri( bodyNode[0].ChildNodes[0].GetAttributeValue("pdfUrl"));
                    Close();
                }
            }
            else
            {
                MessageBoxHelper.ShowMessage(xmlDoc.GetElementInnerText("ERROR"));
            }
            #endregion
        }
        #region 获取标签
        /// <summary>
        /// Runs off the UI thread; its return value arrives as obj.Result in GetLableCallback.
        /// </summary>
        private string GetLable(string labelSize, string paperSize)
        {
            return string.Empty;
        }
        #endregion
        #region 创建Xml
        /// <summary>
        /// Null or whitespace values are skipped, so optional attributes such as the empty mailno
        /// are left out entirely.
        /// </summary>
        private void CreateArrtibuteString(XmlWriter writer, string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                writer.WriteAttributeString(name, value);
            }
        }
        /// <summary>
        /// 封装打包面单xml
        /// </summary>
        private string CreateXmlData1(string labelSize, string paperSize)
        {

            MemoryStream stream = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            // UTF8Encoding(false) writes no byte order mark, so the string decoded at the end
            // starts directly with the XML declaration.
            settings.Encoding = new UTF8Encoding(false);
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                #region Request节点
                writer.WriteStartElement("Request");
                CreateArrtibuteString(writer, "service", "OrderLabelPrintService");
                CreateArrtibuteString(writer, "lang", "zh-CN");
                // Head gets the first stored account entry only when exactly two entries exist;
                // otherwise a single space is written.
                var data = LogisticsClientHelper.Read(LogisticsCompany.CDEK_HaiWai);
                if (data != null && data.Length == 2)
                {
                    writer.WriteElementString("Head", data[0]);
                }
                else
                {
                    writer.WriteElementString("Head", " ");

                }
                #endregion
                #region Body节点
                writer.WriteStartElement("Body");
                writer.WriteStartElement("OrderLabelPrint");
                // Several ids share one comma-separated attribute, e.g. A1 and B2 become A1,B2.
                CreateArrtibuteString(writer, "orderid", string.Join(",", Corpbillids));
                CreateArrtibuteString(writer, "mailno", "");
                CreateArrtibuteString(writer, "dealtype", labelSize);
                CreateArrtibuteString(writer, "pageversion", paperSize);
                writer.WriteEndElement();
                writer.WriteEndElement();
                #endregion
                // Closes Request. Leaving the using block flushes the writer, which must happen
                // before the stream is read below.
                writer.WriteEndElement();
            }
            string result = Encoding.UTF8.GetString(stream.ToArray());
            return result;
        }
        #endregion
    }
}
