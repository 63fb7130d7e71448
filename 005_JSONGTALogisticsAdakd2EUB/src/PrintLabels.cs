/*
 * Lets the user pick an EUB label layout for a fixed list of tracking numbers, then downloads the
 * resulting PDF and saves it to disk. Build_Click hands the chosen layout code to GetLable through
 * ThreadProxy. GetLable posts a signed JSON request built by GetPostDataJson to Helper.doApp. It
 * either returns the raw PDF bytes or throws with a message mapped from the server's ReturnValue.
 * GetLableCallback then hides the progress bar, reports any error and offers a save dialog.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.Adakd2EUB
{
    public partial class PrintLabels : BaseWindow
    {
        /// <summary>
        /// Tracking numbers given at construction; every request copies each one into its aqNo
        /// array.
        /// </summary>
        private List<String> TrackNums;

        public PrintLabels(List<String> trackNums)
        {
            TrackNums = trackNums;
            InitializeComponent();
            // Each MyType pairs a label with the layout code that GetPostDataJson sends as
            // cLabelIDs.
            labelSize.ItemsSource = GetPdf();
        }
        private List<MyType> GetPdf()
        {
            List<MyType> list = new List<MyType>()
            {
                new MyType("EUBA4","EUB_A4_PDF_BATCH"),
                new MyType("EUB4*4","EUB_44_PDF_BATCH")
            };
            return list;
        }

        private void Build_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens unless Helper.ValidationLogin passes. The selected value is cast to
            // MyType, so a selection must exist before the click.
            if (Helper.ValidationLogin())
            {
                this.IsShowProgressBar = true;
                ThreadProxy.Execute<string, byte[]>(GetLable, ((MyType)this.labelSize.SelectedValue).Value, GetLableCallback);
            }
        }

        private void GetLableCallback(ThreadProxyCallbackResult obj)
        {
            this.IsShowProgressBar = false;
            // Errors thrown in GetLable arrive here as obj.Error, and only its message is shown.
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error.Message);
                return;
            }
            // A result that is not a byte array is treated the same as an empty stream.
            byte[] labelStreams = obj.Result as byte[];
            if (labelStreams == null)
            {
                MessageBoxHelper.ShowDialogMessage("返回pdf文件流为空！请联系客服", null);
                return;
            }
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "PDF文件|*.pdf";
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.FileName = DateTime.Now.ToString("'ADA_'yyyyMMdd_HHmmss");
                bool? flag = saveFileDialog.ShowDialog();
                bool flag2 = true;
                // Equivalent to flag == true, so cancelling or closing the dialog skips writing.
                if ((flag.GetValueOrDefault() == flag2) & (flag != null))
                {
                    File.WriteAllBytes(saveFileDialog.FileName, labelStreams);
                    // Choosing to open the folder also closes this window with DialogResult true;
                    // the success message is shown in either case.
                    if (MessageBoxHelper.ConfirmYesNo("是否打开所存路径!", null))
                    {
                        ProcessHelper.OpenDirectory(saveFileDialog.FileName);
                        base.DialogResult = true;
                        base.Close();
                    }
                    MessageBoxHelper.ShowMessage("生成标签成功,打开保存路径");
                }
            }
            catch (Exception ex)
            {
                // A failure writing the file or opening the folder shows the full exception text.
                MessageBoxHelper.ShowDialogMessage(ex.ToString(), null);
            }
        }
        private byte[] GetLable(string name)
        {
            try
            {
                string postDataJson = this.GetPostDataJson(name);
                // WebClient.UploadData sends the UTF-8 JSON body with POST and returns the raw
                // response bytes.
                using (WebClient webClient = new WebClient())
                {
                    byte[] result = webClient.UploadData(Helper.doApp, Encoding.UTF8.GetBytes(postDataJson));
                    string text = Encoding.UTF8.GetString(result);
                    // The body is decoded as UTF-8 only to inspect it. A PDF is recognised by its
                    // header marker anywhere in the text and is returned as the untouched bytes.
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        if (text.Contains("%PDF-"))
                        {
                            return result;
                        }
                        // Otherwise the body must be JSON with a ReturnValue field; a parse
                        // failure surfaces as an exception and ends in the outer catch.
                        int num = JObject.Parse(text)["ReturnValue"].Value<int>();
                        // Negative codes map to fixed messages, and any code not listed falls
                        // through the nested switches to the generic unknown-error message. For
                        // example, -730 throws the MD5 length message, while -100 reaches the
                        // final default.
                        if (num < 0)
                        {
                            switch (num)
                            {
                                case -810:
                                    throw new Exception("cEmsKind错误，不支持");
                                case -820:
                                    throw new Exception("iSP_Type错误，接口不支持");
                                case -821:
                                    throw new Exception("iSP_Type错误，相关接口未初始化");
                                default:
                                    switch (num)
                                    {
                                        case -711:
                                            throw new Exception("icID 错误，客户不存在");
                                        case -710:
                                            throw new Exception("icID 错误，未提供或小于1");
                                        default:
                                            switch (num)
                                            {
                                                case -731:
                                                    throw new Exception("MD5 错误，不匹配");
                                                case -730:
                                                    throw new Exception("MD5 错误，长度不是32字符");
                                                default:
                                                    switch (num)
                                                    {
                                                        case -720:
                                                            throw new Exception("TimeStamp 错误，超出了同步阈值");
                                                        default:
                                                            switch (num)
                                                            {
                                                                case -10:
                                                                    throw new Exception("未准备好数据，稍后再试。eub的pdf数据通常在转单号数据提交后10秒左右准备好");
                                                                case -9:
                                                                    throw new Exception("EmsData.dll程序错误，通常为数据库查询失败");
                                                                case -7:
                                                                    throw new Exception("安全校验失败，不是配置的IP或数字签名错误");
                                                                case -6:
                                                                    throw new Exception("Json数据格式错误,双引号(')配对异常");
                                                                case -5:
                                                                    throw new Exception("Json数据格式错误,未解析出[RequestName]");
                                                                case -4:
                                                                    throw new Exception("请求不支持，版本错误或请求未实现");
                                                                case -3:
                                                                    throw new Exception("未提供“cqNo”或不是eub的单号");
                                                                case -2:
                                                                    throw new Exception("记录不存在，操作失败");
                                                                case -1:
                                                                    throw new Exception("唯一性字段值重复，操作失败");
                                                                case -8:
                                                                    throw new Exception("未获授权");
                                                                case -9999:
                                                                    throw new Exception("数据库忙，稍后再试！");
                                                                default:
                                                                    throw new Exception("未知错误！");
                                                            }
                                                    }
                                            }
                                    }
                            }
                        }
                        else
                        {
                            // A non-negative ReturnValue without a PDF body throws the raw
                            // response text as the message.
                            throw new Exception(text);
                        }
                    }
                    else
                    {
                        // An empty or whitespace response is reported as an unknown error.
                        throw new Exception("未知错误！");
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception, including those thrown above, is rewrapped as a plain Exception
                // carrying only the message, which is what the callback displays.
                throw new Exception(ex.Message);
            }
        }

        private string GetPostDataJson(string name)
        {
            // The MD5 signature is computed over account index 0, the timestamp and account index
            // 1, joined as text. With id "123", timestamp 42 and key "abc", the hashed string is
            // "12342abc". The same timestamp is sent in the body, so both come from this one call.
            long timestamp = Helper.ToTimestamp();
            var arrNum = Helper.GetClientAccount();
            string md5 = Helper.GenMD5(arrNum[0] + timestamp + arrNum[1], Encoding.UTF8);
            // aqNo is an ArrayList so the tracking numbers can be appended after the anonymous
            // object is created, since its properties are read-only.
            var json = new { RequestName = "sEPostPdfb", icID = arrNum[0], TimeStamp = timestamp, MD5 = md5, SP_AppID = "9999", cLabelIDs = name, aqNo = new ArrayList() };
            // Json.NET serializes the anonymous object, so tracking numbers are escaped properly.
            // SP_AppID is sent as the string 9999, and cLabelIDs carries the chosen format code.
            TrackNums.ForEach(t => json.aqNo.Add(t));

            return JsonConvert.SerializeObject(json);
        }
    }
}
