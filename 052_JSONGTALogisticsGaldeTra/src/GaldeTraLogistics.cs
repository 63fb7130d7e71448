/*
 * Connects the host's logistics interfaces to this carrier's HTTP API. Order creation opens
 * MainWindow. Each single submission goes through SubmitSingle, which converts the order,
 * serializes it with CreateData and posts it in GetSubmitData. Tracking lookup and login checks
 * both depend on the token held by Common.Current, and SetAccouct sets that token through the
 * Login dialog. Failures in submission are reported through LogisticsOrder2.Message and a null
 * result rather than by throwing.
 */
using JSON.GTA.Logistics.GaldeTra.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Net;
using System.Text;
using System.Windows;

namespace JSON.GTA.Logistics.GaldeTra
{
    public class GaldeTraLogistics : ILogistics2, ILogistics4
    {
        public LogisticsCompany Company
        {
            get { return LogisticsCompany.XMGJ; }
        }

        public bool CreateOrders(ReadOnlyCollection<LogisticsOrder2> datas, API.Contract.ShopType type)
        {
            return MainWindow.ShowDialog(datas, type);
        }

        public LogisticsResult2 QueryLogisticsInfo(LogisticsPackage package, API.Contract.ShopType type)
        {
            if (Common.Current.CheckAccount())
            {
                String trackNumber;

                // GetTrackNumber reports success through its return value, and its out string
                // carries either the tracking data or the error text.
                if (QueryTrackNumber.GetTrackNumber(package.PackageCode, out trackNumber))
                {
                    JSON.GTA.ControlLibrary.MessageBoxHelper.ShowMessage("获取成功");

                    // A value such as "A,B" yields tracking number A with B passed as the fifth
                    // constructor argument; a value with no comma, or with more than one, uses
                    // just the first piece.
                    string[] s = trackNumber.Split(',');
                    if (s.Length == 2)
                    {
                        return new LogisticsResult2(s[0], null, null, null, s[1], null, null, null);
                    }
                    else
                    {
                        return new LogisticsResult2(s[0], null);
                    }
                }
                else
                {
                    // On failure, trackNumber holds the error text, and it becomes the exception
                    // message.
                    throw new Exception(trackNumber);
                }
            }
            else
            {
                throw new Exception("请先输入客户验证码及验证码后再试！");
            }
        }

        public bool GetPrintLabels(LogisticsPackage[] packageList, API.Contract.ShopType type)
        {
            var list = new System.Collections.Generic.List<string>();

            foreach (var package in packageList)
            {
                // Labels are requested by each package's PostAccountId, in the order the packages
                // were given.
                list.Add(package.PostAccountId);
            }

            var window = new PrintLabels(list.ToArray());

            return window.ShowDialog().Value;
        }

        public void Dispose()
        {

        }

        #region 商业API

        public LogisticsResult2 SubmitSingle(LogisticsOrder2 order, API.Contract.ShopType shopType)
        {
            // XPOrder converts the host order into this carrier's model before it is serialized.
            var model = new Entity.XPOrder(order);

            return this.GetSubmitData(model, order);
        }

        /// <summary>
        /// 获取提交数据
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private LogisticsResult2 GetSubmitData(XPOrder order, LogisticsOrder2 order2)
        {
            try
            {
                using (WebClient clinet = new WebClient())
                {
                    // Cleared before each attempt so the order does not keep a message from an
                    // earlier attempt.
                    order.ErrorMessage = String.Empty;

                    clinet.Headers[HttpRequestHeader.ContentType] = "text/json; charset=utf-8";
                    string data = this.CreateData(order, order2);
                    string result = Encoding.UTF8.GetString(clinet.UploadData(String.Format(Common.GetSubmitUri(), "addOrUpdateOrder"), "POST", Encoding.UTF8.GetBytes(data)));
                    // Only the first entry of the Result array is read, because CreateData always
                    // sends exactly one order.
                    var resultItems = JObject.Parse(result)["Result"].Value<JArray>();
                    var json = resultItems[0];


                    if (json.Value<string>("Status") == "success")
                    {
                        String number = json.Value<string>("TrackingNo");
                        var path = json.Value<string>("ParcelId");
                        double fee = 0;
                        double? feeBase = 0;

                        foreach (var pro in order.ProductList)
                        {
                            // Total declared value is the sum of unit price times quantity; for
                            // example, 2.5 × 2 plus 1.0 × 3 gives 8.0.
                            fee += pro.UnitPrice * pro.Num;
                            // Nullable arithmetic: once any product has no weight, feeBase becomes
                            // null and stays null for the rest of the loop.
                            feeBase += (pro.Weight == null ? (double?)null : pro.Weight.Value * pro.Num);
                        }

                        order2.IsSubmited = true;

                        return new LogisticsResult2(number, order.PostType.Name, fee, feeBase, order.CustomerOrderNo, null, null, null);
                    }
                    else
                    {
                        // Rejections from the API and exceptions both end with the reason in
                        // order2.Message and a null return, which is how callers tell that
                        // submission failed.
                        order2.Message = json.Value<string>("Error");
                    }
                }
            }
            catch (Exception e)
            {
                // Catches network errors and malformed replies alike, including a missing Result
                // array.
                order2.Message = e.Message;
            }

            return null;
        }

        public void SetAccouct(Window owner)
        {
            Login.ShowDialog(owner);
        }

        public bool ValidationLogin()
        {
            // Applies the same rule as Common.CheckAccount: a non-blank token is the only
            // condition.
            if (String.IsNullOrWhiteSpace(Common.Current.LableToken))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 生成数据
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private string CreateData(XPOrder order, LogisticsOrder2 order2)
        {
            // ArrayList is used because anonymous types cannot be named, and the lists can still
            // be filled after the read-only anonymous objects are created.
            var container = new { Token = Common.Current.LableToken, OrderList = new ArrayList() };

            var main = new
            {
                CustomOrderNum = order.CustomerOrderNo,//小铺订单号
                PostType = order2.ThirdChannel.ChannelCode,//挂号方式--Transport_Code
                FirstName = "",
                LastName = "",
                ReceiverName = order.ReceiverName,
                Address1 = order.Address1,
                Address2 = order.Address2,
                City = order.City,
                State = order.State,
                Country = order.Country,
                Phone = order.Phone,
                Zip = order.Zip,
                Email = order.Email,
                BuyerNotesToSeller = "",
                OrderItemList = new ArrayList(),
                OrderCustoms = new { Currency = "USD", GoodsType = order.GoodsType == null ? "O" : order.GoodsType.Value, CustomsItemList = new ArrayList() }
            };

            container.OrderList.Add(main);

            foreach (var item in order.ProductList)
            {
                var orderItem = new { Name = item.ProductName, ImageUrl = item.ProductImage, TradeUrl = item.ProductUrl, ItemCode = item.ItemCode, Qty = item.Num };

                var customsItem = new
                {
                    Qty = item.Num,
                    ValueEN = item.PkgEnName,
                    ValueCN = item.PkgCnName,
                    Weight = item.Weight,
                    DeclaredValue = item.UnitPrice//单价
                };

                // Every product adds one item line and one customs line, so the two lists always
                // have the same length and order.
                main.OrderItemList.Add(orderItem);
                main.OrderCustoms.CustomsItemList.Add(customsItem);
            }

            // Json.NET writes the anonymous property names unchanged, and those names form the
            // request's field names.
            return JsonConvert.SerializeObject(container);
        }

        #endregion
    }
}
