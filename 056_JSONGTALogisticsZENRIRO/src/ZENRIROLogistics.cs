/*
 * Implements the module's logistics interfaces for one company. The constructor sets the shared
 * Common.Current to that company and loads its account, so later calls use that company's
 * credentials, address file and service address, and creating another instance with a different
 * company switches them for all. Submitting an order wraps it in an SJOrder, builds createorder
 * JSON with the saved sender address, posts it inside a SOAP envelope and reads the JSON result.
 * Order creation, label printing and login are handed to dialogs.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Text;
using System.Windows;
using System.Xml;

namespace JSON.GTA.Logistics.ZENRIRO
{
    public class ZENRIROLogistics : ILogistics2, IDisposable, ILogistics4
    {
        public LogisticsCompany Company { get; private set; }
        public ZENRIROLogistics(LogisticsCompany company)
        {
            this.Company = company;
            Common.Current.Company = company;
            // The result is ignored; a company with no stored credentials simply leaves them
            // empty.
            Common.Current.GetAccount(company);
        }

        public bool CreateOrders(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type)
        {
            return MainWindow.ShowDialog(datas, type, this.Company);
        }


        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, JSON.GTA.API.Contract.ShopType type)
        {
            // GetAccount re-reads the store and is false only when nothing is stored for the
            // company.
            if (Common.Current.GetAccount(Company))
            {
                string result;
                if (QueryTrackNumber.GetTrackNumber(package.PackageCode, this.Company, out result))
                {
                    JSON.GTA.ControlLibrary.MessageBoxHelper.ShowMessage("获取成功");
                    // The tracking result is comma-separated: "A,B" yields A as the first value
                    // and B as the fifth; any other count uses its second part as the first value.
                    var list = result.Split(new string[] { "," }, StringSplitOptions.None);
                    if (list.Length == 2)
                    {
                        return new LogisticsResult2(list[0], null, null, null, list[1], null, null, null);
                    }
                    else
                    {
                        return new LogisticsResult2(list[1], null);
                    }
                }
                else { throw new Exception(result); }

            }
            else
            {
                throw new Exception("请先输入客户验证码及验证码后再试！");
            }
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, JSON.GTA.API.Contract.ShopType type)
        {
            List<string> packageCodes = new List<string>();
            foreach (var item in packageList)
            {
                packageCodes.Add(item.PackageCode);
            }
            // Returns the label dialog's result for the collected package codes.
            return new PrintLabels(packageCodes.ToArray()).ShowDialog().Value;
        }
        public void Dispose()
        {


        }
        public LogisticsResult2 SubmitSingle(LogisticsOrder2 order, JSON.GTA.API.Contract.ShopType shopType)
        {
            // Declared as 其他 and returned, as the create dialog's orders start.
            return GetSubmitData(new Entity.SJOrder(order) { DeclareType = new Entity.SJPostType("其他 ", "4"), IsReturn = new Entity.SJPostType("退回", "Y") }, order);
        }
        private LogisticsResult2 GetSubmitData(Entity.SJOrder order, LogisticsOrder2 order2)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    // Clears the entity's earlier error before the new attempt.
                    order.ErrorMessage = string.Empty;
                    // The create dialog's call: createorder through the ServiceEntrance SOAP operation, whose
                    // result is JSON text.
                    wc.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                    wc.Headers["SOAPAction"] = "http://tempuri.org/ServiceEntrance";
                    var json = CreateData(order);
                    string result = Encoding.UTF8.GetString(wc.UploadData(Common.GetSubmitUri(), "POST", Encoding.UTF8.GetBytes(json)));
                    XmlDocument xml = new XmlDocument();
                    // With no resolver, the parser fetches no external DTDs or entities named in
                    // the response.
                    xml.XmlResolver = null;
                    xml.LoadXml(result);
                    // The SOAP result element holds JSON text; its success field is compared as a
                    // string, "1" meaning accepted.
                    JObject response = JObject.Parse(xml.GetElementsByTagName("ServiceEntranceResult")[0].InnerText);
                    if (response["success"].Value<string>() == "1")
                    {
                        // The service's shipping_method_no becomes the tracking number, passed as
                        // both the first and the fifth value of the result.
                        string cainiaowaybill = response["data"]["shipping_method_no"].Value<string>();
                        double pkgWeight = 0;
                        double? forecastCost = 0;
                        foreach (var productItem in order.ProductList)
                        {
                            pkgWeight += (productItem.UnitPrice * productItem.Num);
                            forecastCost += productItem.Weight * productItem.Num;
                        }
                        order2.Message = string.Empty;
                        order2.IsSubmited = true;
                        return new LogisticsResult2(cainiaowaybill, order.PostType.Name, pkgWeight, null, cainiaowaybill, null, null, null);
                    }
                    else
                    {
                        // On rejection the order carries both messages joined by a slash, and null
                        // is returned instead of an exception.
                        order2.Message = response.Value<string>("cnmessage") + "/" + response.Value<string>("enmessage");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the request, the XML or JSON parsing, or missing fields are
                // re-raised with only their message.
                throw new Exception(ex.Message);
            }
            return null;


        }
        private string CreateData(Entity.SJOrder order)
        {
            // The create dialog's createorder data, with the sender saved for the company.
            string json = MainWindow.ViewModel.CreateData(order, Common.ReadAddess());
            // The account id and password are sent as appToken and appKey, and the JSON goes
            // inside paramsJson as escaped text, so its quotes and brackets do not break the XML.
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sb.Append("<s:Envelope xmlns:s =\"http://schemas.xmlsoap.org/soap/envelope/\">");
            sb.Append("<s:Body>");
            sb.Append(" <ServiceEntrance xmlns=\"http://tempuri.org/\" xmlns:i =\"http://www.w3.org/2001/XMLSchema-instance\">");
            sb.AppendFormat("<appToken>{0}</appToken>", XmlText(Common.Current.AccountId));
            sb.AppendFormat("<appKey>{0}</appKey>", XmlText(Common.Current.AccountPassword));
            sb.AppendFormat("<serviceMethod>{0}</serviceMethod>", "createorder");
            sb.AppendFormat("<paramsJson>{0}</paramsJson>", XmlText(json));
            sb.Append("</ServiceEntrance>");
            sb.Append("</s:Body>");
            sb.Append("</s:Envelope>");
            return sb.ToString();
        }

        private static string XmlText(object value)
        {
            // Null stays null, which AppendFormat writes as empty element content; other values
            // are converted to text and XML-escaped, e.g. a&b becomes a&amp;b.
            return value == null ? null : SecurityElement.Escape(Convert.ToString(value));
        }

        public void SetAccouct(Window owner)
        {
            // The dialog's result is not passed on; the saved account takes effect through
            // Common.Current.
            Login.ShowDialog(owner);
        }

        public bool ValidationLogin()
        {
            // Same test as Common.CheckAccount: the token is not required.
            if (string.IsNullOrWhiteSpace(Common.Current.AccountId) || string.IsNullOrWhiteSpace(Common.Current.AccountPassword))
            {
                return false;
            }
            return true;
        }
    }
}
