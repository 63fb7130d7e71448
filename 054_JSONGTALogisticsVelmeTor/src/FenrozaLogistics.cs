/*
 * Implements the logistics contracts for one LogisticsCompany: tracking-number lookup,
 * single-order submission, label printing and login, all keyed on the company given to the
 * constructor. SubmitSingle wraps the order in a FenrozaOrder and checks it. It then serializes
 * the order into a CreateAndPreAlertOrderService XML and posts it as a form field named xml to the
 * company's URL with an action parameter. The XML reply decides between a new LogisticsResult2 and
 * a message left on the source order. Tracking lookup posts a GetBillidServiceRequest the same way
 * but throws on failure. In these requests LogisticsClientHelper.Read supplies clientid from index
 * 0 and authtoken from index 1, while batch creation and printing are handed to dialogs.
 */
using JSON.GTA.API.Contract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using JSON.GTA.Utilities;
using System.Net;

namespace JSON.GTA.Logistics.VelmeTor
{
    internal class FenrozaLogistics : ILogistics2, IDisposable, ILogistics4
    {
        /// <summary>
        /// The company is kept for every later call: login checks, credential reads, the request
        /// URL and the dialogs all take it.
        /// </summary>
        public FenrozaLogistics(LogisticsCompany company)
        {
            this.Company = company;
        }

        #region ILogistics2 Members

        public LogisticsCompany Company
        {
            get;
            private set;
        }

        /// <summary>
        /// The full namespace path is needed because, inside this method, the bare name
        /// CreateOrders would bind to the method itself rather than to the dialog class.
        /// </summary>
        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            return JSON.GTA.Logistics.VelmeTor.CreateOrders.ShowDialog(datas, type, this.Company);
        }

