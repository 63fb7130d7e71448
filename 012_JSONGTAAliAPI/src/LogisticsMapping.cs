/*
 * Converts AliExpress logistics API responses into the program's warehouse and logistics entities,
 * using extension methods named Mapping, one per response type, plus private helpers for addresses
 * and money. Callers take a response from the Qimen client and call Mapping on it. The methods
 * report a missing result in different ways: the address mapping records an error text, the online
 * service mapping throws, the order detail mapping returns an empty array, and the print and
 * domestic company mappings return null.
 */
using JSON.GTA.Entity.Warehouse;
using System;
using System.Collections.Generic;
using System.Linq;
using QimenCloud.Api.sceneqimen.Response;
using JSON.GTA.Exceptions;
using Newtonsoft.Json;
using JSON.GTA.Ali.Entity;
using static QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerylogisticsorderdetailResponse;

namespace JSON.GTA.Ali.API
{
    public static class LogisticsMapping
    {

        /// <summary>
        /// Each of the three address lists becomes null when the response or that list is null;
        /// otherwise each address in it is converted. If any one list is missing, Error carries a
        /// message asking the seller to set up sender, pickup and return addresses in the
        /// AliExpress back office. The lists that did arrive are still returned as arrays.
        /// </summary>
        public static JSON.GTA.Entity.Warehouse.WarehouseAddressInfo Mapping(this AliexpressLogisticsGetlogisticsselleraddressesResponse reponse)
        {
            var PickupSellerAddressList = reponse?.PickupSellerAddressList?.Select(AddressConverter);
            var RefundSellerAddressList = reponse?.RefundSellerAddressList?.Select(AddressConverter);
            var SenderSellerAddressList = reponse?.SenderSellerAddressList?.Select(AddressConverter);

            string error = null;
            if (PickupSellerAddressList == null || RefundSellerAddressList == null || SenderSellerAddressList == null)
            {
                error = "请到速卖通后台配置好发件、揽收和退货地址，然后再重新提交线上发货！\r\n错误代码：-18;";
            }

            return new JSON.GTA.Entity.Warehouse.WarehouseAddressInfo()
            {
                PickUpAddress = PickupSellerAddressList == null ? null : PickupSellerAddressList.ToArray(),
                RefundAddress = RefundSellerAddressList == null ? null : RefundSellerAddressList.ToArray(),
                SenderAddreaa = SenderSellerAddressList == null ? null : SenderSellerAddressList.ToArray(),
                Error = error
            };
        }

        /// <summary>
        /// Copies each field one to one, except that Street and StreetAddress are joined with a
        /// space, so "Building 3" and "Main Rd 5" give "Building 3 Main Rd 5". A null Street leaves
        /// a leading space, because string concatenation treats null as empty.
        /// </summary>
        private static JSON.GTA.Entity.Warehouse.Address AddressConverter(AliexpressLogisticsGetlogisticsselleraddressesResponse.AeopWlDeclareAddressDTODomain address)
        {
            return new JSON.GTA.Entity.Warehouse.Address()
            {
                AddressId = address.AddressId,
                City = address.City,
                Country = address.Country,
                County = address.County,
                Email = address.Email,
                Fax = address.Fax,
                Mobile = address.Mobile,
                Name = address.Name,
                Phone = address.Phone,
                Postcode = address.Postcode,
                Province = address.Province,
                StreetAddress = address.Street + " " + address.StreetAddress,
                TrademanageId = address.TrademanageId,
            };
        }




