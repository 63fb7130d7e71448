/*
 * Dialog that requests printable labels for a set of order ids. The constructor fills the two
 * option lists. Build_Click turns the selections and ids into JSON and runs the remote request
 * through ThreadProxy behind a progress indicator. The callback either shows the error or closes
 * the dialog with a true result; on success the returned url is opened through
 * LogisticsClientHelper.OpenUri.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Windows;

namespace JSON.GTA.Logistics.HHExpNew
{
    /// <summary>
    /// PrintLabels.xaml 的交互逻辑
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        /// <summary>
        /// Ids given to the constructor, sent unchanged as the ids array of the request.
        /// </summary>
        private string[] Ids = null;
        public PrintLabels(string[] ids)
        {
            InitializeComponent();
            this.Ids = ids;
            label_content_type.ItemsSource = new Dictionary<string, string>() {
                { "1", "标签" },
                { "2", "报关单" },
                { "3", "配货单" },
                { "4", "标签+报关单" },
                { "5", "标签+配货单" },
                { "6", "标签+报关单+配货单" } };
            // Index 3 picks the fourth entry as added, key "4".
            label_content_type.SelectedIndex = 3;// 默认标签+报关单
            label_type.ItemsSource = new Dictionary<string, string>() {
                { "1", "10 * 10 标签" },
                { "2", "A4纸张" },
                { "3", "10 * 15 标签" } };
            // Index 0 picks the first entry, key "1".
            label_type.SelectedIndex = 0;
        }

        /// <summary>
        /// 生成打印标签 
        /// </summary>	
        private void Build_Click(object sender, RoutedEventArgs e)
        {
            this.IsShowProgressBar = true;
            this.ProgressMessage = "正在生成打印标签……";
            // GetPrintJsoData is evaluated here on the calling thread before ThreadProxy.Execute
            // runs, so the combo boxes are read before GetBuildLable starts.
            ThreadProxy.Execute<string, bool>(this.GetBuildLable, GetPrintJsoData(),
                    this.GetBuildLableCallback);
        }

        private void GetBuildLableCallback(ThreadProxyCallbackResult obj)
        {
            this.IsShowProgressBar = false;
            // The progress bar is already hidden at this point, and on error the dialog stays open
            // so the user can try again.
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                return;
            }
            else
            {
                this.DialogResult = true;
            }
        }

        private bool GetBuildLable(string jsonData)
        {
            try
            {
                // Posts the JSON through Helper.GetPostData under the name "batchGetLabelUrl". A
                // response that is not a JSON object makes JObject.Parse throw.
                JObject label_jsondata = JObject.Parse(Helper.GetPostData("batchGetLabelUrl", jsonData));
                if (Helper.IsAskSuccess(label_jsondata))
                {
                    LogisticsClientHelper.OpenUri(label_jsondata.Value<string>("url")); return true;
                }
                // Reached only when Helper.IsAskSuccess rejects the response; the text from
                // Helper.GetErrorMessage becomes the exception message.
                throw new Exception(Helper.GetErrorMessage(label_jsondata));
            }
            catch (Exception ex2)
            {
                // Every failure, including parse errors and the exception thrown above, leaves
                // here as a plain Exception carrying only the message, which the callback shows
                // through obj.Error.Message.
                throw new Exception(ex2.Message);
            }
        }

        private string GetPrintJsoData()
        {
            // The member names of this anonymous object become the JSON keys. Both SelectedValue
            // results must be non-null, or ToString throws.
            var postData = new
            {
                label_content_type = this.label_content_type.SelectedValue.ToString(),
                label_type = this.label_type.SelectedValue.ToString(),
                ids = Ids
            };
            return JsonConvert.SerializeObject(postData);
        }

    }
}
