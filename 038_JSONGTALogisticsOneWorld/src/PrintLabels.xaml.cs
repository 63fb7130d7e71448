/*
 * Implements a window that fetches shipping labels for a set of parcel codes and saves them as a
 * PDF. Clicking the build button checks the login, then runs GetLable on a background thread
 * through ThreadProxy. GetLableCallback receives either the bytes or an error, asks the user where
 * to save the file, and can open it. The window closes with DialogResult true only when the user
 * opens the saved file.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows;

namespace JSON.GTA.Logistics.OneWorld
{
    /// <summary>
    /// PrintLabels.xaml 的交互逻辑
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        /// <summary>
        /// Set once in the constructor and sent as the processCodes query value for the label
        /// request.
        /// </summary>
        private string[] TrackNums;
        public PrintLabels(string[] trackNums)
        {
            TrackNums = trackNums;
            InitializeComponent();
        }

        private void Build_Click(object sender, RoutedEventArgs e)
        {
            // No request is made unless the login check passes, so the progress bar is shown only
            // for calls that actually start.
            if (Helper.ValidationLogin())
            {
                this.IsShowProgressBar = true;
                // GetLable runs off the UI thread, and its return value or exception comes back to
                // GetLableCallback as a ThreadProxyCallbackResult.
                ThreadProxy.Execute(this.GetLable, this.GetLableCallback);
            }
        }

        /// <summary>
        /// Hides the progress bar first, so it is cleared on every outcome, including errors and a
        /// cancelled save.
        /// </summary>
        private void GetLableCallback(JSON.GTA.Utilities.ThreadProxyCallbackResult obj)
        {
            this.IsShowProgressBar = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message, null);
                return;
            }
            var bytes = obj.Result as byte[];
            // Covers both a non-byte result and an empty download before any save dialog appears.
            if (bytes == null || bytes.Length == 0)
            {
                MessageBoxHelper.ShowDialogMessage("返回pdf文件流为空！请联系客服", null);
                return;
            }
            try
            {
                var dlg = new SaveFileDialog();
                dlg.Filter = "PDF文件|*.pdf";
                dlg.FilterIndex = 0;
                // The quoted 'OW_' is a literal in the format string, so the suggested name is OW_
                // followed by the date and time in yyyyMMdd_HHmmss form.
                dlg.FileName = DateTime.Now.ToString("'OW_'yyyyMMdd_HHmmss");
                if (dlg.ShowDialog() == true)
                {
                    File.WriteAllBytes(dlg.FileName, bytes);
                    // The file is already written at this point, so answering no leaves it on disk
                    // and the window stays open.
                    if (MessageBoxHelper.ConfirmYesNo(Lang.IsOpenFileName, null))
                    {
                        ProcessHelper.OpenFile(dlg.FileName);
                        this.DialogResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowDialogMessage(ex.ToString(), null);
            }
        }

        /// <summary>
        /// Downloads labels for all codes in one request. It returns the raw bytes when they look
        /// like a PDF and throws with the service's error details otherwise.
        /// </summary>
        private byte[] GetLable()
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Headers["Authorization"] = Helper.GetAuthorization();
                    // Codes are joined with "|"; for example, {"A1","B2"} becomes
                    // processCodes=A1|B2 appended to the configured base URL.
                    var url = string.Format("{0}parcels/labels?processCodes={1}", Helper.GetUrl(), string.Join("|", TrackNums));
                    var bytes = client.DownloadData(url);
                    var json = UTF8Encoding.UTF8.GetString(bytes);
                    if (!string.IsNullOrWhiteSpace(json))
                    {
                        // The bytes are decoded as UTF-8 only to detect the PDF header marker; the
                        // undecoded bytes are what get returned and saved.
                        if (json.Contains("%PDF-"))
                        {
                            return bytes;
                        }
                        var obj = JObject.Parse(json);
                        // A JSON reply with Succeeded false is turned into a message carrying the
                        // service's error Code and Message.
                        if (!obj.Value<bool>("Succeeded"))
                        {
                            var code = obj.Value<JObject>("Error").Value<string>("Code");
                            var message = obj.Value<JObject>("Error").Value<string>("Message");
                            throw new Exception(string.Format("Code:{0},Message:{1}", code, message));
                        }
                        // A reply that parses but is neither a PDF nor a failure still counts as
                        // an error, and its whole JSON text becomes the message.
                        throw new Exception(json);
                    }
                    throw new Exception("未知错误！");
                }
            }
            catch (Exception ex)
            {
                // Rethrowing as a new Exception keeps only the message text, which the callback
                // then shows in a dialog.
                throw new Exception(ex.Message);
            }
        }
    }
}