        /// <summary>
        /// A null response or an empty result list throws AliApiException with code "0" instead of
        /// returning an empty list.
        /// </summary>
        public static IList<OnlineLogisticsService> Mapping(this AliexpressLogisticsGetonlinelogisticsservicelistbyorderidResponse response)
        {
            if (response != null && response.ResultList?.Any() == true)
            {
                return response.ResultList.Select(l => new OnlineLogisticsService(l.LogisticsServiceId, l.LogisticsServiceName, l.TrialResult, l.LogisticsTimeliness, l.DeliveryAddress, l.WarehouseName, l.ExpressLogisticsService)).ToList();
            }
            throw new AliApiException("0", "获取线上发货渠道失败，请重试或选择使用【创建线上发货订单-优选渠道】发货！");
        }
        public static byte[] Mapping(this AliexpressLogisticsGetprintinfosResponse response)
        {
            // Result holds JSON text, and the label comes from its "body" string, decoded from
            // Base64 into file bytes. If Result is not a JSON object, or body is missing or empty,
            // the method returns null.
            var s = JsonConvert.DeserializeObject(response.Result) as Newtonsoft.Json.Linq.JObject;
            var body = s?.Value<String>("body");
            if (!String.IsNullOrEmpty(body))
            {
                return Convert.FromBase64String(body);
            }
            return null;
        }


        public static LogisticsInfo[] Mapping(this AliexpressLogisticsQuerylogisticsorderdetailResponse response)
        {
            var list = new List<LogisticsInfo>();

            // A null response, a null result or an empty list yields an empty array, never null.
            if (response != null && response.Result?.ResultList?.Any() == true)
            {
                foreach (var logisticsInfo in response.Result.ResultList)
                {
                    list.Add(new LogisticsInfo(logisticsInfo.LogisticsOrderId, logisticsInfo.TradeOrderId, logisticsInfo.LogisticsStatus.ToEmun(default(LogisticsInfoStatus)), logisticsInfo.InternationalLogisticsType, logisticsInfo.InternationalLogisticsNum, logisticsInfo.OutOrderCode, logisticsInfo.ChannelCode, logisticsInfo.LogisticsFee.AmountConver(), logisticsInfo.TradeOrderId));
                }
            }
            return list.ToArray();
        }

        public static List<WlbDomesticLogistics> Mapping(this AliexpressLogisticsQureywlbdomesticlogisticscompanyResponse response)
        {
            if (response != null && response.ResultList?.Any() == true)
            {
                // Appends a self-delivery entry with code OTHER and id -10000 to the response's
                // own list. This changes the response object, and the extra choice appears last in
                // the returned list.
                response.ResultList.Add(new AliexpressLogisticsQureywlbdomesticlogisticscompanyResponse.AeopWlDomesticLogisticsCompanyDTODomain()
                {
                    Name = "自送",
                    CompanyCode = "OTHER",
                    CompanyId = -10000
                });
                return response.ResultList.Select(c => new WlbDomesticLogistics(c.CompanyId, c.Name, c.CompanyCode)).ToList();
            }

            return null;
        }

        /// <summary>
        /// Gives the fee in currency units. Amount is used when it parses above zero; otherwise
        /// Cent is read as hundredths, so Amount "0" with Cent "1250" gives 12.5. A null money
        /// object gives defaultAmount, which is 0.01 unless the caller passes another value.
        /// </summary>
        private static double AmountConver(this AliexpressLogisticsQuerylogisticsorderdetailResponse.MoneyDomain money, double defaultAmount = 0.01)
        {
            if (money != null)
            {
                double logisticsFee;
                if (money.Amount.ToDouble() > 0)
                {
                    logisticsFee = money.Amount.ToDouble(0.01);
                }
                else
                {
                    logisticsFee = money.Cent.ToInt32(1) / 100.0;
                }
                return logisticsFee;
            }
            return defaultAmount;
        }

        /// <summary>
        /// Writes the presorting and zoning fields onto the caller's LogisticsInfo in place;
        /// response.Result must be non-null.
        /// </summary>
        public static void Mapping(this AliexpressLogisticsGetfieldinfoforprintResponse response, LogisticsInfo info)
        {
            info.PresortingCode = response.Result.PresortingCode;
            info.PrintPresorting = response.Result.PrintPresorting;
            info.ZoningCode = response.Result.ZoningCode;
        }
    }
}
