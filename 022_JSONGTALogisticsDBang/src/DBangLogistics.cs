/*
 * Implements the ILogistics2 carrier operations for one company. Creating orders opens the
 * CreateOrder dialog, and printing labels opens PrintLabels. A tracking query posts an XML request
 * to the company's web-service endpoint and reads back the reply. Every public operation first
 * copies Company into the static Helper.Company, because Helper's credential, login and endpoint
 * methods read that field. A package's PostAccountId holds two parts joined by '&': the corporate
 * bill id, then the channel id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.DBang
{
    /// <summary>
    /// Carrier adapter; the constructor and every job set the static Helper.Company, so each job
    /// uses the endpoint and credentials of the company this instance is registered under.
    /// </summary>
    public class DBangLogistics : ILogistics2, IDisposable
    {
        public LogisticsCompany Company { get; set; }
        public DBangLogistics(LogisticsCompany company)
        {
            this.Company = company;
            Helper.Company = company;
        }
        #region ILogistics2 成员
        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            Helper.Company = Company;
            // The filtered array only checks that at least one order has a receiver with a
            // country. If none does, false is returned without opening the dialog; otherwise the
            // dialog's result is returned.
            var orders = datas.Where(d => d.Receiver != null && d.Receiver.Country != null).ToArray();
            if (orders.Length == 0)
                return false;
            return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            Helper.Company = Company;
            // ValidationLogin may open the login dialog when no stored credential pair exists. If
            // it returns false, control skips to the final throw, which asks the user to log in.
            if (Helper.ValidationLogin())
            {
                var strs = Helper.GetCusPas();
                string baidanyunduan = package.PostAccountId;
                // For example, "AB123&7" gives corpbillid "AB123" and channelid "7". Any part
                // count other than two ends in the "单号不存在" exception.
                string[] arrBaiyunduan = baidanyunduan.Split('&');
                if (strs.Length == 2 && arrBaiyunduan.Length == 2)
                {
                    // The XML is appended to the "xml=" form field unescaped. The whole body is
                    // encoded with code page 936, not UTF-8.
                    string content = "xml=" + GetXmlDatas(strs, arrBaiyunduan);
                    byte[] datapostarray = Encoding.GetEncoding(936).GetBytes(content);
                    string strpostdataarray = null;
                    try
                    {
                        var req = System.Net.WebRequest.Create(Helper.CreadOrderUri()) as HttpWebRequest;
                        //设置请求方式，请求头信息
                        req.Method = "post";
                        req.ContentType = "application/x-www-form-urlencoded";
                        req.KeepAlive = false;
                        req.AllowAutoRedirect = false;
                        // ContentLength is set from the encoded byte count, and it must be set
                        // before the request stream is opened and written.
                        req.ContentLength = datapostarray.Length;
                        //获取请求流并向请求流中写入数据
                        var stream = req.GetRequestStream();
                        stream.Write(datapostarray, 0, datapostarray.Length);
                        stream.Flush();
                        stream.Close();//关闭请求流

                        //获取响应内容
                        var webres = req.GetResponse() as HttpWebResponse;
                        var sr = new StreamReader(webres.GetResponseStream());// 获取请求的响应流并从响应流中读取数据
                        strpostdataarray = sr.ReadToEnd();
                        sr.Close();
                        webres.Close();
                    }
                    catch
                    {
                        // Any failure while sending or reading surfaces as
                        // NotFoundServiceException, and the original exception is dropped. This
                        // includes an HTTP error status, which makes GetResponse throw.
                        throw new NotFoundServiceException();
                    }
                    if (strpostdataarray != null)
                    {
                        var doc = new XmlDocument();
                        doc.LoadXml(strpostdataarray);
                        // Ack must match "true" case-sensitively. A non-blank rebillid then
                        // becomes the result, together with the original PostAccountId. Any other
                        // reply raises an exception with text read from the reply.
                        if (string.Compare(doc.GetElementInnerText("Ack"), "true") == 0)
                        {
                            if (!string.IsNullOrWhiteSpace(doc.GetElementInnerText("rebillid")))
                            {
                                return new LogisticsResult2(doc.GetElementInnerText("rebillid"), null, 0, null, baidanyunduan);
                            }
                            else
                            {
                                throw new Exception("单号不存在");
                            }
                        }
                        else
                        {
                            throw new Exception(doc.GetElementInnerText("Errror"));
                        }
                    }
                }
                else
                {
                    if (arrBaiyunduan.Length != 2)
                        throw new Exception("单号不存在");
                }

            }
            throw new Exception("请先登录后，再更新物流信息！");
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            Helper.Company = Company;
            List<string> list = new List<string>();
            foreach (var item in packageList)
            {
                // Only the part before the first '&' goes to PrintLabels, so "AB123&7" gives
                // "AB123". Packages whose first part is blank, such as "&7", are skipped.
                if (!string.IsNullOrWhiteSpace(item.PostAccountId.Split('&')[0]))
                    list.Add(item.PostAccountId.Split('&')[0]);
            }
            var pg = new PrintLabels(list.ToArray(), this);
            // A dialog result of false or null both give false.
            if (pg.ShowDialog() == true)
                return true;
            return false;
        }

        #endregion

        #region IDisposable 成员

        /// <summary>
        /// The instance holds nothing that needs releasing.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region 物流操作
        /// <summary>
        /// 根据路由x单，获取指定物流单的处理结果请求xml
        /// </summary>
        /// <param name="strs"></param>
        /// <param name="corpbillidAChannelids"></param>
        /// <returns></returns>
        private string GetXmlDatas(string[] strs, string[] corpbillidAChannelids)
        {
            // The stored credentials go in as strs[0] for clientid and strs[1] for authtoken. The
            // two PostAccountId parts form one ChannelAndCorpBillidArray entry.
            var memoryStream = new MemoryStream();
            var xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.Indent = true;
            using (var newXmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings))
            {
                newXmlWriter.WriteStartElement("ChannelAndCorpBillidServiceRequest");
                newXmlWriter.WriteElementString("authtoken", strs[1]);
                newXmlWriter.WriteElementString("clientid", strs[0]);

                newXmlWriter.WriteStartElement("ChannelAndCorpBillidArray");
                newXmlWriter.WriteElementString("corpbillid", corpbillidAChannelids[0]);
                newXmlWriter.WriteElementString("channelid", corpbillidAChannelids[1]);
                newXmlWriter.WriteEndElement();

                newXmlWriter.WriteEndElement();
            }
            string datas = Encoding.UTF8.GetString(memoryStream.ToArray());
            // Cutting at the first '<' drops any character before it, such as the byte-order mark
            // written by the default UTF-8 setting.
            return datas.Substring(datas.IndexOf('<'));
        }
        #endregion

    }
}
