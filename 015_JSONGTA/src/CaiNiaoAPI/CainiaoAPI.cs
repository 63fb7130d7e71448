/*
 * Wraps HTTP calls to a logistics gateway for account authorization, access-token exchange,
 * merchant lookup, cloud print data, shipment declaration and handover lists. Most requests share
 * one path: an anonymous object, or a JSON text assembled by hand through StringEncode and
 * GenParameters, goes to a SetParam overload. SetParam signs it as URL-encoded Base64 of the MD5
 * of the JSON plus the secret, and form-encodes it. PostUrl then sends it to apiUrl with the
 * shared headers, retrying on WebException and logging with the token masked. Token exchange
 * instead uses a GET through DownloadStringUrl, signed with a hex MD5. Each response is parsed
 * into a JObject and its "success" value is checked; on failure an Exception carries the server's
 * message.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace JSON.GTA.CaiNiaoAPI
{

    /// <summary>
    /// Instances come only from Create, because the constructor is private. No method reads an
    /// instance field; all state used here is static configuration.
    /// </summary>
    public class CaiNiaoAPI
    {
        #region 实例
        /// <summary>
        /// Lazily filled by Create and then handed back on every later call.
        /// </summary>
        private static CaiNiaoAPI _caiNiaoAPI;
        private CaiNiaoAPI()
        {
        }

        /// <summary>
        /// The first call builds the instance, and every later call returns that same object.
        /// </summary>
        public static CaiNiaoAPI Create()
        {
            if (_caiNiaoAPI == null)
            {
                _caiNiaoAPI = new CaiNiaoAPI();
            }
            return _caiNiaoAPI;
        }
        #endregion

        /// <summary>
        /// Shared by DownloadStringUrl and PostUrl to record each request together with its
        /// response.
        /// </summary>
        public static ILog Logger = LogProvider.GetCurrentClassLogger();

        /// <summary>
        /// Sent with every POST in this class; the declared content type matches the
        /// key=value&amp;... body that SetParam produces.
        /// </summary>
        private static readonly Dictionary<string, string> _heards = new Dictionary<string, string>
        {
            { "Content-Type", "application/x-www-form-urlencoded"},
            { "Accept-Encoding", "deflate "}
        };

        /// <summary>
        /// Endpoint for all signed POST calls; only GetAccessToken goes to a different host.
        /// </summary>
        private static readonly string apiUrl = "https://link.cainiao.com/gateway/link.do";
        /// <summary>
        /// API KEY
        /// </summary>
        private static readonly string AppKey = "YOUR_APP_KEY";
        /// <summary>
        /// Passed as the ext query parameter of the grant page built in OpenAuthorizeUri.
        /// </summary>
        private static readonly string Ext = "json";
        /// <summary>
        /// 密钥
        /// </summary>
        private static readonly string AppSecretKey = "YOUR_APP_SECRET";
        /// <summary>
        /// 回到系统的地址
        /// </summary>
        private static readonly string RedirectUrl = "http://www.portal.example/Login/apilogin.aspx";

        /// <summary>
        /// Epoch base for ConverToDateTime; built without a DateTimeKind, so results have Kind
        /// Unspecified.
        /// </summary>
        private static readonly DateTime startDate = new DateTime(1970, 1, 1);
        
        /// <summary>
        /// 菜鸟授权
        /// </summary>
        /// <returns></returns>
        public static void OpenAuthorizeUri()
        {    
            // App key, ext and redirect address are inserted into the grant page query without URL
            // encoding.
            var uri = string.Format(
                "http://lcp.cloud.cainiao.com/permission/isv/grantpage.do?isvAppKey={0}&ext={1}&redirectUrl={2}"
                , AppKey, Ext, RedirectUrl);
            // The grant URL is URL-encoded twice before it is appended, so its ? & = characters
            // become sequences such as %253f and are not read as parameters of the outer URL.
            uri = "https://login.aliexpress.com/?return_url=http%3A%2F%2Flogin.aliexpress.com%2FopenLogin.htm%3Fgoto%3D" + HttpUtility.UrlEncode(HttpUtility.UrlEncode(uri));
            // Hands the finished URL to the shared utility; the method returns nothing to the
            // caller.
            JSON.GTA.Utilities.WebUtility.OpenUrl(uri);
        }

        /// <summary>
        /// 获取AccessToken
        /// </summary>
        /// <param name="accessCode">授权码</param>
        /// <returns></returns>
        public JSON.GTA.Entity.CaiNiao.CaiNiaoAccount[] GetAccessToken(string accessCode)
        {

            // The sign is the lowercase 32-character hex MD5 of "accessCode,appKey,secret", with
            // the parts joined by commas and encoded as UTF-8.
            var sign = StringToMd5(string.Format("{0},{1},{2}", accessCode, AppKey, AppSecretKey), Encoding.UTF8);

            // Plain GET with no extra headers; the access code is placed into the query as given.
            dynamic result = JsonConvert.DeserializeObject(DownloadStringUrl(string.Format(@"https://lcp.cloud.cainiao.com/api/permission/exchangeToken.do?accessCode={0}&isvAppKey={1}&sign={2}", accessCode, AppKey, sign), null)) as JObject;
            // ToUpper lets the check accept a success value of true in any letter case.
            if (result.Value<string>("success").ToUpper() == "TRUE")
            {
                // Each element of accessTokens becomes one account, kept in the order of the
                // response.
                var jArry = result.Value<JArray>("accessTokens");
                var arr = new JSON.GTA.Entity.CaiNiao.CaiNiaoAccount[jArry.Count];
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = new JSON.GTA.Entity.CaiNiao.CaiNiaoAccount();
                    arr[i].AccessToken = jArry[i].Value<string>("accessToken");
                    arr[i].ApiId = jArry[i].Value<string>("apiId");
                    arr[i].GrantBy = jArry[i].Value<string>("grantBy");                 
                    // expireDate is read as milliseconds since the epoch; see ConverToDateTime.
                    arr[i].ExpireDate = ConverToDateTime(jArry[i].Value<long>("expireDate"));
                }
                return arr;
            }
            else
            {
                // A known server message is turned into a fixed local message; any other error
                // text is thrown as received.
                var erroMsg = result.Value<string>("errorMsg");
                if (erroMsg.Contains("There no valid AccessToken for accessCode"))
                    throw new Exception("输入的授权码无效");
                else
                    throw new Exception(erroMsg);
            }
        }

        /// <summary>
        /// 毫秒时间戳转换为时间
        /// </summary>
        internal static DateTime ConverToDateTime(long value)
        {
            // Adds the millisecond count to the epoch base: 1000 gives one second after startDate,
            // 86400000 gives one day, and negative values go earlier.
            return startDate.AddMilliseconds(value);
        }
        
        #region 获取当前用户名
        /// <summary>
        /// 获取对应账户
        /// </summary>
        /// <param name="caiNiaoID">The cainiao identifier.</param>
        /// <param name="accessToken">The access token.</param>
        /// <returns></returns>
        public string GetCnUser(string caiNiaoID,string accessToken)
        {
            // Order source is fixed to "AE", and the given id is sent as the trade order id.
            var apiData = new
            {
                tradeOrderFrom = "AE",
                tradeOrderId = caiNiaoID
            };
            // Uses the object overload of SetParam with to_code "CNUSER" in place of the default
            // "cgop".
            var post_data = SetParam(apiData, accessToken, @"CNUSER_GET_MERCHANT_USER", "CNUSER");
            // The merchant nick is returned only when success reads exactly "true"; otherwise
            // errorMsg is thrown.
            dynamic data = JObject.Parse(PostUrl(apiUrl, post_data, _heards));

            if (data.Value<string>("success") == "true")
                return data.Value<string>("nick");
            else
                throw new Exception(data.Value<string>("errorMsg"));
        }
        #endregion

        #region 菜鸟电子面单（模版URL化）
        /// <summary>
        /// 获取模版与详细单
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="setting">打印设置</param>
        /// <param name="orders">打印订单</param>
        /// <returns></returns>
        public List<JSON.GTA.Entity.CaiNiao.CaiNiaoPrintData> GetPrintData(string accessToken, JSON.GTA.Entity.CaiNiao.CaiNiaoPrintSetting setting, params JSON.GTA.Entity.CaiNiao.CaiNiaoPrintOrder[] orders)
        {
            // The catch block only rethrows, so callers get the original exception and stack
            // trace.
            try
            {
                // Product lines are built only when a detail format is chosen and Priew is the
                // string "false". When this is false, every order's product list stays empty and
                // IsPrintDetail is sent as "False".
                var isPrintDetail = setting.PrintDetailFormat != JSON.GTA.Entity.CaiNiao.CaiNiaoPrintTempl.NoPrint && setting.Priew == "false";
                var printOrderList = new List<JSON.GTA.Entity.CaiNiao.CaiNiaoPrintData>();


                // Collects one entry per order, in the order given; Json.NET serializes it inside
                // SetParam.
                var cloudPrintInterface = new ArrayList();
                foreach (var order in orders)
                {
                    // Product entries for this order; it stays empty when isPrintDetail is false.
                    var orderProductLst = new ArrayList();
                    //当详细单样式不为无并且不是预览时才获取订单商品
                    if (isPrintDetail)
                    {
                        foreach (var product in order.OrderProducts)
                        {
                            // Stays empty for any format value the switch does not match.
                            var productstr = string.Empty;
                            // Each built-in format joins its fields with "####". For example,
                            // NameAndSku with name A, SKU S1, spec Red, quantity 2 and unit pcs
                            // gives "产品名:A####SKU:S1####规格:Red####数量:2 pcs".
                            switch (setting.PrintDetailFormat)
                            {
                                case JSON.GTA.Entity.CaiNiao.CaiNiaoPrintTempl.NameAndSku:
                                    productstr = string.Format("产品名:{0}####SKU:{1}####规格:{2}####数量:{3} {4}", product.ProductName, product.Sku, product.AnalyzeSku, product.Quantity, product.Unit);
                                    break;
                                case JSON.GTA.Entity.CaiNiao.CaiNiaoPrintTempl.TradeNameAndSku:
                                    productstr = string.Format("报关品名:{0} {1}####SKU:{2}####规格:{3}####数量:{4} {5}", product.TradeNameCN, product.TradeNameEN, product.Sku, product.AnalyzeSku, product.Quantity, product.Unit);
                                    break;
                                case JSON.GTA.Entity.CaiNiao.CaiNiaoPrintTempl.InventoryAndSku:
                                    productstr = string.Format("库存简述:{0}####仓位:{1}####SKU:{2}####规格:{3}####数量:{4} {5}", product.InventoryName, product.InventoryPositions, product.Sku, product.AnalyzeSku, product.Quantity, product.Unit);
                                    break;
                                case JSON.GTA.Entity.CaiNiao.CaiNiaoPrintTempl.TradeNameAndRemark:
                                    productstr = string.Format("报关品名:{0} {1}####SKU:{2}####规格:{3}####产品备注:{4}####数量:{5} {6}", product.TradeNameCN, product.TradeNameEN, product.Sku, product.AnalyzeSku, product.Remark, product.Quantity, product.Unit);
                                    break;
                                case JSON.GTA.Entity.CaiNiao.CaiNiaoPrintTempl.CustomTemplate:
                                    // Placeholders are replaced in the order listed.
                                    // string.Replace with a null new value removes the
                                    // placeholder, so a null product field or a null Price leaves
                                    // nothing behind. Newlines are replaced last, so line breaks
                                    // in the template or in inserted values also become "####",
                                    // the same separator the built-in formats use.
                                    productstr = setting.TmplContent
                                        .Replace(Keywords.ProductRemark, product.Remark)
                                        .Replace(Keywords.ProductAttr, product.AnalyzeSku)
                                        .Replace(Keywords.ProductID, product.ProductID)
                                        .Replace(Keywords.ProductName, product.ProductName)
                                        .Replace(Keywords.ProductQuantity, product.Quantity.ToString())
                                        .Replace(Keywords.ProductSku, product.Sku)
                                        .Replace(Keywords.ProductUnit, product.Unit)
                                        .Replace(Keywords.InventoryName, product.InventoryName)
                                        .Replace(Keywords.InventoryPositions, product.InventoryPositions)
                                        .Replace(Keywords.TradeNameCN, product.TradeNameCN)
                                        .Replace(Keywords.TradeNameEN, product.TradeNameEN)
                                        .Replace(Keywords.ProductUnitPrice, (product.Price == null) ? null : product.Price.ToString())
                                        .Replace(Keywords.SendLogistics, product.SendLogistics)
                                        .Replace(Environment.NewLine, "####");
                                    break;
                            }
                            var img = string.Empty;
                            // Built-in formats always carry the product image; CustomTemplate
                            // carries it only when IsPrintImage is set.
                            if (setting.IsPrintImage || setting.PrintDetailFormat != JSON.GTA.Entity.CaiNiao.CaiNiaoPrintTempl.CustomTemplate)
                            {
                                img = product.ImageUrl;
                            }

                            // The anonymous property names Value and KeyName are serialized
                            // exactly as written and form the entry shape the service receives.
                            var b = new { Value = img, KeyName = productstr };
                            orderProductLst.Add(b);
                        }
                    }

                    //订单备注
                    string orderRemark = null;
                    // The remark is sent only when IsPrintOrderRemark is set; otherwise Ext is
                    // null.
                    if (setting.IsPrintOrderRemark)
                    {
                        // Cut to 80 characters, so a 100-character remark keeps its first 80. A
                        // null remark stays null, because a null Length compared with 80 is false.
                        orderRemark = (order.OrderRemark?.Length > 80 ? order.OrderRemark.Substring(0, 80) : order.OrderRemark);
                    }
                    // The tracking number comes from LpNumber, and the bool is sent as the text
                    // "True" or "False".
                    var orderobj = new { MailNo = order.LpNumber, PackageDetailInfo = orderProductLst, IsPrintDetail = isPrintDetail.ToString(), Ext = orderRemark };
                    cloudPrintInterface.Add(orderobj);
                }

                // Account is the whole first order object, serialized as is. An empty orders array
                // throws IndexOutOfRangeException here, before any request is sent.
                var paramMerchant = new
                {
                    CloudPrintInterface = cloudPrintInterface,
                    Account = orders[0]
                };
                // Uses the default to_code "cgop".
                var apiParam = SetParam(paramMerchant, accessToken, "CAINIAO_GLOBAL_OPEN_CLOUDPRINTDATA");
                dynamic data = JObject.Parse(PostUrl(apiUrl, apiParam, _heards));
                // Success is tested against the exact lowercase text "true"; any other value
                // throws errorMsg.
                if (data.Value<string>("success") == "true")
                {
                    // Each response item becomes one CaiNiaoPrintData, keyed by the OrderCode the
                    // service returns, and items keep the response order.
                    foreach (var item in data.Value<JArray>("CloudPrintDataResponseList"))
                    {
                        var orderCode = item.Value<string>("OrderCode");
                        var printDataList = item.Value<JArray>("CloudPrintDataList");
                        // One template per CloudPrintDataList element; the key names are read with
                        // exactly the casing the response uses, including "templateURL".
                        var datas = new JSON.GTA.Entity.CaiNiao.PrintTemplate[printDataList.Count];
                        for (var i = 0; i < datas.Length; i++)
                        {
                            datas[i] = new JSON.GTA.Entity.CaiNiao.PrintTemplate();
                            datas[i].PrintData = printDataList[i].Value<string>("PrintData");
                            datas[i].TemplateUrl = printDataList[i].Value<string>("templateURL");
                        }

                        printOrderList.Add(new JSON.GTA.Entity.CaiNiao.CaiNiaoPrintData(orderCode,datas));
                    }
                }
                else
                {
                    throw new Exception(data.Value<string>("errorMsg"));
                }

                return printOrderList;
            }
            catch (Exception)
            {
                // Rethrows without wrapping, which keeps the original stack trace.
                throw;
            }
        }
        #endregion

        #region 报关
        /// <summary>
        /// v2.0 包裹信息列表报关服务
        /// </summary>
        public Tuple<string,string> CaiNiaoShipments(JSON.GTA.Entity.Warehouse.WarehouseOrder order, string accessToken)
        {
            //物流公司信息,仅限全球沙特
            var expressCompanyParam = new Dictionary<string, string>();
            // companyId is always sent, even when it is -1; company name and tracking number are
            // added only for any other id.
            expressCompanyParam["companyId"] = order.DomesticLogisticsCompanyId.ToString();//物流公司编码,必须是菜鸟提供的物流公司编码
            if (order.DomesticLogisticsCompanyId != -1)
            {
                expressCompanyParam["companyName"] = order.DomesticLogisticsCompany;//物流公司名称
                expressCompanyParam["mailNo"] = order.DomesticTrackingNo;//运单号
            }

            // GenParameters returns fields without braces; the braces are added when the result is
            // nested below.
            var expressCompany = GenParameters(expressCompanyParam);

            // Both addresses are built on every call, but only the parts chosen below go into the
            // contract.
            var pickupAddress = GetAddress(order.PickupAddress);//上门取货地址

            var refundAddress = GetAddress(order.RefundAddress);//退货地址

            var consignContractParam = new Dictionary<string, string>();

            // "true" only for the Destruction decision; every other decision sends "false".
            consignContractParam["undeliverableOption"] = order.IsRefund == JSON.GTA.Entity.Warehouse.WarehouseOrder.UndeliverableDecision.Destruction? "true":"false";
            consignContractParam["warehouseCarrierService"] = order.WarehouseCarrierService;

            //合同信息
            consignContractParam["needPickup"] = order.IsPickup.ToString();
            // refundAddress starts with "{", so GenParameters inserts it as a nested object and
            // not as a quoted string.
            consignContractParam["refundAddress"] = @"{" + refundAddress + "}";
            // Exactly one of expressCompany or pickupAddress goes into the contract, chosen by
            // IsPickup; IsPickup itself is sent as "True" or "False".
            if (!order.IsPickup)
            {//不用取货时，取快递公司信息
                consignContractParam["expressCompany"] = @"{" + expressCompany + "}";
            }
            else
            {//上门取货时，取上门地址
                consignContractParam["pickupAddress"] = @"{" + pickupAddress + "}";
            }

            var consignContract = GenParameters(consignContractParam);

            //"包裹接收者信息"
            var receiverParam = new Dictionary<string, string>();
            // Receiver text passes through StringEncode so that it can sit between the quotes
            // GenParameters adds. Mobile and telephone are left out when blank, and Country is
            // sent as countryCode.
            receiverParam["address"] = StringEncode(order.Receiver.StreetAddress);
            receiverParam["city"] = StringEncode(order.Receiver.City);
            receiverParam["countryCode"] = StringEncode(order.Receiver.Country);
            if (!string.IsNullOrWhiteSpace(order.Receiver.Mobile))
                receiverParam["mobile"] = StringEncode(order.Receiver.Mobile);
            receiverParam["name"] = StringEncode(order.Receiver.Name);
            receiverParam["province"] = StringEncode(order.Receiver.Province);
            if (!string.IsNullOrWhiteSpace(order.Receiver.Phone))
                receiverParam["telephone"] = StringEncode(order.Receiver.Phone);
            receiverParam["zip"] = StringEncode(order.Receiver.Postcode);
            var receiver = GenParameters(receiverParam); //包裹接收者信息

            var sender = GetAddress(order.SendAddress); //发件人信息

            //订单来源（AE）+ 订单ID
            var orderSourceParam = new Dictionary<string, string>();
            // Order source is fixed to "AE", as in GetCnUser.
            orderSourceParam["tradeOrderFrom"] = "AE";
            orderSourceParam["tradeOrderId"] =order.TradeOrderId.ToString();
            var orderSource = GenParameters(orderSourceParam);

            
            // A JSON array is built by hand: a comma goes before every item after the first, and
            // an empty DeclareProducts list gives "[]".
            var goodsList = new StringBuilder();
            goodsList.Append(@"[");
            for (var j = 0; j < order.DeclareProducts.Count; j++)
            {
                if (j > 0) goodsList.Append(@",");
                goodsList.Append(@"{");
                    
                var goodsParam = new Dictionary<string, string>();
                goodsParam["goodsNameCn"] = StringEncode(order.DeclareProducts[j].CategoryCnDesc);
                goodsParam["goodsNameEn"] = StringEncode(order.DeclareProducts[j].CategoryEnDesc);
                goodsParam["hscode"] = StringEncode(order.DeclareProducts[j].HsCode);
                // Booleans are sent as the text "True" or "False" inside quotes.
                goodsParam["isAneroidMarkup"] = order.DeclareProducts[j].IsAneroidMarkup.ToString();
                goodsParam["isContainsBattery"] = order.DeclareProducts[j].IsContainsBattery.ToString();
                goodsParam["itemId"] = order.DeclareProducts[j].ProductId.ToString();
                // The amount is multiplied by 100 and rounded up: 12.341 becomes 1234.1 and then
                // 1235.
                goodsParam["price"] = Math.Ceiling(order.DeclareProducts[j].ProductDeclareAmount * 100).ToString();
                goodsParam["quantity"] = order.DeclareProducts[j].ProductNum.ToString();
                // The weight is multiplied by 1000 and rounded up: 0.2501 becomes 250.1 and then
                // 251.
                goodsParam["weight"] = Math.Ceiling(order.DeclareProducts[j].ProductWeight * 1000).ToString();

                var goods = GenParameters(goodsParam);
                goodsList.Append(goods);
                goodsList.Append(@"}");
            }
            goodsList.Append(@"]");

            //包裹信息列表
            var packageListParam = new Dictionary<string, string>();
            packageListParam["height"] = order.Height.ToString();
            packageListParam["length"] = order.Length.ToString();
            packageListParam["width"] = order.Width.ToString();
            // goodsList starts with "[", so GenParameters inserts it raw as an array.
            packageListParam["goodsList"] = goodsList.ToString();

            var packageList = GenParameters(packageListParam);

            //报文参数
            var distributionConsignRequestParam = new Dictionary<string, string>();
            distributionConsignRequestParam["orderSource"] = @"{" + orderSource + "}";
            // A single package per call, wrapped in a one-element array.
            distributionConsignRequestParam["packageList"] = @"[{" + packageList + "}]";
            distributionConsignRequestParam["consignContract"] = @"{" + consignContract + "}";
            distributionConsignRequestParam["receiver"] = @"{" + receiver + "}";
            distributionConsignRequestParam["sender"] = @"{" + sender + "}";



            // The full JSON text is passed to the string overload of SetParam, so it is signed and
            // sent exactly as built here, without being serialized again.
            var distributionConsignRequestJson = @"{""DistributionConsignRequest"":{" + GenParameters(distributionConsignRequestParam) + "}}";

            var apiParam = SetParam(distributionConsignRequestJson, accessToken, @"CAINIAO_GLOBAL_OPEN_DISTRIBUTION_CONSIGN");
            // Posts to the shared gateway with the same headers as the other calls.
            var responseString = PostUrl(CaiNiaoAPI.apiUrl, apiParam, _heards);
            /*将返回的JSON字符串序列化为对象
              成功时返回示例：
              {"success":true,
              "DistributionConsignResponse":{
              "mailNo":"32515544645702",
              "logisticsOrderCode":"CN1423752255"}}
            */
            //失败时返回示例：
            //{"success":false,"errorMsg":"XX错误"}
            dynamic data = JObject.Parse(responseString);
            // On success it returns the tracking number first and the logistics order code second.
            if (data.Value<string>("success") == "true")
            {
                var transResNo = string.Empty;
                var logisticsOrderCode = string.Empty;
                var shipmentsParam = data.Value<JToken>("DistributionConsignResponse");
                transResNo = shipmentsParam.Value<string>("mailNo");
                logisticsOrderCode = shipmentsParam.Value<string>("logisticsOrderCode");
                return new Tuple<string,string>(transResNo, logisticsOrderCode);
            }
            else
                throw new Exception(responseString);//报关失败，原因：XXXXX
        }
        #endregion
        /// <summary>
        /// 获取发件人/上门/退货地址信息,必须传入的参数有：address、countryCode、mobile、name、telephone、zip、addressId
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private string GetAddress(JSON.GTA.Entity.Warehouse.Address address)
        {
            // Returns the inner fields without braces; callers wrap them in {}.
            var param = new Dictionary<string, string>();
            param["address"] = StringEncode(address.StreetAddress);
            param["countryCode"] = StringEncode(address.Country);
            // Mobile falls back to Phone when blank, and telephone falls back to Mobile, so both
            // fields carry a number if either one is set.
            param["mobile"] = StringEncode(string.IsNullOrWhiteSpace(address.Mobile) ? address.Phone : address.Mobile);
            param["name"] = StringEncode(address.Name);
            param["telephone"] = StringEncode(string.IsNullOrWhiteSpace(address.Phone) ? address.Mobile : address.Phone);
            param["zip"] = StringEncode(address.Postcode);
            // Numeric id, sent as a quoted string.
            param["addressId"] = address.AddressId.ToString();

            return GenParameters(param);
        }

        internal static string StringEncode(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value).Replace("\u00A0", " ").Replace("&", @"\u0026");
        }

        /// <summary>
        /// Produces the inside of a JSON object with no surrounding braces. An empty dictionary
        /// gives an empty string.
        /// </summary>
        public static string GenParameters(Dictionary<string, string> parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            StringBuilder builder = new StringBuilder();
            char quote = '"';
            char split = ':';
            char comma = ',';
            int i = 0;
            // Each pair becomes "key":value, with commas only between pairs. Keys are written
            // without escaping.
            foreach (KeyValuePair<string, string> entry in parameters)
            {
                if (i != 0)
                {
                    builder.Append(comma);
                }
                i++;
                builder.Append(quote);
                builder.Append(entry.Key);
                builder.Append(quote);
                builder.Append(split);

                // A value starting with { or [ is inserted raw as nested JSON; anything else is
                // quoted without escaping, so callers pass StringEncode output. For example, a="1"
                // and b="{...}" give "a":"1","b":{...}. An empty value gives "", and a null value
                // fails at IndexOf with NullReferenceException.
                if (entry.Value.IndexOf('{') == 0 || entry.Value.IndexOf("[") == 0)
                    builder.Append(entry.Value);
                else
                {
                    builder.Append(quote);
                    builder.Append(entry.Value);
                    builder.Append(quote);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="accessToken">The access token.</param>
        /// <param name="apiID">The API identifier.</param>
        /// <returns></returns>
        public string SetParam(string data, string accessToken, string apiID, string toCode = "cgop")
        {
            // The digest is the URL-encoded Base64 of the MD5 of the UTF-8 bytes of data followed
            // by the secret. It covers the exact text placed in logistics_interface, so data must
            // not change after this point.
            var code = data + AppSecretKey;
            var logistic_provider_id = accessToken;
            var data_digest = HttpUtility.UrlEncode(StringToBase64(code, Encoding.UTF8));
            var msg_type = apiID;
            var parem = toCode;
            var logistics_interface = HttpUtility.UrlEncode(data);
            // Gives
            // msg_type=apiID&logistic_provider_id=token&to_code=cgop&data_digest=...&logistics_interface=...,
            // with the token and apiID inserted without encoding.
            return string.Format(@"msg_type={0}&logistic_provider_id={1}&to_code={2}&data_digest={3}&logistics_interface={4}", msg_type, logistic_provider_id, parem, data_digest, logistics_interface);
        }

        /// <summary>
        /// 获取交货清单
        /// </summary> 
        /// <param name="mailNo">运单号</param>
        /// <param name="handoverNo">交接清单号</param>
        /// <param name="tradeOrderId">菜鸟订单号</param>
        /// <param name="orderCode">菜鸟物流号</param>
        /// <param name="whCode">国际账户发件仓</param>
        /// <param name="start">起始时间</param>
        /// <param name="end">结束时间</param>
        /// <param name="currentPageIndex">当前页码</param>
        /// <param name="dateOption">时间类型 1为创建时间，2为发货时间（包裹状态为揽收成功后值不为空），3为揽收时间（包裹状态为揽收成功/揽收失败后值不为空）</param>
        /// <param name="totalCount">The total count.</param>
        /// <param name="accessToken">The access token.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public JSON.GTA.Entity.CaiNiao.CaiNiaoPackageOrder[] QueryPackageOrder(
            string mailNo, string handoverNo, string tradeOrderId, string orderCode, string whCode, DateTime? start, DateTime? end, int currentPageIndex, int dateOption, out int totalCount, string accessToken)
        {
            // Page size is fixed at 10. With totalCount 25, pages 1 to 3 cover every row.
            var rows = 10;
            var apiData = new
            {
                QueryPackageOrderRequest = new
                {
                    mailNo = mailNo,
                    handoverNo = handoverNo,
                    tradeOrderId = tradeOrderId,
                    orderCode = orderCode,
                    whCode = whCode,
                    start = start == null ? null : start.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    end = end == null ? null : end.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    currentPage = currentPageIndex,
                    rows = rows,
                    dateOption = dateOption
                }
            };

            // Uses the object overload with the default to_code.
            var post_data = SetParam(apiData, accessToken, "CAINIAO_GLOBAL_OPEN_HANDOVER_QUERYPACKAGEORDER");
            dynamic data = JObject.Parse(PostUrl(apiUrl, post_data, _heards));

            if (data.Value<string>("success") == "true")
            {
                // totalCount is assigned only on success; on failure the method throws, so the out
                // value is never seen.
                totalCount = data.Value<int>("totalCount");
                var packageOrderList = data.Value<JArray>("packageOrderList");
                var queryPackageOrder = new JSON.GTA.Entity.CaiNiao.CaiNiaoPackageOrder[packageOrderList.Count];
                for (int i = 0; i < queryPackageOrder.Length; i++)
                {
                    queryPackageOrder[i] = new JSON.GTA.Entity.CaiNiao.CaiNiaoPackageOrder();
                    queryPackageOrder[i].ConsignStatus = packageOrderList[i].Value<string>("consignStatus");
                    queryPackageOrder[i].TradeOrderId = packageOrderList[i].Value<string>("tradeOrderId");
                    queryPackageOrder[i].OrderCode = packageOrderList[i].Value<string>("orderCode");
                    queryPackageOrder[i].MailNo = packageOrderList[i].Value<string>("mailNo");
                    // Read as a nullable DateTime, so a missing or null value gives null.
                    queryPackageOrder[i].DeclareDeliveryTime = packageOrderList[i].Value<DateTime?>("declareDeliveryTime");
                    queryPackageOrder[i].ConsignStatusDesc = packageOrderList[i].Value<string>("consignStatusDesc");
                }
                return queryPackageOrder;
            }
            else
            {
                throw new Exception(data.Value<string>("errorMsg"));
            }
        }
        /// <summary>
        /// v2.0 获取交货清单打印数据
        /// </summary>
        public string PrintHandover(string handoverNo, string accessToken)
        {
            // Wraps the handover number in a PrintHandoverRequest object.
            var apiData = new
            {
                PrintHandoverRequest = new
                {
                    handoverNo = handoverNo
                }
            };
            var post_data = SetParam(apiData, accessToken, "CAINIAO_GLOBAL_OPEN_HANDOVER_PRINTHANDOVER");
            dynamic data = JObject.Parse(PostUrl(apiUrl, post_data, _heards));

            if (data.Value<string>("success") == "true")
            {
                // The content field is returned as raw text without further parsing.
                return data.Value<string>("content");
            }
            else
            {
                throw new Exception(data.Value<string>("errorMsg"));
            }
        }
        /// <summary>
        /// 取消交接清单
        /// </summary>
        /// <param name="handoverNo">清单号</param>
        /// <param name="accessToken">The access token.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public bool CancelHandover(string handoverNo, string accessToken)
        {
            // Wraps the handover number in a CancelHandoverRequest object.
            var apiData = new
            {
                CancelHandoverRequest = new
                {
                    handoverNo = handoverNo
                }
            };
            var post_data = SetParam(apiData, accessToken, "CAINIAO_GLOBAL_OPEN_HANDOVER_CANCELHANDOVER");
            dynamic data = JObject.Parse(PostUrl(apiUrl, post_data, _heards));

            if (data.Value<string>("success") == "true")
            {
                // Returns true on success and throws otherwise; it never returns false.
                return true;
            }
            else
            {
                throw new Exception(data.Value<string>("errorMsg"));
            }
        }
        /// <summary>
        /// 查询交接清单
        /// </summary>
        /// <param name="handoverNo"></param>
        /// <param name="handoverStatus"></param>
        /// <param name="whCode"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="currentPageIndex"></param>
        /// <param name="totalCount"></param>
        /// <param name="accessToken"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public JSON.GTA.Entity.CaiNiao.Handover[] QueryHandover(string handoverNo, JSON.GTA.Entity.CaiNiao.HandoverStatus handoverStatus, string whCode, DateTime? start, DateTime? end, int currentPageIndex, out int totalCount, string accessToken, string shopId)
        {
            // Page size is fixed at 10, as in QueryPackageOrder.
            var rows = 10;
            var apiData = new
            {
                QueryHandoverRequest = new
                {
                    handoverNo = handoverNo,
                    handoverStatus = (int)handoverStatus,
                    whCode = whCode,
                    start = start == null ? null : start.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    end = end == null ? null : end.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                    rows = rows,
                    currentPage = currentPageIndex
                }
            };
            var post_data = SetParam(apiData, accessToken, "CAINIAO_GLOBAL_OPEN_HANDOVER_QUERYHANDOVER");
            // Unlike the other calls, success and the list sit under "queryHandoverResponse"; if
            // that key is missing, res is null and the next line throws NullReferenceException.
            var res = JObject.Parse(PostUrl(apiUrl, post_data, _heards)).Value<JToken>("queryHandoverResponse");

            if (res.Value<string>("success") == "true")
            {
                // totalCount is assigned only on this path; the failure branch throws.
                totalCount = res.Value<int>("totalCount");
                var jArry = res.Value<JArray>("handoverList");
                var handover = new JSON.GTA.Entity.CaiNiao.Handover[jArry.Count];
                for (int i = 0; i < handover.Length; i++)
                {
                    handover[i] = new JSON.GTA.Entity.CaiNiao.Handover();
                    handover[i].HandoverNo = jArry[i].Value<string>("handoverNo");
                    handover[i].HandoverCancelTime = jArry[i].Value<DateTime?>("handoverCancelTime");
                    handover[i].HandoverCreateTime = jArry[i].Value<DateTime?>("handoverCreateTime");
                    handover[i].WhCode = jArry[i].Value<string>("whCode");
                    // ToObject maps the status, given as a number or a name, onto the
                    // HandoverStatus enum.
                    handover[i].HandoverStatus = jArry[i]["handoverStatus"].ToObject<JSON.GTA.Entity.CaiNiao.HandoverStatus>();
                    // ShopId is not in the response; it is stamped from the caller's argument.
                    handover[i].ShopId = shopId;
                }
                return handover;
            }
            else
            {
                throw new Exception(res.Value<string>("errorMsg"));
            }
        }
        /// <summary>
        /// v2.0 创建交接清单
        /// </summary>
        /// <param name="mailNos"></param>
        /// <param name="accessToken"></param>
        /// <returns></returns>
        /// <exception cref="System.Exception"></exception>
        public List<string> CreateHandover(string[] mailNos, string accessToken)
        {
            // One {MailNo} entry per tracking number, in the given order; an empty array sends an
            // empty ReqNums list.
            var reqNums = new ArrayList();
            foreach (var mailNo in mailNos)
            {
                var req = new { MailNo = mailNo };
                reqNums.Add(req);
            }
            var apiData = new
            {
                CreateHandoverRequest = new
                {
                    ReqNums = reqNums
                }
            };

            var post_data = SetParam(apiData, accessToken, "CAINIAO_GLOBAL_OPEN_HANDOVER_CREATEHANDOVER");
            // The response fields sit under "CreateHandoverResponse"; its success value is checked
            // against lowercase "true".
            var createHandoverResponse = JObject.Parse(PostUrl(apiUrl, post_data, _heards)).Value<JToken>("CreateHandoverResponse");

            var success = createHandoverResponse.Value<string>("success");
            var handoverNoList = new List<string>();
            if (success == "true")
            {
                // Collects each handoverNo in the order the service lists them.
                foreach (var nolist in createHandoverResponse.Value<JArray>("handoverNoList"))
                {
                    var nolistStr = nolist.Value<string>("handoverNo");
                    handoverNoList.Add(nolistStr);
                }
            }
            else
            {
                throw new Exception(createHandoverResponse.Value<string>("errorMsg"));
            }
            return handoverNoList;
        }
        /// <summary>
        /// 设置请求
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="accessToken">The access token.</param>
        /// <param name="apiID">The API identifier.</param>
        /// <returns></returns>
        public string SetParam(object data, string accessToken, string apiID, string toCode = "cgop")
        {
            // The object is serialized twice with the same settings, once for the digest and once
            // for the body, so the digest matches the body text. A string argument binds to the
            // string overload, so text that is already JSON is not serialized again.
            var code = JsonConvert.SerializeObject(data) + AppSecretKey;
            var json = JsonConvert.SerializeObject(data);
            var logistic_provider_id = accessToken;
            var data_digest = HttpUtility.UrlEncode(StringToBase64(code, Encoding.UTF8));// 使用urlencode
            var msg_type = apiID;
            var parem = toCode;
            var logistics_interface = HttpUtility.UrlEncode(json);

            return string.Format(@"msg_type={0}&logistic_provider_id={1}&to_code={2}&data_digest={3}&logistics_interface={4}", msg_type, logistic_provider_id, parem, data_digest, logistics_interface);
        }

        #region WebClient
        /// <summary>
        /// 下载网络地址,返回Json格式接口
        /// </summary>
        /// <param name="url"></param>
        /// <param name="headers"></param>
        /// <returns></returns>
        public static string DownloadStringUrl(string url, Dictionary<string, string> headers)
        {
            using (var wc = new WebClient())
            {
                // Headers are added only when the dictionary is non-null and non-empty.
                if (headers != null && headers.Count > 0)
                {
                    foreach (var header in headers)
                    {
                        wc.Headers.Add(header.Key, header.Value);
                    }
                }

                // The response is decoded as UTF-8.
                wc.Encoding = Encoding.UTF8;
                // Synchronous GET; any WebException goes straight to the caller, with no retry.
                string html = wc.DownloadString(url);
                // The logged request drops everything after "?", where the access code and sign
                // are carried, and the regex replaces each accessToken value in the response with
                // ***.
                Logger.Info($"菜鸟打印请求与相应结果：request:{url.Split('?')[0]}； 返回结果：{Regex.Replace(html, "\"accessToken\"\\s*:\\s*\"[^\"]*\"", "\"accessToken\":\"***\"")}");
                return html;
            }
        }

        /// <summary>
        /// 获取URL地址相应
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="postData">The post data.</param>
        /// <param name="headers">The headers.</param>
        /// <returns></returns>
        public static string PostUrl(string url, string postData, Dictionary<string, string> headers)
        {
            // Counts retries: the first attempt plus up to 3 retries gives 4 attempts in all.
            var retryCount = 0;
            while (true)
            {
                // Only WebException is caught; any other exception leaves the loop at once.
                try
                {
                    using (WebClient wc = new WebClient())
                    {
                        if (headers != null && headers.Count > 0)
                            foreach (var header in headers)
                            {
                                wc.Headers.Add(header.Key, header.Value);
                            }
                        // The body is sent as UTF-8 bytes with POST, and the response bytes are
                        // decoded as UTF-8 whatever charset the server declares.
                        string retString = Encoding.UTF8.GetString(wc.UploadData(url, "POST", Encoding.UTF8.GetBytes(postData)));
                        // The body is URL-decoded for the log, and the logistic_provider_id value,
                        // the access token, is masked; this log line is written only after a
                        // successful response.
                        Logger.Info($"菜鸟打印请求与相应结果：path：{url}； 请求参数：{Regex.Replace(HttpUtility.UrlDecode(postData), "logistic_provider_id=[^&]*", "logistic_provider_id=***")}； 返回结果：{retString}");
                        return retString;
                    }
                }
                catch (WebException)
                {
                    // Retries immediately, with no delay; after the fourth failure the last
                    // WebException is rethrown.
                    if (retryCount < 3)
                    {
                        retryCount++;
                        continue;
                    }
                    throw;
                }
            }
        }
        #endregion

        #region MD5、BSAE64
        /// <summary>
        /// 对输入的字符串进行MD5摘要后Base64编码
        /// </summary>
        /// <param name="source"></param>
        /// <param name="encoding">编码，如Encoding.UTF8</param>
        /// <returns></returns>

        internal static string StringToBase64(string source, Encoding encoding)
        {
            // The 16-byte MD5 of the encoded text is returned as Base64, always 24 characters
            // ending in "==".
            byte[] bytes = encoding.GetBytes(source);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] cryResult = md5.ComputeHash(bytes);
            string strResult = Convert.ToBase64String(cryResult);
            return strResult;

        }

        /// <summary>
        /// 对输入的字符串进行MD5 32 编码
        /// </summary>
        /// <param name="source"></param>
        /// <param name="encoding">编码，如Encoding.UTF8</param>
        /// <returns></returns>
        internal static string StringToMd5(string source, Encoding encoding)
        {
            byte[] bytes = encoding.GetBytes(source);
            var md5CSP = new MD5CryptoServiceProvider();
            byte[] cryResult = md5CSP.ComputeHash(bytes);
            var sb = new StringBuilder();
            var count = cryResult.Length;
            for (var i = 0; i < count; i++)
            {
                // ToString("x") gives one or two lowercase hex digits, and PadLeft makes it two,
                // so byte 0x0A becomes "0a" and the result is always 32 characters.
                sb.Append(cryResult[i].ToString("x").PadLeft(2, '0'));
            }
            return sb.ToString();
        }
        #endregion
    }
}
