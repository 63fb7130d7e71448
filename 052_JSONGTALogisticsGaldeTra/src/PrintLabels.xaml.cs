/*
 * Builds a label-printing request for the chosen order ids, sends it to a remote service and saves
 * the returned PDF to a file the user picks. Build_Click checks the account, then hands GetLable
 * to ThreadProxy with the JSON from GetJsonStr, and GetLableCallback receives either the PDF bytes
 * or the error. GetJsonStr reads the label size, packing-info format and address checkbox, so
 * those controls need a selection first, which the constructor gives them. GetToken and
 * GetTokenJsonStr request an access token from a separate authorization endpoint using a password
 * grant.
 */
namespace JSON.GTA.Logistics.GaldeTra
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Windows;

    using Entity;

    using JSON.GTA.ControlLibrary;
    using JSON.GTA.Utilities;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    using Microsoft.Win32;

    /// <summary>PrintLabels.xaml 的交互逻辑</summary>
    public partial class PrintLabels
    {
        /// <summary>Initializes a new instance of the PrintLabels class.</summary>
        public PrintLabels(string[] orderids)
        {
            // The combo boxes are created by InitializeComponent, so it must run before their
            // ItemsSource and SelectedIndex are set.
            this.InitializeComponent();
            this.OrderIds = orderids;

            // Selecting index 0 gives each box a selection, so GetJsonStr has a value to read even
            // if the user changes nothing.
            this.labelSize.ItemsSource = PrintType;
            this.labelSize.SelectedIndex = 0;

            this.ckb_Peihuo.ItemsSource = Peihuo;
            this.ckb_Peihuo.SelectedIndex = 0;
        }

        // 所选的订单Id
        private string[] OrderIds;

        // 可打印的标签类型
        private static readonly IEnumerable<KeyValuePair<string, string>> PrintType =
            new[]
                {
                    new KeyValuePair<string, string>("A4_3", "A4_3"),
                    new KeyValuePair<string, string>("A4_2", "A4_2"),
                    new KeyValuePair<string, string>("标签纸 100*100", "Label_100x100"),
                    new KeyValuePair<string, string>("标签纸 100*90", "Label_100x90"),
                    new KeyValuePair<string, string>("标签纸 100*80", "Label_100x80"),
                    new KeyValuePair<string, string>("标签纸 90*90", "Label_90x90"),
                    new KeyValuePair<string, string>("标签纸 90*80", "Label_90x80"),
                    new KeyValuePair<string, string>("标签纸 80*80", "Label_80x80"),
                    new KeyValuePair<string, string>("标签纸 80*90", "Label_80x90"),
                    new KeyValuePair<string, string>("标签纸 70*90", "Label_70x90"),
                };

        // 配货信息
        private static readonly IEnumerable<KeyValuePair<string, string>> Peihuo = new[]
                   {
                    new KeyValuePair<string, string>("商家编码", "{sku}"),
                    new KeyValuePair<string, string>("中文品名", "{sku}{productname}"),
                };

        // 构建数据
        private void Build_Click(object sender, RoutedEventArgs e)
        {
            this.IsShowProgressBar = true;
            this.ProgressMessage = "正在获取打印标签……";

            if (Common.Current.CheckAccount())
            {
                // GetJsonStr is evaluated as an argument before the call, so control values are
                // read here; the return value or exception of GetLable arrives in GetLableCallback
                // as obj.Result or obj.Error.
                ThreadProxy.Execute<string, byte[]>(this.GetLable, this.GetJsonStr(), this.GetLableCallback, null);
            }
            else
            {
                MessageBoxHelper.ShowMessage("请先输入客户验证码及验证码后再试！");
            }
        }

        // 获取标签回调
        private void GetLableCallback(ThreadProxyCallbackResult obj)
        {
            // The progress bar is hidden before any branch, so it clears on both failure and
            // success.
            this.IsShowProgressBar = false;

            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
                return;
            }

            if (obj.Result != null)
            {
                try
                {
                    var datas = obj.Result as byte[];
                    var dialog = new SaveFileDialog
                    {
                        Filter = @"PDF文件|*.pdf",
                        FilterIndex = 0,
                        FileName = DateTime.Now.ToString("'XP_'yyyyMMdd_HHmmss")
                    };

                    var result = dialog.ShowDialog();
                    // ShowDialog returns a nullable bool, and only an explicit true writes the
                    // file; cancelling leaves the window open.
                    if (result.HasValue && result.Value)
                    {
                        System.IO.File.WriteAllBytes(dialog.FileName, datas);

                        if (MessageBoxHelper.ConfirmYesNo(Lang.IsOpenFileName))
                        {
                            ProcessHelper.OpenFile(dialog.FileName);
                            // The window closes with a true result only when the user also agrees
                            // to open the saved file.
                            this.DialogResult = true;
                            this.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowDialogMessage(ex.Message);
                }
            }
        }

        // 获取上传的JSON格式
        private string GetJsonStr()
        {
            var orderinfo = new
            {
                AccessToken = Common.Current.LableToken,
                LabelType = this.labelSize.SelectedValue.ToString(),
                FileType = "pdf",
                AddressFlag = this.addess_Define.IsChecked.ToString() == "True" ? "true" : "false",
                PackGoodPrintType = this.ckb_Peihuo.SelectedValue.ToString(),
                OrdersList = new ArrayList()
            };

            // Each id becomes an object with one ThirdPartyCode property, e.g. ids A1 and B2 give
            // OrdersList [{"ThirdPartyCode":"A1"},{"ThirdPartyCode":"B2"}]; an empty array sends
            // an empty list.
            for (int i = 0; i < this.OrderIds.Count(); i++)
            {
                var orderList = new
                {
                    ThirdPartyCode = this.OrderIds[i]
                };
                orderinfo.OrdersList.Add(orderList);
            }

            return JsonConvert.SerializeObject(orderinfo);
        }

        // 获取标签
        private byte[] GetLable(string jsonStr)
        {
            using (var client = new WebClient())
            {
                try
                {
                    client.Headers[HttpRequestHeader.ContentType] = "text/json; charset=utf-8";
                    // The URI template from Common.GetSubmitUri takes the action name through its
                    // {0} placeholder.
                    var result = client.UploadData(string.Format(Common.GetSubmitUri(), "printOrderByLabelType"), Encoding.UTF8.GetBytes(jsonStr));
                    var json = Encoding.UTF8.GetString(result);

                    // A response counts as a PDF when its UTF-8 text contains the "%PDF-" marker;
                    // otherwise the body is parsed as JSON and its ErrorMessage is thrown, and a
                    // non-JSON body makes JObject.Parse throw instead.
                    if (string.IsNullOrWhiteSpace(json) || !json.Contains("%PDF-"))
                    {
                        throw new Exception(JObject.Parse(json).Value<string>("ErrorMessage"));
                    }

                    // The raw bytes are returned rather than the decoded text, so binary PDF
                    // content is not altered by the UTF-8 round trip.
                    return result;
                }
                catch
                {
                    throw;
                }
            }
        }

        // 获取Token
        private string GetToken()
        {
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                var result = Encoding.UTF8.GetString(client.UploadData("http://exapi.flytcloud.com/api/auth/Authorization/GetAccessToken", Encoding.UTF8.GetBytes(this.GetTokenJsonStr())));

                if (!string.IsNullOrWhiteSpace(result))
                {
                    // A missing or blank access_token and an empty response each throw, with
                    // different messages.
                    var token = JObject.Parse(result).Value<string>("access_token");
                    if (string.IsNullOrWhiteSpace(token))
                    {
                        throw new Exception(string.Format("无效的授权"));
                    }

                    return token;
                }

                throw new Exception("获取授权为无效");
            }
        }

        // 获取Token上传格式
        private string GetTokenJsonStr()
        {
            var tokeninfo = new
            {
                grant_type = "password",
                username = "<username>",
                password = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile("<password>", "md5").ToLower(),
            };

            return JsonConvert.SerializeObject(tokeninfo);
        }
    }
}
