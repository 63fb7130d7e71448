/*
 * Adapts the SFC carrier to the logistics interfaces. Order creation and label printing hand off
 * to dialogs. SubmitSingle first rebuilds Address from the current shop's default sender and
 * validates it, offering the user a chance to fix it until it passes or is declined. It then posts
 * a SOAP addOrder envelope built by getPostData and reads the XML reply. On success it stores a
 * LogisticsResult2 on the source order and marks it submitted; on failure it stores a message and
 * returns null.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.BLL;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Entity;
using JSON.GTA.Logistics.SFC.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Security;
using System.Text;
using System.Windows;
using System.Xml;

namespace JSON.GTA.Logistics.SFC
{
    public class SFCLogistics : ILogistics2, IDisposable,ILogistics4
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.SFC; }
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, JSON.GTA.API.Contract.ShopType type)
        {
            return CreateOrder.ShowDialog(datas,type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, JSON.GTA.API.Contract.ShopType type)
        {
            // Tracking queries go through this interface but always throw.
            throw new NotSupportedException();
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, JSON.GTA.API.Contract.ShopType type)
        {
            // Each package contributes its PostAccountId as one order code, in package order.
            List<string> orders = new List<string>();
            foreach (var package in packageList)
            {
                orders.Add(package.PostAccountId);
            }

            if (new PrintLabels(orders.ToArray()).ShowDialog() == true)
                return true;
            return false;
        }
        public void Dispose()
        {
           
        }

        public LogisticsResult2 SubmitSingle(LogisticsOrder2 order, ShopType shopType)
        {
            // Returns null without contacting the service when the sender address is invalid and
            // the user declines to configure it.
            if (GetAddress())
                return Submit(new SFCOrder(order));
            else return null;
        }

        private LogisticsResult2 Submit(SFCOrder order)
        {
            // An order already marked submitted is skipped and yields null.
            if (!order.IsSubmitted)
            {
                try
                {
                    using (var client = new WebClient())
                    {
                        client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                        // The source order's old tracking number is sent as trackingNumber1
                        // alongside the new order.
                        string str = Encoding.UTF8.GetString(client.UploadData(Helper.SFCUrl, Encoding.UTF8.GetBytes(getPostData(order, this.Address, order.Source.OldLogistics.TrackingNumber))));

                        XmlDocument xml = new XmlDocument();
                        xml.LoadXml(str);

                        // Any status other than "Y" leaves the order unsubmitted and copies the
                        // reply's note element into its message.
                        if (xml.GetElementInnerText("orderActionStatus") == "Y")
                        {
                            string track = xml.GetElementInnerText("trackingNumber");
                            string postAccountId = xml.GetElementInnerText("orderCode");
                            // When the reply carries no tracking number, orderCode is used as the
                            // tracking number and is also kept as the post account id.
                            if (string.IsNullOrWhiteSpace(track))
                                track = postAccountId;
                            // Worth and weight come from the SFCOrder, and the channel name from
                            // the source order's third-party channel.
                            order.Source.NewLogistics = new LogisticsResult2(track, order.Source.ThirdChannel.ChannelName, (double)order.GoodsDeclareWorth, order.Weight, postAccountId);
                            order.Source.IsSubmited = true;
                            return order.Source.NewLogistics;
                        }
                        else order.Source.Message = xml.GetElementInnerText("note");
                    }
                }
                catch (WebException exp)
                {
                    // The error body is read in full; an
                    // empty body is taken to mean the service cannot be reached.
                    if (exp.Response == null)
                    {
                        // No response at all, such as a failed connection, leaves only the
                        // exception text to show.
                        order.Source.Message = exp.Message;
                        return null;
                    }
                    var stream = exp.Response.GetResponseStream();
                    string str;
                    using (var reader = new System.IO.StreamReader(stream, Encoding.UTF8))
                        str = reader.ReadToEnd();
                    // The thrown exception is not caught here and escapes from SubmitSingle.
                    if (string.IsNullOrWhiteSpace(str))
                        throw new NotFoundServiceException();
                    order.Source.Message = str;
                }
            }
            // Reached on every failure path, including rejected, errored and already-submitted
            // orders.
            return null;
        }

        /// <summary>
        /// Mutually recursive with ConfigAddress: every Yes opens the sender settings and checks
        /// again, so the loop ends only with a valid address (true) or a No (false).
        /// </summary>
        private bool GetAddress()
        {
            SetAddress();
            var error = this.Address.Error;
            if (string.IsNullOrWhiteSpace(error))
                return true;
            if (MessageBoxHelper.ConfirmYesNo(string.Format(Resources.WarehouseOrderSenderInvalidIsConfig, error)))
                return ConfigAddress();
            return false;
        }

        private bool ConfigAddress()
        {
            SenderSetter.ShowDialog();
            return GetAddress();
        }

        public SendAddressInfo Address { get; private set; }
        /// <summary>
        /// Replaces Address on every call; with no default sender every field stays null, so Error
        /// reports the missing postcode. SendCompany is never filled here.
        /// </summary>
        public void SetAddress()
        {
            var addresser = AddresserBLL.EnsureInstance().GetShopDefaultAddress(AppContext.CurrentShop);
            this.Address = new SendAddressInfo();
            if (addresser != null)
            {
                this.Address.SendCity = addresser.City;
                this.Address.SendAddress = addresser.Address;
                this.Address.SendContact = addresser.Name;
                this.Address.SendCountry = addresser.Country;
                this.Address.SendPostCode = addresser.Zip;
                this.Address.SendProvince = addresser.Province;
                this.Address.SendTel = addresser.Tel;
                this.Address.SendMobile = addresser.Mobile;
            }
        }

        /// <summary>
        /// Credentials come from Helper.CusIdAndToken at index 2 for userId, 0 for appKey and 1 for
        /// token, the order LoginWindow saves them in.
        /// </summary>
        public static string getPostData(SFCOrder order, SendAddressInfo Address, string trackNum)
        {
            string[] AppArr = Helper.CusIdAndToken();

            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body><addOrderRequest xmlns=\"http://www.example.org/ShipRate/\"><HeaderRequest xmlns=\"\">");
            sb.Append("<userId>" + EscapeXml(AppArr[2]) + "</userId>");
            sb.Append("<appKey>" + EscapeXml(AppArr[0]) + "</appKey>");
            sb.Append("<token>" + EscapeXml(AppArr[1]) + "</token>");
            sb.Append("</HeaderRequest><addOrderRequestInfo xmlns=\"\">");
            sb.Append("<customerOrderNo>" + EscapeXml(order.CustomerOrderNo) + "</customerOrderNo>");
            sb.Append("<trackingNumber1>" + EscapeXml(trackNum) + "</trackingNumber1>");
            sb.Append("<shipperName>" + EscapeXml(Address.SendContact) + "</shipperName>");
            sb.Append("<shipperAddress>" + EscapeXml(Address.SendAddress) + "</shipperAddress>");
            sb.Append("<shipperZipCode>" + EscapeXml(Address.SendPostCode) + "</shipperZipCode>");
            sb.Append("<shipperCompanyName>" + EscapeXml(Address.SendCompany) + "</shipperCompanyName>");
            sb.Append("<shippingMethod>" + EscapeXml(order.Source.ThirdChannel.ChannelCode) + "</shippingMethod>");
            sb.Append("<recipientCountry>" + EscapeXml(order.Source.Receiver.Country.NameEN) + "</recipientCountry>");
            sb.Append("<recipientName>" + EscapeXml(order.RecipientName) + "</recipientName>");
            sb.Append("<recipientState>" + EscapeXml(order.RecipientState) + "</recipientState>");
            sb.Append("<recipientCity>" + EscapeXml(order.RecipientCity) + "</recipientCity>");
            sb.Append("<recipientAddress>" + EscapeXml(order.RecipientAddress) + "</recipientAddress>");
            sb.Append("<recipientZipCode>" + EscapeXml(order.RecipientZipCode) + "</recipientZipCode>");
            sb.Append("<recipientPhone>" + EscapeXml(order.RecipientPhone) + "</recipientPhone>");
            sb.Append("<recipientEmail>" + EscapeXml(order.RecipientEmail) + "</recipientEmail>");

            // Accumulates totals over the goods lines: descriptions joined by "/", summed
            // quantities and summed line worths.
            string detilStr = null;
            int qu = 0;
            double worth = 0;
            foreach (OrderProduct pro in order.ContainProduct)
            {
                detilStr = detilStr + pro.DetaiDescription + "/";
                qu = qu + pro.DetailQuantity;
                // Adds the line worth as is, since a line created in the constructor already
                // holds the worth per line.
                worth = worth + pro.DetailWorth;
                sb.Append("<goodsDetails>");
                sb.Append("<detailDescription>" + EscapeXml(pro.DetaiDescription) + "</detailDescription>");
                sb.Append("<detailQuantity>" + pro.DetailQuantity + "</detailQuantity>");
                sb.Append("<detailWorth>" + pro.DetailWorth.ToString("0.##") + "</detailWorth>");
                sb.Append("<detailDescriptionCN>" + EscapeXml(pro.DetaiDescriptionCN) + "</detailDescriptionCN>");
                sb.Append("<hsCode>" + EscapeXml(pro.HsCode) + "</hsCode>");
                sb.Append("<enMaterial>" + EscapeXml(pro.EnMaterial) + "</enMaterial>");
                sb.Append("<cnMaterial>" + EscapeXml(pro.CnMaterial) + "</cnMaterial>");
                sb.Append("</goodsDetails>");
            }
            // Drops the trailing slash, so "Cup/Mug/" becomes "Cup/Mug"; this needs at least one
            // goods line, or detilStr is still null here.
            sb.Append("<goodsDescription>" + EscapeXml(detilStr.Substring(0, detilStr.Length - 1)) + "</goodsDescription>");
            sb.Append("<goodsQuantity>" + qu.ToString() + "</goodsQuantity>");
            // Formatted with at most two decimals: line worths 2.5 and 6 give "8.5", and 6 alone
            // gives "6".
            sb.Append("<goodsDeclareWorth>" + worth.ToString("0.##") + "</goodsDeclareWorth>");
            sb.Append("<orderStatus>3</orderStatus>");
            sb.Append("<evaluate>" + order.Evaluate.ToString("0.##") + "</evaluate>");
            sb.Append("<isRemoteConfirm>" + EscapeXml(order.IsRemoteConfirm.Key) + "</isRemoteConfirm>");
            sb.Append("</addOrderRequestInfo></addOrderRequest></soap:Body></soap:Envelope>");
            return sb.ToString();

        }

        private static string EscapeXml(object value)
        {
            // Convert.ToString turns null into an empty string, so missing values become empty
            // elements; SecurityElement.Escape then escapes the remaining markup characters.
            string text = Convert.ToString(value);
            // An ampersand becomes the word "And" before escaping, so the service never receives
            // &amp;; for example "A&B" is sent as "AAndB".
            return SecurityElement.Escape(text.Replace("&", "And"));
        }

        /// <summary>
        /// Shows the credential dialog on the UI thread through LoginWindow.ShowWindow.
        /// </summary>
        public void SetAccouct(Window owner)
        {
            LoginWindow.ShowWindow();
        }

        public bool ValidationLogin()
        {
            return Helper.ValidationLogin();
        }
    }
}
