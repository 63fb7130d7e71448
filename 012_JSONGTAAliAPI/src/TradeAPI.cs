/*
 * Builds a shop's TradeOrder from the order service. findOrderById fetches one order through
 * OrderQmApi, copies its buyer, payment and status fields, converts its products, and builds its
 * packages from the packet list before merging in details from LogisticsQmApi. The shop given to
 * the constructor is passed to every remote call. Order and logistics lookups retry after a
 * successful ApiHelper.ShopAgainAuthorize and rethrow otherwise, while QueryAccountLevel has no
 * such guard. String statuses from the service are mapped onto enums, falling back to the enum's
 * default value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using MS.Sdk;

namespace JSON.GTA.Ali.API
{
    public class TradeAPI : ITradeAPI, IMustHaveShopInfo
    {
        public TradeAPI(OnlineShop currentShop)
        {
            CurrentShop = currentShop;
        }

        public OnlineShop CurrentShop { get; private set; }

        /// <summary>
        /// Lowercases the text before the case-sensitive Enum.TryParse, so only ReceiveStatus
        /// members with all-lowercase names, or numeric text, can match. Blank or unmatched input
        /// gives default(ReceiveStatus).
        /// </summary>
        private ReceiveStatus GetReceiveStatus(string source)
        {
            ReceiveStatus result;
            if (!String.IsNullOrWhiteSpace(source) && Enum.TryParse(source.ToLower(), out result))
            {
                return result;
            }
            return default(ReceiveStatus);
        }

        /// <summary>
        /// Parses the text as given, case-sensitive and untrimmed. Null or unmatched text falls
        /// back to default(LogisticsInfoStatus).
        /// </summary>
        private LogisticsInfoStatus GetLogisticsStatus(String source)
        {
            LogisticsInfoStatus result;
            if (Enum.TryParse(source, out result))
            {
                return result;
            }
            return default(LogisticsInfoStatus);
        }

        public TradeOrder FindOrderById(long orderId)
        {
            var order = findOrderById(orderId);
            return order;
        }

        public string QueryAccountLevel(string buyerLoginId)
        {
            // The single login id is sent as a one-element array and the first returned level is
            // used, or null when the result is empty.
            var result = OrderQmApi.Current.QueryAccountLevel(CurrentShop, new string[] { buyerLoginId }).FirstOrDefault();
            return result;
        }

        private TradeOrder findOrderById(long orderId)
        {
            try
            {
                var order = OrderQmApi.Current.GetOrderByOrderId(CurrentShop, orderId);
                if (order != null)
                {
                    // BuyerName joins first and last name with one space, and a null part formats
                    // as empty, leaving a stray space. IsFinish is true only for
                    // AliOrderState.OrderFinish, and both amounts are cast to double.
                    var result = new TradeOrder(CurrentShop)
                        {
                            BuyerCountry = order.BuyerInfo.CountryCode,
                            BuyerLoginId = order.BuyerInfo.LoginId,
                            BuyerName = String.Format("{0} {1}", order.BuyerInfo.FirstName, order.BuyerInfo.LastName),
                            Currency = order.CurrencyCode,
                            FrozenStatus =order.FrozenStatus,
                            FundStatus =order.FundStatus,
                            GmtCreate = order.OrderBeginDate,
                            GmtPaySuccessTime = order.OrderPayTime,
                            GmtTradeEnd = order.GmtTradeEnd,
                            IsFinish = order.OrderState == AliOrderState.OrderFinish,
                            IsPhone = order.IsPhone,
                            IssueStatus = order.IssueStatus,
                            LoanAmount = (double)order.LoanAmount,
                            LoanStatus = order.LoanStatus.ToString(),
                            OrderStatus = order.OrderState,
                            OrderId = order.OrderID,
                            PayAmount = (double)order.PayAmount,
                            TradeProdcuts = tradeProducts(order, order.OrderID),
                            TradeLogisticss = tradeLogistics(order, order.OrderID)
                        };
                    return result;
                }
                // null when the service returns no order for the id.
                return null;
            }
            catch (ApiException ex)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, ex))
                {
                    // The rerun fetches the whole order again, including its products and
                    // logistics.
                    return findOrderById(orderId);
                }
                else
                {
                    throw;
                }
            }
        }

        private TradeProduct[] tradeProducts(AliOrder order, long orderId)
        {
            // Builds one TradeProduct per order product, in the same order. SkuCode comes from
            // StoreCode, and LogisticsType comes from each product's own logistics service name.
            var result = new TradeProduct[order.OrderProducts.Count()];
            for (int i = 0; i < result.Length; i++)
            {
                var product = order.OrderProducts[i];
                result[i] = new TradeProduct(orderId)
                    {
                        ChildId = product.ChildId,
                        ProductId = product.ProductID,
                        ProductName = product.ProductName,
                        UnitPrice = product.ProductUnitPrice,
                        LotNum = product.LotNum,
                        ProductCount = product.Quantity,
                        ProductUnit = product.ProductUnit,
                        SkuCode = product.StoreCode,
                        LogisticsType = product.Logistics.ServiceName,
                        IssueStatus = ((object)product.IssueStatus).ToEmun(IssueStatus.None),
                        ProductAttributes = product.SKU
                    };
            }
            return result;
        }

        private TradeLogistics[] tradeLogistics(AliOrder order, long orderId)
        {
            // No packets gives null, not an empty array, and then the online logistics lookup is
            // not made at all.
            if (order.OrderPacketInfoList != null && order.OrderPacketInfoList.Any())
            {
                var result = new List<TradeLogistics>();
                foreach (var info in order.OrderPacketInfoList)
                {
                    var t = new TradeLogistics(orderId)
                        {
                            LogisticsNo = info.TrackingNumber,
                            LogisticsType = info.Logistics.ServiceName,
                            ReceiveStatus = GetReceiveStatus(info.ReceiveStatus),
                            GmtSend = info.GoodsSendTime,
                            GmtReceived = info.GmtReceived
                        };
                    result.Add(t);
                }
                // Online details run after the packet list is complete so they can be matched
                // against its tracking numbers.
                getOnlineLogisticsInfo(orderId, ref result);
                return result.ToArray();
            }
            return null;
        }

        private void getOnlineLogisticsInfo(long orderId, ref List<TradeLogistics> packages)
        {
            try
            {
                var details = LogisticsQmApi.Current.QueryLogisticsOrderDetail(CurrentShop, orderId);
                if (details != null)
                {
                    foreach (var detail in details)
                    {
                        // Closed entries and entries without a tracking number are ignored. For
                        // the rest, status, service name and fee are copied, and FreightCurrency
                        // is fixed to USD.
                        if (detail.Status != LogisticsInfoStatus.Closed && !String.IsNullOrEmpty(detail.TrackingNumber))
                        {
                            // Matching uses the culture-sensitive, case-sensitive String.Compare
                            // and takes the first package with that tracking number. For example,
                            // packets A1 and B2 plus open details B2 and C3 update B2, append C3
                            // and leave A1 unchanged, giving three packages.
                            var package = packages.FirstOrDefault(p => String.Compare(p.LogisticsNo, detail.TrackingNumber) == 0);
                            if (package == null)
                            {
                                package = new TradeLogistics(orderId)
                                    {
                                        LogisticsNo = detail.TrackingNumber
                                    };
                                // A detail with no matching packet becomes a new package holding
                                // only its tracking number before the online fields are set on it.
                                packages.Add(package);
                            }
                            package.InlandLogisticsStatus = detail.Status;
                            package.LogisticsServiceName = detail.LogisticsType;
                            package.Freight = detail.LogisticsFee;
                            package.FreightCurrency = "USD";
                        }
                    }
                }
            }
            catch (ApiException ex)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, ex))
                {
                    // A rerun works on the same list, so packages appended before the failure are
                    // found again by tracking number instead of being added twice.
                    getOnlineLogisticsInfo(orderId, ref packages);
                }
                else
                {
                    throw;
                }
            }
        }
    }
}
