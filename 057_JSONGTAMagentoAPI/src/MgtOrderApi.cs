/*
 * Wraps the remote shop service's sales order operations for one OnlineShop: listing and fetching
 * orders, holding, releasing, cancelling, commenting, invoicing, shipping with tracking, and
 * refunding through credit memos. Every public operation gets a client from
 * MgtServerHelper.GetClient using CurrentShop.ShopIdentity and passes CurrentShop.AccessToken as
 * the session. Private mapping helpers then convert the service's string-typed entities into
 * MgtOrder, MgtOrderInfo and related objects. Each public method turns a missing endpoint into
 * RequestWebException, a fault whose message begins with "Session expired" into
 * UnauthorizedException, and any other fault into ApiException. Customer group names come from a
 * list cached on the instance, and GetList clears that cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using JSON.GTA.Magento.API.MagentoService;
using JSON.GTA.Magento.Entity;
using JSON.GTA.Security.AutoLogin;
using System.Text.RegularExpressions;

namespace JSON.GTA.Magento.API
{
    /// <summary>
    /// The class derives from ContextBoundObject, the .NET base for objects whose calls run inside
    /// a context that attributes can intercept. Authorize is applied to the class, and AutoLogin,
    /// naming the CurrentShop property, is applied to the service operations.
    /// </summary>
    [JSON.GTA.Security.AutoLogin.Authorize]
    public class MgtOrderApi : ContextBoundObject
    {
        /// <summary>
        /// Holds the customer groups that GetCustomerGroupName fetches. Null means not loaded yet,
        /// or that the service returned none, so the next lookup requests the list again. GetList
        /// resets it to null, so a later detail request sees fresh group names.
        /// </summary>
        private customerGroupEntity[] _customerGroups;

        /// <summary>
        /// Only stores the shop; no request is made until an operation runs.
        /// </summary>
        public MgtOrderApi(OnlineShop currentShop)
        {
            this.CurrentShop = currentShop;
        }
        /// <summary>
        /// Read again on every call for both the client identity and the access token, so assigning
        /// another shop redirects all later calls.
        /// </summary>
        public OnlineShop CurrentShop { get; set; }

        [AutoLogin("CurrentShop")]
        public MgtOrder[] GetList()
        {
            try
            {
                // Clearing the cached groups makes the next GetCustomerGroupName call, made while
                // order details are built, reload them from the service.
                _customerGroups = null;
                var result = MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderList(CurrentShop.AccessToken, null);
                // A null response yields null rather than an empty array. Otherwise the result has
                // one order per list entry, in the order the service returned them.
                if (result != null)
                {
                    MgtOrder[] orders = new MgtOrder[result.Length];
                    for (int index = 0; index < orders.Length; index++)
                    {
                        salesOrderListEntity item = result[index];
                        MgtOrder order = new MgtOrder();
                        order.OrderId = ApiConverter.ToInt32(item.order_id).Value;
                        order.IncrementId = item.increment_id;
                        // List entries carry ready-made billing and shipping names, whereas
                        // GetSingle builds these names from the address records.
                        order.BillingName = item.billing_name;
                        order.ShippingName = item.shipping_name;
                        order.CreatedAt = item.created_at.ToDateTime();
                        order.UpdatedAt = item.updated_at.ToDateTime();
                        order.Status = GetStatus(item.status);
                        order.StoreName = item.store_name;
                        order.CurrencyCode = item.order_currency_code;
                        // Each money field arrives as a string. When TryParse fails, as it does
                        // for null or non-numeric text, the property keeps its constructed value
                        // instead of throwing. Parsing uses the current culture's number format,
                        // so "12.50" reads as 12.5 only where the period is the decimal separator.
                        double tmpValue;
                        if (double.TryParse(item.subtotal, out tmpValue))
                        {
                            order.Subtotal = tmpValue;
                        }
                        if (double.TryParse(item.shipping_amount, out tmpValue))
                        {
                            order.Shipping = tmpValue;
                        }
                        if (double.TryParse(item.grand_total, out tmpValue))
                        {
                            order.GrandTotal = tmpValue;
                        }
                        if (double.TryParse(item.total_paid, out tmpValue))
                        {
                            order.TotalPaid = tmpValue;
                        }
                        if (double.TryParse(item.total_refunded, out tmpValue))
                        {
                            order.TotalRefunded = tmpValue;
                        }
                        orders[index] = order;
                    }
                    return orders;
                }
                return null;
            }
            catch (EndpointNotFoundException)
            {
                // An unreachable service endpoint is reported as a request/web failure rather than
                // an API fault.
                throw new RequestWebException();
            }
            catch (FaultException ex)
            {
                // This is a case-sensitive prefix match on the fault text. Any other fault,
                // including one that has the phrase later in its message, becomes an ApiException
                // carrying the message and the fault itself.
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException();
                }
                throw new ApiException(ex.Message, ex, null);
            }
        }

        private MgtOrderCreditmemo[] GetCreditMemos(IEnumerable<salesOrderCreditmemoEntity> datas)
        {
            List<MgtOrderCreditmemo> creditMemos = new List<MgtOrderCreditmemo>();
            foreach (var item in datas)
            {
                MgtOrderCreditmemo creditMemo = new MgtOrderCreditmemo();
                double tmpValue;
                if (double.TryParse(item.base_grand_total, out tmpValue))
                {
                    creditMemo.RefundAmount = tmpValue;
                }
                if (double.TryParse(item.base_shipping_amount, out tmpValue))
                {
                    creditMemo.ShippingRefund = tmpValue;
                }
                creditMemo.CreatedAt = item.created_at.ToDateTime();
                creditMemos.Add(creditMemo);
            }
            return creditMemos.ToArray();
        }

        /// <summary>
        /// Resolves a numeric group id to its group code, loading the group list on first use. It
        /// has no catch of its own, so a fault from the list request is mapped by the handlers of
        /// the public method that called it. For example, "3" returns the code of the group whose
        /// id is 3. An id that does not parse, such as "abc", an id with no matching group, or a
        /// null list all yield an empty string.
        /// </summary>
        private string GetCustomerGroupName(string customerGroupId)
        {
            if (_customerGroups == null)
            {
                _customerGroups = MgtServerHelper.GetClient(CurrentShop.ShopIdentity).customerGroupList(CurrentShop.AccessToken);
            }
            if (_customerGroups != null)
            {
                int groupId;
                if (int.TryParse(customerGroupId, out groupId))
                {
                    var group = _customerGroups.FirstOrDefault(tmp => tmp.customer_group_id == groupId);
                    if (group != null)
                    {
                        return group.customer_group_code;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 挂起订单
        /// </summary>
        [AutoLogin("CurrentShop")]
        public bool Hold(string orderIncrementId)
        {
            try
            {
                // Returns the service's boolean result unchanged; Unhold and Cancel below follow
                // the same pattern.
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderHold(CurrentShop.AccessToken, orderIncrementId);
            }
            catch (EndpointNotFoundException)
            {
                throw new RequestWebException();
            }
            catch (FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException();
                }
                throw new ApiException(ex.Message, ex, null);
            }
        }

        /// <summary>
        /// 取消挂起
        /// </summary>
        [AutoLogin("CurrentShop")]
        public bool Unhold(string orderIncrementId)
        {
            try
            {
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderUnhold(CurrentShop.AccessToken, orderIncrementId);
            }
            catch (EndpointNotFoundException)
            {
                throw new RequestWebException();
            }
            catch (FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException();
                }
                throw new ApiException(ex.Message, ex, null);
            }
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        [AutoLogin("CurrentShop")]
        public bool Cancel(string orderIncrementId)
        {
            try
            {
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderCancel(CurrentShop.AccessToken, orderIncrementId);
            }
            catch (EndpointNotFoundException)
            {
                throw new RequestWebException();
            }
            catch (FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException();
                }
                throw new ApiException(ex.Message, ex, null);
            }
        }

        /// <summary>
        /// 改变订单状态
        /// </summary>
        [AutoLogin("CurrentShop")]
        public bool AddComment(string orderIncrementId, MgtOrderStatus orderStatus, string comment, bool notify)
        {
            try
            {
                // The status and notify flag go through ToApiValue before sending, and the comment
                // text is passed unchanged.
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderAddComment(CurrentShop.AccessToken, orderIncrementId, orderStatus.ToApiValue(), comment, notify.ToApiValue());
            }
            catch (EndpointNotFoundException)
            {
                throw new RequestWebException();
            }
            catch (FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException();
                }
                throw new ApiException(ex.Message, ex, null);
            }
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        [AutoLogin("CurrentShop")]
        public MgtOrder GetSingle(string incrementId)
        {
            try
            {
                // A single salesOrderInfo request feeds both the summary fields and, through the
                // private GetInfo overload, the detail block. The only extra request is a possible
                // customer group lookup.
                var value = MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderInfo(CurrentShop.AccessToken, incrementId);
                MgtOrder order = new MgtOrder();
                order.OrderId = ApiConverter.ToInt32(value.order_id).Value;
                order.IncrementId = value.increment_id;
                // With firstname "Ann" and lastname "Lee" the result is "Ann Lee". A null
                // firstname gives " Lee", because string concatenation treats null as empty. A
                // missing address leaves the name unset.
                if (value.billing_address != null)
                {
                    order.BillingName = value.billing_address.firstname + " " + value.billing_address.lastname;
                }
                if (value.shipping_address != null)
                {
                    order.ShippingName = value.shipping_address.firstname + " " + value.shipping_address.lastname;
                }
                order.CreatedAt = value.created_at.ToDateTime();
                order.UpdatedAt = value.updated_at.ToDateTime();
                order.Status = GetStatus(value.status);
                order.StoreName = value.store_name;
                order.CurrencyCode = value.order_currency_code;
                double tmpValue;
                if (double.TryParse(value.subtotal, out tmpValue))
                {
                    order.Subtotal = tmpValue;
                }
                if (double.TryParse(value.shipping_amount, out tmpValue))
                {
                    order.Shipping = tmpValue;
                }
                if (double.TryParse(value.grand_total, out tmpValue))
                {
                    order.GrandTotal = tmpValue;
                }
                if (double.TryParse(value.total_paid, out tmpValue))
                {
                    order.TotalPaid = tmpValue;
                }
                if (double.TryParse(value.total_refunded, out tmpValue))
                {
                    order.TotalRefunded = tmpValue;
                }
                // Detail mapping runs last and inside the same try, so faults from its customer
                // group lookup are mapped the same way as faults from the order request.
                order.Info = GetInfo(value);
                return order;
            }
            catch (EndpointNotFoundException)
            {
                throw new RequestWebException();
            }
            catch (FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException();
                }
                throw new ApiException(ex.Message, ex, null);
            }
        }

        /// <summary>
        /// 获取详细订单详情
        /// </summary>
        [AutoLogin("CurrentShop")]
        public MgtOrderInfo GetInfo(string incrementId)
        {
            try
            {
                // This is the same request GetSingle makes, but only the detail block is returned.
                var value = MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderInfo(CurrentShop.AccessToken, incrementId);
                return GetInfo(value);
            }
            catch (EndpointNotFoundException)
            {
                throw new RequestWebException();
            }
            catch (FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException();
                }
                throw new ApiException(ex.Message, ex, null);
            }
        }

        /// <summary>
        /// 发票
        /// </summary>
        [AutoLogin("CurrentShop")]
        public string Invoice(string orderIncrementId, MgtOrderItemModify[] datas, string comment, bool email, bool includeComment)
        {
            try
            {
                // Both flags are sent as the strings "1" and "0", while Ship and Refunded send
                // them as integers. The return value is the string the invoice creation call
                // returns.
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderInvoiceCreate(CurrentShop.AccessToken, orderIncrementId, ConvertTo(datas), comment, email ? "1" : "0", includeComment ? "1" : "0");
            }
            catch (EndpointNotFoundException)
            {
                throw new RequestWebException();
            }
            catch (FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException();
                }
                throw new ApiException(ex.Message, ex, null);
            }
        }

        /// <summary>
        /// Builds one service quantity record per modification, in the same order, taking the item
        /// id from each entry's Value and the quantity as given. The output always has the input's
        /// length, so an empty array gives an empty quantity list. A null array throws
        /// NullReferenceException before any request is sent.
        /// </summary>
        private static orderItemIdQty[] ConvertTo(MgtOrderItemModify[] datas)
        {
            orderItemIdQty[] qty = new orderItemIdQty[datas.Length];
            for (int i = 0; i < qty.Length; i++)
            {
                qty[i] = new orderItemIdQty();
                qty[i].order_item_id = datas[i].Value.ItemId;
                qty[i].qty = datas[i].Quantity;
            }
            return qty;
        }

        /// <summary>
        /// 发货
        /// </summary>
        [AutoLogin("CurrentShop")]
        public bool Ship(string orderIncrementId, MgtOrderItemModify[] datas, MgtOrderTrackInfo[] tracks, string comment, bool email, bool includeComment)
        {
            try
            {
                // The shipment is created first because its returned increment id is the key for
                // every tracking entry. If adding a track fails, the mapped exception propagates
                // after the shipment already exists on the server.
                var shipmentIncrementId = MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderShipmentCreate(CurrentShop.AccessToken, orderIncrementId, ConvertTo(datas), comment, email ? 1 : 0, includeComment ? 1 : 0);
                // A null tracks array and null entries inside it are skipped, so a shipment needs
                // no tracking data.
                if (tracks != null)
                {
                    foreach (var track in tracks)
                    {
                        if (track != null)
                        {
                            AddTrack(shipmentIncrementId, track);
                        }
                    }
                }
                // True is returned whenever creation and all track additions finish without an
                // exception. The creation result is used only as the track key.
                return true;
            }
            catch (EndpointNotFoundException)
            {
                throw new RequestWebException();
            }
            catch (FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException();
                }
                throw new ApiException(ex.Message, ex, null);
            }
        }

        /// <summary>
        /// Attaches one tracking record to an existing shipment, sending the carrier code's Value,
        /// the title and the tracking number. The service's result is discarded.
        /// </summary>
        [AutoLogin("CurrentShop")]
        private void AddTrack(string shipmentIncrementId, MgtOrderTrackInfo track)
        {
            try
            {
                MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderShipmentAddTrack(CurrentShop.AccessToken, shipmentIncrementId, track.CarrierCode.Value, track.Title, track.TrackingNumber);
            }
            catch (EndpointNotFoundException)
            {
                throw new RequestWebException();
            }
            catch (FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException();
                }
                throw new ApiException(ex.Message, ex, null);
            }
        }

        /// <summary>
        /// Assembles the detail block from an order entity that has already been fetched, handing
        /// addresses, items and status history to helpers. The customer group name is resolved
        /// through the cached list, which may trigger a service request. The payment method stays
        /// unset when the entity has no payment record.
        /// </summary>
        private MgtOrderInfo GetInfo(salesOrderEntity value)
        {
            MgtOrderInfo info = new MgtOrderInfo();
            info.UpdatedAt = value.updated_at.ToDateTime();
            info.BillingAddress = GetAddress(value.billing_address, MgtOrderAdressType.billing);
            info.ShippingAddress = GetAddress(value.shipping_address, MgtOrderAdressType.shipping);
            info.CustomerName = value.customer_firstname + " " + value.customer_lastname;
            info.CustomerGroupName = GetCustomerGroupName(value.customer_group_id);
            info.CustomerEmail = value.customer_email;
            info.Items = GetOrderItems(value.items);
            info.StatusHistory = GetStatusHistory(value.status_history);
            if (value.payment != null)
            {
                info.PaymentMethod = value.payment.method;
            }
            return info;
        }

        /// <summary>
        /// Maps each history entry in order; a null input gives null rather than an empty array.
        /// </summary>
        private MgtOrderStatusHistory[] GetStatusHistory(salesOrderStatusHistoryEntity[] values)
        {
            if (values != null)
            {
                MgtOrderStatusHistory[] stats = new MgtOrderStatusHistory[values.Length];
                for (int i = 0; i < stats.Length; i++)
                {
                    stats[i] = new MgtOrderStatusHistory();
                    stats[i].Comment = values[i].comment;
                    stats[i].CreatedAt = values[i].created_at.ToDateTime();
                    stats[i].Status = GetStatus(values[i].status);
                    // Only the exact string "1" counts as notified; "0", null or any other text
                    // gives false.
                    stats[i].IsCustomerNotified = values[i].is_customer_notified == "1";
                }
                return stats;
            }
            return null;
        }

        /// <summary>
        /// Maps each line item in the service's order; a null input gives null.
        /// </summary>
        private MgtOrderItem[] GetOrderItems(salesOrderItemEntity[] datas)
        {
            if (datas != null)
            {
                MgtOrderItem[] items = new MgtOrderItem[datas.Length];
                for (int i = 0; i < items.Length; i++)
                {
                    items[i] = new MgtOrderItem();
                    // Unlike the money fields, these ids use int.Parse. A null id throws
                    // ArgumentNullException and a non-numeric one throws FormatException, and
                    // neither is caught by the public methods' catch clauses.
                    items[i].ItemId = int.Parse(datas[i].item_id);
                    items[i].ProductId = int.Parse(datas[i].product_id);
                    items[i].Title = datas[i].name;
                    items[i].Sku = datas[i].sku;
                    double tmpValue;
                    if (double.TryParse(datas[i].base_original_price, out tmpValue))
                    {
                        items[i].Subtotal = tmpValue;
                    }
                    if (double.TryParse(datas[i].tax_amount, out tmpValue))
                    {
                        items[i].TaxAmount = tmpValue;
                    }
                    if (double.TryParse(datas[i].discount_amount, out tmpValue))
                    {
                        items[i].DiscountAmount = tmpValue;
                    }
                    if (double.TryParse(datas[i].row_total, out tmpValue))
                    {
                        items[i].Total = tmpValue;
                    }
                    if (double.TryParse(datas[i].base_price, out tmpValue))
                    {
                        items[i].Price = tmpValue;
                    }
                    var v = datas[i].qty_ordered.ToDouble();
                    if (v.HasValue)
                    {
                        items[i].QtyToOrdered = (int)v;
                    }
                    v = datas[i].qty_invoiced.ToDouble();
                    if (v.HasValue)
                    {
                        items[i].QtyToInvoice = (int)v;
                    }
                    v = datas[i].qty_shipped.ToDouble();
                    if (v.HasValue)
                    {
                        items[i].QtyToShipped = (int)v;
                    }
                    v = datas[i].qty_refunded.ToDouble();
                    if (v.HasValue)
                    {
                        items[i].QtyToRefunded = (int)v;
                    }
                    // Options are extracted from the raw product_options text.
                    items[i].Options = GetOptions(datas[i].product_options);
                }
                return items;
            }
            return null;
        }

        /// <summary>
        /// Pulls label and value pairs from the options text with a regular expression, not a JSON
        /// parser. Group 1 captures "s:", optional whitespace and 5, and the backreference \1
        /// requires that same prefix before the "value" key. Groups 2 and 3 capture the label and
        /// the value, each limited to word characters, so text containing spaces or punctuation
        /// does not match. Each match becomes one option, in match order.
        /// </summary>
        private static MgtOrderItemOption[] GetOptions(string json)
        {
            MatchCollection ms = Regex.Matches(json, "(s:\\s*5):\\s*\"label\";s:.*?\\d:\\s*\"(\\w+)\";\\1:\\s*\"value\";s:\\s*\\d:\\s*\"(\\w+)\"");
            // No match returns null rather than an empty array. A null input makes Regex.Matches
            // throw ArgumentNullException.
            if (ms != null && ms.Count > 0)
            {
                MgtOrderItemOption[] options = new MgtOrderItemOption[ms.Count];
                for (int i = 0; i < options.Length; i += 1)
                {
                    options[i] = new MgtOrderItemOption();
                    options[i].Key = ms[i].Groups[2].Value;
                    options[i].Value = ms[i].Groups[3].Value;
                }
                return options;
            }
            return null;
        }

        /// <summary>
        /// Maps the service's lowercase status codes to MgtOrderStatus members of the same name.
        /// The switch compares exactly and case-sensitively, so "Processing" or a null status falls
        /// to the default branch.
        /// </summary>
        private static MgtOrderStatus GetStatus(string status)
        {
            switch (status)
            {
                case "canceled":
                    return MgtOrderStatus.canceled;
                case "closed":
                    return MgtOrderStatus.closed;
                case "complete":
                    return MgtOrderStatus.complete;
                case "fraud":
                    return MgtOrderStatus.fraud;
                case "holded":
                    return MgtOrderStatus.holded;
                case "payment_review":
                    return MgtOrderStatus.payment_review;
                case "pending":
                    return MgtOrderStatus.pending;
                case "pending_payment":
                    return MgtOrderStatus.pending_payment;
                case "pending_paypal":
                    return MgtOrderStatus.pending_paypal;
                case "processing":
                    return MgtOrderStatus.processing;
                default:
                    return MgtOrderStatus.canceled;
            }
        }

        /// <summary>
        /// Copies the address fields one to one, joining first and last name with a single space.
        /// The country comes from the country id field.
        /// </summary>
        private static MgtOrderAddress GetAddress(salesOrderAddressEntity item, MgtOrderAdressType type)
        {
            return new MgtOrderAddress()
            {
                City = item.city,
                Company = item.company,
                Country = item.country_id,
                Fax = item.fax,
                Name = item.firstname + " " + item.lastname,
                PostCode = item.postcode,
                Region = item.region,
                Street = item.street,
                Telephone = item.telephone
            };
        }

        /// <summary>
        /// 退款
        /// </summary>
        [AutoLogin("CurrentShop")]
        public string Refunded(string orderIncrementId, MgtOrderItemModify[] datas, string comment, double shippingRefunded, double adjustmentRefund, bool email, bool includeComment)
        {
            try
            {
                // Builds the credit memo payload from the item quantities, the shipping refund and
                // one adjustment. It then sends the payload with the flags as 1 or 0 and null for
                // the store-credit amount, and returns the string from credit memo creation.
                salesOrderCreditmemoData memoData = new salesOrderCreditmemoData();
                memoData.qtys = ConvertTo(datas);
                memoData.shipping_amount = shippingRefunded;
                // The sign of adjustmentRefund decides which field is set. A value of 5 sets
                // adjustment_negative to 5, while -3 sets adjustment_positive to 3, and zero goes
                // to adjustment_positive. The other field stays unset.
                if (adjustmentRefund > 0)
                {
                    memoData.adjustment_negative = adjustmentRefund;
                }
                else
                {
                    memoData.adjustment_positive = -adjustmentRefund;
                }
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderCreditmemoCreate(
                    CurrentShop.AccessToken, orderIncrementId,
                    memoData,
                    comment, email ? 1 : 0, includeComment ? 1 : 0, null);
            }
            catch (EndpointNotFoundException)
            {
                throw new RequestWebException();
            }
            catch (FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException();
                }
                throw new ApiException(ex.Message, ex, null);
            }
        }
    }
}
