/*
 * Implements the logistics-provider contract for this carrier. Creating orders opens the
 * CreateOrder dialog, label printing opens the PrintLabels window for the packages' bill ids, and
 * tracking lookup queries a JSON web service. Lookup and printing both depend on the login state
 * checked through Helper. Lookup reports failure by throwing an exception with a user-facing
 * message rather than by returning null.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace JSON.GTA.Logistics.YunTu
{
    public class YunTuLogistics : ILogistics2, IDisposable
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.云途物流; }
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // The dialog opens only when at least one order has a receiver with a country.
            // Otherwise false is returned and nothing is shown.
            return datas.Where(d => d.Receiver != null && d.Receiver.Country != null).ToArray().Length > 0
                && CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            if (Helper.ValidationLogin())
            {
                string[] cuspas = Helper.GetCusPas();
                // PostAccountId is read as the creation time here, with a fixed fallback when it
                // is blank. The search window starts five minutes before that time and ends now;
                // for example, a package created at 10:00 is searched from 09:55.
                string createtime = string.IsNullOrWhiteSpace(package.PostAccountId)
                    ? "2017-11-30 0:00:00" : package.PostAccountId;
                var pack = new
                {
                    appKey = cuspas[0],
                    startTime = DateTime.Parse(createtime).AddMinutes(-5).ToString("yyyy-MM-dd HH:mm:ss"),
                    endTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                };

                using (WebClient web = new WebClient())
                {
                    web.Headers.Add("Content-Type", "application/json");
                    JObject ret = JObject.Parse(Encoding.UTF8.GetString(web.UploadData("http://api.erp-service.example/api/Erp/QueryCourierNumber", "POST", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(pack)))));
                    if (ret["success"].Value<bool>())
                    {
                        JArray data = ret["data"].Value<JArray>();
                        if (data == null || data.Count == 0)
                        {
                            throw new Exception("单号不存在,稍后再试!");
                        }
                        foreach (JToken item in data)
                        {
                            string code = item.Value<string>("Code");
                            string scrCode = item.Value<string>("SrcCode");
                            string billid = item.Value<string>("ReceiverDeliverCode");
                            // A row matches when its Code equals the tracking number, its SrcCode
                            // equals the package code, or its ReceiverDeliverCode equals the
                            // tracking number. The first match wins, and its ReceiverDeliverCode
                            // becomes the result's tracking number, returned with the creation
                            // time used.
                            if (code == package.TrackingNumber || scrCode == package.PackageCode || package.TrackingNumber == billid)
                            {
                                MessageBoxHelper.ShowMessage("获取成功!");
                                return new LogisticsResult2(billid, null, null, null, createtime, null, null, null);
                            }
                        }
                        throw new Exception("无法正常获取请稍后再试");
                    }
                    else
                    {
                        // On a failed response, the service's error code and message are combined
                        // as code:message in the thrown exception.
                        string errcode = ret["errcode"].Value<string>();
                        string errmsg = ret["errmsg"].Value<string>();
                        throw new Exception(string.Format("{0}:{1}", errcode, errmsg));
                    }
                }
            }
            throw new Exception("请先登录后，再更新物流信息！");
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            List<string> list = new List<string>();
            foreach (var item in packageList)
            {
                // Only the part of PostAccountId before the first '&' is taken as the bill id, and
                // packages whose part is blank are skipped. For example, ab12&x gives ab12, while
                // &x is left out.
                if (!string.IsNullOrWhiteSpace(item.PostAccountId.Split('&')[0]))
                {
                    list.Add(item.PostAccountId.Split('&')[0]);
                }
            }
            PrintLabels pl = new PrintLabels(list.ToArray(), this);
            return pl.ShowDialog() == true;
        }

        public void Dispose() { }

        private string GetXmlDatas(string[] strs, string[] corpbillidAChannelids)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                XmlWriterSettings setting = new XmlWriterSettings();
                setting.Indent = true;//设置为是否自动缩进
                using (XmlWriter xw = XmlWriter.Create(ms, setting))
                {
                    xw.WriteStartElement("ChannelAndCorpBillidServiceRequest");
                    xw.WriteElementString("authtoken", strs[1]);
                    xw.WriteElementString("clientid", strs[0]);
                    xw.WriteStartElement("ChannelAndCorpBillidArray");
                    xw.WriteElementString("corpbillid", corpbillidAChannelids[0]);
                    xw.WriteElementString("channelid", corpbillidAChannelids[1]);
                    xw.WriteEndElement();
                    xw.WriteEndElement();
                }
                string s = Encoding.UTF8.GetString(ms.ToArray());
                return s.Substring(s.IndexOf('<'));
            }
        }
    }
}
