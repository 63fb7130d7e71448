/*
 * Window that requests printable labels for a set of bill ids from a remote service and offers to
 * open the returned document. The constructor fills the two option lists and restores the label
 * size from a settings file. Build_Click builds a SOAP envelope whose paramsJson comes from the
 * current selections, then passes GetPrintUri and that envelope to ThreadProxy.Execute.
 * DefaultCallback receives the outcome: an error is shown as a message, while a result closes the
 * window and asks whether to open the url that GetPrintUri returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;

namespace JSON.GTA.Logistics.DBang
{
    /// <summary>
    /// PrintLabels.xaml 的交互逻辑
    /// </summary>
    public partial class PrintLabels : ControlLibrary.BaseWindow
    {
        /// <summary>
        /// The ids and client are stored before InitializeComponent, and the ItemsSource
        /// assignments follow it because labelSize and outPrintProduct exist only after that call.
        /// </summary>
        public PrintLabels(string[] corpbillids, DBangLogistics client)
        {
            this.Corpbillids = corpbillids;
            this.Client = client;
            InitializeComponent();
            labelSize.ItemsSource = this.PrintType;
            outPrintProduct.ItemsSource = this.PrintConfig;
            // A saved label size is used only when the settings file has exactly five lines, and
            // only its first line is read; a first line of 3 selects the entry whose Value is "3",
            // while any other line count falls back to the first entry.
            if (System.IO.File.Exists(Path))
            {
                List<string> ls = new List<string>();
                using (System.IO.StreamReader sr = new System.IO.StreamReader(Path))
                {
                    while (!sr.EndOfStream)
                    {
                        {
                            ls.Add(sr.ReadLine());
                        }
                    }
                }
                if (ls.Count == 5)
                {
                    string[] strs = ls.ToArray();
                    // If no entry's Value equals the first line, FirstOrDefault yields a default
                    // pair with null Key and Value, which matches none of the items.
                    labelSize.SelectedItem = PrintType.Where(s => s.Value == strs[0]).FirstOrDefault();
                }
                else
                {
                    labelSize.SelectedIndex = 0;
                }

            }
            else
            {
                labelSize.SelectedIndex = 0;
            }


        }

        private string[] Corpbillids; private DBangLogistics Client;

        //打印类型
        private IEnumerable<KeyValuePair<string, string>> _printType;
        /// <summary>
        /// Built once on first read and then reused; each Key is display text and each Value is the
        /// code the constructor compares with the saved first line.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> PrintType
        {
            get
            {
                if (this._printType == null)
                {
                    this._printType = new KeyValuePair<string, string>[]{
                        new KeyValuePair<string,string>("10 * 10 标签","1"), 
                        new KeyValuePair<string,string>("A4纸","2"),
                        new KeyValuePair<string,string>("10 * 15标签","3")};
                }
                return _printType;
            }
        }
        //出订单、商品信息和配货信息
        private IEnumerable<KeyValuePair<string, string>> _printConfig;
        /// <summary>
        /// Built once on first read; offers label only (code 1) or label plus customs declaration
        /// (code 4) as the content option.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> PrintConfig
        {
            get
            {
                if (this._printConfig == null)
                {
                    this._printConfig = new KeyValuePair<string, string>[]{ 
                        new KeyValuePair<string,string>("标签","1"),
                        new KeyValuePair<string, string>("标签+报关单", "4")};
                }
                return _printConfig;
            }
        }

        //生成标签
        private void Build_Click(object sender, RoutedEventArgs e)
        {
            // The progress bar stays on until DefaultCallback clears it, whichever way the request
            // ends.
            this.IsShowProgressBar = true;
            this.ProgressMessage = "正在生成打印标签……";


            // getXmlDatas reads index 0 as the appToken and index 1 as the appKey, so GetCusPas
            // must return at least two entries.
            string[] strs = Helper.GetCusPas();
            string postData = getXmlDatas(strs, Corpbillids);

            // GetPrintUri receives postData, and its returned url or thrown exception reaches
            // DefaultCallback as Result or Error.
            JSON.GTA.Utilities.ThreadProxy.Execute(GetPrintUri, postData, DefaultCallback);
        }

        /// <summary>
        /// 默认处理
        /// </summary>
        /// <param name="obj"></param>
        private void DefaultCallback(Utilities.ThreadProxyCallbackResult obj)
        {
            this.IsShowProgressBar = false;
            this.ProgressMessage = string.Empty;

            if (obj.Error == null)
            {
                // The window closes before the question is asked; Result may be an empty string
                // when the reply held no response element or reported a failure without a message.
                this.Close();
                if (JSON.GTA.ControlLibrary.MessageBoxHelper.ConfirmYesNo("提示", "是否打开文档？"))
                {
                    JSON.GTA.ControlLibrary.ProcessHelper.OpenUri(obj.Result.ToString());
                }
            }
            else
            {
                JSON.GTA.ControlLibrary.MessageBoxHelper.ShowMessage(obj.Error.Message);
            }
        }
        private string GetPrintUri(string postData)
        {
            // The login check runs before any request; its exception reaches DefaultCallback like
            // any other failure.
            if (Helper.ValidationLogin() == false)
                throw new Exception("请先登录后，再生成标签！");
            string _result = string.Empty;
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded; charset=UTF-8";
                    string loginRes = Encoding.UTF8.GetString(client.UploadData(Helper.CreadOrderUri(), Encoding.UTF8.GetBytes(postData)));
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities
                    // referenced by the reply.
                    doc.XmlResolver = null;
                    doc.LoadXml(loginRes);
                    var datas = doc.GetElementsByTagName("response");
                    if (datas.Count > 0 && datas != null)
                    {
                        // The text of the first response element is itself JSON; ask equal to
                        // Success makes the url of the first result entry the return value.
                        JObject jo = JObject.Parse(datas[0].InnerText);
                        if (jo["ask"].Value<string>() == "Success")
                        {
                            _result = jo["result"][0]["url"].Value<string>();

                        }
                        else
                        {
                            string message = jo["message"].Value<string>();

                            // An Error object adds its errCode and errMessage to the message
                            // before throwing; without it, a blank message throws nothing and the
                            // method returns an empty string.
                            if (jo["Error"] != null)
                            {
                                JObject err = JObject.Parse(jo["Error"].ToString());
                                string errCode = err.Value<string>("errCode");
                                string errMessage = err.Value<string>("errMessage");
                                message += string.Format("\r\n Code:{0}\r\n Message:{1}", errCode, errMessage);
                                throw new Exception(message);
                            }
                            else
                            {
                                if (!string.IsNullOrWhiteSpace(message)) throw new Exception(message);
                            }
                        }

                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return _result;
        }
        #region 生成webservice的xml格式数据
        /// <summary>
        /// Wraps a call to the batchGetlabel service in a SOAP envelope, carrying the JSON
        /// parameters, token and key as child elements of callService.
        /// </summary>
        private string getXmlDatas(string[] strs, string[] referenceID)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(@"<?xml version=""1.0"" encoding=""utf-8""?>");
            sb.Append(@"<SOAP-ENV:Envelope xmlns:SOAP-ENV=""http://schemas.xmlsoap.org/soap/envelope/"" xmlns:ns1=""http://www.example.org/Ec/"">");
            sb.Append("<SOAP-ENV:Body>");
            sb.Append("<ns1:callService>");

            sb.AppendFormat("<paramsJson>{0}</paramsJson>", ParamsJson(referenceID));
            sb.AppendFormat("<appToken>{0}</appToken>", strs[0]);
            sb.AppendFormat("<appKey>{0}</appKey>", strs[1]);
            sb.AppendFormat("<service>batchGetlabel</service>");

            sb.Append("</ns1:callService>");
            sb.Append("</SOAP-ENV:Body>");
            sb.Append("</SOAP-ENV:Envelope>");
            return sb.ToString();
        }
        #endregion
        //json参数转换
        private string ParamsJson(string[] ids)
        {
            // Both combos need a selection here, since SelectedValue.ToString() is called on each;
            // the ids array is serialized as a JSON array.
            string like = Newtonsoft.Json.JsonConvert.SerializeObject(
               new
               {
                   ids = ids,
                   printType = labelSize.SelectedValue.ToString(),
                   content = outPrintProduct.SelectedValue.ToString()
               });
            return like;
        }


        /// <summary>
        /// 配置信息文件路径
        /// </summary>
        string _path;
        public string Path
        {
            get
            {
                if (_path == null)
                {
                    _path = this.GetPath();

                }
                return _path;
            }
        }
        public string GetPath()
        {
            // Resolved once through the cached Path property; builds
            // ExecPath\Logistics\Setting\DBang.inf and creates the Setting folder first if it is
            // missing, so reading Path can create directories.
            string path = System.IO.Path.Combine(AppUtility.ExecPath, "Logistics", "Setting");
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            path += "\\DBang.inf";
            return path;
        }
    }
}
