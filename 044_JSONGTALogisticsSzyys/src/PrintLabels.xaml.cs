/*
 * Dialog that prints shipping labels for a batch of orders through the logistics web API. The
 * constructor splits each "orderId|channelId" entry, requires all entries to share one channel,
 * and loads that channel's label templates into labelSize. Build_Click posts the ids and the
 * chosen template on a background thread via ThreadProxy, Print sends the request and extracts the
 * JSON array, and PrintCallBack reports errors or opens each returned label URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using JSON.GTA.Logistics.Szyys.Properties;
using System.Net;
using Newtonsoft.Json.Linq;
using JSON.GTA.Utilities;
using System.Text.RegularExpressions;

namespace JSON.GTA.Logistics.Szyys
{
    /// <summary>
    /// PrintLabels.xaml 的交互逻辑
    /// </summary>
    public partial class PrintLabels : JSON.GTA.ControlLibrary.BaseWindow
    {
        public PrintLabels(string[] OrderIdWayId)
        {
            InitializeComponent();
            var ids = new List<string>();
            string wayId = string.Empty;
            foreach (var item in OrderIdWayId)
            {
                // Example: "A1|W2" yields id A1 and channel W2, while "A1|" or "A1" leaves fewer
                // than two parts, and that entry is skipped without a message.
                var data = item.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (data != null && data.Length==2)
                {
                    ids.Add(data[0]);
                    // The first valid entry fixes the channel; a later entry with another channel
                    // aborts the constructor, leaving orderIds null, so Build_Click then does
                    // nothing.
                    if (string.IsNullOrWhiteSpace(wayId))
                    {
                        wayId = data[1];
                    }
                    else if (wayId != data[1])
                    {
                        //只能批量打印同一渠道的订单
                        JSON.GTA.ControlLibrary.MessageBoxHelper.ShowMessage("打印提示","只有在同一物流渠道的订单才能批量打印");
                        return;
                    }
                }
            }
            orderIds = ids?.ToArray();
            var printTypeList= Helper.GetPrintTypeByChannel(wayId);
            if (printTypeList == null)
            {
                JSON.GTA.ControlLibrary.MessageBoxHelper.ShowMessage("当前渠道没有打印模板");
                // Closing is deferred to the Loaded event so that it happens after the caller has
                // shown the dialog; ShowDialog then returns false.
                this.Loaded += (s, e) => this.Close();
                return;
            }
            this.labelSize.ItemsSource = printTypeList;
        }
        private string[] orderIds;
        private void Build_Click(object sender, RoutedEventArgs e)
        {
            if (this.orderIds == null)
            {
                return;
            }
            string[] param = Helper.GetAccountPwd();
            // Ids are sent as a bracketed comma list, together with the selected template key and
            // the "printLabels" action. For example, ids A1 and B3 become "[A1,B3]".
            var paramData = Helper.CreatePostPrintData(param, "[" + string.Join(",", this.orderIds) + "]", this.labelSize.SelectedValue.ToString(), "printLabels");

            this.IsShowProgressBar = true;
            this.ProgressMessage = "正在打印标签……";

            ThreadProxy.Execute<string, JArray>(Print, paramData, PrintCallBack);
        }
        private JArray Print(string paramData)
        {
            using (WebClient ws = new WebClient())
            {
                try
                {
                    var txt = Encoding.UTF8.GetString(ws.UploadData(Helper.Uri, "POST", System.Text.Encoding.UTF8.GetBytes(paramData)));
                    // The response body is expected to carry the JSON array inside a return
                    // element, and the pattern takes the text between the tags, which cannot
                    // contain '>'. A body without that element is thrown as the error message.
                    Regex regex = new Regex(@"<return>([^>]+)</return>");
                    if (regex.IsMatch(txt))
                    {
                        txt = regex.Match(txt).Groups[1].ToString();
                        return JArray.Parse(txt);
                    }
                    else
                    {
                        throw new Exception(txt);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is rethrown as a plain Exception that carries only the original
                    // message.
                    throw new Exception(ex.Message);
                }
            }
        }
        private void PrintCallBack(ThreadProxyCallbackResult obj)
        {
            if (obj.HasError)
            {
                JSON.GTA.ControlLibrary.MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
            }
            else
            {
                var ret = obj.Result as JArray;
                try
                {
                    // Each array element is one result. When "statue" equals "error", each of its
                    // errorCode values is shown as the message Helper maps it to. Otherwise the
                    // relative URL is appended to the API host and opened, and DialogResult is set
                    // to true, which closes the window. Missing keys or an unexpected shape throw
                    // and are caught below.
                    foreach (JObject item in ret)
                    {
                        
                        if (item["statue"].Value<string>() == "error")
                        {
                            foreach (var code in item["errorCode"].Value<JArray>())
                            {
                                JSON.GTA.ControlLibrary.MessageBoxHelper.ShowMessage(Helper.GetErrorMsgByCode(code.ToString()));
                            }
                        }
                        else
                        {
                            var url = item["URL"].Value<string>();
                            JSON.GTA.ControlLibrary.ProcessHelper.OpenUri("http://api.buylogic.cc" + url);
                            this.DialogResult = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    JSON.GTA.ControlLibrary.MessageBoxHelper.ShowDialogMessage(ex.Message);
                }
            }
        }
    }
}
