/*
 * Dialog that produces a PDF of shipping labels for the given packages. The constructor reduces
 * the packages to their distinct non-blank tracking numbers and binds a label request to them. It
 * then fills the template list, either from a fixed set when the client's IsISP flag is set or by
 * fetching template names from the company on a background thread. Build_Click asks for a target
 * file. BuildLabels posts the request and saves the result, either by downloading a location given
 * in a JSON reply or by writing a PDF body directly. The callbacks turn off the progress bar and
 * then report, close, or offer to open the file.
 */
using System.Collections.Generic;
using System.Linq;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using JSON.GTA;
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using Microsoft.Win32;
using JSON.GTA.Logistics;

using System.Windows;using System.Windows.Controls;namespace JSON.GTA.Logistics.Garmerex2
{

    /// <summary>
    /// 生成标签窗口
    /// </summary>
    public partial class GetLabelDialog
    {
        /// <summary>
        /// Also the DataContext, so the window's bindings read and write the same object that
        /// BuildLabels later serializes.
        /// </summary>
        private readonly GarmerexRequestGetLabel _requestGetLabel;
        private readonly GarmerexLogistics _client;
        /// <summary>
        /// 创建生成物流标签窗口的新实例。
        /// </summary>
        /// <param name="packageList">物流包裹列表</param>
        public GetLabelDialog(LogisticsPackage[] packageList, GarmerexLogistics client)
        {
            Title = string.Format("生成{0}打印标签", client.Company.GetDisplayName());
            _client = client;
            // Example: tracking numbers "A", "", null, "A", "B" become ["A","B"]. Packages without
            // a tracking number are left out without notice.
            this.DataContext = _requestGetLabel = new GarmerexRequestGetLabel(packageList.Where(p => !string.IsNullOrWhiteSpace(p.TrackingNumber)).Select(p => p.TrackingNumber).Distinct().ToArray());
           
            // InitializeComponent must run before labelSizes is touched, because it creates that
            // named control.
            InitializeComponent();
            // ISP clients use a fixed template list with the first entry preselected. Other
            // clients fetch their templates in the background and keep the progress bar visible
            // until GetLabelTypesCallback runs.
            if (client.IsISP)
            {
                this.labelSizes.ItemsSource = new[]{
                   new KeyValuePair<string, string>("EUBA4纸张输出", "EUB_A4_PDF_BATCH"),
                    new KeyValuePair<string, string>("EUB4*4标签输出","EUB_44_PDF_BATCH"),
                    new KeyValuePair<string, string>("澳邮A4纸张输出","AUPX_A4_PDF_BATCH"),
                    new KeyValuePair<string, string>("澳邮标签输出","AUPX_44_PDF_BATCH"),
                };
                this.labelSizes.SelectedIndex = 0;
            }
            else
            {
                base.IsShowProgressBar = true;
                ThreadProxy.Execute(GetLabelTypes, GetLabelTypesCallback);
            }
        }

        //获取打印标签类别
        private KeyValuePair<string, string>[] GetLabelTypes()
        {
            // The helper returns an address rather than a reply. It is fetched with a plain GET
            // and read as UTF-8.
            string response = this._requestGetLabel.GetLabelTypesAddress(_client.Company);
            string resultJson = null;
            try
            {
                using (var reader = new StreamReader(WebRequest.Create(response).GetResponse().GetResponseStream(), Encoding.UTF8))
                {
                    var kvps = new List<KeyValuePair<string, string>>();
                    resultJson = reader.ReadToEnd();
                    var json = JObject.Parse(resultJson);
                    // A ReturnValue of "1" means success, and each RecList entry's cName becomes
                    // both the display text and the template value. Any other ReturnValue raises
                    // an error carrying the raw reply.
                    if (json["ReturnValue"].Value<string>() == "1")
                    {
                        foreach (var item in json["RecList"].Value<JArray>())
                        {
                            kvps.Add(new KeyValuePair<string, string>(item["cName"].Value<string>(), item["cName"].Value<string>()));
                        }
                        return kvps.ToArray();
                    }
                    throw new Exception(string.Format("获取标签类别失败，原因：{0}", resultJson));
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a network error or a missing JSON field, is rewrapped
                // with only its message, which the callback shows before closing.
                throw new Exception(ex.Message);
            }


        }

        private void GetLabelTypesCallback(ThreadProxyCallbackResult obj)
        {
            // The window may have been closed while the request ran, and in that case the result
            // is dropped.
            if (base.IsOpen())
            {
                base.IsShowProgressBar = false;
                if (obj.HasError)
                {
                    MessageBoxHelper.ShowDialogMessage(obj.Error.Message, null); base.Close();
                }
                else
                {
                    var kvps = obj.Result as KeyValuePair<string, string>[];
                    if (kvps != null && kvps.Length > 0)
                    {
                        this.labelSizes.ItemsSource = kvps;
                        // The first template is written straight into the request as the default
                        // choice.
                        this._requestGetLabel.cModelName = kvps[0].Value;
                    }
                    else
                    {
                        // An empty list leaves nothing to print, so the dialog reports it and
                        // closes.
                        MessageBoxHelper.ShowDialogMessage(string.Format("{0}没有返回任何标签模版", _client.Company.GetDisplayName()), null); base.Close();
                    }
                }
            }
        }

        /// <summary>
        /// WPF windows must be created on the UI thread. From another thread, the method re-invokes
        /// itself synchronously through the dispatcher and returns that result. A null DialogResult
        /// counts as false.
        /// </summary>
        internal static bool ShowDialog(LogisticsPackage[] packageList, GarmerexLogistics client)
        {
            if (ApplicationExt.IsUIThread(Application.Current))
                return new GetLabelDialog(packageList, client).ShowDialog() == true;
            return (bool)Application.Current.Dispatcher.Invoke(new Func<LogisticsPackage[], GarmerexLogistics, bool>(ShowDialog), packageList, client);
        }

        //生成标签
        private void Build_Click(object sender, RoutedEventArgs e)
        {
            // The account check may open the account dialog; if the user cancels it, nothing
            // further happens.
            if (_client.IsVerifyAccount())
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.DefaultExt = "*.pdf";
                sfd.Filter = "txt files(*.pdf)|*.pdf";
                sfd.RestoreDirectory = true;
                // The default name is the company display name, an underscore and the current time
                // formatted with the pattern yyyyMMddhhmm.
                sfd.FileName = _client.Company.GetDisplayName() + "_" + System.DateTime.Now.ToString("yyyyMMddhhmm");
                if (sfd.ShowDialog() == true)
                {
                    base.IsShowProgressBar = true;
                    base.ProgressMessage = "正在生成标签……";
                    // The file name is passed both as the worker argument and as the Tag, so the
                    // callback can offer to open the same file.
                    ThreadProxy.Execute<string>(this.BuildLabels, sfd.FileName, BuildLabelsCallback, sfd.FileName);
                }
            }
        }

        //下载标签
        private void BuildLabels(string fileName)
        {
            using (var client = new WebClient())
            {
                // Credentials are copied into the request at send time, so a key changed through
                // the account dialog after this window opened is still used.
                _requestGetLabel.SetAccount(_client.Account.Id, _client.Account.SecretKey);
                var result = client.UploadData(_requestGetLabel.GetRequestAddress(_client.Company),
                    Encoding.UTF8.GetBytes(_requestGetLabel.Serialize(SerializeType.Json)));
                var contentType = client.ResponseHeaders[HttpResponseHeader.ContentType];
                // Only the media type before any ';' counts, so "application/json; charset=utf-8"
                // takes the JSON branch. A missing header falls through to the unknown-format
                // error.
                var mediaType = contentType == null ? null : contentType.Split(';')[0].Trim();
                if (string.Equals(mediaType, "application/json", StringComparison.OrdinalIgnoreCase))
                {
                    var json = JObject.Parse(Encoding.UTF8.GetString(result));

                    int returnValue = json.Value<int>("ReturnValue");
                    // A ReturnValue of 1 means cMess holds a location that WebClient downloads
                    // into the chosen file. Otherwise cMess is the error text, or, when it is
                    // blank, a message is looked up from the code.
                    if (returnValue == 1)
                    {

                        string cMess = json.Value<string>("cMess");
                        client.DownloadFile(cMess, fileName);
                    }
                    else
                    {
                        string cMess = json.Value<string>("cMess");
                        if (string.IsNullOrWhiteSpace(cMess))
                        {
                            throw new Exception(_requestGetLabel.GetErrorMessage(returnValue));
                        }
                        throw new Exception(cMess);
                    }
                }
                else if (string.Equals(mediaType, "application/pdf", StringComparison.OrdinalIgnoreCase))
                {
                    // A PDF reply is the label file itself and is written unchanged.
                    File.WriteAllBytes(fileName, result);
                }
                else
                {
                    throw new Exception(string.Format("生成标签返回未知格式({0})", contentType));
                }
            }
        }

        private void BuildLabelsCallback(ThreadProxyCallbackResult obj)
        {
            // On error the dialog stays open so the user can try again. On success, setting
            // DialogResult to true closes it after the optional open prompt.
            base.IsShowProgressBar = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error.Message);
            }
            else
            {
                if (MessageBoxHelper.Confirm("是否现在打开？"))
                {

                    ProcessHelper.OpenFile(obj.Tag as string);
                }
                DialogResult = true;
            }
        }

    }
}
