/*
 * Wraps the AliExpress logistics calls made through the Qimen client: creating warehouse orders,
 * reading seller addresses, available online services, print data, order detail, domestic
 * carriers, and seller shipment. Each public method follows the same sequence. It builds a Qimen
 * request keyed by the shop identity, sends it through ApiHelper.GetQmApi for that shop, logs
 * request and response, passes the response to ApiHelper.HandleError, and then maps or checks the
 * result. CreateWarehouseOrder relies on GetDeclareProducts and GetAddressInfo to assemble its
 * nested payload. QueryLogisticsOrderDetail pages through results and then enriches each entry
 * through GetPrintFieldInfo.
 */
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using JSON.GTA.Entity.Warehouse;
using JSON.GTA.Exceptions;
using QimenCloud.Api.sceneqimen.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Collections.ObjectModel;

namespace JSON.GTA.Ali.API {
    /// <summary>
    /// 奇门API
    /// </summary>
    public class LogisticsQmApi : LogisticsApi, ILogisticsApi {
        /// <summary>
        /// Single shared instance, returned by Current only when one of the Qimen API versions is
        /// active.
        /// </summary>
        private static readonly LogisticsQmApi _current = new LogisticsQmApi();
        /// <summary>
        /// Hides the base Current. It returns this Qimen implementation when AppContext.ApiVersion
        /// is QMC or QMF, and falls back to LogisticsApi.Current for any other version.
        /// </summary>
        public new static ILogisticsApi Current {
            get {
                if (AppContext.ApiVersion == ApiVersion.QMC || AppContext.ApiVersion == ApiVersion.QMF) {
                    return _current;
                }
                return LogisticsApi.Current;
            }
        }
        /// <summary>
        /// 创建海外仓订单
        /// </summary>
        /// <param name="warehouseOrder">海外仓订单</param>
        /// <returns>海外仓订单ID</returns>
        /// <exception cref="JSON.GTA.Exceptions.AliApiException">当接口调用失败时抛出</exception>
        /// <exception cref="System.Exception">当接口数据校验失败时抛出</exception>
        public long CreateWarehouseOrder(WarehouseOrder warehouseOrder, ref string outOrderId) {
            // Validation runs before any request is built, so a bad postcode never reaches the
            // API. The check covers length only, and an empty or null postcode passes. For
            // example, a Russian receiver with postcode "12345" (5 characters) throws, while a
            // Ukrainian one with the same postcode passes.
            if (warehouseOrder.Receiver.Country == "RU") {
                if (!string.IsNullOrEmpty(warehouseOrder.Receiver.Postcode) && warehouseOrder.Receiver.Postcode.Length != 6) {
                    throw new Exception("俄罗斯邮编必须是6位数字！");
                }
            } else if (warehouseOrder.Receiver.Country == "UA" && !string.IsNullOrEmpty(warehouseOrder.Receiver.Postcode) && warehouseOrder.Receiver.Postcode.Length != 5) {
                throw new Exception("乌克兰邮编必须是5位数字！");
            }

            QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsCreatewarehouseorderRequest request = new QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsCreatewarehouseorderRequest();
            request.TradeOrderId = warehouseOrder.TradeOrderId;
            // The trade order source is always sent as "ESCROW", whatever the order holds.
            request.TradeOrderFrom = "ESCROW";
            request.WarehouseCarrierService = warehouseOrder.WarehouseCarrierService;
            request.DomesticLogisticsCompanyId = warehouseOrder.DomesticLogisticsCompanyId;
            // The company id -10000 is rewritten to -1 and sent together with the company name. An
            // id of -1 keeps its value and also carries the name. Any other id is sent alone, with
            // no name. For example, id -10000 with name "X" goes out as id -1, name "X".
            if (warehouseOrder.DomesticLogisticsCompanyId == -10000L) {
                request.DomesticLogisticsCompanyId = -1L;
                request.DomesticLogisticsCompany = warehouseOrder.DomesticLogisticsCompany;
            } else if (warehouseOrder.DomesticLogisticsCompanyId == -1L) {
                request.DomesticLogisticsCompany = warehouseOrder.DomesticLogisticsCompany;
            }
            // The domestic tracking number passes through CommonData.JavaScriptStringEncode before
            // it is placed on the request.
            request.DomesticTrackingNo = CommonData.JavaScriptStringEncode(warehouseOrder.DomesticTrackingNo);

            // GetDeclareProducts yields null for an empty or null collection, so the request then
            // carries no declare-product list rather than an empty one.
            request.DeclareProductDTOs_ = GetDeclareProducts(warehouseOrder.DeclareProducts, warehouseOrder.IsExpressLogisticsService);

            //收件人信息
            request.AddressDTOs_ = GetAddressInfo(warehouseOrder);

            // The undeliverable decision is set only when NoChinaPost is true. The IsRefund value
            // is cast to long, and in every other case the field is left unset.
            if (warehouseOrder.NoChinaPost) {
                request.UndeliverableDecision = (long)warehouseOrder.IsRefund;
            }

            request.PackageNum = warehouseOrder.PackageNum;
            // The response is logged before HandleError sees it, so the exchange is recorded ahead
            // of any handling of the result.
            var result = ApiHelper.GetQmApi(warehouseOrder.CurrentShop).LogisticsCreatewarehouseorder(request);

            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), result);
            ApiHelper.HandleError(result);

