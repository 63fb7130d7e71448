/*
 * Builds requests for an online logistics API whose calls are named by a method string and turned
 * into form parameters by SmtApiHelper.GenParameters, and reads order, address and tracking data
 * back from its JSON replies. CreateSubmitData assembles the warehouse-order parameters:
 * hand-built JSON for the products and addresses, plus an access token. Submit then posts that
 * string and returns the warehouse order id. GetAccessToken keeps the token in Account.Password
 * and fetches a new one only when it is blank. An UnauthorizedException during CreateSubmitData
 * blanks the token and retries, with the retry budget held in the shared count field.
 */
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.ObjectModel;
using System;
using System.Web;

namespace JSON.LogisticsDock
{
    public class SmtOnlineLogisticsApi : LogisticsApi
    {
        /// <summary>
        /// Attempt counter for the authorization retries in CreateSubmitData; it is an instance
        /// field, so it carries over between calls and is set back to 1 only when the retries run
        /// out.
        /// </summary>
        int count = 1;

        /// <summary>
        /// Form content type sent with every UploadData call in this class.
        /// </summary>
        private const string contentType = "application/x-www-form-urlencoded";

        /// <summary>
        /// 创建提交报文
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        protected override string CreateSubmitData(LogisticsOrderLDO order)
        {
            try
            {
                // Each parameter is keyed by the API's field name; the nested structures go in as
                // JSON text built by the helpers below, so their string values are escaped before
                // they are inserted.
                string methodName = "api.createWarehouseOrder";

                Dictionary<string, string> requestParameters = new Dictionary<string, string>();
                requestParameters["tradeOrderId"] = order.Number;
                requestParameters["tradeOrderFrom"] = "ESCROW";
                requestParameters["warehouseCarrierService"] = order.LogisticsWay.Value;
                // The domestic leg is fixed for every order: company id -1, a fixed company name
                // and the escaped literal "None" as the tracking number.
                requestParameters["domesticLogisticsCompanyId"] = "-1";
                requestParameters["domesticLogisticsCompany"] = "上门揽收";
                requestParameters["domesticTrackingNo"] = JavaScriptStringEncode("None"); //快递单号;
                requestParameters["declareProductDTOs"] = GetDeclareProductsJson(order.ProductList);
                requestParameters["addressDTOs"] = GetAddressDTOsData(order);
                // The token is fetched last, so an UnauthorizedException from GetAccessToken comes
                // after the JSON parts are built; the catch below then reruns the whole method.
                requestParameters["access_token"] = GetAccessToken();

                return SmtApiHelper.GenParameters(methodName, requestParameters);
            }
            catch (UnauthorizedException) //授权过期，则重新授权后提交
            {
                //强制重新授权
                Account.Password = "";
                // Trace: count starts at 1, so the first failure tests 1<3 and retries, the second
                // tests 2<3 and retries, and the third tests 3<3 and gives up, which makes three
                // attempts in all.
                if (count++ < 3)
                {

                    // The retry runs with the blanked Password, so GetAccessToken requests a new
                    // token. An UnauthorizedException thrown by the inner call's own catch is not
                    // caught again here, so it reaches the caller.
                    return this.CreateSubmitData(order);

                }
                else
                {
                    // The reset gives a later call a full retry budget again.
                    count = 1;

                    throw new UnauthorizedException();
                }
            }
            catch (Exception ex)
            {
                // Any other error is rethrown as a plain Exception that keeps only the message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the cached token in Account.Password, and fetches one from Account.SecretKey
        /// only when the cache is blank; a null Account throws before any request is made.
        /// </summary>
        private string GetAccessToken()
        {
            if (Account == null)
            {
                throw new Exception("Account不能为空！");
            }

            if (string.IsNullOrWhiteSpace(Account.Password))
            {
                // The new token is written back to Account.Password so later calls reuse it; if it
                // is still blank, authorization failed and UnauthorizedException is raised.
                Account.Password = ApiHelper.GetAccessTokenForSmt(Account.SecretKey);
                if (string.IsNullOrWhiteSpace(Account.Password))
                {
                    throw new UnauthorizedException();
                }
            }
            return Account.Password;
        }

        private string GetAddressDTOsData(LogisticsOrderLDO order)
        {
            // Produces {"receiver":{...},"sender":{"addressId":N},"pickup":{"addressId":M}};
            // receiver strings are escaped, while fax and trademanageId are always empty.
            StringBuilder sb = new StringBuilder();

            sb.Append("{");
            //收件人地址描述
            sb.Append("\"receiver\":{");
            sb.AppendFormat("\"city\":\"{0}\",", JavaScriptStringEncode(order.City));
            sb.AppendFormat("\"country\":\"{0}\",", JavaScriptStringEncode(order.CountryCode));
            sb.AppendFormat("\"email\":\"{0}\",", JavaScriptStringEncode(order.Email));
            sb.AppendFormat("\"fax\":\"{0}\",", string.Empty);
            sb.AppendFormat("\"mobile\":\"{0}\",", JavaScriptStringEncode(order.Mobile));
            sb.AppendFormat("\"name\":\"{0}\",", JavaScriptStringEncode(order.Contact));
            sb.AppendFormat("\"phone\":\"{0}\",", JavaScriptStringEncode(order.Tel));
            sb.AppendFormat("\"postcode\":\"{0}\",", JavaScriptStringEncode(order.Postcode));
            sb.AppendFormat("\"province\":\"{0}\",", JavaScriptStringEncode(order.Province));
            sb.AppendFormat("\"streetAddress\":\"{0}\",", JavaScriptStringEncode(order.Street1));
            sb.AppendFormat("\"trademanageId\":\"{0}\"", string.Empty);
            sb.Append("},");

            //发件人地址id
            sb.Append("\"sender\":{");
            // The sender and pickup ids are written unquoted, as JSON numbers.
            sb.AppendFormat("\"addressId\":{0}", order.SmtSenderId);
            sb.Append("},");

            //揽件人地址id
            sb.Append("\"pickup\":{");
            sb.AppendFormat("\"addressId\":{0}", order.SmtPickupId);
            sb.Append("}");
            sb.Append("}");

            return sb.ToString();
        }

        /// <summary>
        /// 获取发货点地址信息
        /// </summary>
        /// <param name="isPickup"></param>
        /// <returns></returns>
        public long[] GetLogisticsSellerAddresses(bool isPickup)
        {
            string methodName = "alibaba.ae.api.getLogisticsSellerAddresses";
            // Slot 0 holds the default sender address id and slot 1 the default pickup id. A slot
            // keeps -1 when no default entry is found, and slot 1 always does when isPickup is
            // false because pickups are not requested.
            long[] addressIds = new long[] { -1, -1 };

            try
            {
                Dictionary<string, string> requestParameters = new Dictionary<string, string>();
                if (isPickup)
                {
                    requestParameters["request"] = "[\"sender\",\"pickup\"]";
                }
                else
                {
                    requestParameters["request"] = "[\"sender\"]";
                }
                requestParameters["access_token"] = GetAccessToken();

                string parameters = SmtApiHelper.GenParameters(methodName, requestParameters);
                // The signed parameter string is posted as UTF-8 to the URI that GenApiUri builds
                // from the method name.
                string returnData = ApiHelper.UploadData(SmtApiHelper.GenApiUri(methodName), Encoding.UTF8.GetBytes(parameters), contentType, 2);
                JObject jsonData = JsonConvert.DeserializeObject<JObject>(returnData);

                if (jsonData["senderSellerAddressesList"] != null)
                {
                    JArray addressesList = JArray.Parse(jsonData["senderSellerAddressesList"].ToString());

                    foreach (var item in addressesList)
                    {
                        // Only the first entry with isDefault equal to 1 is taken; any later
                        // default is ignored.
                        if (item.Value<int>("isDefault") == 1)
                        {
                            addressIds[0] = item.Value<long>("addressId");
                            break;
                        }
                    }
                }

                if (jsonData["pickupSellerAddressesList"] != null)
                {
                    JArray pickupAddressesList = JArray.Parse(jsonData["pickupSellerAddressesList"].ToString());

                    foreach (var item in pickupAddressesList)
                    {
                        if (item.Value<int>("isDefault") == 1)
                        {
                            addressIds[1] = item.Value<long>("addressId");
                            break;
                        }
                    }
                }

                return addressIds;
            }
            catch (UnauthorizedException)
            {
                throw new UnauthorizedException();
            }
            catch (AliApiException ex)
            {
                // When "-18" appears in the message after its first character, the error is
                // replaced by a fixed hint to add addresses in the seller back office; other API
                // errors are rethrown with their code and message under this method name.
                if (ex.Message.IndexOf("-18") > 0)
                {
                    throw new AliApiException(methodName, "-18", "请到速卖通后台地址管理中添加地址信息！");
                }

                throw new AliApiException(methodName, ex.ErrorCode, ex.Message);
            }
        }


        /// <summary>
        /// Looks up the online logistics entries for an order, using the smtAccount passed in with
        /// ApiHelper.DownloadString rather than Account and GetAccessToken. It returns
        /// {internationallogisticsId, lpNumber, channelCode} for the first result whose
        /// onlineLogisticsId equals wareId; it returns null when the reply is unsuccessful, has no
        /// result array or has no match.
        /// </summary>
        public string[] GetOnlineLogisticsInfo(long orderId, string wareId, LogisticsAccountLDO smtAccount)
        {

            Dictionary<string, string> requestParameters = new Dictionary<string, string>();
            requestParameters.Add("orderId", orderId.ToString());


            string methodName = "api.getOnlineLogisticsInfo";
            try
            {
                string returnData = ApiHelper.DownloadString(smtAccount, methodName, requestParameters, 3);

                JObject jsonData = (JsonConvert.DeserializeObject(returnData)) as JObject;
                // Either the success or the isSuccess flag counts as success.
                if (jsonData.Value<bool>("success") || jsonData.Value<bool>("isSuccess"))
                {
                    JArray array = jsonData.Value<JArray>("result");
                    if (array != null)
                    {
                        foreach (var item in array)
                        {
                            // string.Compare returning 0 requires an exact, case-sensitive match
                            // with wareId.
                            if (string.Compare(item.Value<string>("onlineLogisticsId"), wareId) == 0)
                            {
                                string lpNumber = item.Value<string>("lpNumber");

                                string logisticsServiceName = item.Value<string>("channelCode");

                                //速卖通Id
                                string aliId = item.Value<string>("internationallogisticsId");


                                return new string[] { aliId, lpNumber, logisticsServiceName };
                            }
                        }
                    }
                }
                return null;
            }
            catch (AliApiException ex)
            {
                string errCode = ex.ErrorCode;
                string errMsg = ex.ErrorMessage;


                throw new AliApiException(methodName, ex.ErrorCode, errMsg);
            }

        }

        /// <summary>
        /// 获取申明商品信息
        /// </summary>
        /// <param name="declareProducts">申明商品集合</param>
        /// <returns></returns>
        private string GetDeclareProductsJson(ObservableCollection<OrderProductLDO> declareProducts)
        {
            if (declareProducts == null || declareProducts.Count == 0)
            {
                // A null or empty product list becomes an empty JSON array.
                return "[]";
            }

            StringBuilder sbProduct = new StringBuilder();
            // index counts the objects written so far, so a comma follows every object except the
            // last; with three products, commas go after the first and the second.
            int index = 0;
            sbProduct.Append("[");
            foreach (var item in declareProducts)
            {
                index++;
                sbProduct.Append("{");

                sbProduct.AppendFormat("\"categoryCnDesc\":\"{0}\",", JavaScriptStringEncode(item.TradeNameCn));
                sbProduct.AppendFormat("\"categoryEnDesc\":\"{0}\",", JavaScriptStringEncode(item.TradeNameEn));
                // The battery and markup flags are always 0.
                sbProduct.AppendFormat("\"isContainsBattery\":{0},", 0);
                sbProduct.AppendFormat("\"isAneroidMarkup\":{0},", 0);
                sbProduct.AppendFormat("\"isOnlyBattery\":{0},", 0);
                // "0.##" keeps at most two decimals and drops trailing zeros, so 12.50 prints as
                // 12.5 and 10 as 10; productWeight uses "0.###" the same way with three decimals.
                sbProduct.AppendFormat("\"productDeclareAmount\":{0:0.##},", item.DeclareValue);
                sbProduct.AppendFormat("\"productId\":{0},", item.ProductId);
                sbProduct.AppendFormat("\"productNum\":{0},", item.Quantity);
                sbProduct.AppendFormat("\"hsCode\":\"{0}\",", item.HSCode);
                sbProduct.AppendFormat("\"productWeight\":{0:0.###}", item.DeclareWeight);

                sbProduct.Append("}");
                if (index < declareProducts.Count)
                {
                    sbProduct.Append(",");
                }
            }
            sbProduct.Append("]");

            return sbProduct.ToString();
        }

        private string JavaScriptStringEncode(string value)
        {
            return HttpUtility.JavaScriptStringEncode(value).Replace("\u00A0", " ").Replace("&", "\\u0026");
        }

        /// <summary>
        /// Posts the same getOnlineLogisticsInfo method with this instance's token and wraps the
        /// lpNumber of the first result entry, with no filtering by id; it returns null when the
        /// reply is unsuccessful or has no entries.
        /// </summary>
        protected override SubmitResultLDO QueryLogisticsInfo(string number)
        {

            string methodName = "api.getOnlineLogisticsInfo";

            try
            {
                Dictionary<string, string> requestParameters = new Dictionary<string, string>();
                requestParameters.Add("orderId", number);
                requestParameters["access_token"] = GetAccessToken();

                string parameters = SmtApiHelper.GenParameters(methodName, requestParameters);
                string returnData = ApiHelper.UploadData(SmtApiHelper.GenApiUri(methodName), Encoding.UTF8.GetBytes(parameters), contentType, 3);

                JObject jsonData = (JsonConvert.DeserializeObject(returnData)) as JObject;
                if (jsonData.Value<bool>("success") || jsonData.Value<bool>("isSuccess"))
                {
                    JArray array = jsonData.Value<JArray>("result");
                    if (array != null)
                    {
                        foreach (var item in array)
                        {
                            // The loop returns on its first item, so any later entries are never
                            // read.
                            string lpNumber = item.Value<string>("lpNumber");
                            return new SubmitResultLDO(lpNumber);

                        }

                    }
                }
                return null;
            }
            catch (AliApiException ex)
            {
                string errCode = ex.ErrorCode;
                string errMsg = ex.ErrorMessage;


                throw new AliApiException(methodName, ex.ErrorCode, errMsg);
            }
        }

        /// <summary>
        /// submitData must be the complete parameter string from CreateSubmitData, which already
        /// includes the method name and the token; it is posted unchanged.
        /// </summary>
        protected override SubmitResultLDO Submit(string submitData)
        {


            string methodName = "api.createWarehouseOrder";


            try
            {
                string responseData = ApiHelper.UploadData(SmtApiHelper.GenApiUri(methodName), Encoding.UTF8.GetBytes(submitData), contentType, 3);
                JObject jsonData = (JsonConvert.DeserializeObject(responseData)) as JObject;
                if (jsonData.Value<bool>("success") || jsonData.Value<bool>("isSuccess"))
                {
                    // On success the numeric warehouseOrderId becomes PostAccountId, and the
                    // tracking number is left empty.
                    string id = ((JToken)jsonData.Value<JObject>("result")).Value<long>("warehouseOrderId").ToString();

                    return new SubmitResultLDO(string.Empty) { PostAccountId = id };
                }

                // A reply without a success flag is raised with the raw response as its message;
                // the catch below turns this, like any other error here, into a plain Exception
                // that keeps only the message.
                throw new AliApiException(methodName, string.Empty, responseData);
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
        }


        protected override void ValidateAccountDataType(LogisticsAccountLDO account)
        {

        }

        protected override void ValidateOrderDataType(LogisticsOrderLDO order)
        {

        }

        protected override void ValidatePrintParameterDataType(PrintParameterLDO printParameter)
        {
        }

        protected override IList<LogisticsChannelLDO> GetChannels()
        {
            throw new NotImplementedException();
        }

        protected override IList<LabelTypeLDO> GetLabelType()
        {
            throw new NotImplementedException();
        }

        protected override string PrintLabel(PrintParameterLDO printParameter, List<string> args)
        {
            throw new NotImplementedException();
        }

        protected override bool VerifyAccount()
        {
            throw new NotImplementedException();
        }
    }
}
