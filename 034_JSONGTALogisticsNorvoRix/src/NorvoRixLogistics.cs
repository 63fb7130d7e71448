/*
 * Carrier integration that plugs into the host through the ILogistics interfaces. Order creation
 * opens MainWindow, SubmitSingle posts an XML forecast for one order, and the tracking and label
 * calls split the package's PostAccountId on '|'. Labels use the part before the bar and the
 * tracking query uses the part after it. Carrier calls rely on the account held in Common.Current.
 * GetPrintLabels downloads each label PDF and stacks its pages into one label-sized document saved
 * where the user chooses.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.NorvoRix.Entity;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Web;
using JSON.GTA.Logistics.NorvoRix.Properties;
using System.Xml;
using System.Security;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace JSON.GTA.Logistics.NorvoRix
{
    public class NorvoRixLogistics : ILogistics2, ILogistics4, ILogistics5
    {
        #region ILogistics Members

        public LogisticsCompany Company
        {
            get
            {
                return LogisticsCompany.NorvoRix;
            }
        }
        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // All the work happens in MainWindow, and its dialog outcome is the return value.
            return MainWindow.ShowDialog(datas, type);
        }
        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            // All three account values are required here, including the token obtained at login.
            if (Common.Current.CheckAccount())
            {
                string traceNo;
                // Index 1 is the carrier bill after the '|'. Because empty entries are removed, an
                // id without a second part throws IndexOutOfRangeException. When GetTrackNumber
                // returns false, traceNo is used as the error message.
                if (QueryTrackNumber.GetTrackNumber(package.PostAccountId.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries)[1], out traceNo))
                {
                    MessageBoxHelper.ShowMessage("获取成功");
                    // The tracking number becomes the result's first value, and PostAccountId is
                    // passed through unchanged.
                    return new LogisticsResult2(traceNo, null, null, null, package.PostAccountId);
                }
                else
                    throw new Exception(traceNo);
            }
            else
                throw new Exception("请先输入客户验证码及验证码后再试！");
        }
        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            // hs gets one label address per package, in package order, so the page order in the
            // PDF follows packageList.
            List<string> hs = new List<string>();
            List<iTextSharp.text.pdf.PdfReader> pdfReaders = new List<iTextSharp.text.pdf.PdfReader>();
            //面单大小为100mm×150mm，转换成point后为283.46457×425.19684
            //用iTextsharp的Rectangle是表示这个长方形
            float width = 283.46457f;
            float height = 425.19684f;
            Rectangle pageSize = new Rectangle(width, height);
            foreach (var package in packageList)
            {
                // Index 0 is the text before the first '|'.
                hs.Add(package.PostAccountId.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries)[0]);
            };

            // The margins are zero so each imported page can fill the label-sized page.
            using (Document document = new Document(pageSize, 0, 0, 0, 0))
            {
                Microsoft.Win32.SaveFileDialog sfBlog = new Microsoft.Win32.SaveFileDialog();
                sfBlog.Title = "佳成物流面单存储";
                sfBlog.Filter = "PDF面单(*.pdf)|*.pdf";
                sfBlog.FilterIndex = 0;
                sfBlog.FileName = "";
                var pathResult = sfBlog.ShowDialog();
                // Cancelling the save dialog returns false before any label is downloaded.
                if (pathResult == true)
                {
                    using (System.IO.FileStream fileStream = new System.IO.FileStream(sfBlog.FileName, System.IO.FileMode.Create))
                    {
                        // The writer has to be bound to the document before Open, and pdfReader
                        // uses it to import pages.
                        PdfWriter writer = PdfWriter.GetInstance(document, fileStream);

                        document.Open();
                        for (int i = 0; i < hs.Count; i++)
                        {
                            using (var wc = new WebClient())
                            {
                                // Labels are downloaded one at a time; a failed download throws
                                // out of the method before the success message.
                                var b = wc.DownloadData(hs[i]);

                                // Appends every page of this label to the shared document.
                                pdfReader(pdfReaders, document, writer, b, i + 1, 1);
                            }
                        }
                        // Closing the document writes the finished PDF through the writer before
                        // the stream is closed.
                        document.Close();
                        fileStream.Close();
                    }
                    MessageBoxHelper.ShowMessage("打印成功!");
                    if (MessageBoxHelper.ConfirmYesNo("是否打开当前文档"))
                    {
                        ProcessHelper.OpenFile(sfBlog.FileName);
                    }
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 打印标签
        /// </summary>
        /// <param name="pdfReaders"></param>
        /// <param name="document"></param>
        /// <param name="writer"></param>
        /// <param name="b"></param>
        /// <param name="index"></param>
        /// <param name="totalCount"></param>
        private void pdfReader(List<iTextSharp.text.pdf.PdfReader> pdfReaders, Document document, PdfWriter writer, byte[] b, int index, int totalCount)
        {
            PdfReader pdfReader = new PdfReader(b);
            pdfReaders.Add(pdfReader);
            // iTextSharp numbers pages from 1, so the loop runs from 1 up to NumberOfPages
            // inclusive.
            for (int page = 1; page <= pdfReader.NumberOfPages; page++)
            {
                // Each imported page is wrapped as an image so it can be rotated and placed on the
                // fixed label page.
                Image gif = global::iTextSharp.text.Image.GetInstance(writer.GetImportedPage(pdfReader, page));
                if (gif.Width > gif.Height)      //如果图片的宽度大于高度，则旋转90度
                    gif.RotationDegrees = 90;

                // Each source page starts a new page; iTextSharp ignores NewPage on a page that is
                // still empty, so the first label does not leave a blank page.
                document.NewPage();

                document.Add(gif);
            }
        }

        #endregion

        public void Dispose()
        {
        }
        #region ILogistics2 Members

        public LogisticsResult2 SubmitSingle(LogisticsOrder2 order, ShopType shopType)
        {
            // JCOrder is built from the host order, and the forecast result, or null on a rejected
            // order, comes straight back.
            return  GetSubmitData(new JCOrder(order), order);
        }

        /// <summary>
        /// 提交订单预报
        /// </summary>
        /// <param name="order"></param>
        /// <param name="order2"></param>
        /// <returns></returns>
        private LogisticsResult2 GetSubmitData (JCOrder order, LogisticsOrder2 order2) {
            try
            {
                using (WebClient web = new WebClient())
                {
                    order.ErrorMessage = string.Empty;
                    web.Headers[HttpRequestHeader.ContentType] = "text/json; charset=utf-8";
                    web.Headers["SOAPAction"] = "";
                    // The same XML string is sent twice: as Base64 in the data_body query slot and
                    // as the raw POST body.
                    string data = CreateData(order);

                    var result = Encoding.UTF8.GetString(web.UploadData(
                        String.Format(Common.GetSubmitUri(), "submitOrderForecast", Convert.ToBase64String(Encoding.UTF8.GetBytes(data))),
                        "POST",
                        Encoding.UTF8.GetBytes(data)));
                    // Unlike the login reply, this reply is parsed as XML. A null resolver keeps
                    // the parser from loading external DTDs or entities.
                    XmlDocument xml = new XmlDocument();
                    xml.XmlResolver = null;
                    xml.LoadXml(result);
                    // Success is recognised only by this exact Ack text. Otherwise the Error
                    // element goes to order2.Message and the method returns null.
                    if (xml.GetElementInnerText("Ack").ToString() == "执行成功！")
                    {
                        string billId = xml.GetElementInnerText("billid");
                        string corpBillId = xml.GetElementInnerText("corpbillid");
                        double orderProductVal = 0.00;
                        double? weightSum = 0.00;
                        foreach (var temp in order.ProductList)
                        {
                            orderProductVal += temp.UnitPrice * temp.Num;
                            weightSum = weightSum + temp.Weight * temp.Num;
                        }
                        // Marks the host order as submitted and clears any earlier error.
                        order2.Message = string.Empty;
                        order2.IsSubmited = true;
                        // The create dialog's "label|carrier bill" form, which the query ([1]) and the labels ([0]) split;
                        // this reply names no label address, so its bill id stands first.
                        return new LogisticsResult2(billId, order.PostType.Name, orderProductVal, null, billId + "|" + corpBillId);
                    }
                    else
                    {
                        order2.Message = xml.GetElementInnerText("Error");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether network, XML parsing or a missing field, is rethrown with
                // only its message.
                throw new Exception(ex.Message);
            }
            // This is reached only when the Ack text did not match.
            return null;
        }
        /// <summary>
        /// 组装数据
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private string CreateData(JCOrder order)
        {
            // Authentication travels inside the body: authtoken carries the stored password and
            // clientid the account id. Every text value passes through EscapeXml, while numbers
            // are written as formatted.
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sb.Append("<CreateAndPreAlertOrderService>");
            sb.AppendFormat("<authtoken>{0}</authtoken>", Common.Current.AccountPassword);
            sb.AppendFormat("<clientid>{0}</clientid>", Common.Current.AccountId);
            sb.Append("<CreateAndPreAlertOrderRequestArray>");
            sb.Append("<CreateAndPreAlertOrderRequest>");
            // order.TrackNum fills billid; the billid in the reply is what SubmitSingle returns
            // first.
            sb.AppendFormat("<billid>{0}</billid>", EscapeXml(order.TrackNum));
            sb.AppendFormat("<refernumb >{0}</refernumb >", EscapeXml(order.CustomerOrderNo));
            // Source.ThirdChannel must be set; a null there throws here and GetSubmitData rethrows
            // it.
            sb.AppendFormat("<channelid>{0}</channelid>", EscapeXml(order.Source.ThirdChannel.ChannelCode));
            sb.AppendFormat("<recname>{0}</recname>", EscapeXml(order.ReceiverName));
            sb.AppendFormat("<recaddr1>{0}</recaddr1>", EscapeXml(order.Address1));
            sb.AppendFormat("<recaddr2>{0}</recaddr2>", EscapeXml(order.Address2));
            sb.AppendFormat("<rectel>{0}</rectel>", EscapeXml(order.Phone));
            sb.AppendFormat("<reccorp>{0}</reccorp>", EscapeXml(order.CompanyName));
            sb.AppendFormat("<recprovince>{0}</recprovince>", EscapeXml(order.State));
            sb.AppendFormat("<reccity>{0}</reccity>", EscapeXml(order.City));
            sb.AppendFormat("<recpost>{0}</recpost>", EscapeXml(order.Zip));
            sb.AppendFormat("<recemail>{0}</recemail>", EscapeXml(order.Email));
            sb.AppendFormat("<country>{0}</country>", EscapeXml(order.Country));
            sb.AppendFormat("<weight>{0}</weight>", order.TotalWeight);

            sb.Append("<DeclareInvoiceArray>");

            // Each product becomes one DeclareInvoice element, in list order.
            foreach (var item in order.ProductList)
            {
                sb.Append("<DeclareInvoice>");

                sb.AppendFormat("<itemcont>{0}</itemcont>", EscapeXml(item.PkgCnName));
                sb.AppendFormat("<itemcustoms>{0}</itemcustoms>", EscapeXml(item.PkgEnName));
                sb.AppendFormat("<itempeihuo>{0}</itempeihuo>", EscapeXml(item.Distribution));
                sb.AppendFormat("<itemvalue>{0}</itemvalue>", item.UnitPrice);
                sb.AppendFormat("<itemnum>{0}</itemnum>", item.Num);
                sb.AppendFormat("<itemprodno>{0}</itemprodno>", EscapeXml(item.HaikwanCode)); //报关编码
                sb.AppendFormat("<itemphnote>{0}</itemphnote>", "");//配货备注
                sb.AppendFormat("<itemunit>{0}</itemunit>", EscapeXml(item.Unit.Value));//单位名称
                // itemsbprice repeats UnitPrice, the same figure sent as itemvalue.
                sb.AppendFormat("<itemsbprice>{0}</itemsbprice>", item.UnitPrice);
                sb.AppendFormat("<itemweight>{0}</itemweight>", item.Weight);
                sb.AppendFormat("<itemimgurl>{0}</itemimgurl>", EscapeXml(item.ProductUrl));
                sb.AppendFormat("<itemsku >{0}</itemsku >", EscapeXml(item.ItemCode));
                sb.Append("</DeclareInvoice>");
            }
            sb.Append("</DeclareInvoiceArray>");
            sb.Append("</CreateAndPreAlertOrderRequest>");
            sb.Append("</CreateAndPreAlertOrderRequestArray>");

            sb.Append("</CreateAndPreAlertOrderService>");
            return sb.ToString();
        }

        private static string EscapeXml(object value)
        {
            // Null stays null, which AppendFormat writes as empty text. Otherwise <, >, &, double
            // quotes and apostrophes are replaced by their entities.
            return value == null ? null : SecurityElement.Escape(value.ToString());
        }

        #endregion

        public void SetAccouct(Window owner)
        {
            // The login outcome is not returned; callers check the account afterwards through
            // ValidationLogin or CheckAccount.
            Login.ShowDialog(owner);
        }
        public bool ValidationLogin()
        {
            // Unlike CheckAccount, this does not require the token, so a stored id and password
            // count as logged in.
            if (String.IsNullOrWhiteSpace(Common.Current.AccountId) || String.IsNullOrWhiteSpace(Common.Current.AccountPassword))
                return false;
            return true;
        }
        #region ILogistics2 Members
        /// <summary>
        /// 获取面单
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public byte[] GetPdfLabel(LogisticsPacket package, ShopType type)
        {
            // This is the same label address GetPrintLabels uses: the part before the first '|'.
            string str = package.PostAccountId.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries)[0];//取对应的PDF字符串
            using (var wc = new WebClient())
            {
                return wc.DownloadData(str);
            }
        }

        #endregion
    }
}
