/*
 * Label-printing dialog that gathers options for a set of orders, asks the logistics service for a
 * printable label and opens the address it returns. The constructor fills the size and type lists.
 * Changing the type either reloads the size list from the service ("searchPrintPaper") or restores
 * the fixed sizes. Build_Click checks the stored account, has GetXmlStr serialize a request from
 * the selected options and order ids, and passes GetLable and GetLableCallback to
 * ThreadProxy.Execute. GetLable posts to "printOrderLabel" and returns the url field; the callback
 * either opens that url and closes the dialog or shows the error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.DranoRo
{
    /// <summary>
    /// Interaction logic for PrintLabels.xaml
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        /// <summary>
        /// Each entry is a comma-separated string whose first part is the order id sent in
        /// requests; GetPrintLable also reads a second part when there are exactly two.
        /// </summary>
        private string[] OrderIds;
        /// <summary>
        /// 物流公司
        /// </summary>
        public LogisticsCompany Company;

        /// <summary>
        /// Paper formats from the service as (paperName, paperCode) pairs; rebuilt on each
        /// successful lookup and bound to labelSize.
        /// </summary>
        private List<KeyValuePair<string, string>> PrintList;

        public PrintLabels(string[] orderids, LogisticsCompany company)
        {
            Company = company;
            InitializeComponent();
            OrderIds = orderids;
            // Item sources are bound first so the SelectedIndex assignments below have entries to
            // select.
            labelSize.ItemsSource = GetPrintSize();
            labelType.ItemsSource = GetPrintType();
            // Index 1 is the entry with value "2", the type for which labelType_SelectionChanged
            // uses the fixed size list instead of querying the service.
            labelType.SelectedIndex = 1;
            labelSize.SelectedIndex = 0;
        }

        /// <summary>
        /// 获取打印标签样式
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> GetPrintSize()
        {
            // Captions paired with codes; "label" and "A4" are the sizes offered whenever no paper
            // list has been loaded from the service.
            return new List<KeyValuePair<string, string>>
                           {
                               new KeyValuePair<string, string>("标签(10*10)", "label"),
                               new KeyValuePair<string, string>("标签(A4)", "A4")
                           };
        }

        private IEnumerable<KeyValuePair<string, string>> GetPrintType()
        {
            // Type codes "1" to "3"; only code "2" keeps the fixed size list, while the other two
            // trigger a paper lookup.
            return new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("快件订单", "1"),
                new KeyValuePair<string, string>("快递制单", "2"),
                new KeyValuePair<string, string>("仓库订单", "3")
            };
        }

        /// <summary>
        /// 获取标签
        /// </summary>
        private void Build_Click(object sender, RoutedEventArgs e)
        {
            // The progress bar is shown before the account check, so the failure branch below must
            // hide it again; on success GetLableCallback hides it.
            IsShowProgressBar = true;
            ProgressMessage = "正在获取打印标签……";
            if (Common.CheckAccount(Company))
            {
                string[] account = Common.GetAccount(Company);
                // GetXmlStr runs here on the calling thread and reads the checkboxes and combo
                // boxes; only GetLable, which makes the network call, is handed to
                // ThreadProxy.Execute.
                ThreadProxy.Execute(GetLable, GetXmlStr(account), GetLableCallback);
            }
            else
            {
                IsShowProgressBar = false;
                MessageBoxHelper.ShowMessage("请先输入客户验证码及验证码后再试！");
            }
        }

        /// <summary>
        /// 获取标签回调
        /// </summary>
        private void GetLableCallback(ThreadProxyCallbackResult obj)
        {
            IsShowProgressBar = false;
            // An error from the request, such as the service message thrown by GetLable, is shown
            // and the window stays open.
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                return;
            }
            if (obj.Result != null)
            {
                // Result is the label url returned by GetLable; setting DialogResult to true then
                // closes the dialog.
                LogisticsClientHelper.OpenUri(obj.Result.ToString());
                DialogResult = true;
            }
        }

        /// <summary>
        /// strs is the account pair from Common.GetAccount; strs[0] and strs[1] become the
        /// CheckWord.
        /// </summary>
        private string GetXmlStr(string[] strs)
        {
            List<string> filterCondition = new List<string>();
            // Each ticked checkbox adds its code. For example, address and picking ticked give the
            // filter "1,3", and none ticked gives an empty string.
            if (addess_Define.IsChecked  == true)
            {
                filterCondition.Add("1");
            }
            if (customs_Define.IsChecked == true)
            {
                filterCondition.Add("2");
            }
            if (ckb_Peihuo.IsChecked == true)
            {
                filterCondition.Add("3");
            }
            // labelSize can have no selection after a lookup replaces its list, and in that case
            // null is sent as the size.
            var xmlRoot = new RoutingServiceRequest(
                new CheckWord(strs[0], strs[1])
                , new ArrayList()
                , labelType.SelectedValue.ToString()
                , labelSize.SelectedValue != null ? labelSize.SelectedValue.ToString() : null
                , String.Join(",", filterCondition)

                );
            foreach (string id in OrderIds)
            {
                // Only the part before the first comma is sent, so "A100,X7" contributes order id
                // "A100".
                var oid = new CorpBillidData(id.Split(',')[0]);
                xmlRoot.CorpBillidDatas.Add(oid);
            }
            return JsonConvert.SerializeObject(xmlRoot);
        }

        private string GetLable(string xmlStr)
        {
            using (var client = new WebClient())
            {
                 string result = string.Empty;
                try
                {
                    client.Headers.Add("Content-Type", "application/xml");
                    // The string from Common.GetSubmitUri is used as a format string whose {0}
                    // takes the operation name, here "printOrderLabel"; the body is the JSON text
                    // encoded as UTF-8.
                    result = Encoding.UTF8.GetString(client.UploadData(String.Format(Common.GetSubmitUri(Company), "printOrderLabel"), Encoding.UTF8.GetBytes(xmlStr)));
                    if (result != null)
                    {
                        var jsonObj = JObject.Parse(result);
                        // A statusCode of "success" yields the url field; any other status throws
                        // with the service's message so the callback can report it.
                        if (jsonObj["statusCode"].Value<string>() == "success")
                            return jsonObj["url"].Value<string>();
                        throw new Exception(jsonObj["message"].Value<string>());
                    }
                    throw new Exception("请求失败,稍后重试!");
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 选择打印类型改变
        /// </summary>
        private void labelType_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Any type other than "2" looks up paper formats for the orders from the service; "2"
            // restores the two fixed sizes.
            if (((System.Windows.Controls.ComboBox)sender).SelectedValue.ToString() != "2")
            {
                GetPrintLable();
            }
            else
            {
                labelSize.ItemsSource = GetPrintSize();
            }
        }
        /// <summary>
        /// 获取对应订单类型的标签格式
        /// </summary>
        private void GetPrintLable()
        {
            string xlogisticID = string.Empty;
            // The first id with exactly two comma parts supplies the logistics id, e.g. "A100,X7"
            // gives "X7"; if none qualifies, an empty string is sent.
            foreach (var id in OrderIds)
            {
                var oid = id.Split(',');
                if (oid.Length == 2)
                {
                    xlogisticID = oid[1];
                    break;
                }
            }
            if (Common.CheckAccount(Company))
            {
                string[] account = Common.GetAccount(Company);
                // This request carries only the account and that single logistics id, not the full
                // order list.
                var xmlRoot = JsonConvert.SerializeObject(new RoutingServiceRequest2(
             new CheckWord(account[0], account[1])
             , xlogisticID
             )
             );
                // This call runs synchronously on the UI thread, and exceptions from the network
                // or from parsing are shown as a message here.
                try
                {
                    using (var client = new WebClient())
                    {
                        string result = Encoding.UTF8.GetString(client.UploadData(String.Format(Common.GetSubmitUri(Company), "searchPrintPaper"), Encoding.UTF8.GetBytes(xmlRoot)));
                        if (result != null)
                        {
                            var jsonObj = JObject.Parse(result);
                            if (jsonObj["statusCode"].Value<string>() == "success")
                            {
                                // The list is replaced only on success, so a failed lookup leaves
                                // labelSize showing its previous items.
                                PrintList = new List<KeyValuePair<string, string>>();
                                JArray jArray = jsonObj["returnDatas"].Value<JArray>();
                                foreach (var jtern in jArray)
                                {
                                    var paperName = jtern.Value<string>("paperName");//单证名称
                                    var paperCode = jtern.Value<string>("paperCode");//单证代码
                                    PrintList.Add(new KeyValuePair<string, string>(paperName, paperCode));
                                }
                                labelSize.ItemsSource = PrintList;
                            }
                            else
                                MessageBoxHelper.ShowMessage(jsonObj["message"].Value<string>());
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowMessage(ex.Message);
                }
            }
            else
            {
                MessageBoxHelper.ShowMessage("请先输入客户验证码及验证码后才能获取对应订单类型的标签格式！");
            }
        }
    }
}
