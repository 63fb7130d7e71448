/*
 * Connects the program's logistics entities to a remote logistics client for one shop at a time.
 * Most public methods of the singleton LogisticsApi run a few local checks and then hand off to a
 * private lowercase counterpart. That counterpart gets a client from ApiHelper.GetApiUtls, builds
 * an SDK request and maps the response back. Every private remote method recovers the same way:
 * when the call throws, ApiHelper.ShopAgainAuthorize is asked about the error, and if it returns
 * true the method calls itself again with the same arguments. A false boolean result is turned
 * into an AliApiException inside the try block, so it passes through that same recovery check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;
using JSON.GTA.Entity.Warehouse;
using JSON.GTA.Exceptions;
using JSON.GTA.BLL;
using MS.Sdk;
using ApiException = MS.Sdk.ApiException;
using System.Linq;

namespace JSON.GTA.Ali.API
{
    public class LogisticsApi : ILogisticsApi
    {
        /// <summary>
        /// This is the single shared instance. The internal constructor keeps creation inside this
        /// assembly, and the class keeps no other state, so one instance serves every shop passed
        /// in.
        /// </summary>
        private static readonly LogisticsApi _current = new LogisticsApi();

        internal LogisticsApi()
        {
        }

        public static LogisticsApi Current => _current;

        /// <summary>
        /// Returns true or throws: sellerShipment never returns false, so a rejected shipment
        /// reaches the caller as an AliApiException after any re-authorization retries.
        /// </summary>
        public bool SellerShipment(OnlineShop currentShop, long orderId, string serviceName, string logisticsNo, SendType sendType, string description, string trackingWebsite = null)
        {
            return sellerShipment(currentShop, orderId, serviceName, logisticsNo, sendType, description, trackingWebsite);
        }
        /// <summary>
        /// Returns null, not an empty list, when the provider query yields nothing.
        /// </summary>
        public List<WlbDomesticLogistics> QureyWlbDomesticLogisticsCompany(OnlineShop currentShop)
        {
            return qureyWlbDomesticLogisticsCompany(currentShop);
        }

        public long CreateWarehouseOrder(WarehouseOrder warehouseOrder, ref string outOrderId)
        {
           // Only the receiver postcode length is checked, and only for two countries: RU needs 6
           // characters and UA needs 5. A null or empty postcode skips the check. For example, a
           // RU postcode "12345" throws while "123456" passes, and postcodes for every other
           // country go through unchecked.
           if( warehouseOrder.Receiver.Country=="RU")
            {   if(!string.IsNullOrEmpty(warehouseOrder.Receiver.Postcode))
                {
                    if(warehouseOrder.Receiver.Postcode.Length!=6)
                    {
                        throw new Exception("俄罗斯邮编必须是6位数字！");
                    }
                }
            }
            else if (warehouseOrder.Receiver.Country == "UA")
            {
                if (!string.IsNullOrEmpty(warehouseOrder.Receiver.Postcode))
                {
                    if (warehouseOrder.Receiver.Postcode.Length != 5)
                    {
                        throw new Exception("乌克兰邮编必须是5位数字！");
                    }
                }
            }
            return createWarehouseOrder(warehouseOrder, ref outOrderId);
        }

        public WarehouseAddressInfo GetLogisticsSellerAddresses(OnlineShop currentShop)
        {
            return getLogisticsSellerAddresses(currentShop);
        }

        public IList<OnlineLogisticsService> GetOnlineLogisticsServiceListByOrderId(OnlineShop currentShop, long orderId, double? goodsWeight, int? goodsLength, int? goodsWidth, int? goodsHeight)
        {
            return getOnlineLogisticsServiceListByOrderId(currentShop, orderId, goodsWeight, goodsLength, goodsWidth, goodsHeight);
        }

        /// <summary>
        /// Cancelled logistics orders are left out. An empty array, not null, means none remain.
        /// </summary>
        public LogisticsInfo[] QueryLogisticsOrderDetail(OnlineShop currentShop, long tradeOrderId)
        {
            return queryLogisticsOrderDetail(currentShop,tradeOrderId);
        }

        public byte[] GetPrintInfos(OnlineShop shopInfo, params string[] trackingNumberList)
        {
            string text = "api.getPrintInfos";
            if (trackingNumberList == null)
            {
                throw new ArgumentNullException("trackingNumberList");
            }

            // The limit is enforced before any client is created: 200 numbers are accepted and 201
            // throw. The AliApiException carries an empty error code and is thrown outside
            // getPrintInfos, so ShopAgainAuthorize is never consulted for it.
            if (trackingNumberList.Length > 200)
            {
                throw new AliApiException(text, string.Empty, "生成标签不能超过200个");
            }

            return getPrintInfos(shopInfo, trackingNumberList);
        }

        public LogisticsTrackingResult[] QueryTrackingResult(OnlineShop currentShop, string serviceName, string logisticsNo, string countryCode, long orderId)
        {
            return null;
        }

        /// <summary>
        /// A false Data flag is converted into an AliApiException with the service's error code,
        /// remark and message. The catch below then receives it like any other remote failure.
        /// </summary>
        bool sellerShipment(OnlineShop currentShop, long orderId, string serviceName, string logisticsNo, SendType sendType, string description, string trackingWebsite = null)
        {
            try
            {
                // The numeric order id is sent as its decimal string, and sendType is translated
                // through sendTypeConverter before the request is built.
                var result = ApiHelper.GetApiUtls(currentShop).AliSellerShipMentForTop(new SellerDelivery
                {
                    Description = description,
                    LogisticsNo = logisticsNo,
                    OrderId = orderId.ToString(),
                    SendType = sendTypeConverter(sendType),
                    ServiceName = serviceName,
                    TrackingWebsite = trackingWebsite
                });
                if (!result.Data)
                {
                    throw new AliApiException("AliSellerShipMentForTop", result.ErrorCode, result.Remark, result.ErrorMsg);
                }
                else
                {
                    return result.Data;
                }
            }
            catch (AliApiException e)
            {
                // If ShopAgainAuthorize accepts the error code, the whole call repeats recursively
                // with the same arguments. There is no counter here, so repetition stops only when
                // the call succeeds or ShopAgainAuthorize returns false.
                if (ApiHelper.ShopAgainAuthorize(currentShop, e.ErrorCode))
                {
                    return sellerShipment(currentShop, orderId, serviceName, logisticsNo, sendType, description, trackingWebsite);
                }
                else throw;
            }
        }

        /// <summary>
        /// Maps the program's SendType onto the SDK enum: Self and SelfExpress share one value,
        /// while ViaAliExpress and Agent each map to a different member. Any other value throws
        /// ArgumentOutOfRangeException. The AliApiException handlers do not catch that, so it
        /// reaches the caller without a retry.
        /// </summary>
        SellerShipMentFotTopEnum sendTypeConverter(SendType type)
        {
            switch (type)
            {
                case SendType.Self:
                    return SellerShipMentFotTopEnum.Agent;
                case SendType.SelfExpress:
                    return SellerShipMentFotTopEnum.Agent;
                case SendType.ViaAliExpress:
                    return SellerShipMentFotTopEnum.XdCainiao;
                case SendType.Agent:
                    return SellerShipMentFotTopEnum.ViaAliOnline;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Follows the same flow as sellerShipment, including the false-to-exception conversion and
        /// the recursive retry, but builds an UpdateSellerDelivery and calls the update endpoint.
        /// </summary>
        bool sellerUpdateShipment(OnlineShop currentShop, long orderId, string serviceName, string logisticsNo, SendType sendType, string description, string trackingWebsite = null)
        {
            try
            {
                var result = ApiHelper.GetApiUtls(currentShop).AliUpdateSellerShipMentForTop(new UpdateSellerDelivery
                {
                    Description = description,
                    LogisticsNo = logisticsNo,
                    OrderId = orderId.ToString(),
                    SendType = sendTypeConverter(sendType),
                    ServiceName = serviceName,
                    TrackingWebsite = trackingWebsite
                });
                if (!result.Data)
                {
                    throw new AliApiException("AliUpdateSellerShipMentForTop", result.ErrorCode, result.Remark, result.ErrorMsg);
                }
                else
                {
                    return result.Data;
                }
            }
            catch (AliApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(currentShop, e.ErrorCode))
                {
                    return sellerUpdateShipment(currentShop, orderId, serviceName, logisticsNo, sendType, description, trackingWebsite);
                }
                else throw;
            }
        }

        /// <summary>
        /// On success, returns the service's logistics order id converted with ToInt64. A false
        /// Data flag becomes an AliApiException and goes through the same re-authorization retry.
        /// </summary>
        long createWarehouseOrder(WarehouseOrder warehouseOrder, ref string outOrderId)
        {
            try
            {
                // The client is picked by the shop stored on the order itself, so CurrentShop has
                // to be set before this call.
                var apiUtils = ApiHelper.GetApiUtls(warehouseOrder.CurrentShop);
                var ship = new CreateOrderInfo();
                warehouseOrderConverter(warehouseOrder, ship);
              
                var result = apiUtils.AliCreateWareHouseOrder(ship);
                if (!result.Data)
                {

                    throw new AliApiException("AliCreateWareHouseOrder", result.ErrorCode, result.Remark, result.ErrorMsg);
                }
                else
                {
                    return result.LogisticsOrderId.ToInt64();
                }
            }
            catch (AliApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(warehouseOrder.CurrentShop, e.ErrorCode))
                {
                    return createWarehouseOrder(warehouseOrder, ref outOrderId);
                }
                else throw;
            }
        }
        /// <summary>
        /// Fills the SDK request in place from a WarehouseOrder. Receiver, SendAddress and
        /// DeclareProducts are dereferenced without null checks, so they must be present, while
        /// PickupAddress and RefundAddress may be null. Receiver values are copied twice where the
        /// SDK has paired fields: country to Country and CountryCode, postcode to PostCode and Zip,
        /// street to Street and DetailAddress.
        /// </summary>
        void warehouseOrderConverter(WarehouseOrder warehouseOrder, CreateOrderInfo ship)
        {
            //一些Receiver信息
            ship.ReceiverAddress = new AddressInfo
            {
                City = warehouseOrder.Receiver.City,
                Country = warehouseOrder.Receiver.Country,
                CountryCode = warehouseOrder.Receiver.Country,
                County = warehouseOrder.Receiver.County,
                ContactPerson = warehouseOrder.Receiver.Name,
                Email = warehouseOrder.Receiver.Email,
                Fax = warehouseOrder.Receiver.Fax,
                MobileNo = warehouseOrder.Receiver.Mobile,
                PhoneNumber = warehouseOrder.Receiver.Phone,
                PostCode = warehouseOrder.Receiver.Postcode,
                Province = warehouseOrder.Receiver.Province,
                Zip = warehouseOrder.Receiver.Postcode,
                Trademanage = warehouseOrder.Receiver.TrademanageId,
                Street = warehouseOrder.Receiver.StreetAddress,
                DetailAddress = warehouseOrder.Receiver.StreetAddress
            };

            ship.IsEub = warehouseOrder.IsEUB;
            // Every order is marked as an express logistics service, whatever the input says.
            ship.IsExpressLogisticsService = true;
            ship.IsPackup = warehouseOrder.IsPickup;
            // Only the Restore choice maps to RETURN; every other UndeliverableDecision value
            // becomes REPLACE.
            ship.UndeliverableDecision = warehouseOrder.IsRefund == WarehouseOrder.UndeliverableDecision.Restore ? UndeliverableDecisionEnum.RETURN : UndeliverableDecisionEnum.REPLACE;
            
            // -10000 is the CompanyId that qureyWlbDomesticLogisticsCompany gives the extra
            // self-delivery entry it appends. An order carrying that id sends "-1" here, while any
            // other id is sent as its decimal string, e.g. 12 becomes "12".
            if (warehouseOrder.DomesticLogisticsCompanyId == -10000)
            {
                ship.LogisticsCompanyId = "-1";
            }
            else
            {
                ship.LogisticsCompanyId = warehouseOrder.DomesticLogisticsCompanyId.ToString();
            }

            ship.DomesticTrackingNo = warehouseOrder.DomesticTrackingNo;
            ship.OrderId = warehouseOrder.TradeOrderId.ToString();
            // Every order is sent with the fixed source value ESCROW.
            ship.TradeOrderFrom = "ESCROW";
            ship.WarehouseCarrierService = warehouseOrder.WarehouseCarrierService;
            ship.PackageNum = warehouseOrder.PackageNum;
            ship.LogisticsCompany = warehouseOrder.DomesticLogisticsCompany;
            ////报关信息
            var productInfos = new ProductCustom[warehouseOrder.DeclareProducts.Count()];
            // Builds one customs entry per declared product. The array is sized with Count() and
            // filled by position, so entry i always comes from DeclareProducts[i].
            for (int i = 0; i < productInfos.Length; i++)
            {
                JSON.GTA.Entity.Warehouse.DeclareProduct customs = warehouseOrder.DeclareProducts[i];
                // Products that do not belong to the current order are declared with ProductId
                // "0". Amount and weight are cast to decimal. The Chinese category text fills both
                // CustomsTitle and CategoryCnDesc, and the English text fills both English fields.
                productInfos[i] = new ProductCustom
                {
                    AneroidMarkup = customs.IsAneroidMarkup,
                    Breakable = customs.IsBreakable,
                    ContainsBattery = customs.IsContainsBattery,
                    HsCode = customs.HsCode,
                    OnlyBattery = customs.IsOnlyBattery,
                    ProductDeclareAmount = (decimal)customs.ProductDeclareAmount,
                    ProductId = customs.IsCurrentOrder ? customs.ProductId.ToString() : "0",
                    ProductNum = customs.ProductNum,
                    ProductWeight = (decimal)(customs.ProductWeight),
                    CustomsTitle = customs.CategoryCnDesc,
                    CustomsTitleEn = customs.CategoryEnDesc,
                    CategoryCnDesc = customs.CategoryCnDesc,
                    CategoryEnDesc = customs.CategoryEnDesc,
                };
            }

            ship.ProductInfos = productInfos;
            // The sender is identified by its AddressId, with the email, contact name and one
            // phone value from GetPhoneOrMobile added on top.
            ship.SenderAddress = new AddressInfo { AddressId = warehouseOrder.SendAddress.AddressId.ToString() };
            ship.SenderAddress.Email = warehouseOrder.SendAddress.Email;
            ship.SenderAddress.ContactPerson = warehouseOrder.SendAddress.Name;
            ship.SenderAddress.MobileNo = warehouseOrder.SendAddress.GetPhoneOrMobile();
            // A pickup address is attached only when one is present and IsPickup is true; a
            // present address with IsPickup false is ignored.
            if (warehouseOrder.PickupAddress != null && warehouseOrder.IsPickup)
            {
                ship.PackupAddress = new AddressInfo { AddressId = warehouseOrder.PickupAddress.AddressId.ToString() };
            }
            // The refund address is attached whenever it is present, independent of any flag.
            if (warehouseOrder.RefundAddress != null)
            {
                ship.RefundAddress = new AddressInfo { AddressId = warehouseOrder.RefundAddress.AddressId.ToString() };
            }
        }
        /// <summary>
        /// Queries providers without order data (GetByOrders false, zero dimensions and weight,
        /// empty order number) to list domestic carriers.
        /// </summary>
        List<WlbDomesticLogistics> qureyWlbDomesticLogisticsCompany(OnlineShop currentShop)
        {
            try
            {
                var result =
                    ApiHelper.GetApiUtls(currentShop).LogisticsGetLogisticsProviders(new QueryLogisticsProvider
                    {
                        GetByOrders = false,
                        Height = 0,
                        Length = 0,
                        OrderNo = "",
                        Weight = 0,
                        Width = 0
                    });
                // A null or empty provider list returns null. Otherwise a self-delivery entry with
                // CompanyId "-10000" is added to the SDK's own list before the filter runs.
                if (result != null && result.Any())
                {
                    result.Add(new LogisticsProviders
                    {
                        CompanyCode = "OTHER",
                        ServiceName = "自送",
                        CompanyId = "-10000",
                        DisplayName = "自送",
                        RequireTrackingSite = false
                    });
                    // Keeps only THIRD_SERVICE providers and converts each CompanyId string to a
                    // long with ToInt64.
                    return result.Where(s => s.LogisticsType == LogisticsProviderTypeEnum.THIRD_SERVICE).Select(s => new WlbDomesticLogistics(s.CompanyId.ToInt64(), s.DisplayName,s.CompanyCode)).ToList();
                }
                return null;
            }
            catch (ApiException e)
            {
                // This overload of ShopAgainAuthorize receives the exception itself rather than an
                // error code.
                if (ApiHelper.ShopAgainAuthorize(currentShop, e))
                {
                    return qureyWlbDomesticLogisticsCompany(currentShop);
                }
                else throw;
            }
        }

        WarehouseAddressInfo getLogisticsSellerAddresses(OnlineShop currentShop)
        {
            try
            {
                var result = ApiHelper.GetApiUtls(currentShop).LogisticsGetShopAddressLst();
                // No addresses at all returns null, which callers have to tell apart from a result
                // that carries an Error text.
                if (result == null || !result.Any())
                {
                    return null;
                }
                else
                {
                    var warehouse = new WarehouseAddressInfo();
                    List<Address> offAdds = new List<Address>();
                    List<Address> fromShips = new List<Address>();
                    List<Address> backAdds = new List<Address>();
                    // Sorts each address by type: SENDER feeds SenderAddreaa, BACK feeds
                    // RefundAddress and RETURN feeds PickUpAddress. Any other type throws
                    // ArgumentOutOfRangeException, which the ApiException handler below does not
                    // catch.
                    foreach (var current in result)
                    {
                        switch (current.AddrType)
                        {
                            case ShopAddressTypeEnum.SENDER:
                                fromShips.Add(addressConverter(current));
                                break;
                            case ShopAddressTypeEnum.BACK:
                                backAdds.Add(addressConverter(current));
                                break;
                            case ShopAddressTypeEnum.RETURN:
                                offAdds.Add(addressConverter(current));
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                    warehouse.PickUpAddress = offAdds == null ? null : offAdds.ToArray();
                    warehouse.RefundAddress = backAdds == null ? null : backAdds.ToArray();
                    warehouse.SenderAddreaa = fromShips == null ? null : fromShips.ToArray();

                    if (warehouse.PickUpAddress == null || warehouse.RefundAddress == null || warehouse.SenderAddreaa == null)
                    {
                        warehouse.Error = "请到速卖通后台配置好发件、揽收和退货地址，然后再重新提交线上发货！" + "\r\n" + "错误代码：-18;";
                    }
                    return warehouse;
                }
            }
            catch (ApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(currentShop, e))
                {
                    return getLogisticsSellerAddresses(currentShop);
                }
                else
                {
                    // Outside the re-authorization path, an error whose message contains the
                    // sender-empty text past its start is turned into a result carrying the same
                    // configuration error as above instead of an exception. Every other error is
                    // rethrown.
                    if (e.Message.IndexOf("sender is emptyPlease go to My Aliexpress") > 0)
                    {
                        return new WarehouseAddressInfo() { Error = "请到速卖通后台配置好发件、揽收和退货地址，然后再重新提交线上发货！" + "\r\n" + "错误代码：-18;" };
                    }
                    else throw;
                }
            }
        }
        /// <summary>
        /// StreetAddress joins Address and DetailAddress with a space, e.g. "12 Main St" and "Unit
        /// 3" give "12 Main St Unit 3". A null part becomes empty text, which leaves a leading or
        /// trailing space.
        /// </summary>
        Address addressConverter(ShopAddressInfo address)
        {
            return new Address
            {
                AddressId = address.AddressId.ToInt64(),
                City = address.City,
                Country = address.Country,
                County = address.County,
                Email = address.Email,
                Fax = address.Fax,
                Mobile = address.MobileNo,
                Name = address.ContactPerson,
                Phone = address.PhoneNumber,
                Postcode = address.PostCode,
                Province = address.Province,
                StreetAddress = address.Address + " " + address.DetailAddress,
                TrademanageId = address.Trademanage
            };
        }
        /// <summary>
        /// Asks for online services for one order with its package data. Each missing dimension or
        /// the weight is sent as 0; for example, a null goodsWeight becomes 0m.
        /// </summary>
        IList<OnlineLogisticsService> getOnlineLogisticsServiceListByOrderId(OnlineShop currentShop, long orderId, double? goodsWeight, int? goodsLength, int? goodsWidth, int? goodsHeight)
        {
            try
            {
                var utils = ApiHelper.GetApiUtls(currentShop);
                var result =
                    utils.LogisticsGetLogisticsProviders(new QueryLogisticsProvider
                    {
                        GetByOrders = true,
                        Height = goodsHeight.HasValue ? goodsHeight.Value : 0,
                        Length = goodsLength.HasValue ? goodsLength.Value : 0,
                        OrderNo = orderId.ToString(),
                        Weight = Convert.ToDecimal(goodsWeight.HasValue ? goodsWeight.Value : 0),
                        Width = goodsWidth.HasValue ? goodsWidth.Value : 0
                    });
                // Here an empty answer is an error, unlike the domestic carrier query, which
                // returns null for the same case.
                if (result == null || !result.Any())
                {
                    throw new AliApiException("0", "线上发货物流渠道获取失败，请重试或使用[创建线上发货订单-优先渠道]发货！");
                }
                List<OnlineLogisticsService> list = new List<OnlineLogisticsService>();
                // Every provider is kept and mapped one to one, with no type filter.
                foreach (var current in result)
                {
                    list.Add(new OnlineLogisticsService(current.CompanyId, current.ServiceName, current.TrialResult,
                        current.LogisticsTimeLiness, current.DeliveryAddress, current.LogisticsCompany, current.ExpressLogisticsService));
                }
                return list;
            }
            catch (ApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(currentShop, e))
                {
                    return getOnlineLogisticsServiceListByOrderId(currentShop, orderId, goodsWeight, goodsLength, goodsWidth, goodsHeight);
                }
                else {
                    throw;
                }
            }
        }

        LogisticsInfo[] queryLogisticsOrderDetail(OnlineShop currentShop, long tradeOrderId)
        {
            try {
                // One client is created here and reused for the per-detail print lookups in
                // getLogisticsInfoForQueryLogisticsOrderDetail.
                ApiUtls apiUtls = ApiHelper.GetApiUtls(currentShop);
            
                var tmp = apiUtls.LogisticsQueryLogisticsOrderDetail(
                    new QueryLogisticsDetail { OrderNo = tradeOrderId.ToString() });
                if (tmp != null && tmp.Any())
                {
                    var details = new List<LogisticsInfo>();
                    foreach (var current in tmp)
                    {
                        LogisticsInfo logisticsInfoForQueryLogisticsOrderDetail = getLogisticsInfoForQueryLogisticsOrderDetail(current, apiUtls);
                        // Orders in either cancelled status are dropped, so the array can be empty
                        // even when the service returned details.
                        if(
                            logisticsInfoForQueryLogisticsOrderDetail.Status != LogisticsInfoStatus.CANCELSUCCESS &&
                            logisticsInfoForQueryLogisticsOrderDetail.Status != LogisticsInfoStatus.CANCELSUCCESS_CLOSED
                            )
                        {
                            details.Add(logisticsInfoForQueryLogisticsOrderDetail);
                        }
                    }
                    return details.ToArray();
                }
  
                return new LogisticsInfo[0];
            }
            catch (ApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(currentShop, e))
                {
                    // A retry restarts the whole query, including print lookups already made for
                    // earlier details, because those lookups run inside this try.
                    return queryLogisticsOrderDetail(currentShop, tradeOrderId);
                }
                else throw;
            }

            
        }
        /// <summary>
        /// Builds one LogisticsInfo and makes one extra remote print-field call per detail. That
        /// call has no handler of its own, so an ApiException from it reaches the retry in
        /// queryLogisticsOrderDetail.
        /// </summary>
        LogisticsInfo getLogisticsInfoForQueryLogisticsOrderDetail(LogisticsDetail detail, ApiUtls apiUtls)
        {
            LogisticsInfoStatus status;
            // Enum.TryParse is case-sensitive here, so a null, unknown or differently cased status
            // falls back to WAITAPPLY.
            if (!Enum.TryParse(detail.LogisticsStatus, out status))
            {
                status = LogisticsInfoStatus.WAITAPPLY;
            }
            var type = detail.LogisticsType;
            var num = detail.LogisticsNum;
            // A failed send with no tracking number shows the status display name in the number
            // field instead of a blank.
            if (status == LogisticsInfoStatus.SEND_FAIL && string.IsNullOrWhiteSpace(num))
            {
                num = status.GetDisplayName();
            }

            long tradeOrderId = detail.TradeOrderId.ToInt64();
            long logisticsOrderId = detail.LogisticsOrderId.ToInt64();
            var outOrderCode = detail.OutOrderCode;
            var channelCode = detail.ChannelCode;
            // The fee stays null when the fee object or its amount is missing; otherwise the
            // amount is cast to double.
            double? logisticsFee = detail.LogisticsFee?.Aamount == null ? (double?) null : (double) detail.LogisticsFee.Aamount;
            var tmp = apiUtls.PrintGetFieldInfoForPrint(new GetFieldInfoForPrint { LogisticsId = logisticsOrderId.ToString() });
            // These defaults remain when no print info comes back: orderId 0 rather than null, no
            // presorting and empty codes. A null PrintPresorting also counts as false.
            long? orderId = 0;
            bool printPresorting = false;
            string presortingCode = string.Empty;
            string zoningCode = string.Empty;
            if (tmp != null)
            {
                orderId = tmp.TradeOrderId.ToInt64();
                bool? flag = tmp.PrintPresorting;
                printPresorting = (flag ?? false) ? true : false;
                presortingCode = tmp.PresortingCode;
                zoningCode = tmp.ZoningCode;
            }

            return new LogisticsInfo(logisticsOrderId, tradeOrderId, status, type, num, outOrderCode, channelCode,
                logisticsFee, orderId, printPresorting, presortingCode, zoningCode);
        }

        /// <summary>
        /// Sends one query entry per tracking number, each as a LogisticsId, and decodes the Base64
        /// body of the reply into the label bytes.
        /// </summary>
        byte[] getPrintInfos(OnlineShop shopInfo, params string[] trackingNumberList)
        {
            try
            {
                var utils = ApiHelper.GetApiUtls(shopInfo);
                var dto = new List<WarehouseOrderQueryDtos>();
                foreach (var current in trackingNumberList)
                {
                    dto.Add(new WarehouseOrderQueryDtos { LogisticsId = current });
                }
                string body = utils.GetPrintInfos(new GetPrintInfos { queryOrder = new IPrintInfos { OrderQuery = dto } }).Body;
                // A null or empty body yields null. A body that is not valid Base64 makes
                // Convert.FromBase64String throw a FormatException, which the ApiException handler
                // does not catch.
                if(!string.IsNullOrEmpty(body))
                {
                    return System.Convert.FromBase64String(body);
                }else
                {
                    return null;
                }
              
            }
            catch (ApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(shopInfo, e))
                {
                    return getPrintInfos(shopInfo, trackingNumberList);
                }
                else throw;
            }
        }





    }
}
