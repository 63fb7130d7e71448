/*
 * Dialog that builds a label-print request for a batch of ids and posts it to the EcExpress print
 * service. Build_Click reads the account, builds the request from the ids and the two combo-box
 * choices, and passes the upload to ThreadProxy with a callback. The upload signs the request with
 * an MD5 of the encoded data and the account values, and it returns the label address only on the
 * success code. The callback opens that address and closes the dialog with true, or shows the
 * error message.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using System;
using System.Linq;
using System.Windows;
using System.Xml;
using System.Collections.Generic;
using System.Net;
using System.Web;
using System.Text;

namespace JSON.GTA.Logistics.EcExpress
{
    public partial class PrintLabels : BaseWindow
    {
        /// <summary>
        /// Options for the label size and content combo boxes; the selected values go into the
        /// &lt;a4&gt; and &lt;labelStyle&gt; elements of the request.
        /// </summary>
        public Dictionary<string, string> LableSizeDic = new Dictionary<string, string>(){{"A4","Y"},{"10*10","N"}};
        public Dictionary<string, string> LableContentDic = new Dictionary<string, string>() { { "标签", "1" }, { "标签+配货单", "2" } };
        /// <summary>
        /// Ids supplied by the caller, each expected in the form number-channel.
        /// </summary>
        string[] orderIds;
        public PrintLabels(string[] ids)
        {
            this.InitializeComponent();
            orderIds = ids;
            this.cmb_labelContent.ItemsSource = LableContentDic;
            this.cmb_labelSize.ItemsSource = LableSizeDic;
        }

        /// <summary>
        /// A batch that mixes channels produces an empty request. In that case the dialog shows a
        /// message and sends nothing.
        /// </summary>
        private void Build_Click(object sender, RoutedEventArgs e)
        {
            var datas = Helper.GetAccount();

            String jsonStr = CreateJsonStr((String)cmb_labelSize.SelectedValue, (String)cmb_labelContent.SelectedValue);
            if (String.IsNullOrWhiteSpace(jsonStr))
            {
                MessageBoxHelper.ShowMessage("不同渠道的订单不能一起打印");
                return;
            }
            this.IsShowProgressBar = true;
            this.ProgressMessage = "正在生成打印标签……";
            // Passes CreateLable, its two arguments and the callback to ThreadProxy.Execute. The
            // progress bar is shown before the call and cleared in the callback.
            ThreadProxy.Execute<String, string[], String>(CreateLable, jsonStr, datas, CreateLableCallback);
        }
        private void CreateLableCallback(ThreadProxyCallbackResult obj)
        {
            this.IsShowProgressBar = false;
            // An exception thrown in CreateLable, including the service's own "msg" text, arrives
            // here as obj.Error.
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                return;
            }
            if (obj.Result != null)
            {
                ProcessHelper.OpenUri(obj.Result.ToString());
                // Setting DialogResult closes the modal window, and GetPrintLabels reports true.
                DialogResult = true;
            }
            else
            {
                MessageBoxHelper.ShowDialogMessage("标签地址为空，请联系客服");
                DialogResult = false;
            }
        }
        /// <summary>
        /// Every id must carry the same channel after its '-'. For example, "A1-X" and "B2-X" give
        /// pk_code X with serverNo A1 and B2. With "A1-X" and "B2-Y", the first pass finds that
        /// "B2-Y" lacks "X" and returns an empty string.
        /// </summary>
        private String CreateJsonStr(String labelSize, String labelContent)
        {
            int isError = 0;
            String channelType = String.Empty;
            List<String> idsList = new List<string>();
            foreach (String id in orderIds)
            {
                // An id without '-' makes strlist[1] throw IndexOutOfRangeException.
                String[] strlist = id.Split('-');
                if (isError == 0)
                {
                    if (orderIds.FirstOrDefault(t => !t.Contains(strlist[1])) != null)
                    {
                        isError++;
                        return String.Empty;
                    }
                }
                channelType = strlist[1];
                idsList.Add(strlist[0]);
            }

            StringBuilder printData = new StringBuilder();
            printData.Append("<requestData>");
            printData.AppendFormat("<pk_code>{0}</pk_code>", channelType);
            printData.Append("<printOrder>");
            foreach (String str in idsList)
            {
                printData.AppendFormat("<serverNo>{0}</serverNo>", str);
            }
            printData.Append("</printOrder>");
            // Both combo boxes need a selection; a null SelectedValue throws on ToString.
            printData.AppendFormat("<labelStyle>{0}</labelStyle>", cmb_labelContent.SelectedValue.ToString());
            printData.AppendFormat("<a4>{0}</a4>", cmb_labelSize.SelectedValue.ToString());
            printData.Append("</requestData>");
            return printData.ToString();
        }

        private String CreateLable(string jsonStr, string[] datas)
        {
            using (WebClient myWebClient = new WebClient())
            {
                String data = HttpUtility.UrlEncode(jsonStr);
                // datas[0] is sent as loginName and datas[1] as token. The ciphertext is the MD5
                // of the URL-encoded data followed by datas[1] and datas[2].
                String postString = String.Format("data={0}&token={1}&loginName={2}&ciphertext={3}",
                    data, datas[1], datas[0], Helper.Getmd5(data + datas[1] + datas[2]));

                myWebClient.Headers["Content-Type"] = "application/x-www-form-urlencoded; charset=UTF-8";
                String strResponse = Encoding.UTF8.GetString(myWebClient.UploadData(Helper.ServerUrl + "printService", Encoding.UTF8.GetBytes(postString)));
                XmlDocument doc = new XmlDocument();
                // Without a resolver, XmlDocument does not fetch external DTDs or entities named
                // in the response.
                doc.XmlResolver = null;
                doc.LoadXml(strResponse);

                // Only this fixed code counts as success and yields the label address. Any other
                // code throws with the response's "msg" text.
                if (doc.GetElementInnerText("code") == "9092400")
                {
                    return doc.GetElementInnerText("labeladdress");
                }
                else
                {
                    throw new Exception(doc.GetElementInnerText("msg"));
                }
            }
        }
    }

}
