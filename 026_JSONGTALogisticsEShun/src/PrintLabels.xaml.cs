/*
 * Dialog that requests printable shipping labels for a set of order numbers. The user picks file
 * format, paper size and content from the three dictionaries and sets two checkboxes. Build_Click
 * serializes those choices plus the order numbers to JSON and runs CreateLable on ThreadProxy with
 * the stored account pair. CreateLableCallback then opens the returned label address or reports an
 * error.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.EShun.EShunServiceReference;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.EShun
{
    /// <summary>
    /// PrintLabels.xaml 的交互逻辑
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        /// <summary>
        /// Keys are the display texts shown in the combo boxes. The value strings are the codes
        /// that end up in the request.
        /// </summary>
        public Dictionary<string, string> LableFileDic = new Dictionary<string, string> { { "PDF文件", "2" }, { "PNG文件", "1" } };//标签文件
        public Dictionary<string, string> LableSizeDic = new Dictionary<string, string> { { "A4纸(21*29.7厘米)", "2" }, { "标签纸(10*10厘米)", "1" } };//标签纸规格
        public Dictionary<string, string> LableContentDic =
            new Dictionary<string, string> 
            { 
                {"标签", "1"},
                {"报关单", "2"},
                {"配货单", "3"},
                {"标签+报关单", "4"},
                {"标签+配货单", "5"},
                {"标签+报关单+配货单", "6"}
            };//标签内容
        /// <summary>
        /// Set once in the constructor; CreateJsonStr adds one entry per id.
        /// </summary>
        private string[] orderIds;
        public PrintLabels(string[] ids)
        {
            this.InitializeComponent();
            this.orderIds = ids;
            cmb_labelContent.ItemsSource = this.LableContentDic;
            cmb_labelSize.ItemsSource = this.LableSizeDic;
            cmb_labelFile.ItemsSource = this.LableFileDic;
            ckb_Weight.IsChecked = false;
            ckb_Peihuo.IsChecked = false;
        }

        private void Build_Click(object sender, RoutedEventArgs e)
        {
            var devInfo = Helper.GetAccount();
            // Each combo box's SelectedValue is read as a string, and the nullable checkbox states
            // are unwrapped with .Value, which the constructor makes safe by setting both to
            // false.
            var jsonStr = CreateJsonStr(
                (string)cmb_labelFile.SelectedValue,
                (string)cmb_labelSize.SelectedValue,
                (string)cmb_labelContent.SelectedValue,
                ckb_Peihuo.IsChecked.Value, ckb_Weight.IsChecked.Value);
            this.IsShowProgressBar = true;
            this.ProgressMessage = "正在生成打印标签……";
            // Runs off the UI thread, with the account pair as the second argument;
            // CreateLableCallback then handles the result or error.
            ThreadProxy.Execute(CreateLable, jsonStr, devInfo, CreateLableCallback);
        }

        private void CreateLableCallback(ThreadProxyCallbackResult obj)
        {
            // The progress bar is hidden before any branch, so it never stays visible after
            // completion.
            this.IsShowProgressBar = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                return;
            }

            // Any non-null result, including an empty string, is treated as a label address to
            // open.
            if (obj.Result != null)
            {
                ProcessHelper.OpenUri(obj.Result.ToString());
                this.DialogResult = true;
                return;
            }

            MessageBoxHelper.ShowDialogMessage("标签地址为空，请联系客服");
            this.DialogResult = false;
        }

        /// <summary>
        /// 创建请求的Json字符串
        /// </summary>
        /// <param name="labelFile">标签文件</param>
        /// <param name="labelSize">标签纸规格</param>
        /// <param name="labelContent">标签内容</param>
        /// <param name="isPeihuo">是否打印配货信息</param>
        /// <param name="isWeight">是否配货单内附加重量信息</param>
        /// <returns></returns>
        private string CreateJsonStr(string labelFile, string labelSize, string labelContent, bool isPeihuo, bool isWeight)
        {
            // Checkbox flags are sent as "Y" or "N" under print_options.
            var jsonData = new
            {
                labelinfo = new { label_files = labelFile, label_type = labelSize, label_content = labelContent, print_options = new { is_print_peihuo = isPeihuo ? "Y" : "N", is_print_weight = isWeight ? "Y" : "N" } },
                listorder = new ArrayList()
            };
            // For example, ids "A1" and "B2" produce two listorder entries, each with an
            // OrderNumber property.
            foreach (var id in this.orderIds)
            {
                var dd = new { OrderNumber = id };
                jsonData.listorder.Add(dd);
            }
            return JsonConvert.SerializeObject(jsonData);
        }

        /// <summary>
        /// 获得打印标签
        /// </summary>
        private string CreateLable(string jsonStr, string[] datas)
        {
            using (var service = new PublicServiceSoapClient())
            {
                try
                {
                    // Calls the service with token (index 0), key (index 1), the "getnewlabel"
                    // action and the JSON body.
                    var results = service.ServiceEntrance(datas[0], datas[1], "getnewlabel", jsonStr);
                    if (!string.IsNullOrWhiteSpace(results))
                    {
                        var jo = JObject.Parse(results);
                        // A success value of 1 means the label was created; the address is read
                        // from "lable_file" of the first element in "data".
                        if (jo.Value<int>("success") == 1)
                        {
                            return jo.Value<JArray>("data")[0].Value<string>("lable_file");
                        }
                        // On failure, the service's Chinese message and code are combined into the
                        // exception text, e.g. "message(0)".
                        throw new Exception(string.Format("{0}({1})", jo.Value<string>("cnmessage"), jo.Value<int>("success")));
                    }
                    return string.Empty;
                }
                catch (Exception ex)
                {
                    // Rethrows with only the message kept, so CreateLableCallback shows the same
                    // text in its error branch.
                    throw new Exception(ex.Message);
                }
            }
        }
    }
}
