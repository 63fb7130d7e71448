/*
 * Lets the user pick file format, paper size and content for the labels of booked packages, then
 * fetches a label address from the carrier and opens it. Build_Click turns the choices and the
 * tracking numbers into a JSON request. ThreadProxy then runs CreateLable with the account fields
 * off the UI thread; CreateLable signs the request and posts it to printService.
 * CreateLableCallback hides the progress bar, then either shows the error or opens the returned
 * address, and closes the dialog with the matching result.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
namespace JSON.GTA.Logistics.DalviTia
{
    /// <summary>
    /// 重打标签
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="ids">需要打印标签订单的ID集合</param>
        public PrintLabels(string[] ids)
        {
            // Each combo box lists the display names of one dictionary, and the selected values
            // are the codes sent in the request. Both option boxes start unchecked, so
            // IsChecked.Value is never null when read later.
            InitializeComponent();
            orderIds = ids;
            cmb_labelContent.ItemsSource = LableContentDic;
            cmb_labelSize.ItemsSource = LableSizeDic;
            cmb_labelFile.ItemsSource = LableFileDic;
            ckb_Weight.IsChecked = false;
            ckb_Peihuo.IsChecked = false;
        }
        #endregion
        #region 字段
        /// <summary>
        /// 需要打印标签订单的ID集合
        /// </summary>
        private string[] orderIds;
        /// <summary>
        /// 文件格式
        /// </summary>
        public Dictionary<string, string> LableFileDic = new Dictionary<string, string>() { { "PDF文件", "2" }, { "PNG文件", "1" } };
        /// <summary>
        /// 标签格式
        /// </summary>
        public Dictionary<string, string> LableSizeDic = new Dictionary<string, string>() { { "A4纸(21*29.7厘米)", "2" }, { "标签纸(10*10厘米)", "1" } };
        /// <summary>
        /// 标签内容
        /// </summary>
        public Dictionary<string, string> LableContentDic = new Dictionary<string, string>() { { "标签", "1" }, { "报关单", "2" }, { "配货单", "3" }, { "标签+报关单", "4" }, { "标签+配货单", "5" }, { "标签+报关单+配货单", "6" } };
        #endregion
        #region 基本方法
        /// <summary>
        /// 生成标签
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void Build_Click(object sender, RoutedEventArgs args)
        {
            // Reads the account and all choices on the UI thread, so the background work only
            // receives strings.
            var data = Helper.GetAccount();
            var jsonStr = CreateJsonStr((string)cmb_labelFile.SelectedValue, (string)cmb_labelSize.SelectedValue, (string)cmb_labelContent.SelectedValue, ckb_Peihuo.IsChecked.Value, ckb_Weight.IsChecked.Value);
            IsShowProgressBar = true;
            ProgressMessage = "正在生成打印标签……";
            ThreadProxy.Execute<string, string[], string>(CreateLable, jsonStr, //由创建界面的参数生成相应格式的Json字符串
            data, //登录账户信息
                CreateLableCallback,            //调用 CreateLableCallback方法
                null);
        }

        /// <summary>
        /// An exception from CreateLable, including the carrier error it throws, arrives as
        /// HasError; it only shows a message and leaves the dialog open. A non-null address is
        /// opened and the dialog closes with true, while a null address closes it with false.
        /// </summary>
        private void CreateLableCallback(ThreadProxyCallbackResult obj)
        {
            IsShowProgressBar = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                return;
            }
            else if (obj.Result != null)
            {
                ProcessHelper.OpenUri(obj.Result.ToString());

                DialogResult = true;
            }
            else
            {
                MessageBoxHelper.ShowDialogMessage("标签地址为空，请联系客服");
                DialogResult = false;
            }
        }

        /// <summary>
        /// 创建json字符串
        /// </summary>
        /// <param name="labelFile">标签形式</param>
        /// <param name="labelSize">标签大小</param>
        /// <param name="labelContent">标签内容</param>
        /// <returns></returns>
        private string CreateJsonStr(string labelFile, string labelSize, string labelContent, bool isPeihuo, bool isWeight)
        {
            // For example, a PDF file, 10*10 label paper, label-only content, no options and one
            // number X serialize to
            // {"data":{"labelFile":"2","labelSize":"1","labelContent":"1","option":{"isPeiHuo":"N","isWeight":"N"}},"listorder":[{"trackingNumber":"X"}]}.
            var values = new
            {
                data = new
                {
                    labelFile = labelFile,
                    labelSize = labelSize,
                    labelContent = labelContent,
                    option = new
                    {
                        isPeiHuo = isPeihuo ? "Y" : "N",
                        isWeight = isWeight ? "Y" : "N",
                    },
                },
                listorder = new ArrayList()
            };
            // Each ID becomes an object with a single trackingNumber property, in the order the
            // IDs were given.
            foreach (var item in orderIds)
            {
                var order = new
                {
                    trackingNumber = item
                };
                values.listorder.Add(order);
            }
            return JsonConvert.SerializeObject(values);
        }

        /// <summary>
        /// 创建标签
        /// </summary>
        /// <param name="jsonStr">请求内容</param>
        /// <param name="datas">登录账户信息</param>
        /// <returns></returns>
        private string CreateLable(string jsonStr, string[] datas)
        {
            var result = string.Empty;
            using (var webClient = new System.Net.WebClient())
            {
                // Signed as the create request is: MD5 of the encoded data, datas[1] and datas[2].
                var dataStr = HttpUtility.UrlEncode(jsonStr);
                string postString = $"data={dataStr}&token={datas[1]}&loginName={datas[0]}&ciphertext={Helper.Getmd5(dataStr + datas[1] + datas[2])}";
                webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded; charset=UTF-8";
                var xml = new XmlDocument();
                // With no resolver, LoadXml does not fetch any external resources that the reply
                // references.
                xml.XmlResolver = null;
                xml.LoadXml(Encoding.UTF8.GetString(webClient.UploadData(Helper.GetUrl() + "printService", Encoding.UTF8.GetBytes(postString))));
                // Only code 9092400 gives the label address; any other code raises the carrier's msg.
                if (xml.GetElementInnerText("code") != "9092400")
                {
                    throw new System.Exception(xml.GetElementInnerText("msg"));
                }
                // Runs only after the success check, so an empty or missing address reaches the
                // callback as the no-address case rather than as an error.
                result = xml.GetElementInnerText("labeladdress");
            }
            return result;
        }
        #endregion
    }
}
