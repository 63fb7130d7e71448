/*
 * Fetches the current shop's sender addresses from the AliExpress logistics seller-address API,
 * and its pickup addresses as well when asked, then maps the JSON reply into a
 * WarehouseAddressInfo. GetLogisticsSellerAddresses builds a form-encoded request through
 * SmtApiHelper and posts it with ApiHelper.UploadData. It then passes each returned address list
 * to ToAddresses.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JSON.GTA.Entity.Warehouse;
using JSON.LogisticsDock;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Logistics.SoldaLio
{
    /// <summary>
    /// 速卖通线上发货接口（当前店铺的授权）
    /// </summary>
    public class SmtOnlineDeliveryApi
    {
        private const string contentType = "application/x-www-form-urlencoded";

        /// <summary>
        /// 店铺在速卖通设置的寄件地址，isPickup 时还有揽件地址
        /// </summary>
        public WarehouseAddressInfo GetLogisticsSellerAddresses(bool isPickup)
        {
            string methodName = "alibaba.ae.api.getLogisticsSellerAddresses";
            Dictionary<string, string> requestParameters = new Dictionary<string, string>();
            // The value is a JSON array of address kinds, so the pickup list is only requested
            // when isPickup is true.
            requestParameters["request"] = isPickup ? "[\"sender\",\"pickup\"]" : "[\"sender\"]";
            // The token is read from the current shop at call time, so the addresses belong to
            // whichever shop is current.
            requestParameters[SmtApiHelper.AccessTokenKey] = AppContext.CurrentShop.AccessToken;

            string parameters = SmtApiHelper.GenParameters(methodName, requestParameters);
            string returnData = ApiHelper.UploadData(SmtApiHelper.GenApiUri(methodName), Encoding.UTF8.GetBytes(parameters), contentType, 2);
            JObject jsonData = JsonConvert.DeserializeObject<JObject>(returnData);

            return new WarehouseAddressInfo
            {
                SenderAddreaa = ToAddresses(jsonData["senderSellerAddressesList"]),
                PickUpAddress = ToAddresses(jsonData["pickupSellerAddressesList"])
            };
        }

        private static Address[] ToAddresses(JToken list)
        {
            // A missing list gives null rather than an empty array, so callers must check
            // SenderAddreaa and PickUpAddress for null.
            if (list == null)
                return null;
            // isDefault arrives as an integer, and only 1 counts as default; for example, 0 and 2
            // both give false.
            return list.Select(item => new Address
            {
                AddressId = item.Value<long>("addressId"),
                Name = item.Value<string>("name"),
                Phone = item.Value<string>("phone"),
                Mobile = item.Value<string>("mobile"),
                Email = item.Value<string>("email"),
                Country = item.Value<string>("country"),
                Province = item.Value<string>("province"),
                City = item.Value<string>("city"),
                County = item.Value<string>("county"),
                StreetAddress = item.Value<string>("streetAddress"),
                Postcode = item.Value<string>("postcode"),
                TrademanageId = item.Value<string>("trademanageId"),
                IsDefault = item.Value<int>("isDefault") == 1,
                IsNeedToUpdate = item.Value<bool>("isNeedToUpdate")
            }).ToArray();
        }
    }
}
