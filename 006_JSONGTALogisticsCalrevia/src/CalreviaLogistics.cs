/*
 * Connects the Calrevia shipping service to the host's logistics interfaces: it opens dialogs to
 * create orders, set the account and print labels, queries tracking details, downloads PDF labels
 * and submits single orders. Every service operation first checks Helper.ValidationLogin, then
 * reads the two stored credentials from Helper.GetCusPas, where the first element is parsed as an
 * int account id and the second is passed alongside it. submit copies a CalreviaOrder into a
 * Service.LogisticsOrder, sends it, and writes the outcome back onto both the wrapper and the
 * source LogisticsOrder2. A submitted wrapper is flagged so that calling submit again on it does
 * not send a second order.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Net;
using System.IO;
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics.Calrevia.Properties;

namespace JSON.GTA.Logistics.Calrevia
{
    public class CalreviaLogistics : ILogistics2, IDisposable, ILogistics4, ILogistics5
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.BTD_Air; }
        }

        public bool IsSetAccount
        {
            get { return true; }
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            return CreateOrder.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(Logistics.LogisticsPackage package, ShopType type)
        {
            if (Helper.ValidationLogin())
            {
                try
                {

                    var cp = Helper.GetCusPas();
                    // int.Parse throws FormatException on a non-numeric account id; the catch
                    // below shows that message, and the method then returns null.
                    var result = Helper.Create().GetLogisticsInfo(int.Parse(cp[0]), cp[1], package.PackageCode);
                    // The declared amount is passed as 0 here, whereas submit passes the order's
                    // DeclareAmount.
                    return new LogisticsResult2(
                        result.TrackingNumber,
                        result.ShippingWay,
                        0, result.Weight,
                         result.PostAccountId, result.PostAccountName, result.PostAccountAddress, result.ReturnPostOffice
                        );
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowMessage(ex.Message);
                }
            }

            // Reached when the login check fails or the query threw, so callers must handle null.
            return null;
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, ShopType type)
        {
            try
            {
                if (Helper.ValidationLogin())
                {
                    // ShowDialog returns bool?, so a null or false dialog result both give false.
                    return new PrintLabels(LogisticsHelper.GetTrackingNumberList(packageList)).ShowDialog() == true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Unlike the other operations, this throws UnlicensedException when the login check fails
        /// instead of returning null or false.
        /// </summary>
        public byte[] GetPdfLabel(LogisticsPacket package, ShopType type)
        {
            if (Helper.ValidationLogin())
            {
                var url = Helper.GetLableUri(new string[] { package.TrackNumber });

                var req = WebRequest.Create(url);
                using (var resp = req.GetResponse())
                using (var ms = new MemoryStream())
                using (var sr = resp.GetResponseStream())
                {
                    byte[] buffer = new byte[2048];
                    int i;
                    // Reads until a zero-byte read; a buffer then holding fewer than ContentLength
                    // bytes throws. If the server sends no Content-Length (-1), the first empty read
                    // ends the loop.
                    while (true)
                    {
                        i = sr.Read(buffer, 0, buffer.Length);
                        if (i > 0)
                            ms.Write(buffer, 0, i);
                        else if (ms.Length >= resp.ContentLength)
                            break;
                        else
                            throw new IOException("The label download ended before all bytes were received.");
                    }
                    return ms.ToArray();
                }

            }
            else
            {
                throw new UnlicensedException();
            }
        }


        public bool ValidationLogin()
        {
            return Helper.ValidationLogin();
        }

        public void Dispose()
        {

        }

        public LogisticsResult2 SubmitSingle(LogisticsOrder2 order, ShopType shopType)
        {
            return submit(new CalreviaOrder(order), order);
        }

        /// <summary>
        /// Returns the new result on success; returns null when not logged in, when the order was
        /// already submitted, or on failure, with the failure text stored in both ErrorMessage and
        /// orderSource.Message.
        /// </summary>
        internal LogisticsResult2 submit(CalreviaOrder order, LogisticsOrder2 orderSource)
        {
            if (Helper.ValidationLogin())
            {
                // An order already flagged by an earlier successful call is skipped without
                // contacting the service.
                if (order.IsSubmitted) { return null; }
                var cp = Helper.GetCusPas();
                var c = Helper.Create();
                var o = new Service.LogisticsOrder();

                // The old tracking number fills OrderId, TrackingNumber and Id alike.
                o.OrderId = order.TrackNum;
                o.City = order.City;
                o.Country = order.Country;
                o.DeclareAmount = order.DeclareAmount;
                o.DeclareWeight = order.DeclareWeight;
                o.Email = order.Email;
                o.TrackingNumber = order.TrackNum;
                o.Id = order.TrackNum;
                o.Name = order.Contact;
                // string.Join turns a null part into an empty one, so Tel "123" with a null mobile
                // gives "123,".
                o.Phone = string.Join(",", order.Tel, order.Phone);
                o.Postcode = order.PostCode;
                o.Province = order.Province;
                o.Remark = order.Remark;
                // The shipping way comes from the source order's channel, not from
                // CalreviaOrder.Channel.
                o.ShippingWay = orderSource.ThirdChannel.ChannelCode;
                o.Street = order.Street;
                o.TradeNameCn = order.TradeNameCn;
                o.TradeNameEn = order.TradeNameEn;

                List<Service.LogisticsProduct> ps = new List<Service.LogisticsProduct>();


                foreach (var p in order.ContainProduct)
                {
                    // The order quantity is the sum of all product quantities.
                    o.Quantity += p.Quantity;
                    ps.Add(new Service.LogisticsProduct()
                    {
                        Name = p.CustomsTitleEn,
                        Quantity = p.Quantity,
                        SkuCode = p.Sku,
                        SkuPriperties = p.SkuProperties,
                        UnitPrice = p.DeclareValue,
                        Unit = p.Unit,
                        Remark = p.Remark
                    });
                }

                // Format "*0" prefixes each quantity with a literal asterisk: SKU A1 ×2 and B2 ×1
                // give "A1*2、B2*1".
                o.SkuCodes = string.Join("、", ps.Select(p => p.SkuCode + p.Quantity.ToString("*0")));
                // The remark sent to the service ends up empty; this overwrites the value copied
                // from order.Remark above.
                o.Remark = string.Empty;
                o.ProductList = ps.ToArray();
                try
                {
                    int ouid = 0;

                    if (int.TryParse(cp[0], out ouid))
                    {
                        var re = c.CreateOrder(ouid, cp[1], o);
                        // Both flags are set only after CreateOrder returns, so an exception
                        // leaves the order open to another attempt.
                        order.IsSubmitted = true;
                        order.Source.NewLogistics = new LogisticsResult2(
                            re.TrackingNumber,
                            orderSource.ThirdChannel.ChannelName,
                            order.DeclareAmount, order.DeclareWeight,
                            re.PostAccountId, re.PostAccountName, re.PostAccountAddress, re.ReturnPostOffice
                            );
                        orderSource.IsSubmited = true;

                        return order.Source.NewLogistics;
                    }
                    else
                    {
                        order.ErrorMessage = "授权Id只能为数字";
                    }


                }
                catch (Exception e)
                {
                    order.ErrorMessage = e.Message;
                }

                // Runs for both the non-numeric id and the exception path, copying the wrapper's
                // error to the source order.
                orderSource.Message = order.ErrorMessage;
            }

            return null;
        }

        public void SetAccouct(Window owner)
        {
            LoginWindow.ShowWindow();
        }
    }
}
