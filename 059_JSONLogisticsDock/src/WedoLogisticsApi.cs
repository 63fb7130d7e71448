/*
 * Works with a logistics service over HTTP form posts: it lists channels, verifies the account,
 * submits orders as JSON and fetches label files. Each request carries userAccount and an
 * upper-cased Helper.GetMd5 signature over the JSON content, if any, followed by Account.Name and
 * Account.SecretKey. Each reply is a JSON object in which errCode "0" means success and errMsg
 * gives the reason otherwise. CreateSubmitData turns a WedoLogisticsOrderLDO into the JSON that
 * Submit signs and posts, the validators check inputs first, and GetLabelType lists the codes that
 * PrintLabel sends. Apart from the static endpoint paths, no state is kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.LogisticsDock
{
    public class WedoLogisticsApi : LogisticsApi
    {
        #region 逻辑验证

        /// <summary>
        /// Endpoint paths are appended to this base address by plain string concatenation, which is
        /// why each path starts with a slash.
        /// </summary>
        static readonly String _serviceUrl = GetServiceUri();
        static readonly String _logisticsService = "/p/getAllChannelInfo/";
        static readonly String _getLabel = "/p/getLabel/";
        static readonly String _getSubmitService = "/p/createOrder/";
        static readonly String _getActiveService = "/p/activeAuthInfo/";

        public static string GetServiceUri()
        {
            // Returns a fixed base address; its only use here is to initialise _serviceUrl.
            return "http://api.wedoexpress.com";

        }

        /// <summary>
        /// 获取提交物流服务接口所需的参数内容
        /// </summary>
        /// <param name="orderTemp">要发送的订单数据</param>
        /// <returns>提交日志服务所需的数据</returns>
        protected override string CreateSubmitData(LogisticsOrderLDO orderTemp)
        {
            // The order must be a WedoLogisticsOrderLDO. The as cast yields null for any other
            // type, and the first property read below then throws a NullReferenceException.
            WedoLogisticsOrderLDO order = orderTemp as WedoLogisticsOrderLDO;

            // Json.NET serializes this anonymous object with member names as the JSON keys,
            // exactly as written (for example if_return, whCode, isPDA). The package dimensions
            // are the same fixed values in CM for every order. goods is an ArrayList so items can
            // be added after construction: the anonymous type's properties are read-only, but the
            // list they point to is not.
            var rootInfo = new
            {
                tradeNumber = order.Number,
                declaredName = string.Empty,
                shippingMethod = order.LogisticsWay.Value,
                declaredWeight = order.DeclaleWeight,
                trackingNumber = order.TrackingNumber,
                declaredValue = order.DeclaleValue, //申报价值，Number
                currency = order.Currency,
                packType = order.PackageType, //包装类型: 1-文件包 2-包裹
                if_return = order.ReturnWay,
                pickup = order.PickWay, //邮寄地址类型
                whCode = order.WhCode,
                isPDA = 1, //是否采集货品 1采集
                package = new
                {
                    length = 10.10,
                    width = 12.12,
                    height = 13.13,
                    unit = "CM"
                }, //产品申报包装信息, Object
                remark = order.Remark,
                sender = new
                {
                    name = order.Sender.Name,
                    postcode = order.Sender.Postcode,
                    phone = order.Sender.Tel,
                    mobile = order.Sender.Mobile,
                    email = order.Sender.Email,
                    countryCode = order.Sender.CountryCode,
                    countryName = order.Sender.CountryEnName,
                    companyName = order.Sender.Company,
                    province = order.Sender.Province,
                    city = order.Sender.City,
                    detailAddress = order.Sender.Street
                },
                pickupInfo = new
                {
                    name = order.Pickup.Name,
                    postcode = order.Pickup.Postcode,
                    phone = order.Pickup.Tel,
                    mobile = order.Pickup.Mobile,
                    email = order.Pickup.Email,
                    countryCode = order.Pickup.CountryCode,
                    countryName = order.Pickup.CountryEnName,
                    companyName = order.Pickup.Company,
                    province = order.Pickup.Province,
                    city = order.Pickup.City,
                    detailAddress = order.Pickup.Street
                }, //揽件人, Object
                receiver = new
                {
                    name = order.Contact,
                    postcode = order.Postcode,
                    phone = order.Tel,
                    mobile = order.Mobile,
                    email = order.Email,
                    countryCode = order.CountryCode,
                    countryName = order.CountryCn,
                    companyName = order.Company,
                    province = order.Province,
                    city = order.City,
                    detailAddress = order.Street1,
                    detailAddress2 = order.Street2,
                    excessNumber = string.Empty
                },
                goods = new ArrayList()
            };

            // One goods entry is added per product in ProductList order; the currency comes from
            // the order, not from the product.
            foreach (var product in order.ProductList)
            {
                var goods = new
                {
                    sku = product.SkuCode,
                    cnName = product.TradeNameCn,
                    enName = product.TradeNameEn,
                    picAddress = product.Distribution,
                    weight = product.DeclareWeight,
                    unit = product.Unit,
                    number = product.Quantity,
                    declaredValue = product.DeclareValue,
                    currency = order.Currency,
                    originCountry = product.Origin,
                    taxCode = product.HSCode
                };
                rootInfo.goods.Add(goods);
            }

            // The result is the content that Submit signs and posts, so it must not be changed
            // between the two steps.
            return JsonConvert.SerializeObject(rootInfo);
        }

        /// <summary>
        /// 获取渠道列表
        /// </summary>
        /// <returns>渠道列表</returns>
        protected override IList<LogisticsChannelLDO> GetChannels()
        {
            using (var webClient = new WebClient())
            {
                // All four requests in this class post form data with the same content type.
                webClient.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

                // The channel list request has no content, so the signature covers only Name
                // followed by SecretKey.
                string signature = Helper.GetMd5(Account.Name + Account.SecretKey);

                String content = "signature=" + signature.ToUpper() + "&userAccount=" + Account.Name;

                String returnData = Encoding.UTF8.GetString(webClient.UploadData(_serviceUrl + _logisticsService, "POST", Encoding.UTF8.GetBytes(content)));

                if (!string.IsNullOrWhiteSpace(returnData))
                {
                    JObject response = JObject.Parse(returnData);
                    // Only the code "0" is success; any other code raises errMsg as the exception
                    // message.
                    if (response["errCode"].Value<String>() == "0")
                    {
                        List<LogisticsChannelLDO> channelList = new List<LogisticsChannelLDO>();
                        var data = response["data"].Value<JArray>();
                        foreach (var channel in data)
                        {
                            // Each channel maps channelName to the name and channelCode to the
                            // value, plus its warehouse code and Chinese warehouse name.
                            channelList.Add(new LogisticsChannelLDO(channel["channelName"].Value<string>(), channel["channelCode"].Value<string>())
                            {
                                WHCode = channel["whCode"].Value<string>(),
                                WHName = channel.Value<string>("whNameCn"),
                            });
                        }

                        return channelList;
                    }
                    else
                    {
                        throw new Exception((response["errMsg"].Value<String>()));
                    }
                }
                else
                {
                    // An empty or whitespace reply is treated as an unknown error.
                    throw new Exception("获取渠道未知错误！");
                }
            }
        }

        /// <summary>
        /// 获取标签类型
        /// </summary>
        /// <returns></returns>
        protected override IList<LabelTypeLDO> GetLabelType()
        {
            // Six fixed entries with codes "1" to "6"; PrintLabel sends the code, not the name, as
            // labeltype, and several names are shared by more than one code.
            return new List<LabelTypeLDO>() 
            {
                new LabelTypeLDO("10cm*10cm","1"),
                new LabelTypeLDO("10cm*5cm","2"),
                new LabelTypeLDO("10cm*10cm","3"),
                new LabelTypeLDO("10cm*10cm","4"),
                new LabelTypeLDO("10*10","5"),
                new LabelTypeLDO("10*5","6"),
            };
        }

        /// <summary>
        /// 打印标签
        /// </summary>
        /// <param name="printParameter">打印参数</param>
        /// <param name="args">跟踪号集合</param>
        /// <returns>打印PDf内容</returns>
        protected override string PrintLabel(PrintParameterLDO printParameter, List<String> args)
        {
            //1 和2 只支持单打
            if ((printParameter.Label == "1" && args.Count > 1) || (printParameter.Label == "2" && args.Count > 1))
            {
                // Reached when label "1" or "2" gets more than one tracking number; label "1" with
                // two numbers stops here, while label "3" with two passes on.
                throw new Exception("针对10cm*10cm、10cm*5cm两种类型的面单trackNumber参数只支持单个跟踪");
            }

            // Every label type is capped at 30 numbers, so label "3" with 31 is rejected here.
            if (args.Count > 30)
            {
                throw new Exception("打印的数量不能超过30");
            }

            using (var webClient = new WebClient())
            {
                webClient.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

                // The tracking numbers are joined with commas inside the JSON; the signature below
                // covers this exact JSON text, which is then sent unchanged as content.
                var jsonData = JsonConvert.SerializeObject(new { labeltype = printParameter.Label, trackNumbers = String.Join(",", args) });

                string signature = Helper.GetMd5(jsonData + Account.Name + Account.SecretKey);

                string parameters = string.Concat("content=", jsonData, "&signature=", signature.ToUpper(), "&userAccount=", Account.Name);

                String returnData = Encoding.UTF8.GetString(webClient.UploadData(_serviceUrl + _getLabel, "POST", Encoding.UTF8.GetBytes(parameters)));

                if (!string.IsNullOrWhiteSpace(returnData))
                {
                    JObject response = JObject.Parse(returnData);
                    if (response["errCode"].Value<String>() == "0")
                    {
                        // data.label holds Base64; the decoded bytes are read as UTF-8 text and
                        // returned.
                        string data = response.Value<JObject>("data").Value<string>("label");

                        string label = Encoding.UTF8.GetString(Convert.FromBase64String(data));

                        return label;
                    }
                    else
                    {
                        throw new Exception(response["errMsg"].Value<String>());
                    }
                }
                else
                {
                    throw new Exception("请求内容出现未知错误!");
                }
            }
        }

        /// <summary>
        /// 向物流dock服务提交物流信息
        /// </summary>
        /// <param name="submitData">向物流dock服务发送的物流数据</param>
        /// <returns>提交的结果</returns>
        protected override SubmitResultLDO Submit(string submitData)
        {

            using (var webClient = new WebClient())
            {
                try
                {
                    webClient.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

                    // The signature covers the submitted JSON followed by Name and SecretKey, so
                    // submitData must be sent exactly as signed.
                    string signature = Helper.GetMd5(submitData + Account.Name + Account.SecretKey);

                    string sign = "signature=" + signature.ToUpper() + "&userAccount=" + Account.Name;

                    string parameter = string.Format("content={0}&{1}", submitData, sign);

                    string response = Encoding.UTF8.GetString(webClient.UploadData(_serviceUrl + _getSubmitService, "POST", Encoding.UTF8.GetBytes(parameter)));

                    if (!string.IsNullOrWhiteSpace(response))
                    {
                        JObject jsonData = JObject.Parse(response);
                        if (jsonData["errCode"].Value<String>() == "0")
                        {

                            // On success the result carries data.trackNumber.
                            return new SubmitResultLDO(jsonData.Value<JObject>("data").Value<String>("trackNumber"));
                        }
                        else
                        {
                            // Failures are reported as "(errCode)errMsg".
                            throw new Exception(string.Format("({0}){1}", jsonData.Value<string>("errCode"), jsonData.Value<string>("errMsg")));
                        }
                    }
                    else
                    {
                        throw new Exception("提交订单出现未知错误！");
                    }
                }
                catch (Exception e)
                {
                    // Every error in this method, including the ones above, reaches the caller as
                    // a plain Exception that keeps only the message.
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// 验证物流账户数据类型
        /// </summary>
        /// <param name="account"></param>
        protected override void ValidateAccountDataType(LogisticsAccountLDO account)
        {
            // The checks run in order, and the first failure is thrown: first a null account, then
            // a blank Name, then a blank SecretKey.
            if (account == null)
            {
                throw new Exception("账号为空");
            }

            if (string.IsNullOrWhiteSpace(account.Name))
            {
                throw new Exception("账户名为空");
            }

            if (string.IsNullOrWhiteSpace(account.SecretKey))
            {
                throw new Exception("授权码为空");
            }
        }

        /// <summary>
        /// 验证物流订单数据类型
        /// </summary>
        /// <param name="order">物流订单</param>
        protected override void ValidateOrderDataType(LogisticsOrderLDO order)
        {
            // The order and its product list are checked before any property is read, and an empty
            // list fails the same way as a null one.
            if (order == null)
            {
                throw new Exception("物流单号为空");
            }

            if (order.ProductList == null || order.ProductList.Count == 0)
            {
                throw new Exception("订单产品为空");
            }

            // Each field goes through ValidateProperty with a display label and a number, and some
            // calls add true. The order-level weight and value use the double overload with 0d.
            ValidateProperty(order.Number, "订单号", 50);
            ValidateProperty(order.LogisticsWay.Value, "渠道简码", 10);
            ValidateProperty((double)order.DeclaleWeight, "包裹重量", 0d);
            ValidateProperty(order.TrackingNumber, "跟踪号", 50, true);
            ValidateProperty((double)order.DeclaleValue, "包裹价值", 0d);
            ValidateProperty(order.Remark, "备注", 200, true);

            // The sender block, and the pickup and receiver blocks below, read order.Sender and
            // order.Pickup directly.
            ValidateProperty(order.Sender.Name, "发件人姓名", 30);
            ValidateProperty(order.Sender.Postcode, "发件人邮编", 20);
            ValidateProperty(order.Sender.Tel, "固定电话", 20);
            ValidateProperty(order.Sender.Mobile, "移动电话", 20, true);
            ValidateProperty(order.Sender.Email, "邮箱", 50, true);
            ValidateProperty(order.Sender.CountryCode, "发件国", 2);
            ValidateProperty(order.Sender.CountryEnName, "发件国名称", 50);
            ValidateProperty(order.Sender.Province, "发件人州/省", 50, true);
            ValidateProperty(order.Sender.City, "发件人城市", 50);
            ValidateProperty(order.Sender.Company, "收件人公司名称", 50, true);
            ValidateProperty(order.Sender.Street, "发件人详细地址", 300);

            ValidateProperty(order.Pickup.Name, "揽件人姓名", 30);
            ValidateProperty(order.Pickup.Postcode, "揽件人邮编", 20);
            ValidateProperty(order.Pickup.Tel, "揽件人固定电话", 30);
            ValidateProperty(order.Pickup.Mobile, "揽件人移动电话", 20);
            ValidateProperty(order.Pickup.Email, "揽件人邮箱", 50, true);
            ValidateProperty(order.Pickup.CountryCode, "发件国二字简码", 2);
            ValidateProperty(order.Pickup.CountryEnName, "发件国名称", 30);
            ValidateProperty(order.Pickup.Province, "揽件人州/省", 50, true);
            ValidateProperty(order.Pickup.City, "揽件人城市", 50);
            ValidateProperty(order.Pickup.Company, "揽件人公司名称", 100);
            ValidateProperty(order.Pickup.Street, "揽件人详细地址", 300);

            ValidateProperty(order.Contact, "收件人姓名", 200);
            ValidateProperty(order.Postcode, "收件人邮编", 20);
            ValidateProperty(order.Tel, "收件人固定电话", 20);
            ValidateProperty(order.Mobile, "收件人移动电话", 20);
            ValidateProperty(order.Postcode, "收件人邮编", 20);
            ValidateProperty(order.Email, "收件人邮箱", 50, true);
            ValidateProperty(order.CountryCode, "收件国二字简码", 2, true);
            ValidateProperty(order.CountryCn, "收件国英文名称", 50);
            ValidateProperty(order.Province, "收件人州/省", 100, true);
            ValidateProperty(order.City, "收件人城市", 100);
            ValidateProperty(order.Street1, "收件人地址1", 300);
            ValidateProperty(order.Street2, "收件人地址2", 300, true);
            ValidateProperty(order.Postcode, "收件人邮编", 20);

            // Per-product numbers are passed as their ToString() text, so those checks see text; a
            // Quantity of 12, for example, is checked as "12".
            foreach (OrderProductLDO product in order.ProductList)
            {
                ValidateProperty(product.SkuCode, "商品SKU编号", 20);
                ValidateProperty(product.TradeNameCn, "商品中文", 100);
                ValidateProperty(product.TradeNameEn, "商品英文", 100);
                ValidateProperty(product.Distribution, "商品英文详细描述", 200, true);
                ValidateProperty(product.DeclareWeight.ToString(), "商品重量", 10);
                ValidateProperty(product.Unit, "单位", 10);
                ValidateProperty(product.Quantity.ToString(), "数量", 5);
                ValidateProperty(product.DeclareValue.ToString(), "报关价值", 10);
                ValidateProperty(product.HSCode, "商品海关编码", 20, true);
            }

            ValidateProperty(order.CountryCode, "产地", 50);
        }

        /// <summary>
        /// 查询物流信息，运德未提供
        /// </summary>
        protected override SubmitResultLDO QueryLogisticsInfo(string number)
        {
            throw new NotImplementedException();
        }

        protected override void ValidatePrintParameterDataType(PrintParameterLDO printParameter)
        {
            // A print request needs a non-blank label code, which becomes labeltype in PrintLabel.
            if (string.IsNullOrWhiteSpace(printParameter.Label))
            {
                throw new Exception("打印标签类型为空");
            }
        }

        /// <summary>
        /// 验证体检提供服务接口的账户的账户名和密码是否正确
        /// </summary>
        /// <returns>如果接口账户有效返回true;否则返回false</returns>
        protected override bool VerifyAccount()
        {
            using (var webClient = new WebClient())
            {
                try
                {

                    webClient.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    // Like GetChannels, this request has no content, so the signature covers only
                    // Name followed by SecretKey.
                    string signature = Helper.GetMd5(Account.Name + Account.SecretKey);
                    string content = "signature=" + signature.ToUpper() + "&userAccount=" + Account.Name;
                    String returnData = Encoding.UTF8.GetString(webClient.UploadData(_serviceUrl + _getActiveService, "POST", Encoding.UTF8.GetBytes(content)));

                    if (!string.IsNullOrWhiteSpace(returnData))
                    {

                        JObject jsonData = JObject.Parse(returnData);

                        // Both "0" and "A1000" count as a valid account. Any other code raises an
                        // exception formatted "(errMsg)errCode", the reverse of Submit's order, so
                        // the method either returns true or throws.
                        if (jsonData["errCode"].Value<String>() == "0" || jsonData["errCode"].Value<String>() == "A1000")
                        {

                            return true;
                        }
                        else
                        {
                            throw new Exception(string.Format("({0}){1}", jsonData.Value<string>("errMsg"), jsonData.Value<string>("errCode")));
                        }

                    }
                    else
                    {
                        throw new Exception("验证账户出现未知错误！");
                    }
                }
                catch (Exception e)
                {

                    // Errors are rethrown as a plain Exception that keeps only the message.
                    throw new Exception(e.Message);
                }

            }
        }

        #endregion

    }
}
