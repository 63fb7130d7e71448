/*
 * Implements ILogistics2 and ILogistics4 for one carrier company, fixed at construction. Creating
 * orders opens MainWindow's dialog. SubmitSingle turns the order into a BOrder, builds an XML
 * forecast request with CreateData, posts it to the URL from Common.GetSubmitUri and reads the XML
 * reply. QueryLogisticsInfo asks QueryTrackNumber for a tracking number, and GetPrintLabels opens
 * the PrintLabels window. Credentials come from Common.GetAccount for this company and are entered
 * in the Login window that SetAccouct opens.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.DranoRo.Entity;
using JSON.GTA.Logistics.DranoRo.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml;
using JSON.GTA.Logistics;
using JSON.GTA.Utilities;

namespace JSON.GTA.Logistics.DranoRo
{
    public class DranoRoLogistics : ILogistics2, ILogistics4
    {

        public DranoRoLogistics(LogisticsCompany company)
        {
            this.Company = company;
        }
        public LogisticsCompany Company
        {
            get;
            private set;
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            // Returns the result of the order dialog, opened for this company.
            return MainWindow.ShowDialog(datas, type, this.Company);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, ShopType type)
        {
            // Without stored credentials no query is sent and an exception is thrown.
            if (Common.CheckAccount(this.Company))
            {
                string ResultMessage;
                string[] strs = Common.GetAccount(this.Company);
                if(QueryTrackNumber.GetTrackNumber(package.PostAccountId, out ResultMessage, Company, strs))
                {
                    MessageBoxHelper.ShowMessage("获取成功");
                    // On success ResultMessage is comma-separated. With exactly two parts, the
                    // first part is returned along with PostAccountId; otherwise the second part
                    // is returned alone. For example "N1,X" gives N1, while "A,N2,X" gives N2.
                    string[] resultMessageList = ResultMessage.Split(',');
                    if(resultMessageList.Length == 2)
                    {

                        return new LogisticsResult2(resultMessageList[0], null, null, null, package.PostAccountId);
                    }
                    else
                    {
                        return new LogisticsResult2(resultMessageList[1], null);
                    }
                }
                else
                {
                    // On failure ResultMessage holds the error text, which becomes the exception
                    // message.
                    throw new Exception(ResultMessage);
                }


            }
            else
            {
                throw new Exception("请先输入客户验证码及验证码后再试！");
            }
        }



        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            List<string> orderList = new List<string>();

            foreach (var item in packageList)
            {
                orderList.Add(item.PostAccountId);
            }
            // Labels are requested by each package's PostAccountId, in package order.
            return new PrintLabels(orderList.ToArray(), Company).ShowDialog().Value;
        }

        public void Dispose()
        {

        }

        public LogisticsResult2 SubmitSingle(LogisticsOrder2 order, ShopType shopType)
        {
            return this.GetSubmitData(new BOrder(order, false), order);
        }
        /// <summary>
        /// 数据上报
        /// </summary>
        private LogisticsResult2 GetSubmitData(BOrder order, LogisticsOrder2 order2)
        {
            try
            {

                using (var webClient = new WebClient())
                {
                    order.ErrorMessage = string.Empty;
                    webClient.Headers[HttpRequestHeader.ContentType] = "text/json; charset=utf-8";
                    webClient.Headers["SOAPAction"] = "";

                    string[] strs = Common.GetAccount(this.Company);
                    // Missing credentials stop the call before any request is sent; the catch
                    // below wraps this exception again.
                    if (strs == null)
                        throw new Exception("账号信息不能为空!");
                    var data = CreateData(order, strs);

                    // The company template is filled with the method name submitOrderForecast and
                    // the XML body is sent as UTF-8 bytes. The reply is decoded as UTF-8 and
                    // parsed as XML, and a reply that is not XML makes LoadXml throw.
                    var result = System.Text.Encoding.UTF8.GetString(webClient.UploadData(string.Format(Common.GetSubmitUri(this.Company), "submitOrderForecast"), "POST", System.Text.Encoding.UTF8.GetBytes(data)));
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(result);
                    // Success requires the Ack element's text to equal this exact string; any
                    // other text counts as a rejection.
                    if (doc.GetElementInnerText("Ack").ToString() == "执行成功！")
                    {
                        var billId = doc.GetElementInnerText("billid");
                        var corpBillId = doc.GetElementInnerText("corpbillid");

                        double totalPrice = 0d;
                        // The total price is the sum of unit price times quantity, with a missing
                        // price counted as 0. Prices 2.5 and none with quantities 2 and 3 give
                        // 5.0.
                        foreach (var item in order.ProductList)
                        {
                            totalPrice += (item.UnitPrice ?? 0d) * item.Num;
                        }
                        order2.Message = string.Empty;
                        order2.IsSubmited = true;
                        // The create dialog's form, which the query and labels read: carrier bill, channel code and
                        // the order type the dialog gives the company's orders (快件订单 for DranoRo2-5, else 仓储订单).
                        string orderType = new[] { LogisticsCompany.DranoRo2, LogisticsCompany.DranoRo3, LogisticsCompany.DranoRo4, LogisticsCompany.DranoRo5 }.Contains(this.Company) ? "1" : "3";
                        // Blank parts are dropped from the joined value. An empty corporate bill
                        // id with channel code C1 and order type 3 gives "C1,3".
                        return new LogisticsResult2(billId, order.PostType.Name, totalPrice, null, string.Join(",", new[] { corpBillId, order.PostType.Value, orderType }.Where(t => !string.IsNullOrWhiteSpace(t))));
                    }
                    else
                    {
                        // On rejection the carrier's Error text is stored on the order, and the
                        // method then returns null.
                        order2.Message = doc.GetElementInnerText("Error");
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, network and XML errors included, comes out as a plain Exception
                // carrying only the original message.
                throw new Exception(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Builds the request XML as text. Every value passes through XmlText, so it is escaped and
        /// formatted the same way on any culture.
        /// </summary>
        private string CreateData(BOrder order, string[] strs)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            builder.Append("<CreateAndPreAlertOrderService>");
            // The stored password (index 1) is sent as the auth token and the account id (index 0)
            // as the client id.
            builder.AppendFormat("<authtoken>{0}</authtoken>", XmlText(strs[1]));
            builder.AppendFormat("<clientid>{0}</clientid>", XmlText(strs[0]));
            builder.Append("<CreateAndPreAlertOrderRequestArray>");
            builder.Append("<CreateAndPreAlertOrderRequest>");
            builder.AppendFormat("<billid>{0}</billid>", XmlText(order.TrackNum));
            builder.AppendFormat("<refernumb >{0}</refernumb >", XmlText(order.CustomerOrderNo));
            builder.AppendFormat("<channelid>{0}</channelid>", XmlText(order.Source.ThirdChannel.ChannelCode));
            builder.AppendFormat("<recname>{0}</recname>", XmlText(order.ReceiverName));
            builder.AppendFormat("<recaddr1>{0}</recaddr1>", XmlText(order.Address1));
            builder.AppendFormat("<recaddr2>{0}</recaddr2>", XmlText(order.Address2));
            builder.AppendFormat("<rectel>{0}</rectel>", XmlText(order.Phone));
            builder.AppendFormat("<reccorp>{0}</reccorp>", XmlText(order.CompanyName));
            builder.AppendFormat("<recprovince>{0}</recprovince>", XmlText(order.State));
            builder.AppendFormat("<reccity>{0}</reccity>", XmlText(order.City));
            builder.AppendFormat("<recpost>{0}</recpost>", XmlText(order.Zip));
            builder.AppendFormat("<recemail>{0}</recemail>", XmlText(order.Email));
            builder.AppendFormat("<country>{0}</country>", XmlText(order.Country));
            builder.AppendFormat("<weight>{0}</weight>", XmlText(order.TotalWeight));
            builder.Append("<DeclareInvoiceArray>");
            // One DeclareInvoice element is written for each product, in list order.
            foreach (var item in order.ProductList)
            {
                builder.Append("<DeclareInvoice>");
                builder.AppendFormat("<itemcont>{0}</itemcont>", XmlText(item.PkgCnName));
                builder.AppendFormat("<itemcustoms>{0}</itemcustoms>", XmlText(item.PkgEnName));
                builder.AppendFormat("<itempeihuo>{0}</itempeihuo>", XmlText(item.Distribution));
                // The unit price is sent twice, as the item value and as the declared price.
                builder.AppendFormat("<itemvalue>{0}</itemvalue>", XmlText(item.UnitPrice));
                builder.AppendFormat("<itemnum>{0}</itemnum>", XmlText(item.Num));
                builder.AppendFormat("<itemprodno>{0}</itemprodno>", XmlText(item.HaikwanCode));
                builder.AppendFormat("<itemphnote>{0}</itemphnote>", "");
                builder.AppendFormat("<itemunit>{0}</itemunit>", XmlText(item.Unit.Value));
                builder.AppendFormat("<itemsbprice>{0}</itemsbprice>", XmlText(item.UnitPrice));
                builder.AppendFormat("<itemweight>{0}</itemweight>", XmlText(item.Weight));
                builder.AppendFormat("<itemimgurl>{0}</itemimgurl>", XmlText(item.ProductUrl));
                builder.AppendFormat("<itemsku >{0}</itemsku >", XmlText(item.ItemCode));
                builder.Append("</DeclareInvoice>");
            }
            builder.Append("</DeclareInvoiceArray>");
            builder.Append("</CreateAndPreAlertOrderRequest>");
            builder.Append("</CreateAndPreAlertOrderRequestArray>");
            builder.Append("</CreateAndPreAlertOrderService>");
            return builder.ToString();
        }

        private static string XmlText(object value)
        {
            // Null becomes an empty string. Other values are formatted with the invariant culture,
            // so 1.5 stays "1.5" on any system locale. SecurityElement.Escape then replaces XML
            // special characters, so "A&B" becomes "A&amp;B".
            return value == null ? string.Empty : SecurityElement.Escape(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        public void SetAccouct(Window owner)
        {
            // The login window saves the account under MainWindow.Company.
            MainWindow.Company = this.Company;
            Login.ShowDialog(owner);
        }

        public bool ValidationLogin()
        {
            string[] list = Common.GetAccount(this.Company);
            // Stricter than Common.CheckAccount: both the account id and the password must be
            // non-blank.
            if (list == null || string.IsNullOrWhiteSpace(list[0]) || string.IsNullOrWhiteSpace(list[1]))
            {
                return false;
            }
            return true;
        }
    }
}
