/*
 * Maps the order-list query model into the trade order-list response. Envelope fields are filled
 * first, with code, message and sub message each merged from two source fields. When a result
 * exists, each order is rebuilt: its money values are wrapped in fresh MoneyDomain objects, its
 * products are converted one by one, and the orders are collected into the result. ErrorCode and
 * ErrorMessage are written twice: first from the sub-level values, then from the inner result once
 * that result is known to be present.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class TradeFindorderlistquerybyidMapping
    {
        public static QimenCloud.Api.sceneqimen.Response.AliexpressTradeFindorderlistqueryResponse MappingTo(this TradeFindorderlistquerybyidModel ali)
        {
            var response = new QimenCloud.Api.sceneqimen.Response.AliexpressTradeFindorderlistqueryResponse();
            // A null model returns a response with nothing set.
            if (ali == null) return response;
            #region 订单
            // Unlike the message mappings, the code is merged too: code "A" with error_code "B"
            // gives "A-B", and a blank part is dropped, so only "A" stays when error_code is
            // empty.
            var code = string.Join("-", new[] { ali.code, ali.error_code }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msgs = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // SubMessage and ErrorMessage below both receive the value returned by Commom.ErrorCn,
            // not the raw joined text.
            sub_msgs = Commom.ErrorCn(sub_msgs);
            response.Code = code;
            response.Message = msg;
            response.SubCode = ali.sub_code;
            response.SubMessage = sub_msgs;
            response.RequestId = ali.request_id;
            // These are provisional values. If the result exists, lines further down replace them
            // with the result's own error code and message. If it does not, the early return keeps
            // sub_code and the processed sub message here.
            response.ErrorCode = ali.sub_code;
            response.ErrorMessage = sub_msgs;
            #endregion
            var result = ali.result;
            // Returning here also skips ResultSuccess, so it keeps the response's default. Result
            // stays unset.
            if (result == null) return response;
            // Orders are appended in source order; a null or empty order_list leaves this list
            // empty, and the response still gets a Result.
            var model = new List<QimenCloud.Api.sceneqimen.Response.AliexpressTradeFindorderlistqueryResponse.OrderItemVoDomain>();
            if (result.order_list != null && result.order_list.Any())
            {
                foreach (var item in result.order_list)
                {
                    // A MoneyDomain is always created. When escrow_fee, loan_amount or pay_amount
                    // is null, the ?. operators leave its Amount and CurrencyCode null instead of
                    // throwing.
                    var escrowFee = new QimenCloud.Api.sceneqimen.Response.AliexpressTradeFindorderlistqueryResponse.MoneyDomain() { Amount = item.escrow_fee?.amount, CurrencyCode = item.escrow_fee?.currency_code };
                    var loanAmount = new QimenCloud.Api.sceneqimen.Response.AliexpressTradeFindorderlistqueryResponse.MoneyDomain() { Amount = item.loan_amount?.amount, CurrencyCode = item.loan_amount?.currency_code };
                    var payAmount = new QimenCloud.Api.sceneqimen.Response.AliexpressTradeFindorderlistqueryResponse.MoneyDomain() { Amount = item.pay_amount?.amount, CurrencyCode = item.pay_amount?.currency_code };
                    var productList = new List<QimenCloud.Api.sceneqimen.Response.AliexpressTradeFindorderlistqueryResponse.OrderProductVoDomain>();
                    // A null or empty product list leaves productList empty; it is still attached
                    // to the order, never null.
                    if (item.product_list != null && item.product_list.Any())
                    {
                        foreach (var item2 in item.product_list)
                        {
                            // Same rule as the order-level money: each product money value becomes
                            // a new MoneyDomain, with null fields when the source object is
                            // missing.
                            var logisticsAmount = new QimenCloud.Api.sceneqimen.Response.AliexpressTradeFindorderlistqueryResponse.MoneyDomain() { Amount = item2.logistics_amount?.amount, CurrencyCode = item2.logistics_amount?.currency_code };
                            var productUnitPrice = new QimenCloud.Api.sceneqimen.Response.AliexpressTradeFindorderlistqueryResponse.MoneyDomain() { Amount = item2.product_unit_price?.amount, CurrencyCode = item2.product_unit_price?.currency_code };
                            var totalProductAmount = new QimenCloud.Api.sceneqimen.Response.AliexpressTradeFindorderlistqueryResponse.MoneyDomain() { Amount = item2.total_product_amount?.amount, CurrencyCode = item2.total_product_amount?.currency_code };
                            // Source fields are read under their existing names, a mix of
                            // snake_case and PascalCase, and copied unchanged apart from the three
                            // money objects built above.
                            productList.Add(new QimenCloud.Api.sceneqimen.Response.AliexpressTradeFindorderlistqueryResponse.OrderProductVoDomain()
                            {
                                AfflicateFeeRate = item2.afflicate_fee_rate,
                                CanSubmitIssue = item2.can_submit_issue,
                                BuyerSignerFirstName = item2.BuyerSignerFirstName,
                                BuyerSignerLastName = item2.BuyerSignerLastName,
                                ChildId = item2.child_id,
                                DeliveryTime = item2.delivery_time,
                                EscrowFeeRate = item2.escrow_fee_rate,
                                FreightCommitDay = item2.freight_commit_day,
                                FundStatus = item2.FundStatus,
                                GoodsPrepareTime = item2.goods_prepare_time,
                                IssueMode = item2.IssueMode,
                                IssueStatus = item2.issue_status,
                                LogisticsAmount = logisticsAmount,
                                LogisticsType = item2.logistics_type,
                                Memo = item2.memo,
                                MoneyBack3x = item2.money_back3x,
                                OrderId = item2.order_id,
                                ProductCount = item2.product_count,
                                ProductId = item2.product_id,
                                ProductName = item2.product_name,
                                ProductStandard = item2.ProductStandard,
                                ProductUnit = item2.product_unit,
                                ProductUnitPrice = productUnitPrice,
                                SellerSignerFirstName = item2.SellerSignerFirstName,
                                SellerSignerLastName = item2.SellerSignerLastName,
                                SendGoodsOperator = item2.send_goods_operator,
                                SendGoodsTime = item2.send_goods_time,
                                ShowStatus = item2.show_status,
                                SkuCode = item2.sku_code,
                                SonOrderStatus = item2.son_order_status,
                                TotalProductAmount = totalProductAmount,
                                LogisticsServiceName = item2.logistics_service_name,
                                ProductImgUrl = item2.product_img_url,
                                ProductSnapUrl = item2.product_snap_url,
                                Tags = item2.tags
                            });
                        }
                    }
                    // GmtSendGoodsTime and the three LeftSendGood values are converted to text
                    // with ToString. The other order fields are copied unchanged, apart from the
                    // money objects and the product list.
                    model.Add(new QimenCloud.Api.sceneqimen.Response.AliexpressTradeFindorderlistqueryResponse.OrderItemVoDomain()
                    {
                        BizType = item.biz_type,
                        BuyerLoginId = item.buyer_login_id,
                        BuyerSignerFullname = item.buyer_signer_fullname,
                        EscrowFeeRate = item.EscrowFeeRate,
                        EscrowFee = escrowFee,
                        FrozenStatus = item.frozen_status,
                        FundStatus = item.fund_status,
                        GmtCreate = item.gmt_create,
                        GmtPayTime = item.gmt_pay_time,
                        GmtSendGoodsTime = item.gmtSendGoodsTime.ToString(),
                        HasRequestLoan = item.has_request_loan,
                        IssueStatus = item.issue_status,
                        LeftSendGoodDay = item.leftSendGoodDay.ToString(),
                        LeftSendGoodHour = item.leftSendGoodHour.ToString(),
                        LeftSendGoodMin = item.leftSendGoodMin.ToString(),
                        LoanAmount = loanAmount,
                        LogisitcsEscrowFeeRate = item.logisitcs_escrow_fee_rate,
                        LogisticsStatus = item.LogisticsStatus,
                        OrderDetailUrl = item.OrderDetailUrl,
                        OrderId = item.order_id,
                        OrderStatus = item.order_status,
                        PayAmount = payAmount,
                        PaymentType = item.payment_type,
                        Phone = item.phone,
                        ProductList = productList,
                        SellerAliid = item.seller_aliid,
                        SellerLoginId = item.seller_login_id,
                        SellerOperatorAliid = item.seller_operator_aliid,
                        SellerSignerFullname = item.seller_signer_fullname,
                        TimeoutLeftTime = item.timeout_left_time
                    });
                }
            }
            // TotalItem comes from the result itself, not from the number of orders mapped here,
            // so it can differ from OrderList's count.
            response.Result = new QimenCloud.Api.sceneqimen.Response.AliexpressTradeFindorderlistqueryResponse.OrderListVoDomain() { TotalItem = result.total_item, OrderList = model };
            // This overwrites the sub-level ErrorCode and ErrorMessage set earlier. Whenever a
            // result exists, these two fields reflect the inner result only.
            response.ErrorCode = result.error_code;
            response.ErrorMessage = result.error_message;
            // The success flag is read from the top-level model, not from the inner result, and is
            // assigned only on this path.
            response.ResultSuccess = ali.result_success;
            return response;
        }
    }
}
