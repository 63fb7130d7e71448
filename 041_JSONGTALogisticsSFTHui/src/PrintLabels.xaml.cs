/*
 * Requests a printable label for one package's tracking number from the SF print service and opens
 * the label URL it returns. Build_Click marks the view model as waiting and runs GetLable off the
 * UI thread through ThreadProxy. GetLableCallback then clears the waiting flag and either shows
 * the error or closes the window. GetLable builds the request with CreateXmlData, sends it through
 * Helper.Create, and parses a reply whose inner text is itself an XML document.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using ControlLibrary = JSON.GTA.ControlLibrary;
using Utilities = JSON.GTA.Utilities;
using Helper = JSON.GTA.Logistics.SFTHui.Helper;
using LogisticsClientHelper = JSON.GTA.Logistics.LogisticsClientHelper;

namespace JSON.GTA.Logistics.SFTHui
{
    /// <summary>
    /// PrintLabels.xaml 的交互逻辑
    /// </summary>
    public partial class PrintLabels : ControlLibrary.BaseWindow
    {
        /// <summary>
        /// Only the first package is read; SFLogistics.GetPrintLabels refuses to open this window
        /// for more than one.
        /// </summary>
        private LogisticsPackage[] Corpbillids;
        private ViewModel vm;
        public PrintLabels(LogisticsPackage[] corpbillids)
        {
            this.Corpbillids = corpbillids;
            InitializeComponent();
            // The view model is the data context, so bindings see changes to IsWaiting.
            this.DataContext = this.vm = new ViewModel();
        }


        private void Build_Click(object sender, RoutedEventArgs e)
        {
            vm.IsWaiting = true;
            Utilities.ThreadProxy.Execute<bool>(GetLable, GetLableCallback);

        }

        private void GetLableCallback(Utilities.ThreadProxyCallbackResult obj)
        {
            // The flag is cleared before the outcome is handled, so the waiting state ends on both
            // paths.
            vm.IsWaiting = false;
            if (obj.HasError)
            {
                ControlLibrary.MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
            }
            else
            {
                // Closing here does not depend on the bool GetLable returned; that method shows
                // its own messages for a non-OK reply or a caught exception.
                this.Close();
            }
        }

        private string CreateXmlData(string orderID)
        {
            // The writer fills this stream and is disposed before stream.ToArray() runs, so every
            // end tag has been written into the bytes that are read below.
            MemoryStream stream = new MemoryStream();
            XmlWriterSettings setting = new XmlWriterSettings();
            // UTF8Encoding(false) writes no byte-order mark, so the returned string does not begin
            // with a BOM character.
            setting.Encoding = new UTF8Encoding(false);
            setting.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(stream, setting))
            {
                writer.WriteStartElement("Request");
                CreateArrtibuteString(writer, "service", "PrintOrderService");
                CreateArrtibuteString(writer, "lang", "zh-CN");
                var logisitsInfo = LogisticsClientHelper.Read(LogisticsCompany.SFExpress);
                // Head carries the first stored entry, the customer code saved by LoginWindow,
                // only when exactly three entries are stored; otherwise a literal comma is sent.
                if (logisitsInfo != null && logisitsInfo.Length == 3)
                    writer.WriteElementString("Head", logisitsInfo[0]);
                else
                    writer.WriteElementString("Head", ",");
                writer.WriteStartElement("Body");
                writer.WriteStartElement("PrintOrder");
                // Blank values are skipped by CreateArrtibuteString, so a blank tracking number
                // would produce a PrintOrder element with no mailno attribute.
                CreateArrtibuteString(writer, "mailno", orderID);
                CreateArrtibuteString(writer, "printType", "1");
                writer.WriteEndElement();//end PrintOrder
                writer.WriteEndElement();//end
                writer.WriteEndElement();//end request
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        private bool GetLable()
        {
            try
            {
                var result = Helper.Create(CreateXmlData(this.Corpbillids[0].TrackingNumber));
                XmlDocument xdoc = new XmlDocument();
                XmlDocument xdoc1 = new XmlDocument();
                // With no resolver, external DTDs or entities in the reply are not fetched while
                // the documents load.
                xdoc.XmlResolver = null;
                xdoc1.XmlResolver = null;
                xdoc.LoadXml(result);
                // The reply carries its real document as text: the outer document's InnerText is
                // parsed a second time as XML, and only that inner document is inspected.
                xdoc1.LoadXml(xdoc.InnerText);

                if (string.Compare(xdoc1.GetElementInnerText("Head"), "OK") == 0)
                {
                    var nodelis = xdoc1.GetElementsByTagName("Body");
                    if (nodelis.Count > 0)
                    {
                        // The label URL is the url attribute on the first child of the first Body
                        // element; this is the only path that returns true.
                        ControlLibrary.ProcessHelper.OpenUri(nodelis[0].ChildNodes[0].Attributes["url"].Value);
                        return true;
                    }
                }
                else
                {
                    // A Head other than OK shows the ERROR text; a reply with OK but no Body
                    // element falls through to false without any message.
                    ControlLibrary.MessageBoxHelper.ShowMessage(xdoc1.GetElementInnerText("ERROR"));
                }
            }
            catch (Exception ex)
            {
                ControlLibrary.MessageBoxHelper.ShowMessage(ex);
            }
            return false;
        }

        /// <summary>
        /// Writes the attribute only when its value is not null, empty or whitespace.
        /// </summary>
        private void CreateArrtibuteString(XmlWriter writer, string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
                writer.WriteAttributeString(name, value);
        }
        class ViewModel : System.ComponentModel.INotifyPropertyChanged
        {
         
            public string[] str = new string[] { "", "", "100*210mm" };

            private System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

            /// <summary>
            /// Explicit accessors keep the subscribers in _propertyChanged, which OnPropertyChanged
            /// invokes.
            /// </summary>
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
            {
                add { this._propertyChanged = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(this._propertyChanged, value); }
                remove { this._propertyChanged = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(this._propertyChanged, value); }
            }

            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (this._propertyChanged != null)
                {                    
                    this._propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));                    
                }
            }

            private bool _isWaiting;
            public bool IsWaiting
            {
                get { return this._isWaiting; }
                set
                {
                    // Notifies only on a real change, so setting the same value twice raises a
                    // single event.
                    if (this._isWaiting != value)
                    {
                        this._isWaiting = value;
                        this.OnPropertyChanged("IsWaiting");
                    }
                }
            }
        }
    }
}