        /// <summary>
        /// Returns a result holding only the tracking number and the company bill id. Failure ends
        /// in an exception, never a null: UnlicensedException when the login check fails or the
        /// stored credentials have fewer than two entries, a plain Exception otherwise.
        /// </summary>
        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {

            if (Helper.VerifyLogin(this.Company))
            {
                string[] strs = LogisticsClientHelper.Read(this.Company);
                if (strs != null && strs.Length >= 2)
                {
                    // The credentials just checked for length are passed down, so the request
                    // carries the same values.
                    string data = GetQueryData(strs, package);
                    using (WebClient client = new WebClient())
                    {
                        client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                        try
                        {
                            // As in order submission, the lookup XML is posted URL-encoded.
                            string result = Encoding.UTF8.GetString(client.UploadData(string.Format("{0}action=getBillidByCorpBillid", Helper.GetUrl(this.Company)), "POST", System.Text.Encoding.UTF8.GetBytes(string.Format("xml={0}", System.Web.HttpUtility.UrlEncode(data)))));
                            // An empty body is treated as an unknown error instead of being
                            // parsed.
                            if (!string.IsNullOrWhiteSpace(result))
                            {
                                XmlDocument doc = new XmlDocument();
                                // With no resolver, LoadXml does not fetch external DTDs or
                                // entities named in the reply.
                                doc.XmlResolver = null;
                                doc.LoadXml(result);
                                // Only an Ack of exactly "true" counts as success here;
                                // string.Compare without options is case-sensitive.
                                if (string.Compare(doc.GetElementInnerText("Ack"), "true") == 0)
                                {
                                    string trackingNumber = doc.GetElementInnerText("billid");
                                    string corpBillId = doc.GetElementInnerText("corpbillid");
                                    return new LogisticsResult2(trackingNumber, null, null, null, corpBillId, null, null, null);
                                }
                                else
                                {
                                    // The service's Error element text becomes the exception
                                    // message.
                                    throw new Exception(doc.GetElementInnerText("Error"));
                                }                          
                            }
                            else
                            {
                                throw new Exception("根据公司单号获取追踪单号方法出现未知错误！");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Every exception raised inside the try, from the network, the parse
                            // or the checks above, is replaced by a plain Exception carrying only
                            // its message, so callers cannot tell the causes apart by type.
                            throw new Exception(ex.Message);
                        }                                              
                    }
                }
                else
                {
                    throw new UnlicensedException("无效的验证信息！");
                }
            }
            else
            {
                throw new UnlicensedException("无效的验证信息！");
            }
        }

        #region QueryLogisticsInfo 的辅助方法

        /// <summary>
        /// Builds the lookup XML: a GetBillidServiceRequest root holding authtoken, clientid and a
        /// GetBillidArray with one corpbillid. WriteElement drops blank values, so a blank
        /// credential or id leaves its element out instead of sending it empty.
        /// </summary>
        private string GetQueryData(string[] strs, LogisticsPackage package)
        {
            using (StringWriter sw = new StringWriter())
            {
                XmlWriter writer = XmlWriter.Create(sw);
                writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                writer.WriteStartElement("GetBillidServiceRequest");

                {
                    // strs[1] is sent as authtoken and strs[0] as clientid, the reverse of their
                    // order in the array.
                    WriteElement(writer, "authtoken", strs[1]);
                    WriteElement(writer, "clientid", strs[0]);
                }

                writer.WriteStartElement("GetBillidArray");
                // PostAccountId is preferred unless it is blank, in which case PackageCode is
                // sent as the corpbillid.
                if (!string.IsNullOrWhiteSpace(package.PostAccountId))
                {
                    WriteElement(writer, "corpbillid", package.PostAccountId);
                }
                else
                {
                    WriteElement(writer, "corpbillid", package.PackageCode);
                }
                // Closes GetBillidArray; the next call closes the request root.
                writer.WriteEndElement();

                writer.WriteEndElement();

                // Flushing and closing the writer before reading sw puts all buffered XML into the
                // string.
                writer.Flush();
                writer.Close();
                return sw.ToString();
            }
        }

        /// <summary>
        /// Writes the value as a child element only when it has non-whitespace text; null, "" or "
        /// " write nothing at all.
        /// </summary>
        private void WriteElement(XmlWriter writer, string name, string value)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                writer.WriteElementString(name, value);
            }
        }

        /// <summary>
        /// Returns the inner text of the first node under rootNode that matches xPath, or an empty
        /// string when nothing matches.
        /// </summary>
        private string GetElementInnerText(XmlNode rootNode, string xPath)
        {
            XmlNode node = rootNode.SelectSingleNode(xPath);
            if (node == null)
            {
                return string.Empty;
            }
            return node.InnerText;
        }
        #endregion

        /// <summary>
        /// Collects one id per package, using PostAccountId when it has text and PackageCode
        /// otherwise (the same choice as the tracking lookup), and opens the print dialog with
        /// them. Returns true only when the dialog result is true; false and null both give false.
        /// </summary>
        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            List<string> ids=new List<string>();

            foreach (LogisticsPackage item in packageList)
            {
                if (!string.IsNullOrWhiteSpace(item.PostAccountId))
                {
                    ids.Add(string.Format("{0}", item.PostAccountId));
                }
                else
                {
                    ids.Add(item.PackageCode);
                }
                
            }

            bool? success = new PrintLabels(ids.ToArray(), this.Company).ShowDialog();
            if (success != true)
            {
                return false;
            }
            return success.HasValue;
        }

        /// <summary>
        /// No resources are held between calls; each WebClient is disposed where it is created.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region ILogistics4 成员

        /// <summary>
        /// Returns the new LogisticsResult2 on success and null otherwise; failures are reported
        /// through order.Message rather than thrown.
        /// </summary>
        public LogisticsResult2 SubmitSingle(LogisticsOrder2 order, ShopType shopType)
        {
            if (Helper.VerifyLogin(this.Company))
            {
                // The FenrozaOrder constructor resets Channel to null, so the channel is assigned
                // after construction; without it the Channel check in submit would reject the
                // order.
                FenrozaOrder fenrozaOrder = new FenrozaOrder(order);
                fenrozaOrder.Channel = new FenrozaChannel { Id = order.ThirdChannel.ChannelCode, Name = order.ThirdChannel.ChannelName };
                return submit(fenrozaOrder);
            }
            else
            {
                // The message begins with the company's display name, so the user can see which
                // account failed.
                order.Message = string.Format("{0}用户验证出错，请检查", this.Company.GetDisplayName());
                return null;
            }
        }

        /// <summary>
        /// Submits one wrapped order. Nothing is sent when the source order is already submitted.
        /// Validation text from order.Error is copied to the source message instead of posting, and
        /// only an error-free order is posted. Every outcome other than success returns null.
        /// </summary>
        private LogisticsResult2 submit(FenrozaOrder order)
        {
            if (!order.Source.IsSubmited)
            {
                string error = order.Error;
                if (string.IsNullOrWhiteSpace(error))
                {
                    try
                    {
                        // Clears a message from an earlier attempt, so a stale error is not shown
                        // after this one.
                        order.Source.Message = string.Empty;
                        using (System.Net.WebClient client = new System.Net.WebClient())
                        {
                            string resultXml = null;
                            // Credentials are read again inside the builder rather than passed in
                            // from here.
                            string data = BuildDataForCreateOrder(order);
                            client.Headers[System.Net.HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                            resultXml = System.Text.Encoding.UTF8.GetString(client.UploadData(string.Format("{0}action=addYBCorder", Helper.GetUrl(this.Company)), "POST", System.Text.Encoding.UTF8.GetBytes(string.Format("xml={0}", System.Web.HttpUtility.UrlEncode(data)))));
                            if (!string.IsNullOrWhiteSpace(resultXml))
                            {
                                XmlDocument doc = new XmlDocument();
                                doc.XmlResolver = null;
                                doc.LoadXml(resultXml);
                                // Success is recognised by the Ack text containing the service's
                                // success phrase, not by the "true" value the tracking lookup
                                // expects.
                                if (doc.GetElementInnerText("Ack").Contains("执行成功"))
                                {
                                    string trackingNumber = doc.GetElementInnerText("billid");
                                    string corpBillId = doc.GetElementInnerText("corpbillid");
                                    // The declared value in the result is the sum over all
                                    // products; for example products declared at 3.5 and 2 give
                                    // 5.5.
                                    double? declaredValueSum = 0;
                                    foreach (FenrozaOrderProduct item in order.ContainProduct)
                                    {
                                        declaredValueSum = declaredValueSum + item.DeclaredValue;
                                    }
                                    // The channel name comes from the Channel set in SubmitSingle.
                                    order.Source.NewLogistics = new LogisticsResult2(trackingNumber, order.Channel.Name, declaredValueSum, 0, corpBillId, null, null, null);
                                    order.IsSubmitted = true;
                                    order.Source.Message = string.Empty;
                                    return order.Source.NewLogistics;
                                }
                                else
                                {
                                    // The message is built from Ack, then Error, then
                                    // DefineMessage in parentheses when present: Ack "A", Error
                                    // "E" and DefineMessage "D" give "A E(D)", and without
                                    // DefineMessage "A E".
                                    order.Source.Message = doc.GetElementInnerText("Ack");
                                    string result = doc.GetElementInnerText("DefineMessage");
                                    if (string.IsNullOrWhiteSpace(result))
                                    {
                                        order.Source.Message += string.Format(" {0}", doc.GetElementInnerText("Error"));
                                    }
                                    else
                                    {
                                        order.Source.Message += string.Format(" {0}({1})", doc.GetElementInnerText("Error"), result);
                                    }
                                }

                            }
                            else
                            {
                                // Caught just below, so an empty reply ends up as the source
                                // order's message.
                                throw new Exception("提交订单出现未知错误！");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the builder, the network or XML parsing becomes the
                        // order's message, and the method falls through to return null.
                        order.Source.Message = ex.Message;
                    }

                }
                else
                {
                    // Holds the Channel and Receiver check messages, joined by newlines.
                    order.Source.Message = error;
                }
            }
            return null;
        }

        /// <summary>
        /// Serializes the order into a CreateAndPreAlertOrderService root with trimmed credentials.
        /// Under it sits a CreateAndPreAlertOrderRequestArray with one
        /// CreateAndPreAlertOrderRequest. That request holds the tracking number, reference number,
        /// channel id and receiver fields, then a DeclareInvoiceArray with one DeclareInvoice per
        /// product. Blank values are left out by WriteElement.
        /// </summary>
        private string BuildDataForCreateOrder(FenrozaOrder order)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb))
            {
                writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");
                writer.WriteStartElement("CreateAndPreAlertOrderService");
                string[] strs = LogisticsClientHelper.Read(this.Company);
                if (strs != null && strs.Length >= 2)
                {

                    WriteElement(writer, "authtoken", strs[1].Trim());
                    WriteElement(writer, "clientid", strs[0].Trim());
                }
                else
                {
                    WriteElement(writer, "authtoken", strs[1].Trim());
                    WriteElement(writer, "clientid", strs[0].Trim());
                }

                writer.WriteStartElement("CreateAndPreAlertOrderRequestArray");
                writer.WriteStartElement("CreateAndPreAlertOrderRequest");

                // billid carries the tracking number copied from the order's earlier logistics; it
                // is omitted when blank.
                WriteElement(writer, "billid", order.TrackNumber);
                WriteElement(writer, "refernumb", order.Number);
                WriteElement(writer, "channelid", order.Channel.Id);
                WriteElement(writer, "recname", order.Receiver.Name);
                WriteElement(writer, "recaddr", order.Receiver.Street);
                WriteElement(writer, "recaddr1", order.Receiver.Street1);
                WriteElement(writer, "recaddr2", order.Receiver.Street2);
                WriteElement(writer, "rectel", order.Receiver.Phone);
                WriteElement(writer, "reccorp", order.Receiver.CompanyName);
                WriteElement(writer, "recprovince", order.Receiver.State);
                WriteElement(writer, "reccity", order.Receiver.City);
                WriteElement(writer, "recpost", order.Receiver.Postcode);
                WriteElement(writer, "recemail", order.Receiver.Email);
                WriteElement(writer, "country", order.Receiver.Country.Code);
                
                writer.WriteStartElement("DeclareInvoiceArray");

                // Numeric product fields are written with ToString, so they follow the current
                // culture's number format.
                foreach (FenrozaOrderProduct item in order.ContainProduct)
                {
                    writer.WriteStartElement("DeclareInvoice");
                    WriteElement(writer, "itemcont", item.NameCn);
                    WriteElement(writer, "itemcustoms", item.NameEn);
                    WriteElement(writer, "itempeihuo", item.PeihuoInfo);
                    WriteElement(writer, "itemvalue", item.DeclaredValue.ToString());
                    WriteElement(writer, "itemnum", item.Count.ToString());
                    WriteElement(writer, "itemprodno", item.HsCode);
                    WriteElement(writer, "itemphnote", item.Remark);
                    WriteElement(writer, "itemunit", item.Unit);
                    WriteElement(writer, "itemsbprice", item.UnitPrice.ToString());
                    WriteElement(writer, "itemimgurl", item.ImageUrl);
                    writer.WriteEndElement();
                }
               
                // These four calls close DeclareInvoiceArray, CreateAndPreAlertOrderRequest, the
                // request array and the root, in that order.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();//CreateAndPreAlertOrderService

                writer.Flush();
                writer.Close();
            }
            // The StringBuilder is read after the writer has been closed and disposed, when all
            // its output is in the builder.
            return sb.ToString();
        }

        #endregion


        #region ILogistics4 成员


        /// <summary>
        /// Opens the login window for this company.
        /// </summary>
        public void SetAccouct(System.Windows.Window owner)
        {
            LoginWindow.Login(Company);
        }

        #endregion

        #region ILogistics4 成员
        public bool ValidationLogin()
        {
            // Uses the same login check as the submission and lookup paths.
            return JSON.GTA.Logistics.VelmeTor.Helper.VerifyLogin(Company);
        }
        #endregion
    }
}
