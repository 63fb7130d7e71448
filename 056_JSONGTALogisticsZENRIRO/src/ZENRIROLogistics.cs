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
            Common.Current.GetAccount(company);
        }

        public bool CreateOrders(System.Collections.ObjectModel.ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type)
        {
            return MainWindow.ShowDialog(datas, type, this.Company);
        }


        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, JSON.GTA.API.Contract.ShopType type)
        {
            if (Common.Current.GetAccount(Company))
            {
                string result;
                if (QueryTrackNumber.GetTrackNumber(package.PackageCode, this.Company, out result))
                {
                    JSON.GTA.ControlLibrary.MessageBoxHelper.ShowMessage("获取成功");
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
            return new PrintLabels(packageCodes.ToArray()).ShowDialog().Value;
        }
        public void Dispose()
        {


        }
        public LogisticsResult2 SubmitSingle(LogisticsOrder2 order, JSON.GTA.API.Contract.ShopType shopType)
        {
            return GetSubmitData(new Entity.SJOrder(order), order);
        }
        private LogisticsResult2 GetSubmitData(Entity.SJOrder order, LogisticsOrder2 order2)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    order.ErrorMessage = string.Empty;
                    wc.Headers[HttpRequestHeader.ContentType] = "text/json; charset=utf-8";
                    wc.Headers["SOAPAction"] = "";
                    var json = CreateData(order);
                    string result = Encoding.UTF8.GetString(wc.UploadData(string.Format(Common.GetSubmitUri(), "submitOrderForecast"), "POST", Encoding.UTF8.GetBytes(json)));
                    XmlDocument xml = new XmlDocument();
                    xml.XmlResolver = null;
                    xml.LoadXml(result);
                    if (xml.GetElementInnerText("Ack").ToString() == "执行成功！")
                    {
                        string cainiaowaybill = xml.GetElementInnerText("billid");
                        string cainiaosortcode = xml.GetElementInnerText("refernumb");
                        string waybillcode = xml.GetElementInnerText("corpbillid");
                        string cainiaopackageCode = xml.GetElementInnerText("country");
                        string txLogisticID = xml.GetElementInnerText("channelid");
                        double pkgWeight = 0;
                        double? forecastCost = 0;
                        foreach (var productItem in order.ProductList)
                        {
                            pkgWeight += (productItem.UnitPrice * productItem.Num);
                            forecastCost += productItem.Weight * productItem.Num;
                        }
                        order2.Message = string.Empty;
                        order2.IsSubmited = true;
                        return new LogisticsResult2(cainiaowaybill, order.PostType.Name, pkgWeight, null, waybillcode, null, null, null);
                    }
                    else
                    {
                        order2.Message = xml.GetElementInnerText("Error");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return null;


        }
        private string CreateData(Entity.SJOrder order)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            sb.Append("<CreateAndPreAlertOrderService>");
            sb.AppendFormat("<authtoken>{0}</authtoken>", XmlText(Common.Current.AccountPassword));
            sb.AppendFormat("<clientid>{0}</clientid>", XmlText(Common.Current.AccountId));
            sb.Append("<CreateAndPreAlertOrderRequestArray>");
            {
                sb.Append("<CreateAndPreAlertOrderRequest>");
                sb.AppendFormat("<billid>{0}</billid>", XmlText(order.TrackNum));
                sb.AppendFormat("<refernumb >{0}</refernumb >", XmlText(order.CustomerOrderNo));
                sb.AppendFormat("<channelid>{0}</channelid>", XmlText(order.Source.ThirdChannel.ChannelCode));
                sb.AppendFormat("<recname>{0}</recname>", XmlText(order.ReceiverName));
                sb.AppendFormat("<recaddr1>{0}</recaddr1>", XmlText(order.Address1));
                sb.AppendFormat("<recaddr2>{0}</recaddr2>", XmlText(order.Address2));
                sb.AppendFormat("<rectel>{0}</rectel>", XmlText(order.Phone));
                sb.AppendFormat("<reccorp>{0}</reccorp>", XmlText(order.CompanyName));
                sb.AppendFormat("<recprovince>{0}</recprovince>", XmlText(order.State));
                sb.AppendFormat("<reccity>{0}</reccity>", XmlText(order.City));
                sb.AppendFormat("<recpost>{0}</recpost>", XmlText(order.Zip));
                sb.AppendFormat("<recemail>{0}</recemail>", XmlText(order.Email));
                sb.AppendFormat("<country>{0}</country>", XmlText(order.Country));
                sb.AppendFormat("<weight>{0}</weight>", XmlText(order.TotalWeight));
                {
                    sb.Append("<DeclareInvoiceArray>");
                    foreach (JSON.GTA.Logistics.ZENRIRO.Entity.SJOrderProduct item in order.ProductList)
                    {
                        sb.Append("<DeclareInvoice>");
                        sb.AppendFormat("<itemcont>{0}</itemcont>", XmlText(item.PkgCnName));
                        sb.AppendFormat("<itemcustoms>{0}</itemcustoms>", XmlText(item.PkgEnName));
                        sb.AppendFormat("<itempeihuo>{0}</itempeihuo>", XmlText(item.Distribution));
                        sb.AppendFormat("<itemvalue>{0}</itemvalue>", XmlText(item.UnitPrice));
                        sb.AppendFormat("<itemnum>{0}</itemnum>", XmlText(item.Num));
                        sb.AppendFormat("<itemprodno>{0}</itemprodno>", XmlText(item.HaikwanCode));
                        sb.AppendFormat("<itemphnote>{0}</itemphnote>", "");
                        sb.AppendFormat("<itemunit>{0}</itemunit>", XmlText(item.Unit.Value));
                        sb.AppendFormat("<itemsbprice>{0}</itemsbprice>", XmlText(item.UnitPrice));
                        sb.AppendFormat("<itemweight>{0}</itemweight>", XmlText(item.Weight));
                        sb.AppendFormat("<itemimgurl>{0}</itemimgurl>", XmlText(item.ProductUrl));
                        sb.AppendFormat("<itemsku >{0}</itemsku >", XmlText(item.ItemCode));
                        sb.Append("</DeclareInvoice>");
                    }
                    sb.Append("</DeclareInvoiceArray>");
                }
                sb.Append("</CreateAndPreAlertOrderRequest>");
            }
            sb.Append("</CreateAndPreAlertOrderRequestArray>");
            sb.Append("</CreateAndPreAlertOrderService>");
            return sb.ToString();
        }

        private static string XmlText(object value)
        {
            return value == null ? null : SecurityElement.Escape(Convert.ToString(value));
        }

        public void SetAccouct(Window owner)
        {
            Login.ShowDialog(owner);
        }

        public bool ValidationLogin()
        {
            if (string.IsNullOrWhiteSpace(Common.Current.AccountId) || string.IsNullOrWhiteSpace(Common.Current.AccountPassword))
            {
                return false;
            }
            return true;
        }
    }
}