            // On success the warehouse order id is returned. Otherwise the API name, error code
            // and error description are wrapped in an AliApiException.
            if (result.Result.Success) {
                return result.Result.WarehouseOrderId;
            } else {
                throw new AliApiException(request.GetApiName(), result.Result.ErrorCode.ToString(), result.Result.ErrorDesc);
            }
        }

        /// <summary>
        /// Converts each declared product into the Qimen declare-product DTO, keeping input order.
        /// It returns null, not an empty list, when the input is null or has no items.
        /// </summary>
        private List<QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsCreatewarehouseorderRequest.AeopWlDeclareProductForTopDTODomain> GetDeclareProducts(ObservableCollection<DeclareProduct> declareProducts, bool isExpressLogisticsService) {
            if (declareProducts == null || declareProducts.Count == 0) {
                return null;
            }
            var list = new List<QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsCreatewarehouseorderRequest.AeopWlDeclareProductForTopDTODomain>();
            foreach (var item in declareProducts) {
                // The amount is formatted with "0.##" and the weight with "0.###", so 10 becomes
                // "10", 12.5 stays "12.5" and 0.25 stays "0.25". ProductId is sent as 0 unless the
                // item belongs to the current order. SkuCode is taken from StoreCode.
                var wlProduct = new QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsCreatewarehouseorderRequest.AeopWlDeclareProductForTopDTODomain() {
                    AneroidMarkup = item.IsAneroidMarkup,
                    CategoryCnDesc = item.CategoryCnDesc,
                    CategoryEnDesc = item.CategoryEnDesc,
                    ContainsBattery = item.IsContainsBattery,
                    Breakable = item.IsBreakable,
                    HsCode = item.HsCode,
                    OnlyBattery = item.IsOnlyBattery,
                    ProductDeclareAmount = item.ProductDeclareAmount.ToString("0.##"),
                    ProductId = item.IsCurrentOrder ? item.ProductId : 0,
                    ProductNum = item.ProductNum,
                    ProductWeight = item.ProductWeight.ToString("0.###"),
                    SkuCode = item.StoreCode
                };
                list.Add(wlProduct);
            }

            return list;
        }

        /// <summary>
        /// Builds the address block for a warehouse order. The receiver is copied field by field.
        /// The sender is identified by AddressId plus email, name and a contact number. Pickup and
        /// refund entries are identified by AddressId alone and are added only when their
        /// conditions hold.
        /// </summary>
        private QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsCreatewarehouseorderRequest.AddressDTOsDomain GetAddressInfo(WarehouseOrder warehouseOrder) {
            var tradeOrderInfoAddressList = new QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsCreatewarehouseorderRequest.AddressDTOsDomain();
            tradeOrderInfoAddressList.Receiver = new QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsCreatewarehouseorderRequest.AeopWlDeclareAddressDTODomain() {
                City = warehouseOrder.Receiver.City,
                Country = warehouseOrder.Receiver.Country,
                Email = warehouseOrder.Receiver.Email,
                Fax = warehouseOrder.Receiver.Fax,
                Mobile = warehouseOrder.Receiver.Mobile,
                Name = warehouseOrder.Receiver.Name,
                Phone = warehouseOrder.Receiver.Phone,
                PostCode = warehouseOrder.Receiver.Postcode,
                Province = warehouseOrder.Receiver.Province,
                StreetAddress = warehouseOrder.Receiver.StreetAddress,
                TrademanageId = warehouseOrder.Receiver.TrademanageId,
            };
            // For EUB orders with no receiver phone, the mobile number fills the phone field. A
            // non-empty phone is never overwritten.
            if (warehouseOrder.IsEUB && string.IsNullOrEmpty(tradeOrderInfoAddressList.Receiver.Phone)) {
                tradeOrderInfoAddressList.Receiver.Phone = warehouseOrder.Receiver.Mobile;
            }
            tradeOrderInfoAddressList.Sender = new QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsCreatewarehouseorderRequest.AeopWlDeclareAddressDTODomain() {
                AddressId = warehouseOrder.SendAddress.AddressId,
            };
            tradeOrderInfoAddressList.Sender.Email = warehouseOrder.SendAddress.Email;
            tradeOrderInfoAddressList.Sender.Name = warehouseOrder.SendAddress.Name;
            // The sender's mobile field receives whatever GetPhoneOrMobile returns for the send
            // address.
            tradeOrderInfoAddressList.Sender.Mobile = warehouseOrder.SendAddress.GetPhoneOrMobile();
            // A pickup address is attached only when one exists and IsPickup is true. A set
            // address with IsPickup false is left out.
            if (warehouseOrder.PickupAddress != null && warehouseOrder.IsPickup) {
                tradeOrderInfoAddressList.Pickup = new QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsCreatewarehouseorderRequest.AeopWlDeclareAddressDTODomain() {
                    AddressId = warehouseOrder.PickupAddress.AddressId,
                };
            }
            // The refund address is attached whenever one is present, with no flag checked.
            if (warehouseOrder.RefundAddress != null) {
                tradeOrderInfoAddressList.Refund = new QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsCreatewarehouseorderRequest.AeopWlDeclareAddressDTODomain() {
                    AddressId = warehouseOrder.RefundAddress.AddressId,
                };
            }
            return tradeOrderInfoAddressList;
        }

        /// <summary>
        /// 获取卖家地址信息
        /// </summary>
        /// <param name="currentShop">当前店铺</param>
        /// <returns>返回卖家地址信息</returns>
        public WarehouseAddressInfo GetLogisticsSellerAddresses(OnlineShop currentShop) {
            // Requests the shop's seller addresses and maps the raw response straight into
            // WarehouseAddressInfo.
            var request = new QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsGetlogisticsselleraddressesRequest() {
                Id = currentShop.ShopIdentity
            };
            var result = ApiHelper.GetQmApi(currentShop).LogisticsGetlogisticsselleraddresses(request);

            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), result);
            ApiHelper.HandleError(result);
            return LogisticsMapping.Mapping(result);
        }

        /// <summary>
        /// 获取订单可用的线上物流服务列表
        /// </summary>
        /// <param name="currentShop">当前店铺</param>
        /// <param name="orderId">订单ID</param>
        /// <returns>返回物流服务列表</returns>
        public IList<OnlineLogisticsService> GetOnlineLogisticsServiceListByOrderId(OnlineShop currentShop, long orderId, double? goodsWeight, int? goodsLength, int? goodsWidth, int? goodsHeight) {
            // Asks which online logistics services fit the order. The parcel dimensions are
            // optional.
            var request = new QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsGetonlinelogisticsservicelistbyorderidRequest() {
                Id = currentShop.ShopIdentity
            };
            request.GoodsHeight = goodsHeight;
            request.GoodsLength = goodsLength;
            // The weight is sent as a string with at most two decimals, or null when not given;
            // for example, 1.234 becomes "1.23". The dimensions are passed through as nullable
            // ints, and the order id is sent as its decimal string.
            request.GoodsWeight = goodsWeight.HasValue ? goodsWeight.Value.ToString("0.##") : null;
            request.GoodsWidth = goodsWidth;
            request.OrderId = orderId.ToString();
            var result = ApiHelper.GetQmApi(currentShop).LogisticsGetonlinelogisticsservicelistbyorderid(request);

            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), result);
            ApiHelper.HandleError(result);
            return LogisticsMapping.Mapping(result);
        }

        /// <summary>
        /// Each tracking number becomes one query entry with InternationalLogisticsId set. With no
        /// arguments, the request carries an empty list.
        /// </summary>
        public byte[] GetPrintInfos(OnlineShop shopInfo, params string[] trackingNumberList) {
            var request = new QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsGetprintinfosRequest() {
                Id = shopInfo.ShopIdentity,
                WarehouseOrderQueryDTOs_ = trackingNumberList.Select(s => new QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsGetprintinfosRequest.StructDomain() { InternationalLogisticsId = s }).ToList()
            };
            var result = ApiHelper.GetQmApi(shopInfo).LogisticsGetprintinfos(request);

            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), result);
            ApiHelper.HandleError(result);

            // Mapped print data is returned only when the response reports success; otherwise the
            // method returns null instead of throwing.
            if (result.ResultSuccess) {
                return LogisticsMapping.Mapping(result);
            }
            return null;
        }

        /// <summary>
        /// 查询物流订单详情
        /// </summary>
        /// <param name="currentShop">当前店铺</param>
        /// <param name="tradeOrderId">速卖通订单ID</param>
        /// <returns>返回物流订单详细信息</returns>
        public LogisticsInfo[] QueryLogisticsOrderDetail(OnlineShop currentShop, long tradeOrderId) {
            // pageCount starts at 1 and is refreshed from TotalPage after every page, defaulting
            // to 1 when it is missing. Pages are fetched 20 entries at a time. For example,
            // TotalPage 3 fetches pages 1, 2 and 3, while a null result stops after page 1.
            var list = new List<LogisticsInfo>();
            for (int i = 1, pageCount = 1; i <= pageCount; i++) {
                var request = new QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsQuerylogisticsorderdetailRequest() {
                    Id = currentShop.ShopIdentity,
                    TradeOrderId = tradeOrderId,
                    CurrentPage = i,
                    PageSize = 20,
                };
                var result = ApiHelper.GetQmApi(currentShop).LogisticsQuerylogisticsorderdetail(request);
                ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), result);
                ApiHelper.HandleError(result);
                pageCount = result?.Result?.TotalPage?.ToInt32(1) ?? 1;
                list.AddRange(LogisticsMapping.Mapping(result));
            }
            // Print-field lookups run only after all pages are collected. An exception for one
            // entry is caught so the remaining entries are still processed, and every collected
            // entry is returned.
            foreach (var item in list) {
                try {
                    GetPrintFieldInfo(currentShop, item);
                } catch (Exception) {

                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Looks up print fields using the logistics entry's Id as LogisticsNo. It hands the
        /// response together with that same info object to LogisticsMapping.Mapping and discards
        /// any return value.
        /// </summary>
        private void GetPrintFieldInfo(OnlineShop shop, LogisticsInfo info) {
            var request = new QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsGetfieldinfoforprintRequest() {
                Id = shop.ShopIdentity,
                LogisticsNo = info.Id
            };

            var result = ApiHelper.GetQmApi(shop).LogisticsGetfieldinfoforprint(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), result);
            ApiHelper.HandleError(result);
            LogisticsMapping.Mapping(result, info);
        }

        /// <summary>
        /// Fetches the domestic logistics carriers available to the shop and maps them into a list.
        /// </summary>
        public List<WlbDomesticLogistics> QureyWlbDomesticLogisticsCompany(OnlineShop currentShop) {
            var request = new QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsQureywlbdomesticlogisticscompanyRequest() {
                Id = currentShop.ShopIdentity,
            };
            var result = ApiHelper.GetQmApi(currentShop).LogisticsQureywlbdomesticlogisticscompany(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), result);
            ApiHelper.HandleError(result);
            return LogisticsMapping.Mapping(result);
        }

        /// <summary>
        /// Declares shipment for an order. The order id is sent as OutRef in string form, and
        /// SendType is sent as its enum member name in lower case.
        /// </summary>
        public bool SellerShipment(OnlineShop currentShop, long orderId, string serviceName, string logisticsNo, SendType sendType, string description, string trackingWebsite = null) {
            var request = new QimenCloud.Api.sceneqimen.Request.AliexpressLogisticsSellershipmentfortopRequest() {
                Id = currentShop.ShopIdentity,
                Description = description,
                LogisticsNo = logisticsNo,
                ServiceName = serviceName,
                TrackingWebsite = trackingWebsite,
                OutRef = orderId.ToString(),
                SendType = sendType.ToString().ToLower()
            };

            var result = ApiHelper.GetQmApi(currentShop).LogisticsSellershipmentfortop(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), result);
            ApiHelper.HandleError(result);
            if (result.ResultSuccess) {
                return true;
            }
            // This method never returns false. A response without success always ends in an
            // AliApiException carrying the result's error code and description.
            throw new AliApiException(request.GetApiName(), result.ResultErrorCode, result.ResultErrorDesc);
        }
    }
}
