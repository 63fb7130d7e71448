/*
 * Lets the user pick a label paper type and a content layout, then asks the service for labels for
 * a set of order codes. Build posts an empty body to Helper.PrintLableUrl, with the comma-joined
 * codes and both selected values formatted into the URL. A PDF reply is offered for saving and
 * then opened. Any other reply is shown as text. After Build the window always closes:
 * DialogResult is true for a PDF and false for a text reply or an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Windows;
using System.IO;
using Microsoft.Win32;
using JSON.GTA.ControlLibrary;
using System.Windows.Controls;
namespace JSON.GTA.Logistics.SFC
{
    /// <summary>
    /// PrintLabels.xaml 的交互逻辑
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        private string[] orderCodes;
        /// <summary>
        /// Both tables are bound as ItemsSource; the selected value of each list is what gets
        /// formatted into the print URL.
        /// </summary>
        private Dictionary<int, string> printTypes = new Dictionary<int, string>
        {
            { 0,"A4"},{1,"热敏"}
        };
        private Dictionary<int, string> printContent = new Dictionary<int, string>
        {
            {1,"10*10"},{2,"10*15/2"},{3,"10*15/1"}
        };
        
        public PrintLabels(string[] orderCode)
        {
            InitializeComponent();
            this.orderCodes = orderCode;
            this.labelSize.ItemsSource = printTypes;
            this.labelContent.ItemsSource = printContent;
        }

        private void Build_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Headers.Add("Content-Type", "text/xml;charset=utf-8; Charset=UTF-8");
                    
                    // With no selection in either list, SelectedValue is null and ToString throws,
                    // which lands in the catch below and shows the connection message.
                    var result = wc.UploadData(string.Format(Helper.PrintLableUrl, string.Join(",", orderCodes), labelSize.SelectedValue.ToString(), labelContent.SelectedValue.ToString()), "POST",System.Text.Encoding.UTF8.GetBytes(""));

                    // Success is decided by the first Content-Type value of the reply, not by the
                    // body.
                    if (wc.ResponseHeaders.GetValues("Content-Type")[0].Contains("application/pdf"))
                    {
                        var dlg = new SaveFileDialog();
                        dlg.Filter = "PDF文件|*.pdf";
                        dlg.RestoreDirectory = true;
                        // The quoted SFC_ is literal, so the suggested name is SFC_ followed by
                        // the local date and time as yyyyMMdd_HHmmss.
                        dlg.FileName = DateTime.Now.ToString("'SFC_'yyyyMMdd_HHmmss");
                        if (dlg.ShowDialog() == true)
                        {
                            using (FileStream fs = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write))
                            {
                                fs.Write(result, 0, result.Length);
                            }
                            Helper.Open(dlg.FileName);
                        }
                        // Cancelling the save dialog still counts as success, because the PDF was
                        // received.
                        this.DialogResult = true;
                    }
                    else
                    {
                        MessageBoxHelper.ShowMessage(System.Text.Encoding.UTF8.GetString(result));
                        this.DialogResult = false;
                    }
                }

            }
            catch
            {
                MessageBoxHelper.ShowMessage("无法访问远程服务器,请稍后再试，或联系三态速递客服！");
                this.DialogResult = false;
            }
            finally
            {
                // Runs on every path, so one Build click always ends the window.
                this.Close();
            }
        }
    }
}
