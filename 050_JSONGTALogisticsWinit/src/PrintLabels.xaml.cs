/*
 * Window that downloads the shipping labels for a set of tracking numbers as one PDF and saves it.
 * Build_Click checks the login and runs GetLable through ThreadProxy. GetLableCallback then
 * reports any error or asks where to save the returned bytes. GetLable sends all numbers in one
 * request and returns the body only when it looks like a PDF, turning every other reply into an
 * exception.
 */
using JSON.GTA;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using JSON.GTA.Utilities;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using Microsoft.Win32;

namespace JSON.GTA.Logistics.Winit
{
    /// <summary>
    /// PrintLabels.xaml 的交互逻辑
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        public PrintLabels(String[] trackNums)
        {
            // Kept for GetLable, which reads it when the request is built.
            this.TrackNums = trackNums;
            this.InitializeComponent();
        }

        private String[] TrackNums;

        private void Build_Click(Object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin())
            {
                this.IsShowProgressBar = true;
                ThreadProxy.Execute(this.GetLable, this.GetLableCallback);
            }
        }

        private void GetLableCallback(ThreadProxyCallbackResult obj)
        {
            this.IsShowProgressBar = false;
            // Failures thrown inside GetLable arrive here as obj.Error and are shown by their
            // message.
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
            }
            else
            {
                var stream = obj.Result as Byte[];
                // A null or empty byte array gets its own message rather than being saved as an
                // empty file.
                if (stream == null || stream.Length == 0)
                {
                    MessageBoxHelper.ShowDialogMessage("返回pdf文件流为空！请联系客服");
                    return;
                }
                try
                {
                    // The default name is a literal OW_ prefix followed by the local date and time
                    // to the second.
                    var sfdlg = new Microsoft.Win32.SaveFileDialog
                    {
                        Filter = "PDF文件|*.pdf",
                        FilterIndex = 0,
                        FileName = DateTime.Now.ToString("'OW_'yyyyMMdd_HHmmss")
                    };
                    if (sfdlg.ShowDialog() == true)
                    {
                        File.WriteAllBytes(sfdlg.FileName, stream);
                        // The window closes with a true result only when the user also chooses to
                        // open the file; answering no leaves it open.
                        if (MessageBoxHelper.ConfirmYesNo(Lang.IsOpenFileName))
                        {
                            ProcessHelper.OpenFile(sfdlg.FileName);
                            this.DialogResult = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowDialogMessage(ex.ToString());
                }
            }
        }

        private Byte[] GetLable()
        {
            try
            {
                using (var client = new WebClient())
                {
                    client.Headers["Authorization"] = Helper.GetAuthorization();
                    // All numbers go into one request, separated by | in the processCodes query.
                    var content = String.Join("|", this.TrackNums);

                    var bytes = client.DownloadData(Helper.GetUrl() + "/parcels/labels?processCodes=" + content);
                    // The body is decoded as UTF-8 only to inspect it; a PDF is returned as the
                    // original bytes, not the decoded text.
                    var result = Encoding.UTF8.GetString(bytes);
                    if (!String.IsNullOrWhiteSpace(result))
                    {
                        // Any PDF header is recognized, whatever its version; other replies fall
                        // through to JSON parsing.
                        if (result.Contains("%PDF-"))
                        {
                            return bytes;
                        }
                        // A non-PDF reply is parsed as JSON with a Succeeded flag; when that flag
                        // is false, the Error object's Code and Message form the exception text.
                        var jobject = JObject.Parse(result);
                        if (!jobject.Value<Boolean>("Succeeded"))
                        {
                            var errorCode = jobject.Value<JObject>("Error").Value<String>("Code");
                            var errorMsg = jobject.Value<JObject>("Error").Value<String>("Message");
                            throw new Exception($"Code:{errorCode},Message:{errorMsg}");
                        }
                        else
                        {
                            // A reply marked as succeeded that carries no PDF is still treated as
                            // a failure, with the raw text as its message.
                            throw new Exception(result);
                        }
                    }
                    else
                    {
                        throw new Exception("未知错误！");
                    }
                }
            }
            catch (Exception ex)
            {
                // Rewraps every failure, including JSON parse errors, as a plain Exception that
                // carries only the message, which is what the callback shows.
                throw new Exception(ex.Message);
            }
        }
    }
}
