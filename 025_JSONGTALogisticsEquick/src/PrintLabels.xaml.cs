/*
 * Lets the user pick a label type for a set of shipment numbers, requests those labels from the
 * shipping service through ThreadProxy, and saves the returned PDF. Build_Click builds the SOAP
 * envelope from the current selection and stored credentials. GetBuildLable posts it and decodes
 * the Base64 LabelData. The callback then reports any error or offers a save dialog.
 */
using JSON.GTA.ControlLibrary;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Xml;

namespace JSON.GTA.Logistics.Equick
{
    /// <summary>
    /// PrintLabels.xaml 的交互逻辑
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        /// <summary>
        /// Shipment numbers supplied by the caller; each one becomes a string element inside
        /// EquickWBNoArray.
        /// </summary>
        private string[] equickNos;

        public PrintLabels(string[] ids)
        {
            InitializeComponent();
            equickNos = ids;
            // Two label types, each a code paired with a caption; selecting index 0 means the
            // combo box already has a selection before Build is clicked.
            this.label_type.ItemsSource = new Dictionary<string, string>()
            {
                { "Lbl10x10","小包单联运单(10x10)"},
                { "SPPY","欧洲快速小包平邮标签"}
            };
            this.label_type.SelectedIndex = 0;
        }

        private void Build_Click(object sender, RoutedEventArgs e)
        {
            this.IsShowProgressBar = true;
            this.ProgressMessage = "正在生成打印标签……";
            // GetPrintData is evaluated here as an argument before Execute is called, so the combo
            // box and credentials are read on the calling thread.
            JSON.GTA.Utilities.ThreadProxy.Execute(GetBuildLable, GetPrintData(), GetBuildLableCallback);
        }

        private void GetBuildLableCallback(JSON.GTA.Utilities.ThreadProxyCallbackResult obj)
        {
            this.IsShowProgressBar = false;
            // On error the window stays open with no DialogResult set, so the user can try again.
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                return;
            }
            byte[] pdfData = obj.Result as byte[];
            if (pdfData != null)
            {
                var dlg = new SaveFileDialog();
                dlg.DefaultExt = "*.pdf";
                dlg.Filter = "txt files(*.pdf)|*.pdf";
                dlg.RestoreDirectory = true;
                dlg.FileName = DateTime.Now.ToString("yyyyMMddhhmmss");
                if (dlg.ShowDialog() == true)
                {
                    File.WriteAllBytes(dlg.FileName, pdfData);
                    LogisticsClientHelper.OpenFile(dlg.FileName);
                }
            }
            // The window closes with true even when no PDF bytes came back or the save dialog was
            // cancelled.
            DialogResult = true;
        }

        private byte[] GetBuildLable(string jsonData)
        {
            try
            {

                var root = Helper.GetPostData("RequestEOCQuickLabelArray", jsonData);
                var data = root.GetElementInnerText("LabelData");
                // An empty LabelData is treated as failure, and the whole response XML becomes the
                // exception text so the service's reply reaches the user.
                if (!string.IsNullOrWhiteSpace(data))
                    return Convert.FromBase64String(data);
                else
                    throw new Exception(root.OuterXml);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }

        private string GetPrintData()
        {
            using (StringWriter sw = new StringWriter())
            {
                // Credentials are read as customer number at index 0 and password at index 1.
                string[] auths = Helper.GetCusPas();
                var writer = XmlWriter.Create(sw);
                writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                writer.WriteStartElement("s", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteStartElement("s", "Body", null);
                writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                writer.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                writer.WriteStartElement("RequestEOCQuickLabelArray", "http://tempuri.org/");
                writer.WriteStartElement("EOCShipment");
                writer.WriteStartElement("Authentication");
                // WriteElement leaves out blank values, so an empty credential drops its element
                // instead of sending it empty.
                WriteElement(writer, "CustomNo", auths[0]);
                WriteElement(writer, "Password", auths[1]);
                writer.WriteEndElement();//END Authentication
                writer.WriteStartElement("BookingShipment");
                WriteElement(writer, "QuickLabelType", this.label_type.SelectedValue.ToString());
                writer.WriteStartElement("EquickWBNoArray");
                foreach (string p in equickNos)
                {
                    WriteElement(writer, "string", p.ToString());
                }
                writer.WriteEndElement();//END EquickWBNoArray
                writer.WriteEndElement();//END BookingShipment
                writer.WriteEndElement();//End EOCShipment


                writer.WriteEndElement();//End RequestEOCQuickLabelArray
                writer.WriteEndElement();//End Body
                writer.WriteEndElement();//End Envelope
                writer.Flush();
                writer.Close();
                return sw.ToString();
            }
        }
        /// <summary>
        /// Writes nothing for null, empty or whitespace values, so optional fields are simply
        /// absent from the request.
        /// </summary>
        private void WriteElement(XmlWriter writer, string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
                writer.WriteElementString(name, value);
        }
    }
}
