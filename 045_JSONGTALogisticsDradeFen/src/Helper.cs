/*
 * Static gateway to the carrier's HTTP endpoints and the dialog's small local settings files.
 * Login checks credentials against the auth endpoint and saves the returned customer ids with the
 * credentials under Company. GetAccount reads them back, and GetRequestString puts the first two
 * into every order. Submit validates an order, posts the JSON as a form field, and on success
 * fills Source.NewLogistics with summed declared value and weight. Company has to be set first,
 * which DradeFenLogistics' constructor does.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using JSON.GTA.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.DradeFen
{
    /// <summary>
    /// 华磊系统接口：地址、帐号、渠道、下单，以及下单窗口保存的选择（是否上传寄件人地址、寄件人地址、渠道）。
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// 插件注册的物流公司，由 DradeFenLogistics 设置；帐号按它保存。
        /// </summary>
        public static LogisticsCompany Company;

        /// <summary>
        /// 服务器地址（不含端口）
        /// </summary>
        public static readonly string ServerUri = "http://203.0.113.72";

        /// <summary>
        /// 渠道列表
        /// </summary>
        public static string ChannelsUrl { get { return ServerUri + ":8082/getProductList.htm"; } }

        /// <summary>
        /// 创建订单
        /// </summary>
        public static string orderUrl { get { return ServerUri + ":8082/createOrderApi.htm"; } }

        /// <summary>
        /// 帐号验证
        /// </summary>
        public static string authAccount { get { return ServerUri + ":8082/selectAuth.htm"; } }

        /// <summary>
        /// 是否随订单上传寄件人地址（True/False）
        /// </summary>
        public static string path = Path.Combine(AppUtility.DataPath, "DradeFenIsUpload.txt");

        /// <summary>
        /// 寄件人地址（二进制）
        /// </summary>
        public static string pathAddress = Path.Combine(AppUtility.DataPath, "DradeFenSenderAddress.dat");

        /// <summary>
        /// 选择的渠道 Id
        /// </summary>
        public static string FillAddress = Path.Combine(AppUtility.DataPath, "DradeFenChannel.txt");

        /// <summary>
        /// Throws if the flag file is missing; IsUpload checks File.Exists before calling this.
        /// </summary>
        public static string GetReadLine()
        {
            return File.ReadAllText(path);
        }

        /// <summary>
        /// Overwrites the whole flag file, whose content IsUpload later parses as a bool, for
        /// example True or False.
        /// </summary>
        public static void Writes(string content)
        {
            File.WriteAllText(path, content);
        }

        /// <summary>
        /// 已勾选“上传”时为 true
        /// </summary>
        public static bool IsUpload
        {
            // bool.Parse ignores case and surrounding whitespace, but any other text makes this
            // getter throw FormatException.
            get { return File.Exists(path) && bool.Parse(GetReadLine()); }
        }

        /// <summary>
        /// 登录保存的帐号：[customer_userid, customer_id, 用户名, 密码]，未登录时为 null
        /// </summary>
        public static string[] GetAccount()
        {
            return LogisticsClientHelper.Read(Company);
        }

        /// <summary>
        /// 帐号已保存时返回 true，否则打开登录窗口。
        /// </summary>
        public static bool ValidationLogin()
        {
            // Two entries are enough because order requests use only the two customer ids.
            // Otherwise the login window's result is returned.
            var account = GetAccount();
            if (account != null && account.Length >= 2)
            {
                return true;
            }
            return LoginWindow.ShowWindow();
        }

        /// <summary>
        /// 以用户名和密码验证帐号，成功时保存 customer_userid、customer_id、用户名和密码。
        /// </summary>
        public static void Login(string userName, string password)
        {
            using (WebClient client = new WebClient())
            {
                // Both values are URL-encoded, so characters such as & or + in a password do not
                // break the query string.
                string query = string.Format("?username={0}&password={1}", HttpUtility.UrlEncode(userName), HttpUtility.UrlEncode(password));
                JObject ret = JObject.Parse(client.DownloadString(authAccount + query));
                // The comparison ignores case, so True and true both pass; a missing ack key
                // throws before the comparison is reached.
                if (string.Compare(ret["ack"].ToString(), "true", true) != 0)
                {
                    throw new UnlicensedException("用户名或密码错误");
                }
                // The saved order is customer_userid, customer_id, user name, password, and
                // callers index the account array by these positions.
                LogisticsClientHelper.Save(Company, ret["customer_userid"].ToString(), ret["customer_id"].ToString(), userName, password);
            }
        }

        /// <summary>
        /// 物流渠道
        /// </summary>
        public static DradeFenChannel[] GetChannels()
        {
            using (WebClient client = new WebClient())
            {
                // The reply must be a bare JSON array: product_id becomes Id and product_shortname
                // becomes Name.
                JArray jArray = JArray.Parse(client.DownloadString(ChannelsUrl));
                return jArray.Select(c => new DradeFenChannel { Id = c.Value<string>("product_id"), Name = c.Value<string>("product_shortname") }).ToArray();
            }
        }

        /// <summary>
        /// 提交订单：成功时设置 Source.NewLogistics（跟踪号、渠道、申报价值、重量、订单号）并标记已提交，失败时设置 ErrorMessage。
        /// </summary>
        public static bool Submit(DradeFenOrder order)
        {
            // An already-submitted order returns false and keeps its message, so a repeated batch
            // skips it.
            if (order.IsSubmitted)
                return false;
            string error = order.Error;
            if (!string.IsNullOrWhiteSpace(error))
            {
                order.ErrorMessage = error;
                return false;
            }
            try
            {
                using (WebClient client = new WebClient())
                {
                    // The body is one form field, param, holding the URL-encoded request JSON.
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    string result = Encoding.UTF8.GetString(client.UploadData(orderUrl, "POST", Encoding.UTF8.GetBytes("param=" + HttpUtility.UrlEncode(GetRequestString(order)))));
                    JObject jObject = JObject.Parse(result);
                    if (string.Compare(jObject["ack"].ToString(), "true", true) == 0)
                    {
                        // These sums are nullable: one null InvoiceWeight makes the weight total
                        // null, because null plus a number is null. For example, amounts 6 and 4
                        // give 10, but weights 0.5 and null give null.
                        double? amount = 0;
                        double? weight = 0;
                        foreach (var product in order.OrderProduct)
                        {
                            amount = amount + product.InvoiceAmount;
                            weight = weight + product.InvoiceWeight;
                        }
                        order.Source.NewLogistics = new LogisticsResult2(jObject.Value<string>("tracking_number"), order.Channel.Name, amount, weight, jObject.Value<string>("order_id"));
                        order.IsSubmitted = true;
                        order.ErrorMessage = string.Empty;
                        return true;
                    }
                    // On failure the service message is URL-decoded before it is shown on the
                    // order.
                    order.ErrorMessage = HttpUtility.UrlDecode(jObject.Value<string>("message"));
                }
            }
            catch (Exception ex)
            {
                // Network, JSON and null-reference failures all become the order's message, and
                // false is returned.
                order.ErrorMessage = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// 创建订单的 JSON：每个申报品一条 orderInvoiceParam，重量为申报品重量之和（为 0 时用订单重量）；
        /// 勾选“上传”且已保存寄件人地址时带上寄件人。
        /// </summary>
        public static string GetRequestString(DradeFenOrder order)
        {
            // Indexes 0 and 1 need a saved account. With none, account is null and this throws,
            // and Submit reports that as the order's error.
            string[] account = GetAccount();
            var json = new Dictionary<string, object>();
            json["customer_userid"] = account[0];
            json["customer_id"] = account[1];
            json["order_customerinvoicecode"] = order.Source.Number;
            json["product_id"] = order.Channel.Id;
            json["consignee_name"] = order.BuyerName;
            json["consignee_address"] = order.BuyerAddress;
            json["consignee_city"] = order.BuyerCity;
            json["consignee_state"] = order.BuyerState;
            json["consignee_postcode"] = order.BuyerPostCode;
            json["consignee_mobile"] = order.BuyerPhone;
            json["consignee_telephone"] = order.BuyerTelePhone;
            // BuyerCountry must be set, or reading Code throws.
            json["country"] = order.BuyerCountry.Code;
            // Sender keys are added only when the flag file says true and the binary address file
            // exists; otherwise they are left out entirely.
            if (IsUpload && File.Exists(pathAddress))
            {
                SenderAddress sender = SerializeHelper.Deserialize<SenderAddress>(pathAddress, SerializeType.Binary);
                json["shipper_name"] = sender.Name;
                json["shipper_companyname"] = sender.Company;
                json["shipper_address1"] = sender.Address;
                json["shipper_city"] = sender.City;
                json["shipper_state"] = sender.Province;
                json["shipper_postcode"] = sender.PostCode;
                json["shipper_telephone"] = sender.Telephone;
            }

            double weight = 0.0;
            var products = new List<object>();
            foreach (var item in order.OrderProduct)
            {
                // Here a null weight counts as 0, unlike the total in Submit. For example, 0.2,
                // null and 0.3 give 0.5; if every weight is null or zero the total is 0, and the
                // order's Weight is sent instead.
                weight += item.InvoiceWeight ?? 0.0;
                products.Add(new
                {
                    invoice_amount = item.InvoiceAmount,
                    invoice_pcs = item.InvoicePcs,
                    invoice_title = item.InvoiceTitle,
                    invoice_weight = item.InvoiceWeight,
                    sku = item.Sku,
                    sku_code = item.SkuCode,
                });
            }
            json["orderInvoiceParam"] = products;
            json["weight"] = weight != 0.0 ? weight : order.Weight;
            return JsonConvert.SerializeObject(json);
        }
    }
}
