/*
 * Builds label-print and tracking-number requests for a logistics web service, sends them with the
 * current account, and reads back the result. The PrintLabels window collects paper, content and
 * option choices and adds its order codes to them to form a request body. It passes that body to
 * ThreadProxy.Execute with GetLable, then opens the returned label file location in the callback.
 * QueryTrackNumber sends a one-order request of the same shape and returns the shipping and
 * reference numbers. Both use Common.Current.Company to pick either a form-encoded body with a
 * JSON paramsJson field or a SOAP envelope carrying that JSON, and both test the reply's success
 * flag against "1".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml;
using JSON.GTA.Utilities;
using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.ZENRIRO
{  
    public partial class PrintLabels : JSON.GTA.ControlLibrary.BaseWindow
    {
        /// <summary>
        /// Order codes given at construction; each becomes one listorder entry in the label
        /// request.
        /// </summary>
        private string[] OrderIds;

        /// <summary>
        /// Paper choices bound to the labelSize box: the key is the display text, the value is a
        /// code string.
        /// </summary>
        private static readonly IEnumerable<KeyValuePair<string, string>> PrintType = new KeyValuePair<string, string>[]
        {
            new KeyValuePair<string,string>("标签纸(10*10厘米)","1"),
            new KeyValuePair<string,string>("A4纸(21*29.7厘米)","2")
        };

        /// <summary>
        /// Content choices bound to the cententtype box, coded "1" to "6"; the last three keys name
        /// combinations of the first three.
        /// </summary>
        private static readonly IEnumerable<KeyValuePair<string, string>> Cententtype = new KeyValuePair<string, string>[]
        {
            new KeyValuePair<string,string>("标签","1"),
            new KeyValuePair<string,string>("报关单","2"),
            new KeyValuePair<string,string>("配货单","3"),
            new KeyValuePair<string,string>("标签+报关单","4"),
            new KeyValuePair<string,string>("标签+配货单","5"),
            new KeyValuePair<string,string>("标签+报关单+配货单","6")
        };

        public PrintLabels(string[] orderids)
        {
            InitializeComponent();
            OrderIds = orderids;
            labelSize.ItemsSource = PrintType;
            // Index 0 makes the first entry the default, so GetJsonStr has a selection even if the
            // user changes nothing.
            labelSize.SelectedIndex = 0;
            cententtype.ItemsSource = Cententtype;
            cententtype.SelectedIndex = 0;
        }

        private void Build_Click(object sender, RoutedEventArgs e)
        {
            // The progress UI is shown before the account check, so both branches below must clear
            // it themselves.
            IsShowProgressBar = true;
            ProgressMessage = "正在获取打印标签……";
            var CurrentCompany = Common.Current;
            // The send goes ahead only when GetAccount returns true for the current company;
            // otherwise the progress bar is cleared and the user is prompted instead.
            if (CurrentCompany.GetAccount(CurrentCompany.Company))
            {
                // GetJsonStr is evaluated here, before Execute runs, so the control values are
                // read in the click handler; GetLable receives that string and GetLableCallback
                // receives the outcome.
                ThreadProxy.Execute(this.GetLable, this.GetJsonStr(),
                    this.GetLableCallback, null);
            }
            else
            { 
               IsShowProgressBar = false;
               MessageBoxHelper.ShowMessage("请先输入客户验证码及验证码后再试！");
            }
          

        }

        /// <summary>
        /// Hides the progress bar first in every case; on error it shows the message, otherwise it
        /// opens the returned label location and closes the dialog with a true result. A null
        /// result leaves the window open.
        /// </summary>
        private void GetLableCallback(ThreadProxyCallbackResult obj)
        {
            IsShowProgressBar = false;
            if (obj.HasError)
            {
                MessageBoxHelper.ShowDialogMessage(obj.Error.Message);
            }
            else
            {
                if (obj.Result != null)
                {
                    LogisticsClientHelper.OpenUri(obj.Result.ToString());
                    DialogResult = true;
                }

            }


        }
        /// <summary>
        /// Builds the getnewlabel request body. Example: OrderIds {"A1","B2"} gives listorder
        /// [{"order_code":"A1"},{"order_code":"B2"}], and each checked box sets its print_type flag
        /// to "Y". An empty array gives an empty listorder; a null one makes the foreach throw.
        /// </summary>
        private string GetJsonStr()
        {

            // paper_type is sent as "2" in every request; the labelSize choice travels in
            // size_type.
            var paper_type = "2";
            var cententtypes = this.cententtype.SelectedValue;
            var labelSizes = this.labelSize.SelectedValue;
            // listorder is an ArrayList so that entries can be added after the anonymous object is
            // built.
            var data = new
            {
                setting = new
                {
                    paper_type = paper_type,
                    cententtype = cententtypes,
                    size_type = labelSizes,
                    print_type = new
                    {
                        ckb_Peihuo = ckb_Peihuo.IsChecked == true ? "Y" : "N",
                        ckb_daying = "N",
                        ckb_time = Time_Peihuo.IsChecked == true ? "Y" : "N",
                        ckb_chengzhong = actualweight.IsChecked == true ? "Y" : "N"
                    }
                },
                listorder = new ArrayList()                
            };

            foreach (var item in OrderIds)
            {
                var tem = new
                {
                    order_code = item,
                };
                data.listorder.Add(tem);
            }
            string dataString = JsonConvert.SerializeObject(data); //Json格式字符串

          // The SFect branch sends form fields appToken, appKey, serviceMethod, identify and
          // paramsJson; other companies get a SOAP envelope with the same fields except identify.
          if (Common.Current.Company == LogisticsCompany.SFect)
            {
                string strJson = "appToken=" + Common.Current.AccountId + "&appKey=" + Common.Current.AccountPassword + "&serviceMethod=getnewlabel" + "&identify=" + Common.Current.LableToken + "&paramsJson=" + dataString;
                return strJson;
            }
            else
            {
                var sb = new StringBuilder();
                sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                sb.Append("<s:Envelope xmlns:s =\"http://schemas.xmlsoap.org/soap/envelope/\">");
                sb.Append("<s:Body>");
                sb.Append(" <ServiceEntrance xmlns=\"http://tempuri.org/\" xmlns:i =\"http://www.w3.org/2001/XMLSchema-instance\">");
                sb.AppendFormat("<appToken>{0}</appToken>", Common.Current.AccountId);
                sb.AppendFormat("<appKey>{0}</appKey>", Common.Current.AccountPassword);
                sb.AppendFormat("<serviceMethod>{0}</serviceMethod>", "getnewlabel");
                sb.AppendFormat("<paramsJson>{0}</paramsJson>", dataString);
                sb.Append("</ServiceEntrance>");
                sb.Append("</s:Body>");
                sb.Append("</s:Envelope>");
                return sb.ToString();               
            }

        }

        /// <summary>
        /// Posts the body and, when success is "1", returns the lable_file value of the first data
        /// entry; otherwise it throws with the cnmessage text, and the catch rethrows unchanged.
        /// </summary>
        private string GetLable(string JsonStr)
        {
            try
            {
                var responseXML = string.Empty;
                string strLable = string.Empty;
                using (WebClient webClient = new WebClient())
                {
                    if (Common.Current.Company == LogisticsCompany.SFect)
                    {
                        webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                        // The form body goes out as UTF-8 bytes; the reply is plain JSON, not XML,
                        // despite the variable name.
                        responseXML = Encoding.UTF8.GetString(webClient.UploadData(Common.GetSubmitUri(),
                          "POST", Encoding.UTF8.GetBytes(JsonStr)));

                        JObject JsonResult = JObject.Parse(responseXML);
                        if (JsonResult["success"].Value<string>() == "1")
                        {
                            strLable = JsonResult["data"][0]["lable_file"].Value<string>();                          
                            return strLable;
                        }
                        else
                        {
                            throw new Exception(JsonResult["cnmessage"].Value<string>());
                        }
                    }
                    else
                    {
                        webClient.Headers["Content-Type"] = "text/xml; charset=utf-8";
                        webClient.Headers["SOAPAction"] = "http://tempuri.org/ServiceEntrance";
                        // The two-argument UploadData also sends a POST, here with the SOAPAction
                        // header set above.
                        responseXML = Encoding.UTF8.GetString(webClient.UploadData(
                 Common.GetSubmitUri(), Encoding.UTF8.GetBytes(JsonStr)));
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, no external DTDs or entities are fetched while loading
                        // the reply.
                        doc.XmlResolver = null;
                        doc.LoadXml(responseXML);

                        // The JSON reply is the text of the first ServiceEntranceResult element;
                        // if there is none, the list indexer yields null and reading InnerText
                        // throws.
                        JObject JsonResult = JObject.Parse(doc.GetElementsByTagName("ServiceEntranceResult")[0].InnerText);
                        if (JsonResult.Value<string>("success") == "1")
                        {                      
                             // Only data[0] is read, so one label file is returned however many
                             // orders were sent.
                             strLable = JsonResult.Value<JArray>("data")[0].Value<string>("lable_file");
                            
                            return strLable;
                        }
                        else
                        {
                            throw new Exception(JsonResult["cnmessage"].Value<string>());
                        }
                    }
                    
                }

            }
            catch
            {

                throw;
            }


        }


    }

    /// <summary>
    /// Fetches the tracking numbers for one order, choosing the transport the same way as
    /// PrintLabels, but reports failure through a bool instead of throwing on a failed reply.
    /// </summary>
    public class QueryTrackNumber
    {
        /// <summary>
        /// Returns true with value "shipping_method_no,refrence_no", so "SM1" and "R2" give
        /// "SM1,R2". A success flag other than "1" gives false and an empty value; a WebException
        /// gives false with its message; other exceptions, such as a malformed reply, propagate.
        /// </summary>
        public static bool GetTrackNumber(string orderId, LogisticsCompany company, out string value)
        {
            try
            {
                var responseXML = string.Empty;
                using (WebClient webClient = new WebClient())
                {
                    if (company == LogisticsCompany.SFect)
                    {
                        webClient.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                        responseXML = Encoding.UTF8.GetString(webClient.UploadData(Common.GetSubmitUri(),
                            "POST", Encoding.UTF8.GetBytes(NumberData(orderId, company))));

                        JObject JsonResult = JObject.Parse(responseXML);
                        if (JsonResult.Value<string>("success") == "1")
                        {
                            // Here data is read as an object, unlike the array in the label reply.
                            var shipping_method_no = JsonResult["data"]["shipping_method_no"].Value<string>();
                            var refrence_no = JsonResult["data"]["refrence_no"].Value<string>();
                            value = shipping_method_no + "," + refrence_no;
                            return true;
                        }
                        else
                        {
                            value = string.Empty;
                            return false;
                        }
                    }
                    else
                    {
                        webClient.Headers["Content-Type"] = "text/xml; charset=utf-8";
                        webClient.Headers["SOAPAction"] = "http://tempuri.org/ServiceEntrance";
                        responseXML = Encoding.UTF8.GetString(webClient.UploadData(
                 Common.GetSubmitUri(), Encoding.UTF8.GetBytes(NumberData(orderId, company))));
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.LoadXml(responseXML);

                        JObject JsonResult = JObject.Parse(doc.GetElementsByTagName("ServiceEntranceResult")[0].InnerText);
                        if (JsonResult.Value<string>("success") == "1")
                        {
                            var shipping_method_no = JsonResult["data"]["shipping_method_no"].Value<string>();
                            var refrence_no = JsonResult["data"]["refrence_no"].Value<string>();
                            value = shipping_method_no + "," + refrence_no;
                            return true;
                        }
                        else
                        {
                            value = string.Empty;
                            return false;
                        }

                    }

                }

            }
            catch (WebException ex)
            {
                // On this path value holds error text, not tracking numbers, so callers must check
                // the return value before using it.
                value = ex.Message;
                return false;

            }

        }

        /// <summary>
        /// Same layout as GetJsonStr, but with serviceMethod gettrackingnumber and paramsJson
        /// holding a single order, for example {"order_code":"X1"}.
        /// </summary>
        private static string NumberData(string orderId, LogisticsCompany company)
        {
            var data = new
            {
                order_code = orderId
            };
            string dataString = JsonConvert.SerializeObject(data);
            if (company == LogisticsCompany.SFect)
            {
                string strJson = "appToken=" + Common.Current.AccountId + "&appKey=" + Common.Current.AccountPassword + "&serviceMethod=gettrackingnumber" + "&identify=" + Common.Current.LableToken + "&paramsJson=" + dataString;
                return strJson;
            }
            else
            {
                var sb = new StringBuilder();
                sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                sb.Append("<s:Envelope xmlns:s =\"http://schemas.xmlsoap.org/soap/envelope/\">");
                sb.Append("<s:Body>");
                sb.Append(" <ServiceEntrance xmlns=\"http://tempuri.org/\" xmlns:i =\"http://www.w3.org/2001/XMLSchema-instance\">");
                sb.AppendFormat("<appToken>{0}</appToken>", Common.Current.AccountId);
                sb.AppendFormat("<appKey>{0}</appKey>", Common.Current.AccountPassword);
                sb.AppendFormat("<serviceMethod>{0}</serviceMethod>", "gettrackingnumber");
                sb.AppendFormat("<paramsJson>{0}</paramsJson>", dataString);
                sb.Append("</ServiceEntrance>");
                sb.Append("</s:Body>");
                sb.Append("</s:Envelope>");
                return sb.ToString();
            }

        }

    }

}
