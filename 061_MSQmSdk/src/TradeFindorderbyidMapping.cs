/*
 * Converts two shapes of an order-detail reply into one AliexpressTradeFindorderbyidResponse
 * through two extension methods. MappingTo reads a flat model whose result holds plain arrays.
 * BatchMappingTo reads a model whose order sits under
 * aliexpress_trade_new_redefining_findorderbyid_response.target, with each list wrapped in an
 * extra object, and lets an error_response replace the status fields and end the call early. Both
 * methods copy status and message fields first. Only when an order is present do they build the
 * money, currency, child-order, logistics, log, message, refund, loan and address objects, assign
 * Result and set ResultSuccess.
 */
using QimenCloud.Api.sceneqimen.Response;
using System.Collections.Generic;
using System.Linq;
using Top.Api;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// Stateless holder of the two mapping extensions. Every call builds fresh response objects, so
    /// calls can run side by side without sharing data.
    /// </summary>
    public static class TradeFindorderbyidMapping
    {
        /// <summary>
        /// Maps the flat model into the response in two stages: status and message fields are
        /// copied unconditionally, then the order body is translated field by field only when
        /// ali.result is non-null. A missing order leaves Result unassigned and ResultSuccess at
        /// its default, which callers can use to tell "no order" from "order mapped".
        /// </summary>
        public static AliexpressTradeFindorderbyidResponse MappingTo(this TradeFindorderbyidModel ali)
        {
            // The response is created before any checks, so both return statements hand back an
            // instance and this method never returns null.
            AliexpressTradeFindorderbyidResponse o = new AliexpressTradeFindorderbyidResponse();

            // A null model yields an empty response with every field at its default: no code, no
            // messages and no Result.
            if (ali == null)
            {
                return o;
            }

            //错误
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Both pairs are joined the same way. Blank or whitespace-only entries are dropped and
            // the rest are joined with "-". For example, msg "Invalid" with message null gives
            // "Invalid", msg "A" with message "B" gives "A-B", and two blanks give an empty
            // string.
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // The joined sub message is passed through Commom.ErrorCn, and its return value
            // replaces it. The two SubMessage and ErrorMessage fields set below therefore both
            // carry the converted text, not the raw one.
            sub_msg = Commom.ErrorCn(sub_msg);
            // Code and SubCode are copied as they arrive, and Message takes the joined text from
            // msg and message.
            o.Code = ali.code;
            o.Message = msg;
            o.SubCode = ali.sub_code;
            o.SubMessage = sub_msg;
            // ErrorCode and ErrorMessage repeat SubCode and SubMessage, so a reader of either pair
            // sees the same sub-level error.
            o.ErrorCode = ali.sub_code;
            o.ErrorMessage = sub_msg;
            // The request id is copied whether or not an order follows, so failed lookups keep
            // their id too.
            o.RequestId = ali.request_id;


            // Everything from here down is skipped when the model has no result, and the response
            // then carries only the status fields set above.
            var target = ali?.result;
            // This block is the only place that assigns Result, PayAmountBySettlementCur,
            // SettlementCurrency and ResultSuccess.
            if (target != null)
            {
                var buyerInfo = target.buyer_info;
                // Buyer info stays null in the output when the source has none, unlike the issue,
                // loan, refund and address objects below, which are always created.
                var p1 = buyerInfo != null ? new AliexpressTradeFindorderbyidResponse.TpOpenPersonDtoDomain
                {
                    Country = buyerInfo.country,
                    FirstName = buyerInfo.first_name,
                    LastName = buyerInfo.last_name,
                    LoginId = buyerInfo.login_id
                } : null;
                // The order's initial amount supplies the currency object that every child unit
                // price and product price will point to.
                var initOrderAmount = target.init_oder_amount;
                // currency1 is created even when the source has no currency. In that case it stays
                // an empty CurrencyDomain with default fields rather than null, so each price
                // object built from it gets a non-null Currency.
                var currency1 = new AliexpressTradeFindorderbyidResponse.CurrencyDomain();
                // The null-conditional covers both a missing amount and an amount without a
                // currency. Either way the copy is skipped and currency1 stays empty.
                if (initOrderAmount?.currency != null)
                {
                    currency1.CurrencyCode = initOrderAmount.currency.currency_code;
                    currency1.DefaultFractionDigits = initOrderAmount.currency.default_fraction_digits;
                    currency1.DisplayName = initOrderAmount.currency.display_name;
                    currency1.NumericCode = initOrderAmount.currency.numeric_code;
                    currency1.Symbol = initOrderAmount.currency.symbol;
                }
                // The list is created before the null check, so ChildOrderExtInfoList in Result is
                // an empty list, never null, when the source array is null or has no items.
                var childOrderExtInfoList = new List<AliexpressTradeFindorderbyidResponse.TpOpenOrderProductInfoDtoDomain>();
                var childOrderExtInfo = target.child_order_ext_info_list;
                // The Length check only skips an empty loop, and the outcome is the same empty
                // list either way.
                if (childOrderExtInfo != null && childOrderExtInfo.Length > 0)
                {
                    foreach (var item in childOrderExtInfo)
                    {
                        // Unit price takes its Currency from the shared currency1 instance, not
                        // from the item, so all items reference the same object and a change to it
                        // shows in every price.
                        var unitPrice = item.unit_price != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                        {
                            Amount = item.unit_price.amount,
                            Cent = item.unit_price.cent,
                            CentFactor = item.unit_price.cent_factor,
                            Currency = currency1,
                            CurrencyCode = item.unit_price.currency_code
                        } : null;
                        // Each source item adds one entry in source order, so positions in the
                        // output list match positions in the source array.
                        childOrderExtInfoList.Add(new AliexpressTradeFindorderbyidResponse.TpOpenOrderProductInfoDtoDomain
                        {
                            ProductId = item.product_id,
                            ProductName = item.product_name,
                            Quantity = item.quantity,
                            Sku = item.sku,
                            UnitPrice = unitPrice
                        });
                    }
                }
                // Like the other lists, the child order list is non-null in Result even when the
                // source has no child orders.
                var childOrderList = new List<AliexpressTradeFindorderbyidResponse.TpOpenChildOrderDtoDomain>();
                var childOrder = target.child_order_list;
                // The child order array is read directly here. In BatchMappingTo the same data
                // sits one level deeper in a wrapper object.
                if (childOrder != null && childOrder.Length > 0)
                {
                    foreach (var item in childOrder)
                    {
                        // Product price also borrows the shared currency1 object, not any currency
                        // that the item's own price may carry.
                        var productPrice = item.product_price != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                        {
                            Amount = item.product_price.amount,
                            Cent = item.product_price.cent,
                            CentFactor = item.product_price.cent_factor,
                            Currency = currency1,
                            CurrencyCode = item.product_price.currency_code
                        } : null;
                        // Unlike unit and product prices, a child's initial amount keeps its own
                        // currency. That currency becomes a fresh CurrencyDomain when present and
                        // null when absent, not the shared empty currency1.
                        var initOrderAmt = item.init_order_amt != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                        {
                            Amount = item.init_order_amt.amount,
                            Cent = item.init_order_amt.cent,
                            CentFactor = item.init_order_amt.cent_factor,
                            Currency = item.init_order_amt?.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                            {
                                CurrencyCode = item.init_order_amt.currency.currency_code,
                                DefaultFractionDigits = item.init_order_amt.currency.default_fraction_digits,
                                DisplayName = item.init_order_amt.currency.display_name,
                                NumericCode = item.init_order_amt.currency.numeric_code,
                                Symbol = item.init_order_amt.currency.symbol
                            } : null,
                            CurrencyCode = item.init_order_amt.currency_code
                        } : null;
                        // The issue object is always built; when the child has no
                        // child_issue_info, its three fields are null, but ChildIssueInfo itself
                        // is not.
                        var childIssueInfo = new AliexpressTradeFindorderbyidResponse.AeopTpIssueInfoDtoDomain
                        {
                            IssueModel = item.child_issue_info?.issue_model,
                            IssueStatus = item.child_issue_info?.issue_status,
                            IssueTime = item.child_issue_info?.issue_time
                        };
                        // Copies the child order fields one to one. Nested prices, the initial
                        // amount and issue info come from the objects built just above.
                        childOrderList.Add(new AliexpressTradeFindorderbyidResponse.TpOpenChildOrderDtoDomain
                        {
                            BuyerMemo = item.buyer_memo,
                            AfflicateFeeRate = item?.afflicate_fee_rate,
                            ChildIssueInfo = childIssueInfo,
                            ChildOrderId = item?.child_order_id,
                            AlreadyTaxed = item?.already_taxed,
                            EscrowFeeRate = item?.escrow_fee_rate,
                            FrozenStatus = item?.frozen_status,
                            FundStatus = item?.fund_status,
                            Id = item.id,
                            InitOrderAmt = initOrderAmt,
                            LogisticsType = item?.logistics_type,
                            LotNum = item.lot_num,
                            OrderSortId = item.order_sort_id,
                            OrderStatus = item?.order_status,
                            ProductAttributes = item?.product_attributes,
                            ProductCount = item.product_count,
                            ProductId = item.product_id,
                            ProductName = item.product_name,
                            ProductPrice = productPrice,
                            ProductStandard = item.product_standard,
                            ProductUnit = item.product_unit,
                            SendGoodsOperator = item.send_goods_operator,
                            SkuCode = item.sku_code,
                            SnapshotId = item.SnapshotId,
                            SnapshotSmallPhotoPath = item.snapshot_small_photo_path,
                            IssueStatus = item.issue_status,
                            LogisticsWarehouseType = item.logistics_warehouse_type,
                            ProductSnapUrl = item.product_snap_url,
                            Tags = item.tags
                        });
                    }
                }
                // The order-level issue object is always created; a missing issue_info only leaves
                // its fields null.
                var issueInfo = new AliexpressTradeFindorderbyidResponse.TpOpenIssueInfoDtoDomain
                {
                    IssueModel = target.issue_info?.issue_model,
                    IssueStatus = target.issue_info?.issue_status,
                    IssueTime = target.issue_info?.issue_time
                };
                // The loan wrapper always exists. LoanAmount is built only when loan_amount is
                // present, and its currency only when that amount carries one.
                var loanInfo = new AliexpressTradeFindorderbyidResponse.TpOpenLoanInfoDtoDomain
                {
                    LoanTime = target.loan_info?.loan_time,
                    LoanAmount = target.loan_info?.loan_amount != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                    {
                        Amount = target.loan_info?.loan_amount?.amount,
                        Cent = target.loan_info.loan_amount.cent,
                        CentFactor = target.loan_info.loan_amount.cent_factor,
                        Currency = target.loan_info?.loan_amount?.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                        {
                            CurrencyCode = target.loan_info?.loan_amount?.currency?.currency_code,
                            DefaultFractionDigits = target.loan_info.loan_amount.currency.default_fraction_digits,
                            DisplayName = target.loan_info?.loan_amount?.currency?.display_name,
                            NumericCode = target.loan_info.loan_amount.currency.numeric_code,
                            Symbol = target.loan_info?.loan_amount?.currency?.symbol
                        } : null,
                        CurrencyCode = target.loan_info?.loan_amount?.currency_code
                    } : null
                };
                // Logistics entries are copied one per source item. An absent array gives an empty
                // list.
                var logisticInfoList = new List<AliexpressTradeFindorderbyidResponse.TpOpenLogisticInfoDtoDomain>();
                var logisticInfo = target.logistic_info_list;
                if (logisticInfo != null && logisticInfo.Length > 0)
                {
                    foreach (var item in logisticInfo)
                    {
                        logisticInfoList.Add(new AliexpressTradeFindorderbyidResponse.TpOpenLogisticInfoDtoDomain
                        {
                            GmtReceived = item.gmt_received,
                            GmtSend = item.gmt_send,
                            HaveTrackingInfo = item.have_tracking_info,
                            LogisticsNo = item.logistics_no,
                            LogisticsServiceName = item.logistics_service_name,
                            LogisticsTypeCode = item.logistics_type_code,
                            ReceiveStatus = item.receive_status,
                            RecvStatusDesc = item.recv_status_desc,
                            ShipOrderId = item.ship_order_id
                        });
                    }
                }
                // Operation log entries map one to one. Operator comes from the source member
                // spelled _operator.
                var oprLogDtoList = new List<AliexpressTradeFindorderbyidResponse.TpOperationLogDtoDomain>();
                var oprLog = target.opr_log_dto_list;
                if (oprLog != null && oprLog.Length > 0)
                {
                    foreach (var item in oprLog)
                    {
                        oprLogDtoList.Add(new AliexpressTradeFindorderbyidResponse.TpOperationLogDtoDomain
                        {
                            ActionType = item.action_type,
                            ChildOrderId = item.child_order_id,
                            GmtCreate = item.gmt_create,
                            GmtModified = item.gmt_modified,
                            Id = item.id,
                            Memo = item.memo,
                            Operator = item._operator,
                            OrderId = item.order_id
                        });
                    }
                }
                // Order messages map one to one in source order, with an empty list when the
                // source has none.
                var orderMsgList = new List<AliexpressTradeFindorderbyidResponse.TpOpenOrderMsgDtoDomain>();
                var orderMsg = target.order_msg_list;
                if (orderMsg != null && orderMsg.Length > 0)
                {
                    foreach (var item in orderMsg)
                    {
                        orderMsgList.Add(new AliexpressTradeFindorderbyidResponse.TpOpenOrderMsgDtoDomain
                        {
                            BusinessOrderId = item.business_order_id,
                            Content = item.content,
                            GmtCreate = item.gmt_create,
                            GmtModified = item.gmt_modified,
                            Id = item.id,
                            Poster = item.poster,
                            ReceiverAdminSeq = item.receiver_admin_seq,
                            ReceiverFirstName = item.receiver_first_name,
                            ReceiverLastName = item.receiver_last_name,
                            ReceiverLoginId = item.receiver_login_id
                        });
                    }
                }
                // The coupon refund currency is built only when refund_info, refund_coupon_amt and
                // its currency all exist. The outer check makes the later unguarded member reads
                // safe to evaluate.
                var currency2 = target.refund_info?.refund_coupon_amt?.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                {
                    CurrencyCode = target.refund_info.refund_coupon_amt?.currency?.currency_code,
                    DefaultFractionDigits = target.refund_info.refund_coupon_amt.currency.default_fraction_digits,
                    DisplayName = target.refund_info.refund_coupon_amt?.currency?.display_name,
                    NumericCode = target.refund_info.refund_coupon_amt.currency.numeric_code,
                    Symbol = target.refund_info.refund_coupon_amt?.currency.symbol
                } : null;
                // Same rule for the cash refund currency: it is null unless the full chain down to
                // currency is present.
                var currency3 = target.refund_info?.refund_cash_amt?.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                {
                    CurrencyCode = target.refund_info.refund_cash_amt?.currency?.currency_code,
                    DefaultFractionDigits = target.refund_info.refund_cash_amt.currency.default_fraction_digits,
                    DisplayName = target.refund_info.refund_cash_amt?.currency?.display_name,
                    NumericCode = target.refund_info.refund_cash_amt.currency.numeric_code,
                    Symbol = target.refund_info.refund_cash_amt?.currency.symbol
                } : null;
                // The cash refund amount is null without refund_cash_amt. Otherwise it carries
                // currency3, which may itself be null when the amount has no currency.
                var refundCashAmt = target.refund_info?.refund_cash_amt != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.refund_info.refund_cash_amt?.amount,
                    Cent = target.refund_info.refund_cash_amt.cent,
                    CentFactor = target.refund_info.refund_cash_amt.cent_factor,
                    CurrencyCode = target.refund_info.refund_cash_amt?.currency_code,
                    Currency = currency3
                } : null;
                // The coupon refund amount pairs with currency2 in the same way. Both currency
                // objects are built first so these initializers can reference them.
                var refundCouponAmt = target.refund_info?.refund_coupon_amt != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.refund_info.refund_coupon_amt.amount,
                    Cent = target.refund_info.refund_coupon_amt.cent,
                    CentFactor = target.refund_info.refund_coupon_amt.cent_factor,
                    CurrencyCode = target.refund_info.refund_coupon_amt?.currency_code,
                    Currency = currency2
                } : null;
                // The refund wrapper is always created. Missing refund_info gives null amounts and
                // null reason, status, time and type.
                var refundInfo = new AliexpressTradeFindorderbyidResponse.TpOpenRefundInfoDtoDomain
                {
                    RefundCashAmt = refundCashAmt,
                    RefundCouponAmt = refundCouponAmt,
                    RefundReason = target.refund_info?.refund_reason,
                    RefundStatus = target.refund_info?.refund_status,
                    RefundTime = target.refund_info?.refund_time,
                    RefundType = target.refund_info?.refund_type
                };
                // The address object always exists. Each field reads through receipt_address?., so
                // a missing address gives an object full of nulls rather than a null
                // ReceiptAddress.
                var receiptAddress = new AliexpressTradeFindorderbyidResponse.TpOpenAddressDtoDomain
                {
                    Address = target.receipt_address?.address,
                    Address2 = target.receipt_address?.address2,
                    City = target.receipt_address?.city,
                    ContactPerson = target.receipt_address?.contact_person,
                    Country = target.receipt_address?.country,
                    DetailAddress = target.receipt_address?.detail_address,
                    FaxArea = target.receipt_address?.fax_area,
                    FaxCountry = target.receipt_address?.fax_country,
                    FaxNumber = target.receipt_address?.fax_number,
                    MobileNo = target.receipt_address?.mobile_no,
                    PhoneCountry = target.receipt_address?.phone_country,
                    PhoneArea = target.receipt_address?.phone_area,
                    PhoneNumber = target.receipt_address?.phone_number,
                    Province = target.receipt_address?.province,
                    Zip = target.receipt_address?.zip
                };
                // This builds a separate CurrencyDomain for InitOderAmount rather than reusing
                // currency1. The result holds two distinct currency objects with equal values, and
                // when the source has no currency this one is null while currency1 is empty.
                var initOderAmount = target.init_oder_amount != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.init_oder_amount?.amount,
                    Cent = target.init_oder_amount.cent,
                    CentFactor = target.init_oder_amount.cent_factor,
                    CurrencyCode = target.init_oder_amount?.currency_code,
                    Currency = target.init_oder_amount?.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                    {
                        CurrencyCode = target.init_oder_amount?.currency?.currency_code,
                        DefaultFractionDigits = target.init_oder_amount.currency.default_fraction_digits,
                        DisplayName = target.init_oder_amount?.currency?.display_name,
                        NumericCode = target.init_oder_amount.currency.numeric_code,
                        Symbol = target.init_oder_amount?.currency?.symbol
                    } : null
                } : null;
                // Logistics amount follows the common money pattern: it is null when the source
                // amount is missing, and its Currency is null when the amount has no currency.
                var logisticsAmount = target.logistics_amount != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.logistics_amount?.amount,
                    Cent = target.logistics_amount.cent,
                    CentFactor = target.logistics_amount.cent_factor,
                    CurrencyCode = target.logistics_amount?.currency_code,
                    Currency = target.logistics_amount?.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                    {
                        CurrencyCode = target.logistics_amount?.currency?.currency_code,
                        DefaultFractionDigits = target.logistics_amount.currency.default_fraction_digits,
                        DisplayName = target.logistics_amount?.currency?.display_name,
                        NumericCode = target.logistics_amount.currency.numeric_code,
                        Symbol = target.logistics_amount?.currency?.symbol
                    } : null
                } : null;
                // Escrow fee uses the same money-plus-optional-currency pattern as the logistics
                // amount.
                var escrowFee = target.escrow_fee != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.escrow_fee?.amount,
                    Cent = target.escrow_fee.cent,
                    CentFactor = target.escrow_fee.cent_factor,
                    CurrencyCode = target.escrow_fee?.currency_code,
                    Currency = target.escrow_fee?.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                    {
                        CurrencyCode = target.escrow_fee?.currency?.currency_code,
                        DefaultFractionDigits = target.escrow_fee.currency.default_fraction_digits,
                        DisplayName = target.escrow_fee?.currency?.display_name,
                        NumericCode = target.escrow_fee.currency.numeric_code,
                        Symbol = target.escrow_fee?.currency?.symbol
                    } : null
                } : null;
                // Order amount uses the same pattern. Its reads are unguarded because the outer
                // null check already covers order_amount and the inner one covers currency.
                var orderAmount = target.order_amount != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.order_amount.amount,
                    CurrencyCode = target.order_amount.currency_code,
                    Cent = target.order_amount.cent,
                    CentFactor = target.order_amount.cent_factor,
                    Currency = target.order_amount.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                    {
                        CurrencyCode = target.order_amount.currency.currency_code,
                        DefaultFractionDigits = target.order_amount.currency.default_fraction_digits,
                        DisplayName = target.order_amount.currency.display_name,
                        NumericCode = target.order_amount.currency.numeric_code,
                        Symbol = target.order_amount.currency.symbol
                    } : null
                } : null;
                // Only Amount and CurrencyCode are copied for the new order amount, so Cent,
                // CentFactor and Currency stay at their defaults.
                var newOrderAmount = target.new_order_amount != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.new_order_amount.amount,
                    CurrencyCode = target.new_order_amount.currency_code
                } : null;
                // The seller order amount is likewise reduced to Amount and CurrencyCode.
                var sellerOrderAmount = target.seller_order_amount != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.seller_order_amount.amount,
                    CurrencyCode = target.seller_order_amount.currency_code
                } : null;
                // Gathers all pieces built above into Result. The lists are non-null, while
                // BuyerInfo and the money fields may be null as described where each is built.
                o.Result = new AliexpressTradeFindorderbyidResponse.TpOpenOrderDetailDtoDomain
                {
                    BuyerInfo = p1,
                    SellerOrderAmount = sellerOrderAmount,
                    BuyerSignerFullname = target.buyer_signer_fullname,
                    Buyerloginid = target.buyerloginid,
                    ChildOrderExtInfoList = childOrderExtInfoList,
                    ChildOrderList = childOrderList,
                    EscrowFee = escrowFee,
                    Oaid = target.oaid,
                    FrozenStatus = target.frozen_status,
                    FundStatus = target.fund_status,
                    GmtCreate = target.gmt_create,
                    GmtModified = target.gmt_modified,
                    GmtPaySuccess = target.gmt_pay_success,
                    GmtTradeEnd = target.gmt_trade_end,
                    Id = target.id,
                    InitOderAmount = initOderAmount,
                    IsPhone = target.is_phone,
                    IssueInfo = issueInfo,
                    IssueStatus = target.issue_status,
                    LoanInfo = loanInfo,
                    LogisticInfoList = logisticInfoList,
                    LogisticsAmount = logisticsAmount,
                    LogisticsStatus = target.logistics_status,
                    Memo = target.memo,
                    OprLogDtoList = oprLogDtoList,
                    OrderAmount = orderAmount,
                    NewOrderAmount = newOrderAmount,
                    OrderEndReason = target.order_end_reason,
                    CancelRequestReason = target.cancel_request_reason,
                    OrderMsgList = orderMsgList,
                    OrderStatus = target.order_status,
                    OverTimeLeft = target.over_time_left,
                    PaymentType = target.payment_type,
                    ReceiptAddress = receiptAddress,
                    RefundInfo = refundInfo,
                    SellerOperatorAliidloginid = target.seller_operator_aliidloginid,
                    SellerOperatorLoginId = target.seller_operator_login_id,
                    SellerSignerFullname = target.seller_signer_fullname,
                    LoanStatus = target.loan_status,
                    Cod = target.cod,
                };
                // The order's own value wins; the model's top-level value is used only when the
                // order's is null, and the result is null when both are.
                o.PayAmountBySettlementCur = target.pay_amount_by_settlement_cur ?? ali.pay_amount_by_settlement_cur;
                // Success is set here, after Result has been assigned, and only when an order was
                // present. The status fields copied earlier do not affect it.
                o.ResultSuccess = true;
                // Settlement currency uses the same fallback order as the pay amount: order value
                // first, then the top-level one.
                o.SettlementCurrency = target.settlement_currency ?? ali.settlement_currency;
            }


            // Returns the same instance created at the start, filled either with status fields
            // alone or with status plus Result.
            return o;
        }




        /// <summary>
        /// Maps the nested model. It copies status fields like MappingTo, then returns early with
        /// error_response values when that object is present, and otherwise maps the order under
        /// aliexpress_trade_new_redefining_findorderbyid_response.target. Lists here are read
        /// through wrapper objects, each child also gets PostageCost, tags are converted to a list,
        /// and Oaid is not mapped.
        /// </summary>
        public static AliexpressTradeFindorderbyidResponse BatchMappingTo(this BatchAliexpressTradeFindorderbyidModel ali)
        {
            // As in MappingTo, the response exists before any check, so this method also never
            // returns null.
            AliexpressTradeFindorderbyidResponse o = new AliexpressTradeFindorderbyidResponse();

            // A null model gives a default response with no status and no Result.
            if (ali == null)
            {
                return o;
            }

            //错误
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Same blank-dropping "-" join as MappingTo: sub_msg "X" and sub_message "Y" become
            // "X-Y", and one blank side leaves the other alone.
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // The joined sub message is replaced by what Commom.ErrorCn returns before it is
            // stored.
            sub_msg = Commom.ErrorCn(sub_msg);
            o.Code = ali.code;
            o.Message = msg;
            o.SubCode = ali.sub_code;
            o.SubMessage = sub_msg;
            // ErrorCode and ErrorMessage again mirror the sub code and the converted sub message.
            o.ErrorCode = ali.sub_code;
            o.ErrorMessage = sub_msg;
            o.RequestId = ali.request_id;


            // When error_response is present, it overrides every status field just set from the
            // top level and the method returns before any order is read. Result is then unset and
            // ResultSuccess keeps its default.
            if (ali.error_response != null)
            {
                // The error code is turned into text with ToString, and the sub message is copied
                // raw, without the Commom.ErrorCn step used for the top-level fields.
                o.Code = ali.error_response.code.ToString();
                o.Message = ali.error_response.msg;
                o.SubCode = ali.error_response.sub_code;
                o.SubMessage = ali.error_response.sub_msg;
                o.ErrorCode = ali.error_response.sub_code;
                o.ErrorMessage = ali.error_response.sub_msg;
                o.RequestId = ali.error_response.request_id;
                // Returning here skips the order mapping even if a target were also present.
                return o;
            }

            // The order sits two levels down, and a missing outer reply object makes target null
            // through the null-conditional, which skips the block below.
            var target = ali.aliexpress_trade_new_redefining_findorderbyid_response?.target;
            // The mapping body matches MappingTo except for the wrapped arrays, PostageCost, the
            // tag conversion, Oaid and the .Value reads in the refund currencies.
            if (target != null)
            {
                var buyerInfo = target.buyer_info;
                var p1 = buyerInfo != null ? new AliexpressTradeFindorderbyidResponse.TpOpenPersonDtoDomain
                {
                    Country = buyerInfo.country,
                    FirstName = buyerInfo.first_name,
                    LastName = buyerInfo.last_name,
                    LoginId = buyerInfo.login_id
                } : null;
                // currency1 is filled from the initial order amount exactly as in MappingTo, and
                // stays an empty shared object when that amount has no currency.
                var initOrderAmount = target.init_oder_amount;
                var currency1 = new AliexpressTradeFindorderbyidResponse.CurrencyDomain();
                if (initOrderAmount?.currency != null)
                {
                    currency1.CurrencyCode = initOrderAmount.currency.currency_code;
                    currency1.DefaultFractionDigits = initOrderAmount.currency.default_fraction_digits;
                    currency1.DisplayName = initOrderAmount.currency.display_name;
                    currency1.NumericCode = initOrderAmount.currency.numeric_code;
                    currency1.Symbol = initOrderAmount.currency.symbol;
                }
                var childOrderExtInfoList = new List<AliexpressTradeFindorderbyidResponse.TpOpenOrderProductInfoDtoDomain>();
                // Each list in this model is wrapped, so the array is read one level deeper and a
                // missing wrapper or array gives null, which leaves the output list empty.
                var childOrderExtInfo = target.child_order_ext_info_list?.aeop_tp_order_product_info_dto;
                if (childOrderExtInfo != null && childOrderExtInfo.Length > 0)
                {
                    foreach (var item in childOrderExtInfo)
                    {
                        var unitPrice = item.unit_price != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                        {
                            Amount = item.unit_price.amount,
                            Cent = item.unit_price.cent,
                            CentFactor = item.unit_price.cent_factor,
                            Currency = currency1,
                            CurrencyCode = item.unit_price.currency_code
                        } : null;
                        childOrderExtInfoList.Add(new AliexpressTradeFindorderbyidResponse.TpOpenOrderProductInfoDtoDomain
                        {
                            ProductId = item.product_id,
                            ProductName = item.product_name,
                            Quantity = item.quantity,
                            Sku = item.sku,
                            UnitPrice = unitPrice
                        });
                    }
                }
                var childOrderList = new List<AliexpressTradeFindorderbyidResponse.TpOpenChildOrderDtoDomain>();
                // Child orders come from the aeop_tp_child_order_dto array inside the wrapper, and
                // a missing wrapper skips the loop.
                var childOrder = target.child_order_list?.aeop_tp_child_order_dto;
                if (childOrder != null && childOrder.Length > 0)
                {
                    foreach (var item in childOrder)
                    {
                        var productPrice = item.product_price != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                        {
                            Amount = item.product_price.amount,
                            Cent = item.product_price.cent,
                            CentFactor = item.product_price.cent_factor,
                            Currency = currency1,
                            CurrencyCode = item.product_price.currency_code
                        } : null;
                        // Postage cost exists only in this method. Like the product price, it
                        // takes the shared currency1 rather than the item's own currency.
                        var postageCost = item.postage_cost != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                        {
                            Amount = item.postage_cost.amount,
                            Cent = item.postage_cost.cent,
                            CentFactor = item.postage_cost.cent_factor,
                            Currency = currency1,
                            CurrencyCode = item.postage_cost.currency_code
                        } : null;
                        // The child's initial amount keeps its own currency here as well: a fresh
                        // object when present, null otherwise.
                        var initOrderAmt = item.init_order_amt != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                        {
                            Amount = item.init_order_amt.amount,
                            Cent = item.init_order_amt.cent,
                            CentFactor = item.init_order_amt.cent_factor,
                            Currency = item.init_order_amt?.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                            {
                                CurrencyCode = item.init_order_amt.currency.currency_code,
                                DefaultFractionDigits = item.init_order_amt.currency.default_fraction_digits,
                                DisplayName = item.init_order_amt.currency.display_name,
                                NumericCode = item.init_order_amt.currency.numeric_code,
                                Symbol = item.init_order_amt.currency.symbol
                            } : null,
                            CurrencyCode = item.init_order_amt.currency_code
                        } : null;
                        var childIssueInfo = new AliexpressTradeFindorderbyidResponse.AeopTpIssueInfoDtoDomain
                        {
                            IssueModel = item.child_issue_info?.issue_model,
                            IssueStatus = item.child_issue_info?.issue_status,
                            IssueTime = item.child_issue_info?.issue_time
                        };
                        // Same child fields as MappingTo plus PostageCost. Tags are taken from the
                        // _string array inside the tags wrapper and copied into a new list, or
                        // stay null when either level is missing.
                        childOrderList.Add(new AliexpressTradeFindorderbyidResponse.TpOpenChildOrderDtoDomain
                        {
                            BuyerMemo = item.buyer_memo,
                            AfflicateFeeRate = item?.afflicate_fee_rate,
                            ChildIssueInfo = childIssueInfo,
                            ChildOrderId = item?.child_order_id,
                            AlreadyTaxed = item?.already_taxed,
                            EscrowFeeRate = item?.escrow_fee_rate,
                            FrozenStatus = item?.frozen_status,
                            FundStatus = item?.fund_status,
                            Id = item.id,
                            InitOrderAmt = initOrderAmt,
                            LogisticsType = item?.logistics_type,
                            LotNum = item.lot_num,
                            OrderSortId = item.order_sort_id,
                            OrderStatus = item?.order_status,
                            ProductAttributes = item?.product_attributes,
                            ProductCount = item.product_count,
                            ProductId = item.product_id,
                            ProductName = item.product_name,
                            ProductPrice = productPrice,
                            PostageCost = postageCost,
                            ProductStandard = item.product_standard,
                            ProductUnit = item.product_unit,
                            SendGoodsOperator = item.send_goods_operator,
                            SkuCode = item.sku_code,
                            SnapshotId = item.SnapshotId,
                            SnapshotSmallPhotoPath = item.snapshot_small_photo_path,
                            IssueStatus = item.issue_status,
                            LogisticsWarehouseType = item.logistics_warehouse_type,
                            ProductSnapUrl = item.product_snap_url,
                            Tags = item.tags?._string?.ToList()
                        });
                    }
                }
                var issueInfo = new AliexpressTradeFindorderbyidResponse.TpOpenIssueInfoDtoDomain
                {
                    IssueModel = target.issue_info?.issue_model,
                    IssueStatus = target.issue_info?.issue_status,
                    IssueTime = target.issue_info?.issue_time
                };
                var loanInfo = new AliexpressTradeFindorderbyidResponse.TpOpenLoanInfoDtoDomain
                {
                    LoanTime = target.loan_info?.loan_time,
                    LoanAmount = target.loan_info?.loan_amount != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                    {
                        Amount = target.loan_info?.loan_amount?.amount,
                        Cent = target.loan_info.loan_amount.cent,
                        CentFactor = target.loan_info.loan_amount.cent_factor,
                        Currency = target.loan_info?.loan_amount?.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                        {
                            CurrencyCode = target.loan_info?.loan_amount?.currency?.currency_code,
                            DefaultFractionDigits = target.loan_info.loan_amount.currency.default_fraction_digits,
                            DisplayName = target.loan_info?.loan_amount?.currency?.display_name,
                            NumericCode = target.loan_info.loan_amount.currency.numeric_code,
                            Symbol = target.loan_info?.loan_amount?.currency?.symbol
                        } : null,
                        CurrencyCode = target.loan_info?.loan_amount?.currency_code
                    } : null
                };
                var logisticInfoList = new List<AliexpressTradeFindorderbyidResponse.TpOpenLogisticInfoDtoDomain>();
                // Logistics entries come from the wrapper's array, giving an empty list when the
                // wrapper or array is absent.
                var logisticInfo = target.logistic_info_list?.aeop_tp_logistic_info_dto;
                if (logisticInfo != null && logisticInfo.Length > 0)
                {
                    foreach (var item in logisticInfo)
                    {
                        logisticInfoList.Add(new AliexpressTradeFindorderbyidResponse.TpOpenLogisticInfoDtoDomain
                        {
                            GmtReceived = item.gmt_received,
                            GmtSend = item.gmt_send,
                            HaveTrackingInfo = item.have_tracking_info,
                            LogisticsNo = item.logistics_no,
                            LogisticsServiceName = item.logistics_service_name,
                            LogisticsTypeCode = item.logistics_type_code,
                            ReceiveStatus = item.receive_status,
                            RecvStatusDesc = item.recv_status_desc,
                            ShipOrderId = item.ship_order_id
                        });
                    }
                }
                var oprLogDtoList = new List<AliexpressTradeFindorderbyidResponse.TpOperationLogDtoDomain>();
                // Operation logs are unwrapped the same way before the one-to-one copy.
                var oprLog = target.opr_log_dto_list?.aeop_tp_operation_log_dto;
                if (oprLog != null && oprLog.Length > 0)
                {
                    foreach (var item in oprLog)
                    {
                        oprLogDtoList.Add(new AliexpressTradeFindorderbyidResponse.TpOperationLogDtoDomain
                        {
                            ActionType = item.action_type,
                            ChildOrderId = item.child_order_id,
                            GmtCreate = item.gmt_create,
                            GmtModified = item.gmt_modified,
                            Id = item.id,
                            Memo = item.memo,
                            Operator = item._operator,
                            OrderId = item.order_id
                        });
                    }
                }
                var orderMsgList = new List<AliexpressTradeFindorderbyidResponse.TpOpenOrderMsgDtoDomain>();
                // Order messages are unwrapped the same way, and an absent wrapper leaves the list
                // empty.
                var orderMsg = target.order_msg_list?.aeop_tp_order_msg_dto;
                if (orderMsg != null && orderMsg.Length > 0)
                {
                    foreach (var item in orderMsg)
                    {
                        orderMsgList.Add(new AliexpressTradeFindorderbyidResponse.TpOpenOrderMsgDtoDomain
                        {
                            BusinessOrderId = item.business_order_id,
                            Content = item.content,
                            GmtCreate = item.gmt_create,
                            GmtModified = item.gmt_modified,
                            Id = item.id,
                            Poster = item.poster,
                            ReceiverAdminSeq = item.receiver_admin_seq,
                            ReceiverFirstName = item.receiver_first_name,
                            ReceiverLastName = item.receiver_last_name,
                            ReceiverLoginId = item.receiver_login_id
                        });
                    }
                }
                // The outer check guarantees currency is non-null, so the null-conditional inside
                // the parentheses never short-circuits and .Value reads the copied field value.
                var currency2 = target.refund_info?.refund_coupon_amt?.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                {
                    CurrencyCode = target.refund_info.refund_coupon_amt?.currency?.currency_code,
                    DefaultFractionDigits = (target.refund_info.refund_coupon_amt.currency?.default_fraction_digits).Value,
                    DisplayName = target.refund_info.refund_coupon_amt?.currency?.display_name,
                    NumericCode = (target.refund_info.refund_coupon_amt.currency?.numeric_code).Value,
                    Symbol = target.refund_info.refund_coupon_amt?.currency?.symbol
                } : null;
                // The cash refund currency uses the same guarded .Value reads as the coupon
                // currency above.
                var currency3 = target.refund_info?.refund_cash_amt?.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                {
                    CurrencyCode = target.refund_info.refund_cash_amt?.currency?.currency_code,
                    DefaultFractionDigits = (target.refund_info.refund_cash_amt.currency?.default_fraction_digits).Value,
                    DisplayName = target.refund_info.refund_cash_amt?.currency?.display_name,
                    NumericCode = (target.refund_info.refund_cash_amt.currency?.numeric_code).Value,
                    Symbol = target.refund_info.refund_cash_amt?.currency?.symbol
                } : null;
                // The cash refund amount is null without refund_cash_amt and otherwise carries
                // currency3, which is null when that amount has no currency.
                var refundCashAmt = target.refund_info?.refund_cash_amt != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.refund_info.refund_cash_amt?.amount,
                    Cent = target.refund_info.refund_cash_amt.cent,
                    CentFactor = target.refund_info.refund_cash_amt.cent_factor,
                    CurrencyCode = target.refund_info.refund_cash_amt?.currency_code,
                    Currency = currency3
                } : null;
                // The coupon refund amount pairs with currency2, matching the order used in
                // MappingTo.
                var refundCouponAmt = target.refund_info?.refund_coupon_amt != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.refund_info.refund_coupon_amt.amount,
                    Cent = target.refund_info.refund_coupon_amt.cent,
                    CentFactor = target.refund_info.refund_coupon_amt.cent_factor,
                    CurrencyCode = target.refund_info.refund_coupon_amt?.currency_code,
                    Currency = currency2
                } : null;
                // The refund wrapper is always created, so RefundInfo is non-null even when the
                // source has no refund data.
                var refundInfo = new AliexpressTradeFindorderbyidResponse.TpOpenRefundInfoDtoDomain
                {
                    RefundCashAmt = refundCashAmt,
                    RefundCouponAmt = refundCouponAmt,
                    RefundReason = target.refund_info?.refund_reason,
                    RefundStatus = target.refund_info?.refund_status,
                    RefundTime = target.refund_info?.refund_time,
                    RefundType = target.refund_info?.refund_type
                };
                // The address object is always created, with null fields when receipt_address is
                // missing.
                var receiptAddress = new AliexpressTradeFindorderbyidResponse.TpOpenAddressDtoDomain
                {
                    Address = target.receipt_address?.address,
                    Address2 = target.receipt_address?.address2,
                    City = target.receipt_address?.city,
                    ContactPerson = target.receipt_address?.contact_person,
                    Country = target.receipt_address?.country,
                    DetailAddress = target.receipt_address?.detail_address,
                    FaxArea = target.receipt_address?.fax_area,
                    FaxCountry = target.receipt_address?.fax_country,
                    FaxNumber = target.receipt_address?.fax_number,
                    MobileNo = target.receipt_address?.mobile_no,
                    PhoneCountry = target.receipt_address?.phone_country,
                    PhoneArea = target.receipt_address?.phone_area,
                    PhoneNumber = target.receipt_address?.phone_number,
                    Province = target.receipt_address?.province,
                    Zip = target.receipt_address?.zip
                };
                // A separate currency object is built here instead of reusing currency1, so it can
                // be null where currency1 is empty.
                var initOderAmount = target.init_oder_amount != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.init_oder_amount?.amount,
                    Cent = target.init_oder_amount.cent,
                    CentFactor = target.init_oder_amount.cent_factor,
                    CurrencyCode = target.init_oder_amount?.currency_code,
                    Currency = target.init_oder_amount?.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                    {
                        CurrencyCode = target.init_oder_amount?.currency?.currency_code,
                        DefaultFractionDigits = target.init_oder_amount.currency.default_fraction_digits,
                        DisplayName = target.init_oder_amount?.currency?.display_name,
                        NumericCode = target.init_oder_amount.currency.numeric_code,
                        Symbol = target.init_oder_amount?.currency?.symbol
                    } : null
                } : null;
                // Logistics amount is null without a source amount, and its currency is null
                // without a source currency.
                var logisticsAmount = target.logistics_amount != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.logistics_amount?.amount,
                    Cent = target.logistics_amount.cent,
                    CentFactor = target.logistics_amount.cent_factor,
                    CurrencyCode = target.logistics_amount?.currency_code,
                    Currency = target.logistics_amount?.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                    {
                        CurrencyCode = target.logistics_amount?.currency?.currency_code,
                        DefaultFractionDigits = target.logistics_amount.currency.default_fraction_digits,
                        DisplayName = target.logistics_amount?.currency?.display_name,
                        NumericCode = target.logistics_amount.currency.numeric_code,
                        Symbol = target.logistics_amount?.currency?.symbol
                    } : null
                } : null;
                // Escrow fee follows the same two-level null rule.
                var escrowFee = target.escrow_fee != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.escrow_fee?.amount,
                    Cent = target.escrow_fee.cent,
                    CentFactor = target.escrow_fee.cent_factor,
                    CurrencyCode = target.escrow_fee?.currency_code,
                    Currency = target.escrow_fee?.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                    {
                        CurrencyCode = target.escrow_fee?.currency?.currency_code,
                        DefaultFractionDigits = target.escrow_fee.currency.default_fraction_digits,
                        DisplayName = target.escrow_fee?.currency?.display_name,
                        NumericCode = target.escrow_fee.currency.numeric_code,
                        Symbol = target.escrow_fee?.currency?.symbol
                    } : null
                } : null;
                // Order amount follows the same rule. The outer check covers order_amount, so its
                // direct member reads do not need null-conditionals.
                var orderAmount = target.order_amount != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.order_amount.amount,
                    CurrencyCode = target.order_amount.currency_code,
                    Cent = target.order_amount.cent,
                    CentFactor = target.order_amount.cent_factor,
                    Currency = target.order_amount.currency != null ? new AliexpressTradeFindorderbyidResponse.CurrencyDomain
                    {
                        CurrencyCode = target.order_amount.currency.currency_code,
                        DefaultFractionDigits = target.order_amount.currency.default_fraction_digits,
                        DisplayName = target.order_amount.currency.display_name,
                        NumericCode = target.order_amount.currency.numeric_code,
                        Symbol = target.order_amount.currency.symbol
                    } : null
                } : null;
                // Only Amount and CurrencyCode are carried over for the new order amount.
                var newOrderAmount = target.new_order_amount != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.new_order_amount.amount,
                    CurrencyCode = target.new_order_amount.currency_code
                } : null;
                // The seller order amount is also limited to Amount and CurrencyCode.
                var sellerOrderAmount = target.seller_order_amount != null ? new AliexpressTradeFindorderbyidResponse.MoneyDomain
                {
                    Amount = target.seller_order_amount.amount,
                    CurrencyCode = target.seller_order_amount.currency_code
                } : null;
                // The Result assembly matches MappingTo except that Oaid is not set, so it stays
                // at its default in batch-mapped responses.
                o.Result = new AliexpressTradeFindorderbyidResponse.TpOpenOrderDetailDtoDomain
                {
                    BuyerInfo = p1,
                    BuyerSignerFullname = target.buyer_signer_fullname,
                    Buyerloginid = target.buyerloginid,
                    ChildOrderExtInfoList = childOrderExtInfoList,
                    ChildOrderList = childOrderList,
                    EscrowFee = escrowFee,
                    FrozenStatus = target.frozen_status,
                    FundStatus = target.fund_status,
                    GmtCreate = target.gmt_create,
                    GmtModified = target.gmt_modified,
                    GmtPaySuccess = target.gmt_pay_success,
                    GmtTradeEnd = target.gmt_trade_end,
                    Id = target.id,
                    InitOderAmount = initOderAmount,
                    IsPhone = target.is_phone,
                    IssueInfo = issueInfo,
                    IssueStatus = target.issue_status,
                    LoanInfo = loanInfo,
                    LogisticInfoList = logisticInfoList,
                    LogisticsAmount = logisticsAmount,
                    LogisticsStatus = target.logistics_status,
                    Memo = target.memo,
                    OprLogDtoList = oprLogDtoList,
                    OrderAmount = orderAmount,
                    NewOrderAmount = newOrderAmount,
                    SellerOrderAmount = sellerOrderAmount,
                    OrderEndReason = target.order_end_reason,
                    CancelRequestReason = target.cancel_request_reason,
                    OrderMsgList = orderMsgList,
                    OrderStatus = target.order_status,
                    OverTimeLeft = target.over_time_left,
                    PaymentType = target.payment_type,
                    ReceiptAddress = receiptAddress,
                    RefundInfo = refundInfo,
                    SellerOperatorAliidloginid = target.seller_operator_aliidloginid,
                    SellerOperatorLoginId = target.seller_operator_login_id,
                    SellerSignerFullname = target.seller_signer_fullname,
                    LoanStatus = target.loan_status,
                    Cod = target.cod,
                };
                // The order's value is preferred. The fallback reads the reply object that holds
                // target, not the top-level model, and null-conditionals keep a missing reply from
                // throwing.
                o.PayAmountBySettlementCur = target.pay_amount_by_settlement_cur ?? ali.aliexpress_trade_new_redefining_findorderbyid_response?.pay_amount_by_settlement_cur;
                // Success is set only on this path, after Result has been assigned from a non-null
                // target.
                o.ResultSuccess = true;
                // Settlement currency falls back to the reply object's value, the same way as the
                // pay amount.
                o.SettlementCurrency = target.settlement_currency ?? ali.aliexpress_trade_new_redefining_findorderbyid_response?.settlement_currency;
            }


            // Reached when there is no order or after mapping one. The error_response path has
            // already returned earlier.
            return o;
        }





    }
}
