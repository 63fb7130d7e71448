/*
 * Fetches marketplace orders for a shop through the MS.Sdk client and turns each SDK order row
 * into an AliOrder with its products, SKU attributes, packages, fees and mapped status values. It
 * also wraps calls for feedback, buyer level, product size and extending the buyer's receipt time.
 * Every remote call gets its client from ApiHelper.GetApiUtls, and most public methods catch an
 * SDK ApiException or an AliApiException. They then ask ApiHelper.ShopAgainAuthorize whether the
 * shop was re-authorized and, if so, call themselves again with the same arguments. The shared
 * instance keeps two dictionaries that cache product and declaration lookups across conversions.
 * SelectedLogistics works on an order that is already converted: it sizes each package from its
 * products and picks a shipping service from the shop's quick-send templates, first by priority
 * and then by lowest trial freight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using JSON.GTA.Entity;
using JSON.GTA.Ali.Entity;
using JSON.GTA.BLL;
using JSON.GTA.Exceptions;
using Newtonsoft.Json;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity.Warehouse;
using MS.Sdk;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// Implements IOrderApi. Callers reach it through Current, so every conversion made through
    /// Current shares the two cache dictionaries below.
    /// </summary>
    public class OrderApi : IOrderApi
    {
        #region 单列

        /// <summary>
        /// Created when the type is initialized, so Current never returns null.
        /// </summary>
        private static OrderApi _current = new OrderApi();
        public static OrderApi Current
        {
            get
            {
                return OrderApi._current;
            }
        }
        /// <summary>
        /// The constructor is internal, so code outside this assembly can only use the shared
        /// instance from Current.
        /// </summary>
        internal OrderApi() { }

        #endregion

        #region 字段
        /// <summary>
        /// Page size for the order searches here. Page counts are ceiling divisions by it: 25
        /// orders give (25 + 10 - 1) / 10 = 3 pages, and 0 orders give 0 pages.
        /// </summary>
        public const int PageSize = 10;
        /// <summary>
        /// Product lookups cached by product ID for the life of the singleton, with no eviction.
        /// Failed lookups are not stored, so they are tried again on a later call.
        /// </summary>
        Dictionary<long, AliProduct> _onlineProduct = new Dictionary<long, AliProduct>();
        /// <summary>
        /// Declaration products cached by SKU code, with the same lifetime and the same handling
        /// of failed lookups as the product cache above.
        /// </summary>
        Dictionary<string, Product2> _skuList = new Dictionary<string, Product2>();
        #endregion



        #region 方法
        /// <summary>
        /// Lists one page of orders in summary form. Getdtl is false, so only the pay amount, ID,
        /// times, expiry and state are copied, with no address, buyer, product or fee data. A null
        /// state leaves the status filter unset.
        /// </summary>
        public AliOrder[] GetOrderList(OnlineShop currentShop, AliOrderState? state, out int totalPage, int currentPage)
        {
            try
            {
                List<AliOrder> orderList = new List<AliOrder>();
                // Client for this shop's credentials. It is fetched again on each call, including
                // each retry.
                var api = ApiHelper.GetApiUtls(currentShop);
                MS.Sdk.SimpleOrderQuery ali_findOrderListQueryParam = new MS.Sdk.SimpleOrderQuery();
                if (state != null)
                {
                    // The local state is mapped to the SDK status of the same name.
                    ali_findOrderListQueryParam.OrderStatus = AliOrderStatusEnumConvert(state);//订单状态
                }
                ali_findOrderListQueryParam.Getdtl = false;
                ali_findOrderListQueryParam.PageIndex = currentPage;
                ali_findOrderListQueryParam.PageSize = PageSize;
                MS.Sdk.PageListModel<MS.Sdk.OrderInfo> response = api.OrderSearch(ali_findOrderListQueryParam);

                totalPage = (response.TotalCount + PageSize - 1) / PageSize;

                foreach (var row in response.Rows)
                {
                    // BuyerInfo is created even though this method fills none of it, so callers
                    // always get a non-null buyer object.
                    var order = new AliOrder(currentShop) { BuyerInfo = new BuyerPersonInfo(currentShop) };
                    order.PayAmount = Convert.ToDouble(row.PayAmount);
                    order.OrderID = row.OrderId.ToInt64(0);
                    order.OrderBeginDate = row.GmtCreate.CnTimeToUsTimeConverter();
                    // The expiry is the current local time plus the remaining milliseconds, so two
                    // calls give slightly different times. When no time is left, ExpiredDate is
                    // not set.
                    if (row.TimeoutLeftTime > 0) order.ExpiredDate = DateTime.Now.AddMilliseconds(row.TimeoutLeftTime);
                    order.OrderState = SdkOrderStateConverter(row.OrderStatus);
                    order.OrderPayTime = row.GmtPayTime.CnTimeToUsTimeConverter();
                    orderList.Add(order);
                }
                return orderList.ToArray();
            }
            catch (MS.Sdk.ApiException exp)
            {
                // Re-authorization retry. When the shop is re-authorized, the whole search runs
                // again with the same arguments and that call assigns totalPage. Otherwise the SDK
                // exception is rethrown unchanged.
                if (ApiHelper.ShopAgainAuthorize(currentShop, exp))
                    return GetOrderList(currentShop, state, out totalPage, currentPage);
                throw;
            }

        }
        /// <summary>
        /// 根据订单编号查询速卖通订单
        /// </summary>
        /// <returns></returns>
        public AliOrder[] GetOrders(OnlineShop currentShop, long[] orderIds, AliOrderState? state, out int totalPage, int currentPage = 1, DateTime? start = null, DateTime? end = null, bool isLoadProduct = false, bool isSyncMsgCount = false, bool isHighSpeed = false)
        {
            // Unlike GetOrderList, each row goes through orderConverter, so address, buyer, fee,
            // product and package data are filled. isLoadProduct turns on the cached product and
            // declaration lookups for every product line. A state, a non-empty orderIds array and
            // a start time each narrow the search; end given without start is ignored.
            try
            {
                List<AliOrder> orderList = new List<AliOrder>();
                var api = ApiHelper.GetApiUtls(currentShop);
                MS.Sdk.SimpleOrderQuery ali_findOrderListQueryParam = new MS.Sdk.SimpleOrderQuery();
                if (state != null)
                {
                    ali_findOrderListQueryParam.OrderStatus = AliOrderStatusEnumConvert(state);//订单状态
                }
                // A null or empty ID array leaves OrderNos unset, so the search is not limited to
                // particular orders.
                if (orderIds != null && orderIds.Any())
                {
                    ali_findOrderListQueryParam.OrderNos = orderIds.Select(s => s.ToString()).ToList();
                }
                if (start != null)
                {
                    // When only a start is given, the range ends at the current local time.
                    if (end == null) end = DateTime.Now;
                    ali_findOrderListQueryParam.TimeRange = new MS.Sdk.DateTimeRange(start.Value, end.Value);
                }
                ali_findOrderListQueryParam.PageIndex = currentPage;
                ali_findOrderListQueryParam.PageSize = PageSize;

                MS.Sdk.PageListModel<MS.Sdk.OrderInfo> response = api.OrderSearch(ali_findOrderListQueryParam);

                totalPage = (response.TotalCount + PageSize - 1) / PageSize;

                foreach (var row in response.Rows)
                {
                    // orderConverter writes into BuyerInfo, so BuyerInfo must exist before the
                    // call.
                    var order = new AliOrder(currentShop) { BuyerInfo = new BuyerPersonInfo(currentShop) };
                    orderConverter(currentShop, isLoadProduct, row, order);
                    if (isSyncMsgCount)
                    {
                        // Messages are fetched once per order, so several orders from the same
                        // buyer each page through that buyer's messages again.
                        List<MsgDetailResult> msgDetailResults = getMsgDetailResult(currentShop, order.BuyerInfo.LoginId);
                        // Null means the message lookup threw. The counts then keep whatever the
                        // new order already held.
                        if (msgDetailResults != null)
                        {
                            // MsgCount counts only order-type messages whose TypeId equals this
                            // order's ID, while the buyer count takes every message in the buyer's
                            // channel. For example, 12 messages, 3 of them about this order, give
                            // 3 and 12.
                            order.MsgCount = msgDetailResults.Count(o => o.MessageType == JSON.GTA.Ali.Entity.MsgTypes.order && o.TypeId == order.OrderID);
                            order.BuyerInfo.MsgCount = msgDetailResults.Count;
                        }
                    }
                    orderList.Add(order);
                }

                return orderList.ToArray();
            }
            catch (MS.Sdk.ApiException ex)
            {
                // Same retry as in GetOrderList, passing every argument through so the repeated
                // search matches the first.
                if (ApiHelper.ShopAgainAuthorize(currentShop, ex))
                    return GetOrders(currentShop, orderIds, state, out totalPage, currentPage, start, end, isLoadProduct, isSyncMsgCount, isHighSpeed);
                throw;
            }
        }
        /// <summary>
        /// Looks up one order by ID without the re-authorization retry. First throws
        /// InvalidOperationException when the search returns no row. isLoadDeclareInfo is false, so
        /// product lines get only what the row itself holds, and neither cache is read or filled.
        /// </summary>
        public AliOrder GetOrderByOrderId(OnlineShop currentShop, long orderId)
        {
            var api = ApiHelper.GetApiUtls(currentShop);
            MS.Sdk.SimpleOrderQuery ali_findOrderListQueryParam = new MS.Sdk.SimpleOrderQuery();
            ali_findOrderListQueryParam.OrderNos = new String[] { orderId.ToString() };
            ali_findOrderListQueryParam.PageIndex = 1;
            ali_findOrderListQueryParam.PageSize = PageSize;
            var response = api.OrderSearch(ali_findOrderListQueryParam);

            // orderConverter fills BuyerInfo, so it is created here before the call.
            AliOrder order = new AliOrder(currentShop) { BuyerInfo = new BuyerPersonInfo(currentShop) };
            orderConverter(currentShop, false, response.Rows.First(), order, false);
            return order;
        }

        /// <summary>
        /// Copies one SDK row onto order, which must already have BuyerInfo set. row.AddressInfo
        /// and row.BuyerInfo are read without null checks. When isLoadDeclareInfo is true, each
        /// product line is enriched from the inventory client and the online product query through
        /// the shared caches. Which sources are used depends on isLoadProduct and the declare read
        /// way setting.
        /// </summary>
        private void orderConverter(OnlineShop currentShop, bool isLoadProduct, MS.Sdk.OrderInfo row, AliOrder order, bool isLoadDeclareInfo = true)
        {
            if (row.TimeoutLeftTime > 0) order.ExpiredDate = DateTime.Now.AddMilliseconds(row.TimeoutLeftTime);
            // long.Parse throws FormatException on a non-numeric ID, unlike the ToInt64 helper
            // used by GetOrderList.
            order.OrderID = long.Parse(row.OrderId);
            order.GmtTradeEnd = row.GmtTradeEnd.CnTimeToUsTimeConverter();
            order.OrderBeginDate = row.GmtCreate.CnTimeToUsTimeConverter();
            order.OrderPayTime = row.GmtPayTime.CnTimeToUsTimeConverter();
            order.OrderState = SdkOrderStateConverter(row.OrderStatus);
            order.SellerOperatorLoginId = row.SellerOperatorLoginId;
            order.SellerOperator = row.SellerSignerFullname;
            order.OrderAmount = Convert.ToDouble(row.OrderAmount);
            order.CurrencyCode = row.Currency?.CurrencyCode; ;
            order.InitOrderAmount = Convert.ToDouble(row.InitOrderAmount);
            order.PaymentMethod = row.PaymentType; ;
            // LoanStatus is set again further down from row.LoanStatus, and that later value is
            // the one the order keeps.
            order.LoanStatus = MoneyStateConver(row.FundStatus);

            order.DetailAddress = row.AddressInfo.DetailAddress;
            order.DetailAddress1 = row.AddressInfo.Address2;
            order.City = row.AddressInfo.City;
            order.Province = row.AddressInfo.Province;
            order.Country = row.AddressInfo.Country;
            order.CountryCode = row.AddressInfo.CountryCode;
            order.ZIP = row.AddressInfo.Zip;
            order.ContactName = row.AddressInfo.ContactPerson;
            order.Mobile = row.AddressInfo.MobileNo;
            order.PhoneCountry = row.AddressInfo.PhoneCountry;
            order.PhoneArea = row.AddressInfo.PhoneArea;
            order.PhoneNumber = row.AddressInfo.PhoneNumber;
            order.Fax = row.AddressInfo.Fax;

            order.BuyerInfo.LoginId = row.BuyerInfo.LoginId;
            order.BuyerInfo.LastName = row.BuyerInfo.LastName;
            order.BuyerInfo.FirstName = row.BuyerInfo.FirstName;
            order.BuyerInfo.CountryCode = row.BuyerInfo.Country;
            // The country name comes from the shared CountryCodeBll indexer, keyed by the buyer's
            // country code. The code itself is kept separately in CountryCode.
            order.BuyerInfo.Country = CountryCodeBll.EnsureInstance()[row.BuyerInfo.Country];
            order.BuyerInfo.AccountLevel = row.BuyerInfo.Level;

            order.IssueStatus = IssueStatusConvert(row.IssueStatus);
            order.LoanAmount = Convert.ToDouble(row.LoanAmount);
            order.HasRequestLoan = Convert.ToBoolean(row.HasRequestLoan);
            order.LoanStatus = MoneyStateConvert(row.LoanStatus);
            order.PayAmount = Convert.ToDouble(row.PayAmount);
            order.FrozenStatus = FrozenStatusConvert(row.FrozenStatus);
            order.ShippingCost = Convert.ToDouble(row.LogisticsAmount);
            order.SendGoodsTime = row.GmtSendGoodsTime.CnTimeToUsTimeConverter();//对方的发货时间
            order.BizType = row.BizType;
            // The fee is estimated only for paid orders. It is five percent of the logistics
            // amount plus, for each detail line, unit price times count times that line's escrow
            // fee rate.
            if (row.PayAmount > 0)//如果付了钱 就求手续费
            {
                //获得本次调整的金额 购买前处理
                order.AdjustPrice = Convert.ToDouble(row.PayAmount - row.OrderAmount);
                //pay_fee_change ＝ （Logistics_cost＊5%＋Σ（商品实际成交价＊数量＊商品类目佣金比例））
                //原币pay_fee_change ＝（国际物流费用*减免比例）＋（sku单价×sku数量×sku类目佣金比例）
                Decimal LogisticsCost = row.LogisticsAmount * (decimal)0.05;
                //Op：Σ商品实际成交价×SKU数量×商品类目佣金比例×（OP + Op调整部分 /SKU总额）
                foreach (var detail in row.OrderDetails)
                {
                    // Value throws InvalidOperationException when a detail has no unit price.
                    // LogisticsCost gathers the whole fee here, not only the logistics part.
                    Decimal the_product_act_price = detail.ProductUnitPrice.Value;
                    LogisticsCost += the_product_act_price * detail.ProductCount * detail.EscrowFeeRate;
                }
                //如果调整的钱是负数
                if (order.AdjustPrice < 0)
                {
                    //调整的占比
                    var rate = row.PayAmount / row.OrderAmount;
                    // This is reached only when PayAmount is above zero and below OrderAmount, so
                    // OrderAmount is positive and never zero here. Example: logistics 10 gives
                    // 0.5, and one line of 20 × 2 at rate 0.05 adds 2, for 2.5. Paying 45 of 50
                    // then scales it by 0.9, giving 2.25.
                    LogisticsCost *= rate;
                }
                // Rounded to two decimals with midpoints away from zero. With the example above,
                // PayToYou is 45 − 2.25 = 42.75.
                order.EscrowFee = Math.Round((double)LogisticsCost, 2, MidpointRounding.AwayFromZero);
                order.PayToYou = order.PayAmount - order.EscrowFee;
            }

            if (row.GmtModified != null)
            {
                // The converted time is computed twice, once for each of the two fields.
                order.UpdateTime = row.GmtModified.CnTimeToUsTimeConverter().Value;
                order.GmtModified = row.GmtModified.CnTimeToUsTimeConverter().Value;
            }
            order.AliLogisticsStatus = LogisticsStatusConvert(row.LogisticsStatus);



            // One AliOrderProduct is built per detail line, in the row's order.
            var products = new AliOrderProduct[row.OrderDetails.Count];
            for (int j = 0; j < products.Length; j++)
            {
                var r2 = row.OrderDetails.ElementAt(j);
                products[j] = new AliOrderProduct(currentShop, order, Convert.ToDouble(r2.ProductUnitPrice), Convert.ToDouble(r2.InitOrderAmount), r2.ProductCount, r2.ProductImgUrl, false)
                {
                    ProductName = r2.ProductName,
                    ProductID = long.Parse(r2.ProductId),
                    ProductSnapUrl = r2.ProductSnapUrl,
                    FreightCommitDay = Convert.ToInt32(r2.FreightCommitDay),
                    ChildId = Convert.ToInt64(r2.OrderDtlId),
                    StoreCode = r2.SkuCode,
                    DeliveryTime = r2.DeliveryTime,
                    ProductUnit = r2.ProductUnit,
                    LotNum = Convert.ToInt32(r2.LotNum),
                    Remark = r2.Memo,
                    IssueStatus = Convert.ToString(r2.IssueStatus),
                    Logistics = GetLogisticsWay(r2.LogisticsType, r2.LogisticsServiceName),
                    SellerOperator = r2.SellerSignerFirstName + " " + r2.SellerSignerLastName
                };
                // ProductAmount is added to, not assigned, so it sums TotalAmount over all lines
                // on top of the order's starting value.
                order.ProductAmount += products[j].TotalAmount;

                SendGoodsOperator sendGoodsOperator;
                // When parsing fails, including for a null text, the product's SendGoodsOperator
                // is left as it was.
                if (Enum.TryParse(r2.SendGoodsOperatorType, out sendGoodsOperator))
                {
                    products[j].SendGoodsOperator = sendGoodsOperator;
                }

                if (r2.ProductAttributes != null)
                {
                    // Each attribute becomes a SkuEntity whose order is its 1-based position. The
                    // list is stored as the JSON text of an object with a single skus array, such
                    // as {"skus":[...]}.
                    var skus = new SkuEntity[r2.ProductAttributes.Count()];
                    for (int k = 0; k < skus.Length; k++)
                    {
                        var r3 = r2.ProductAttributes.ElementAt(k);
                        skus[k] = new SkuEntity
                        {
                            order = k + 1,
                            Pid = r3.PId.ToInt64(1),
                            PName = r3.PName,
                            PValue = r3.PValue,
                            PValueId = r3.PValueId.ToInt64(1),
                            SelfDefineValue = r3.SelfDefineValue,
                            showType = r3.ShowType,
                            skuImg = r3.SkuImg,
                            skuImgVersion = r3.SkuImgVersion
                        };


                    }
                    var skusJson = JsonConvert.SerializeObject(new { skus });
                    products[j].SKU = skusJson;
                }

                #region 申报信息配置
                // GetOrderByOrderId turns this off. GetOrders uses the default, which is on.
                if (isLoadDeclareInfo)
                {
                    // Under the SKU read way, a line with a non-blank StoreCode first takes
                    // inventory declaration data. A line with a positive ProductID then takes
                    // online product data, and any custom parameters there overwrite the names,
                    // cost, declared value and weight taken from inventory.
                    if (isLoadProduct)
                    {
                        //声明来源 仓库
                        if (DeclareSetterInfo.GetInstance().DecalreReadWay == DeclareSetterInfo.DecalreReadType.SKU && !string.IsNullOrWhiteSpace(products[j].StoreCode))
                        {
                            // The lock is held across the remote call, so concurrent conversions
                            // wait here, and a second thread asking for the same SKU finds it
                            // cached.
                            lock (_skuList)
                            {
                                Product2 product;
                                if (!_skuList.TryGetValue(products[j].StoreCode, out product))
                                {
                                    try
                                    {
                                        // The declaration product is looked up by the line's SKU
                                        // code. If the call throws, the exception is dropped and
                                        // product stays null from TryGetValue.
                                        product = ApiClient.GetInventoryClient().GetDeclareProduct(products[j].StoreCode);
                                        // Cached only when the call succeeded, so a failed lookup
                                        // is asked for again later.
                                        _skuList[products[j].StoreCode] = product;
                                    }
                                    catch { }
                                }
                                else
                                {
                                    product = _skuList[products[j].StoreCode];
                                }
                                // A null product, cached or fresh, leaves the line's declaration
                                // fields unchanged. A null returned without an exception is cached
                                // as null and is not asked for again.
                                if (product != null)
                                {
                                    products[j].ENDeclareName = product.ENDeclareName;
                                    products[j].CHDeclareName = product.CHDeclareName;
                                    products[j].UnitCost = (double)product.UnitCost;
                                    products[j].IsBattery = product.Battery;
                                    products[j].IsLiquid = product.IsLiquid;
                                    products[j].IsPureBattery = product.IsPureBattery;
                                    products[j].CustomsCode = product.CustomsCode;
                                    products[j].InventoryName = product.Name;
                                    products[j].InventoryPositions = product.Positions;
                                    products[j].DeclaredWeight = Convert.ToDouble(product.Weight.ToDouble(0));
                                    products[j].DeclaredValue = product.DeclaredValue.ToDouble(0);
                                }
                            }
                        }
                        // In this branch, lines without a positive product ID skip the online
                        // lookup.
                        if (products[j].ProductID > 0) //线上商品的营销参数
                        {
                            AliProduct product = null;
                            lock (_onlineProduct)
                            {
                                if (!_onlineProduct.TryGetValue(products[j].ProductID, out product))
                                {
                                    // queried records that QueryProductInfo returned normally, so
                                    // a thrown query is not cached. The finally block still runs
                                    // after a thrown query.
                                    bool queried = false;
                                    try
                                    {
                                        // QueryProductInfo does its own re-authorization retry.
                                        // Any exception that still escapes is dropped by the empty
                                        // catch.
                                        product = this.QueryProductInfo(currentShop, products[j].ProductID);
                                        queried = true;
                                    }
                                    catch { }
                                    finally
                                    {
                                        // In the Yingxiao read way, an empty AliProduct is made
                                        // when the query gave nothing, and the custom parameters
                                        // are fetched. This call sits in finally, outside the try,
                                        // so an exception from it leaves orderConverter. After a
                                        // thrown query the product is used for this line but not
                                        // cached, so both calls happen again for the next order.
                                        if (DeclareSetterInfo.GetInstance().DecalreReadWay == DeclareSetterInfo.DecalreReadType.Yingxiao)
                                        {
                                            if (product == null) product = new AliProduct();
                                            var custom = ApiClient.GetProductClient().GetCustomWithoutSource(currentShop.ShopId, products[j].ProductID);
                                            product.Parameter = custom;
                                        }
                                        // When the product query succeeded, the product is cached
                                        // including its custom parameters, so later orders skip both calls.
                                        if (queried) _onlineProduct[products[j].ProductID] = product;
                                    }
                                }
                                else
                                {
                                    product = _onlineProduct[products[j].ProductID];
                                }
                                if (product != null)
                                {
                                    products[j].CategoryId = product.CategoryId;
                                    products[j].PackageWidth = product.PackageWidth;
                                    products[j].PackageLength = product.PackageLength;
                                    products[j].PackageHeight = product.PackageHeight;
                                    // Parameter is read as a ProductCustom. The as cast gives null
                                    // for any other value, and the inventory values then stay in
                                    // place.
                                    var custom = product.Parameter as ProductCustom;
                                    if (custom != null)
                                    {
                                        products[j].CHDeclareName = custom.TradeNameCN;
                                        products[j].ENDeclareName = custom.TradeName;
                                        products[j].UnitCost = custom.CostPrice.ToDouble(0);
                                        // A missing declared price or weight becomes 0, and a 0
                                        // weight then falls back to GrossWeight below.
                                        products[j].DeclaredValue = custom.DeclarePrice.HasValue ? custom.DeclarePrice.Value : 0;
                                        products[j].DeclaredWeight = custom.DeclareWeight.HasValue ? custom.DeclareWeight.Value : 0;
                                    }
                                    // Example: a declared weight of 0 with a gross weight of 0.35
                                    // leaves a declared weight of 0.35.
                                    if (products[j].DeclaredWeight == null || products[j].DeclaredWeight <= 0)
                                        products[j].DeclaredWeight = product.GrossWeight;
                                }
                            }

                        }
                    }
                    else
                    {
                        // Without isLoadProduct, only category, package size and the weight
                        // fallback come from the online product. There is no ProductID check in
                        // this branch, so ID 0 is queried and cached too.
                        AliProduct product;
                        lock (_onlineProduct)
                        {
                            if (!_onlineProduct.TryGetValue(products[j].ProductID, out product))
                            {
                                try
                                {
                                    // Cached only when the call returns normally, so a null result
                                    // is cached as well.
                                    product = this.QueryProductInfo(currentShop, products[j].ProductID);
                                    // Cached only on success, the same as in the other branches.
                                    _onlineProduct[products[j].ProductID] = product;
                                }
                                catch { }
                            }
                            else
                            {
                                product = _onlineProduct[products[j].ProductID];
                            }
                            // A null product leaves category, size and weight unchanged.
                            if (product != null)
                            {
                                products[j].CategoryId = product.CategoryId;
                                products[j].PackageWidth = product.PackageWidth;
                                products[j].PackageLength = product.PackageLength;
                                products[j].PackageHeight = product.PackageHeight;
                                if (products[j].DeclaredWeight == null || products[j].DeclaredWeight <= 0)
                                    products[j].DeclaredWeight = product.GrossWeight;
                            }
                        }
                    }
                }
                #endregion


            }
            // Products are attached only after every line is built.
            order.OrderProducts = products;
            // Packages are built only when the row has logistic info. Otherwise
            // OrderPacketInfoList is not set here, and SelectedLogistics later iterates it.
            if (row.LogisticInfoList != null)
            {

                List<OrderPacketInfo> packets = new List<OrderPacketInfo>();
                foreach (var purseOrderPackageInfoDTO in row.LogisticInfoList)
                {
                    // Entries with no receive status are left out, so they count toward neither
                    // the received time nor the status text.
                    if (string.IsNullOrEmpty(purseOrderPackageInfoDTO.ReceiveStatus)) continue;
                    packets.Add(new OrderPacketInfo(order)
                    {
                        GmtReceived = purseOrderPackageInfoDTO.GmtReceived.CnTimeToUsTimeConverter(),
                        GoodsSendTime = purseOrderPackageInfoDTO.GmtSend.CnTimeToUsTimeConverter(),
                        Logistics = GetLogisticsWay(purseOrderPackageInfoDTO.LogisticsTypeCode, purseOrderPackageInfoDTO.LogisticsServiceName),
                        TrackingNumber = purseOrderPackageInfoDTO.LogisticsNo,
                        ReceiveStatus = purseOrderPackageInfoDTO.ReceiveStatus
                    });

                }
                order.OrderPacketInfoList = packets.ToArray();
                // The order's received time is the latest receipt time among the kept packages.
                order.OrderGmtReceived = order.OrderPacketInfoList.Max(p => p.GmtReceived);
                var statusList = order.OrderPacketInfoList.Select(p => p.ReceiveStatus);
                // Select never returns null, so only Any matters here. Blank statuses are left out
                // of the join: packages with statuses X and Y give "X,Y".
                if (statusList != null && statusList.Any())
                {
                    order.OrderReceivedStatus = string.Join(",", statusList.Where(s => !string.IsNullOrWhiteSpace(s)));
                }
            }
        }

        /// <summary>
        /// Collects every message for one buyer by paging, 100 at a time, through the first channel
        /// ID found for the login ID. It returns an empty list when no channel is found and null
        /// when any call throws; GetOrders treats null as leaving the counts unset.
        /// </summary>
        private List<MsgDetailResult> getMsgDetailResult(OnlineShop currentShop, string buyerLoginId)
        {
            try
            {
                List<MsgDetailResult> msgDetailResult = new List<MsgDetailResult>();
                var msgResult = MessageQmApi.Current.QueryChannelIdByBuyerId(currentShop, new string[] { buyerLoginId });
                // Only the first channel ID is used when several come back.
                if (msgResult != null && msgResult.Any() && !string.IsNullOrEmpty(msgResult.FirstOrDefault()))
                {
                    int currentPage = 1;
                    int pageSize = 100;
                    while (true)
                    {
                        var data = MessageQmApi.Current.QuerymsgDetail(currentShop, currentPage,
                       pageSize, msgResult.FirstOrDefault(), string.Empty);
                        if (data.Length == 0)
                            break;

                        msgDetailResult.AddRange(data);/*获取未读数订单消息相关数量*/

                        // A short page is taken as the last. For example, 250 messages take pages
                        // of 100, 100 and 50, while exactly 200 need a third, empty request before
                        // the loop stops.
                        if (data.Length < pageSize) break;
                        currentPage++;
                    }
                }
                return msgDetailResult;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #endregion

        #region 转换
        /// <summary>
        /// Maps each of the twelve SDK states to the AliOrderState of the same name. Null or any
        /// other value becomes PLACE_ORDER_SUCCESS, so an unrecognized state reads like a freshly
        /// placed order.
        /// </summary>
        private static AliOrderState SdkOrderStateConverter(OrderStatusEnum? orderStateTransitions)
        {
            if (orderStateTransitions != null)
            {
                switch (orderStateTransitions)
                {
                    case OrderStatusEnum.PLACE_ORDER_SUCCESS:
                        return AliOrderState.PLACE_ORDER_SUCCESS;
                    case OrderStatusEnum.IN_CANCEL:
                        return AliOrderState.IN_CANCEL;
                    case OrderStatusEnum.WAIT_SELLER_SEND_GOODS:
                        return AliOrderState.WAIT_SELLER_SEND_GOODS;
                    case OrderStatusEnum.SELLER_PART_SEND_GOODS:
                        return AliOrderState.SELLER_PART_SEND_GOODS;
                    case OrderStatusEnum.WAIT_BUYER_ACCEPT_GOODS:
                        return AliOrderState.WAIT_BUYER_ACCEPT_GOODS;
                    case OrderStatusEnum.FUND_PROCESSING:
                        return AliOrderState.FUND_PROCESSING;
                    case OrderStatusEnum.WAIT_BUYER_PAY:
                        return AliOrderState.WAIT_BUYER_PAY;
                    case OrderStatusEnum.RISK_CONTROL:
                        return AliOrderState.RISK_CONTROL;
                    case OrderStatusEnum.IN_ISSUE:
                        return AliOrderState.IN_ISSUE;
                    case OrderStatusEnum.FINISH:
                        return AliOrderState.FINISH;
                    case OrderStatusEnum.IN_PAYMENT_MODIFY:
                        return AliOrderState.IN_PAYMENT_MODIFY;
                    case OrderStatusEnum.WAIT_PAYMENT_CONFIRM:
                        return AliOrderState.WAIT_PAYMENT_CONFIRM;
                }
            }
            return AliOrderState.PLACE_ORDER_SUCCESS;
        }

        /// <summary>
        /// Reverse of SdkOrderStateConverter for the same twelve states, with the same default.
        /// Callers in this class only pass a state after checking it is not null.
        /// </summary>
        private static OrderStatusEnum AliOrderStatusEnumConvert(AliOrderState? state)
        {
            switch (state)
            {
                case AliOrderState.PLACE_ORDER_SUCCESS:
                    return OrderStatusEnum.PLACE_ORDER_SUCCESS;
                case AliOrderState.IN_CANCEL:
                    return OrderStatusEnum.IN_CANCEL;
                case AliOrderState.WAIT_PAYMENT_CONFIRM:
                    return OrderStatusEnum.WAIT_PAYMENT_CONFIRM;
                case AliOrderState.WAIT_SELLER_SEND_GOODS:
                    return OrderStatusEnum.WAIT_SELLER_SEND_GOODS;
                case AliOrderState.SELLER_PART_SEND_GOODS:
                    return OrderStatusEnum.SELLER_PART_SEND_GOODS;
                case AliOrderState.WAIT_BUYER_ACCEPT_GOODS:
                    return OrderStatusEnum.WAIT_BUYER_ACCEPT_GOODS;
                case AliOrderState.FUND_PROCESSING:
                    return OrderStatusEnum.FUND_PROCESSING;
                case AliOrderState.RISK_CONTROL:
                    return OrderStatusEnum.RISK_CONTROL;
                case AliOrderState.IN_ISSUE:
                    return OrderStatusEnum.IN_ISSUE;
                case AliOrderState.IN_PAYMENT_MODIFY:
                    return OrderStatusEnum.IN_PAYMENT_MODIFY;
                case AliOrderState.FINISH:
                    return OrderStatusEnum.FINISH;
                case AliOrderState.WAIT_BUYER_PAY:
                    return OrderStatusEnum.WAIT_BUYER_PAY;
            }
            return OrderStatusEnum.PLACE_ORDER_SUCCESS;
        }

        /// <summary>
        /// Loan status mapping. Null and unlisted values give Unsetupload, the same as
        /// LOAN_NOT_REQUEST.
        /// </summary>
        private static MoneyState MoneyStateConvert(LoanStatusEnum? state)
        {
            if (state != null)
            {
                switch (state)
                {
                    case LoanStatusEnum.LOAN_NOT_REQUEST://不申请垫付
                        return MoneyState.Unsetupload;
                    case LoanStatusEnum.LOAN_PROCESSING://垫付中
                        return MoneyState.Approved;
                    case LoanStatusEnum.LOAN_SUCCESS://垫付成功
                        return MoneyState.AliFinancecompleted;
                }
            }
            return MoneyState.Unsetupload;
        }

        /// <summary>
        /// Unhandled and timeout-closed issues both map to NotNew, which is also the result for
        /// null and unlisted values.
        /// </summary>
        private static IssueStatus IssueStatusConvert(IssueStatusEnum? issueStatusEnum)
        {
            if (issueStatusEnum != null)
            {
                switch (issueStatusEnum)
                {
                    case IssueStatusEnum.ISSUE_UNHANDLED:
                    case IssueStatusEnum.ISSUE_TIMEOUT_CLOSE:
                        return IssueStatus.NotNew;
                    case IssueStatusEnum.ISSUE_SELLER_HANDLING:
                        return IssueStatus.HOpen;
                    case IssueStatusEnum.ISSUE_BUYER_HANDLING:
                        return IssueStatus.CloseIssue;
                }
            }
            return IssueStatus.NotNew;
        }
        /// <summary>
        /// Null, FROZEN_NULL and FROZEN_UNFROZEN all give SZFraud. Only FROZEN_FROZEN gives
        /// SZForcedFrozen.
        /// </summary>
        private static FrozenStatus FrozenStatusConvert(FrozenStatusEnum? frozenStatusEnum)
        {
            if (frozenStatusEnum != null)
            {
                switch (frozenStatusEnum)
                {
                    case FrozenStatusEnum.FROZEN_NULL:
                    case FrozenStatusEnum.FROZEN_UNFROZEN:
                        return FrozenStatus.SZFraud;
                    case FrozenStatusEnum.FROZEN_FROZEN:
                        return FrozenStatus.SZForcedFrozen;
                }
            }
            return FrozenStatus.SZFraud;

        }
        /// <summary>
        /// WAIT and WAIT_COMPLETE both become WAIT, and PROCESSING becomes OPERATED. Unlike the
        /// other converters, null and unlisted values give CANCEL.
        /// </summary>
        private static AliLogisticsStatus LogisticsStatusConvert(LogisticsStatusEnum? logisticsStatusEnum)
        {
            if (logisticsStatusEnum != null)
            {
                switch (logisticsStatusEnum)
                {
                    case LogisticsStatusEnum.WAIT:
                    case LogisticsStatusEnum.WAIT_COMPLETE:
                        return AliLogisticsStatus.WAIT;
                    case LogisticsStatusEnum.PARTIAL_COMPLETE:
                        return AliLogisticsStatus.PARTIAL_COMPLETE;
                    case LogisticsStatusEnum.COMPLETE:
                        return AliLogisticsStatus.COMPLETE;
                    case LogisticsStatusEnum.PROCESSING:
                        return AliLogisticsStatus.OPERATED;
                    case LogisticsStatusEnum.CANCEL:
                        return AliLogisticsStatus.CANCEL;
                }
            }
            return AliLogisticsStatus.CANCEL;
        }

        /// <summary>
        /// Same targets as MoneyStateConvert, but read from the fund status. AGREEMENT, null and
        /// unlisted values give Unsetupload.
        /// </summary>
        private static MoneyState MoneyStateConver(MS.Sdk.FundStatusEnum? fundStatus)
        {
            if (fundStatus != null)
            {
                switch (fundStatus)
                {

                    case FundStatusEnum.AGREEMENT:
                        return MoneyState.Unsetupload;
                    case FundStatusEnum.PROCESSING:
                        return MoneyState.Approved;
                    case FundStatusEnum.COMPLETE:
                        return MoneyState.AliFinancecompleted;
                }
            }
            return MoneyState.Unsetupload;
        }


        /// <summary>
        /// Looks for a system-defined way on the online account whose ServiceName equals
        /// serviceCode. When none is found, a new system way is built from the two arguments and
        /// returned without being added to the account's list. Callers in this class pass the
        /// logistics type code as serviceCode.
        /// </summary>
        private static MemberAliLogisticsWay GetLogisticsWay(string serviceCode, string displayName)
        {
            var logistic = AppContext.OnlineAccount.AliLogisticsWays.FirstOrDefault(item => item.IsSystem && item.ServiceName == serviceCode);
            if (logistic == null)
            {
                logistic = new MemberAliLogisticsWay();
                logistic.IsSystem = true;
                logistic.DisplayName = displayName;
                logistic.ServiceName = serviceCode;
            }
            return logistic;
        }

        #endregion

        #region 速卖通营销接口处理
        /// <summary>
        /// 实现延长买家确认收货时间
        /// 待买家确认收货6天后，卖家无法延长确认收货时间。
        /// 注：如果超过时限，该操作会提交返回false，一般情况下可参考操作流程限制。
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="day"></param>
        /// <returns></returns>
        public bool ExtendsBuyerAcceptGoodsTime(OnlineShop currentShop, long orderId, int day)
        {
            // Extends the buyer's receipt time by the given number of days. Whenever this method
            // returns, the result is true. A false answer either triggers the re-authorization
            // retry or throws AliApiException carrying the SDK error code and remark.
            var api = ApiHelper.GetApiUtls(currentShop);
            var result = api.OrderTradeModify(orderId.ToString(), day);
            if (!result.Data)
            {
                if (ApiHelper.ShopAgainAuthorize(currentShop, result.ErrorCode))
                    return ExtendsBuyerAcceptGoodsTime(currentShop, orderId, day);
                else
                    throw new AliApiException("OrderTradeModify", result.ErrorCode, result.Remark);
            }
            return result.Data;
        }

        /// <summary>
        /// Returns one page of order IDs that have seller evaluations. pageSize must be nonzero for
        /// the page count. Rows that do not convert to a number become 0, and an empty or missing
        /// row list gives null rather than an empty array.
        /// </summary>
        public long[] GetSellerEvaluationOrderList(OnlineShop currentShop, int pageIndex, int pageSize, out int pageCount)
        {
            try
            {
                var api = ApiHelper.GetApiUtls(currentShop);
                var result = api.EvaluationQueryByPage(pageIndex, pageSize);
                pageCount = (result.TotalCount + pageSize - 1) / pageSize;
                return result.Rows?.Any() == true ? result.Rows.Select(o => o.ToInt64() ?? 0).ToArray() : null;
            }
            catch (MS.Sdk.ApiException ex)
            {
                if (ApiHelper.ShopAgainAuthorize(currentShop, ex))
                    return GetSellerEvaluationOrderList(currentShop, pageIndex, pageSize, out pageCount);
                throw;
            }
        }

        /// <summary>
        /// 订单评价   一次评价一个订单
        /// </summary>
        public bool SaveSellerFeedback(OnlineShop currentShop, long orderId, int score, string feedbackContent)
        {
            // Sends one rating in a one-item list. A false or missing result becomes an
            // AliApiException inside the try, so the catch below sees it and retries if the shop
            // was re-authorized. An SDK ApiException is not caught here and passes straight to the
            // caller.
            try
            {
                var api = ApiHelper.GetApiUtls(currentShop);
                var data = api.EvaluationSellerFeedBack(new List<EvaluationRequestData>()
                {
                    new EvaluationRequestData()
                    {
                        Content = feedbackContent,//content=string5~5000  评价内容
                        Level = score,//level=1|2|3|4|5   1差评，2中评，3.4.5好评
                        OrderNo = orderId.ToString()//orderNo=long必填   订单ID
                    }
                });
                // Reads only the first result, and expects the SDK to return at least one result
                // for the single request.
                if (data[0]?.Data != true)
                    throw new AliApiException("EvaluationSellerFeedBack", data[0]?.ErrorCode, data[0]?.Remark);
                return data[0].Data;
            }
            catch (JSON.GTA.Exceptions.AliApiException ex)
            {
                if (ApiHelper.ShopAgainAuthorize(currentShop, ex.ErrorCode))
                    return SaveSellerFeedback(currentShop, orderId, score, feedbackContent);
                throw;
            }
        }
        /// <summary>
        /// 查询会员账号等级
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="buyerId"></param>
        /// <returns></returns>
        public string[] QueryAccountLevel(OnlineShop currentShop, params string[] buyerId)
        {
            // Returns the levels in the order the SDK gives them, or null when the SDK result is
            // null. params lets callers pass one or several login IDs.
            try
            {
                var api = ApiHelper.GetApiUtls(currentShop);
                var result = api.MembersQueryMembersLevel(buyerId);
                return result?.Select(s => s.Level).ToArray();
            }
            catch (MS.Sdk.ApiException ex)
            {
                if (ApiHelper.ShopAgainAuthorize(currentShop, ex))
                    return QueryAccountLevel(currentShop, buyerId);
                throw;
            }
        }
        /// <summary>
        /// 商品重量尺寸包装
        /// </summary>
        /// <param name="productId">商品ID</param>
        /// <returns></returns>
        public AliProduct QueryProductInfo(OnlineShop currentShop, long productId)
        {
            // Builds an AliProduct holding only gross weight, category ID and package size. A null
            // SDK result gives null, which orderConverter may then cache.
            try
            {
                var api = ApiHelper.GetApiUtls(currentShop);
                var result = api.ProductSimpleQuery(productId.ToString());
                if (result == null) return null;
                AliProduct productInfo = new AliProduct();
                productInfo.GrossWeight = (double)result.GrossWeight;//重量
                productInfo.CategoryId = result.CategoryId.ToInt64(0);//类目ID
                // The int casts drop the fractional part, so 12.7 becomes 12.
                productInfo.PackageLength = (int)result.Length;//包装长度
                productInfo.PackageWidth = (int)result.Width;//包装宽度
                productInfo.PackageHeight = (int)result.Height;//包装高度
                return productInfo;
            }
            catch (MS.Sdk.ApiException ex)
            {
                if (ApiHelper.ShopAgainAuthorize(currentShop, ex))
                    return QueryProductInfo(currentShop, productId);
                throw;
            }
        }
        /// <summary>
        /// 评价订单时需要的订单信息
        /// </summary>
        /// <param name="orderId">订单ID</param>
        /// <returns></returns>
        public EvaluationOrder GetEvaluationOrder(OnlineShop currentShop, long orderId, bool isMsgOrderCount, bool isMsgCenterCount)
        {
            // Searches for exactly one order, with its detail lines. When no row comes back, the
            // result carries only the order ID.
            try
            {
                var evaluation = new EvaluationOrder(orderId);
                var api = ApiHelper.GetApiUtls(currentShop);
                var response = api.OrderSearch(new MS.Sdk.SimpleOrderQuery() { Getdtl = true, OrderNos = new string[] { orderId.ToString() }, PageIndex = 1, PageSize = 1 });
                if (response.Rows?.Any() == true)
                {
                    var row = response.Rows.FirstOrDefault();
                    evaluation.BuyerLoginId = row.BuyerInfo.LoginId;
                    // string.Join counts a null name part as empty, which leaves a leading or
                    // trailing space.
                    evaluation.BuyerName = string.Join(" ", row.BuyerInfo.FirstName, row.BuyerInfo.LastName);
                    evaluation.OrderAmout = (double)row.OrderAmount;
                    // Pay time is stored as the SDK returns it, without the
                    // CnTimeToUsTimeConverter step used in orderConverter.
                    evaluation.OrderPayTime = row.GmtPayTime;
                    evaluation.SellerLoginId = row.SellerOperatorLoginId;
                    var productIds = new List<long>();
                    foreach (var child in row.OrderDetails)
                    {
                        productIds.Add(child.ProductId.ToInt64(0));
                        // The loop stops at the first line whose issue status is not
                        // ISSUE_UNHANDLED, so ProductIds then holds lines only up to that one.
                        // With three lines and the second in an issue, two IDs are kept and the
                        // status is the dispute text.
                        if (child.IssueStatus != IssueStatusEnum.ISSUE_UNHANDLED)
                        {
                            evaluation.IssueStatus = "纠纷订单";
                            break;
                        }
                        else
                        {
                            evaluation.IssueStatus = "未纠纷";
                        }
                    }
                    evaluation.ProductIds = productIds.ToArray();
                }
                return evaluation;
            }
            catch (MS.Sdk.ApiException ex)
            {
                if (ApiHelper.ShopAgainAuthorize(currentShop, ex))
                    return GetEvaluationOrder(currentShop, orderId, isMsgOrderCount, isMsgCenterCount);
                throw;
            }
        }
        #endregion

        #region 物流
        /// <summary>
        /// 为订单指定物流渠道
        /// </summary>
        /// <param name="order"></param>
        /// <param name="filters"></param>
        public void SelectedLogistics(AliOrder order, List<QuickTemplateInfo> filters, List<FreightDetail> freights, bool isBatch = true)
        {
            // For each package, picks a shipping service from the quick-send templates that cover
            // this order's shop and pass their order filter. It writes the chosen service, freight
            // and template settings onto the package and puts the summed freight on the order.
            // Null filters throw an ErrorMsgException asking for the quick-send setup.
            if (filters == null)
                throw new ErrorMsgException(JSON.GTA.API.Contract.ErrorType.Error, "请先配置快捷发货");
            var orderFilter = new Dictionary<ShopAddress, QuickTemplateInfo>();
            //有效约束条件
            foreach (var filter in filters.Where(
                f => f.IsEnable && !f.IsEmpty &&
                    f.OrderFilter != null &&
                    f.ShopAddressInfo.Contains(m => m.ShopId == order.CurrentShop.ShopId)
                ))
            {
                bool isFilted = true;
                // A filter of any other type counts as matching, because isFilted starts as true.
                if (filter.OrderFilter is OrderFilterConditions)
                    isFilted = OrderFilterConditions.Filter(order, (OrderFilterConditions)filter.OrderFilter);
                else if (filter.OrderFilter is OrderFilterConditionsMulti)
                    isFilted = OrderFilterConditionsMulti.Filter(order, ((OrderFilterConditionsMulti)filter.OrderFilter).OrderFilterMulti.ToArray());
                if (isFilted)
                {
                    var shopAddress = filter.ShopAddressInfo.FirstOrDefault(s => s.ShopId == order.CurrentShop.ShopId);
                    // Templates are keyed by their address for this shop. Dictionary.Add throws
                    // ArgumentException if two matching templates give an equal ShopAddress.
                    if (shopAddress != null)
                        orderFilter.Add(shopAddress, filter);
                }
            }
            // Cleared first, so a message from an earlier call does not remain.
            order.PreferredMessage = "";
            //约束条件无效或渠道无添加
            if (orderFilter.Count == 0)
            {
                // With no matching template, every package's channel, domestic carrier data and
                // freight are cleared, and the order gets a message asking for a configuration.
                foreach (var package in order.OrderPacketInfoList)
                {
                    package.PreferredChannel = "";
                    package.DomesticLogisticsCompany = "";
                    package.DomesticLogisticsCompanyId = 0;
                    package.DomesticTrackingNo = "";
                    package.EstimateFreight = 0;
                }
                order.EstimateFreight = 0;
                order.PreferredMessage = "未匹配到合适的渠道配置,请添加相应配置";
                return;
            }
            var service = LogisticsQmApi.Current;
            IProductAPI productApi = null;
            // Built only from packages that get a service in this call.
            double estimateFreight = 0;
            foreach (var package in order.OrderPacketInfoList)
            {
                //计算包裹的信息 重量，外箱尺寸
                double weight = 0;
                int packageWidth = 0;
                int packageLength = 0;
                int packageHeight = 0;
                // When this marker file exists in the settings folder, every package uses a fixed
                // weight of 0.1 and a 1×1×1 size instead of product data.
                if (File.Exists(Path.Combine(AppUtility.SettingsPath, "IsDefaultPacketWWHL.txt")))
                {
                    weight = 0.1;
                    packageWidth = 1;
                    packageHeight = 1;
                    packageLength = 1;
                }
                else
                {
                    // Package size is the largest value of each dimension, and weight is declared
                    // weight times quantity, summed. For example, heights 10 and 15 give 15, and
                    // 0.2 × 2 plus 0.5 × 1 give 0.9. Package products are matched to order lines
                    // by ProductID only.
                    foreach (var p in package.PacketOrderProductList)
                    {
                        //特别注意  订单包裹明细商品和订单明细的商品尺寸应该保持一致
                        var orderProduct = order.OrderProducts.FirstOrDefault(prod => prod.ProductID == p.ProductID);
                        if (orderProduct != null)
                        {
                            packageHeight = packageHeight > orderProduct.PackageHeight ? packageHeight : orderProduct.PackageHeight;
                            packageWidth = packageWidth > orderProduct.PackageWidth ? packageWidth : orderProduct.PackageWidth;
                            packageLength = packageLength > orderProduct.PackageLength ? packageLength : orderProduct.PackageLength;
                            weight += orderProduct.DeclaredWeight.ToDouble(0) * orderProduct.Quantity;
                        }
                    }
                }
                // Any zero value sends the package to SetPackageSize with the order's first
                // product, whatever the package holds. The product API client is created once per
                // call and reused.
                if (packageWidth == 0 || packageHeight == 0 || packageLength == 0 || weight == 0)
                {
                    if (productApi == null) productApi = ProductQmApi.EnsureInstance(order.CurrentShop);
                    var aliProduct = order.OrderProducts.First();
                    // SetPackageSize replaces all three dimensions, even ones already found here,
                    // and fills weight only when it is still 0.
                    this.SetPackageSize(productApi, aliProduct.ProductID, out packageHeight, out packageLength, out packageWidth, ref weight);
                }
                //计算符合规则的渠道
                //和 包约束条件的渠道
                var logisticsServiceIds = service.GetOnlineLogisticsServiceListByOrderId(order.CurrentShop, order.MergeFlag ? order.ChildOrders.First().OrderID : order.OrderID, weight, packageLength, packageWidth, packageHeight);
                logisticsServiceIds = logisticsServiceIds.Where(l => orderFilter.Contains(f => f.Value.LogisticsServiceId == l.LogisticsServiceId)).ToList();
                // A package with no usable service keeps its earlier channel and freight values
                // and adds nothing to the order total.
                if (logisticsServiceIds.Count == 0) continue;
                //查看那些是有约束的
                var filtes = orderFilter.Where(f => logisticsServiceIds.Contains(l => l.LogisticsServiceId == f.Value.LogisticsServiceId)).ToList();

                // The smallest Weights value is the top priority. The next selection takes every
                // template with that weight; at least one of them has an available service, so the
                // search below always finds one.
                var maxprioityLogistics = filtes.Min(f => f.Value.Weights);
                filtes = orderFilter.Where(f => f.Value.Weights == maxprioityLogistics).ToList();

                // Among top-priority services the cheapest trial freight wins, and the template
                // used is the first one with that service ID.
                var logistics = logisticsServiceIds.Where(l => filtes.Contains(f => f.Value.LogisticsServiceId == l.LogisticsServiceId)).OrderBy(l => l.TrialResultMoney).FirstOrDefault();
                //获得运费最少的约束条件
                var filter = filtes.Where(f => f.Value.LogisticsServiceId == logistics.LogisticsServiceId).FirstOrDefault();
                //设定包裹约束条件
                SetPackageInfo(package, filter, logistics.LogisticsServiceId, logistics.TrialResultMoney);
                // PreferredMessage is reset for each priced package, so the last priced package
                // decides the final message.
                if (!string.IsNullOrWhiteSpace(logistics.LogisticsServiceId))
                    order.PreferredMessage = "";
                else
                    order.PreferredMessage = "未匹配到物流配置";

                // Adds the freight that SetPackageInfo just wrote onto the package.
                estimateFreight += package.EstimateFreight;
            }
            // Sum of the freights of the packages priced in this call.
            order.EstimateFreight = estimateFreight;
        }

        /// <summary>
        /// Copies the chosen service and freight, plus the template's domestic carrier and handling
        /// flags, onto the package. Sender, pickup and refund address IDs that are missing on the
        /// shop address become 0.
        /// </summary>
        private void SetPackageInfo(OrderPacketInfo package, KeyValuePair<ShopAddress, QuickTemplateInfo> filter, string logisticsServiceId, double freight)
        {
            package.PreferredChannel = logisticsServiceId;
            package.EstimateFreight = freight;
            package.DomesticLogisticsCompany = filter.Value.DomesticLogisticsCompany;
            package.DomesticLogisticsCompanyId = filter.Value.DomesticLogisticsCompanyId;
            package.DomesticTrackingNo = filter.Value.DomesticTrackingNo;
            package.IsRefund = filter.Value.IsRefund;
            package.IsPickup = filter.Value.IsPickup;
            package.IsAneroidMarkup = filter.Value.IsAneroidMarkup;
            package.IsContainsBattery = filter.Value.IsContainsBattery;
            package.IsBreakable = filter.Value.IsBreakable;
            package.IsOnlyBattery = filter.Value.IsOnlyBattery;
            package.SenderAddress = filter.Key.SenderAddressId ?? 0;
            package.PickUpAddress = filter.Key.PickUpAddressId ?? 0;
            package.RefundAddress = filter.Key.RefundAddressId ?? 0;
        }

        /// <summary>
        /// Fills the package size from the product's stored dimensions through GetProductCKG. The
        /// three dimensions are reset to 0 on entry, so a successful lookup supplies all three.
        /// Weight is taken from the product only when it is still 0.
        /// </summary>
        private void SetPackageSize(IProductAPI _productApi, long productID, out int packageHeight, out int packageLenght, out int packageWidth, ref double weight)
        {
            packageHeight = 0;
            packageLenght = 0;
            packageWidth = 0;
            try
            {
                var productTemp = _productApi.GetProductCKG(productID, false);
                if (packageHeight == 0)
                {
                    packageHeight = productTemp.PackageHeight;
                }
                if (packageLenght == 0)
                {
                    packageLenght = productTemp.PackageLength;
                }
                if (packageWidth == 0)
                {
                    packageWidth = productTemp.PackageWidth;
                }
                if (weight == 0)
                {
                    weight = productTemp.GrossWeight;
                }
            }
            catch
            {
                // If the lookup throws, each dimension still at 0 becomes 5 and weight is left as
                // it was, so a package can continue with a weight of 0.
                if (packageHeight == 0)
                {
                    packageHeight = 5;
                }
                if (packageLenght == 0)
                {
                    packageLenght = 5;
                }
                if (packageWidth == 0)
                {
                    packageWidth = 5;
                }
            }
        }
        #endregion
    }
}
