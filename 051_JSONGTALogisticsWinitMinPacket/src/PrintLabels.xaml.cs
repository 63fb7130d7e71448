/*
 * A window that downloads shipping labels as one PDF for the tracking numbers it was given and
 * lets the user save it. Build_Click starts GetLable in the background, and its result reaches
 * GetLableCallback as obj.Result. GetLable sends one signed JSON POST: GetPostDataJson wraps the
 * numbers, and GetPostDataJsonStr adds account fields and an MD5 signature from GetSign. The
 * callback decodes nothing; it only checks the bytes, asks for a save path and can open the file.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Utilities;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Security;
using System.Windows;

namespace JSON.GTA.Logistics.WinitMinPacket
{
    /// <summary>
    /// 打印面单
    /// </summary>
    public partial class PrintLabels : BaseWindow
    {
        private string[] TrackNums;
        public PrintLabels(string[] trackNums)
        {
            TrackNums = trackNums;
            InitializeComponent();
        }

        private void Build_Click(object sender, RoutedEventArgs e)
        {
            // No request is sent unless the login check passes; the progress bar is then cleared
            // by the callback on every outcome.
            if (Helper.ValidationLogin())
            {
                IsShowProgressBar = true;
                ThreadProxy.Execute(GetLable, GetLableCallback, null);
            }
        }
        private void GetLableCallback(ThreadProxyCallbackResult obj)
        {
            IsShowProgressBar = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowMessage(obj.Error.Message);
                return;
            }
            var data = obj.Result as byte[];
            // A null result comes from an empty response or an empty files array, so both end in
            // this message.
            if (data == null || data.Count() == 0)
            {
                MessageBoxHelper.ShowDialogMessage("返回pdf文件流为空！请联系客服");
                return;
            }
            try
            {
                var dialog = new SaveFileDialog();
                dialog.Filter = "PDF文件|*.pdf";
                dialog.FilterIndex = 0;
                // The default name is the literal OW_ followed by date and time digits; the quoted
                // prefix is not read as a format pattern.
                dialog.FileName = DateTime.Now.ToString("'OW_'yyyyMMdd_HHmmss");

                if (dialog.ShowDialog() == true)
                {
                    File.WriteAllBytes(dialog.FileName, data);
                    // The window closes with a true DialogResult only if the user opts to open the
                    // file; after a plain save it stays open.
                    if (MessageBoxHelper.ConfirmYesNo(JSON.GTA.Lang.IsOpenFileName))
                    {
                        ProcessHelper.OpenFile(dialog.FileName);
                        DialogResult = true;
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowDialogMessage(ex.ToString());
            }
        }
        private byte[] GetLable()
        {
            try
            {
                // All tracking numbers travel as one comma-joined value, so {"A1","B2"} becomes
                // shipping_doc_number "A1,B2".
                string jsonStr = GetPostDataJsonStr(GetPostDataJson(string.Join(",", TrackNums)), "winitLable.query");
                using (WebClient client = new WebClient())
                {
                    client.Headers["Content-Type"] = "application/json";
                    string json = Encoding.UTF8.GetString(client.UploadData(Helper.GetUrl(), "POST", Encoding.UTF8.GetBytes(jsonStr)));
                    if (!string.IsNullOrWhiteSpace(json))
                    {
                        JObject value = JObject.Parse(json);
                        // A code of 0 means success; any other code throws the whole response
                        // text, which the callback shows as the error message.
                        if (value.Value<int>("code") == 0)
                        {
                            var data = value.Value<JObject>("data").Value<JArray>("files");
                            if (data != null && data.Count > 0)
                            {
                                // Only the first entry of files is decoded from Base64; any
                                // further entries are ignored.
                                return Convert.FromBase64String(data[0].ToString());
                            }
                        }
                        else
                        {
                            throw new Exception(json);
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Reads two hex digits per byte, so "0A1F" gives {10, 31}; an odd-length string drops its
        /// last digit.
        /// </summary>
        public static byte[] ConvertHexToBytes(string value)
        {
            int byteLength = value.Length / 2;
            byte[] result = new byte[byteLength];
            for (int i = 0; i < byteLength; i++)
            {
                result[i] = (byte)Convert.ToInt32(value.Substring(i * 2, 2), 16);
            }
            return result;
        }
        private string GetPostDataJsonStr(object data, string method)
        {
            // GetAccount must return at least three entries: index 0 is sent as app_key and index
            // 2 only enters the signature.
            string[] auths = Helper.GetAccount();
            // The timestamp is taken once and passed to GetSign so the signed value and the sent
            // value match.
            string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string sign = GetSign(data, method, timestamp, auths);
            var post = new
            {
                method = method,
                app_key = auths[0],
                data = data,
                format = "json",
                locale = "zh_CN",
                platform = "EXAMPLEPLATFORM",
                sign = sign,
                sign_method = "md5",
                timestamp = timestamp,
                version = "1.0"
            };
            return JsonConvert.SerializeObject(post);
        }
        private string GetSign(object data, string method, string timestamp, string[] auths)
        {
            string token = auths[2];
            string appKey = auths[0];

            // The signed text is the token, then key-value pairs in alphabetical key order, then
            // the token again; the method is signed under the key action. data is serialized the
            // same way as in the request body.
            StringBuilder signStr = new StringBuilder();
            signStr.Append(token);
            signStr.AppendFormat("action{0}", method);
            signStr.AppendFormat("app_key{0}", appKey);
            signStr.AppendFormat("data{0}", JsonConvert.SerializeObject(data));
            signStr.Append("formatjson");
            signStr.Append("platformEXAMPLEPLATFORMsign_methodmd5");
            signStr.AppendFormat("timestamp{0}", timestamp);
            signStr.Append("version1.0");
            signStr.Append(token);
            // The result is the MD5 digest of that text as a hex string.
            string sign = FormsAuthentication.HashPasswordForStoringInConfigFile(signStr.ToString(), "MD5");
            return sign;
        }
        private Object GetPostDataJson(string orderId)
        {
            var data = new
            {
                shipping_doc_number = orderId
            };
            return data;
        }
    }
}
