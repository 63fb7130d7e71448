/*
 * Sends batched Qimen calls for one shop and splits the single reply into per-item results. Each
 * public method puts the shop identity held by the base class into the outgoing payload, formats
 * LableUrlNew with the request's API name, and posts the JSON through HttpHelper.HttpBytePost with
 * the stored user info. The reply is decoded as UTF-8 and holds several JSON documents separated
 * by a line reading -S- between CRLFs. Each piece is deserialized, mapped to a single-call
 * response object and kept with its own raw text. The aggregate response holds the whole reply and
 * the list of mapped items; all methods except the order lookup also copy the error fields of the
 * first item that has a code or sub-code.
 */
using Newtonsoft.Json;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Response;
using QimenCloud.Api.sceneqimen.Request;
using QimenCloud.Api.sceneqimen.Response;
using MS.Qm.SDK;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// 奇门批量工具类
    /// </summary>
    public class BatchQimenTool : QimenToolsBase
    {
        /// <summary>
        /// Passes the shop identity, user and test flag to QimenToolsBase; the methods below read
        /// _shopIdentity and _userInfo from there.
        /// </summary>
        public BatchQimenTool(string ShopIdentity, MS.Qm.SDK.Common.UserInfo user, bool forTest = false) : base(ShopIdentity, user, forTest) { }

        /// <summary>
        /// Sends one batched order-detail query and returns one mapped result per reply segment, in
        /// reply order.
        /// </summary>
        public BatchQuerylogisticsorderdetailResponse BatchQuerylogisticsorderdetail(BatchQuerylogisticsorderdetailRequest para)
        {
            // Overwrites any shop identity the caller set, so the request always goes out for the
            // shop this tool was built with.
            para.ShopIdentity = _shopIdentity;
            var th = string.Format(LableUrlNew, para.GetApiName());
            // The last argument is 1 here and in the other query-style methods, and 0 in the
            // warehouse-order and shipment methods; the reply bytes are decoded as UTF-8 in every
            // case.
            var logisticsDataStr = Encoding.UTF8.GetString(HttpHelper.HttpBytePost(_userInfo, th, JsonConvert.SerializeObject(para), null, 1));
            var queryResults = new List<AliexpressLogisticsQuerylogisticsorderdetailResponse>();
            // For a reply "A\r\n-S-\r\nB" this yields ["A", "B"]; RemoveEmptyEntries drops empty
            // pieces, such as one left by a trailing separator.
            var strsA = logisticsDataStr.Split(new[] { "\r\n-S-\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // An empty reply produces no segments, so result ends up as an empty list and no error
            // fields are copied.
            if (strsA != null && strsA.Length > 0)
            {
                foreach (var item in strsA)
                {
                    // Each segment must be a complete JSON document; if any segment fails to
                    // parse, Json.NET throws and the whole call ends without a partial result.
                    var tmpResult = LogisticsQuerylogisticsorderdetaildMapping.BatchMappingTo(JsonConvert.DeserializeObject<BatchQuerylogisticsorderdetailModel>(item));
                    // Keeps the raw segment on the item, so a caller can inspect what the service
                    // returned for that entry alone.
                    tmpResult.Body = item;
                    queryResults.Add(tmpResult);
                }
            }
            var m = new BatchQuerylogisticsorderdetailResponse();
            m.Body = logisticsDataStr;
            m.result = queryResults;
            // Only the first item whose Code or SubCode is non-blank is used. With items
            // [{Code:""}, {Code:"e1"}, {SubCode:"e2"}], the aggregate gets Code "e1" and that
            // item's messages, and the third item is not reflected.
            var entity = queryResults.Where(s => !string.IsNullOrWhiteSpace(s.Code) || !string.IsNullOrWhiteSpace(s.SubCode)).FirstOrDefault();
            // When every item is free of codes, the aggregate's Code, SubCode and messages are
            // left unassigned here.
            if (entity != null)
            {
                m.Code = entity.Code;
                m.SubCode = entity.SubCode;
                m.Message = entity.Message;
                m.SubMessage = entity.SubMessage;
            }
            return m;
        }

        /// <summary>
        /// Batched print-field lookup. It uses the same send, split, map and first-error steps as
        /// the order-detail query, with its own batch model and mapping.
        /// </summary>
        public BatchLogisticsGetfieldinfoforprintResponse BatchLogisticsGetfieldinfoforprint(BatchLogisticsGetfieldinfoforprintRequest para)
        {
            para.ShopIdentity = _shopIdentity;
            var th = string.Format(LableUrlNew, para.GetApiName());
            var logisticsDataStr = Encoding.UTF8.GetString(HttpHelper.HttpBytePost(_userInfo, th, JsonConvert.SerializeObject(para), null, 1));
            var queryResults = new List<AliexpressLogisticsGetfieldinfoforprintResponse>();
            // Same separator and empty-segment rule as the other methods, so one reply segment
            // becomes one result.
            var strsA = logisticsDataStr.Split(new[] { "\r\n-S-\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (strsA != null && strsA.Length > 0)
            {
                foreach (var item in strsA)
                {
                    var tmpResult = LogisticsGetfieldinfoforprintMapping.BatchMappingTo(JsonConvert.DeserializeObject<BatchLogisticsGetfieldinfoforprintModel>(item));
                    tmpResult.Body = item;
                    queryResults.Add(tmpResult);
                }
            }
            var m = new BatchLogisticsGetfieldinfoforprintResponse();
            m.Body = logisticsDataStr;
            m.result = queryResults;
            // Error fields come from the first item with a non-blank Code or SubCode; later errors
            // are only visible on the individual items.
            var entity = queryResults.Where(s => !string.IsNullOrWhiteSpace(s.Code) || !string.IsNullOrWhiteSpace(s.SubCode)).FirstOrDefault();
            if (entity != null)
            {
                m.Code = entity.Code;
                m.SubCode = entity.SubCode;
                m.Message = entity.Message;
                m.SubMessage = entity.SubMessage;
            }
            return m;
        }

        /// <summary>
        /// Builds the batched warehouse-order payload by hand instead of serializing the request,
        /// then splits and maps the reply like the other methods.
        /// </summary>
        public BatchLogisticsCreatewarehouseorderResponse BatchLogisticsCreatewarehouseorder(BatchLogisticsCreatewarehouseorderRequest para)
        {
            // The API name is read from para before any null check, so para has to be non-null
            // here even though the next check uses ?. on it.
            var th = string.Format(LableUrlNew, para.GetApiName());
            // Shop identity goes into this new payload instead of onto para. ArrayList lets the
            // differently shaped anonymous objects built below be added and serialized together.
            var model = new
            {
                ShopIdentity = _shopIdentity,
                CreateOrderDetails = new ArrayList()
            };
            // A null or empty detail list still sends a request, with an empty CreateOrderDetails
            // array.
            if (para?.CreateOrderDetails != null && para.CreateOrderDetails.Any())
            {
                foreach (var detail in para.CreateOrderDetails)
                {
                    // Only address_d_t_os itself must be non-null here. A missing sender still
                    // produces a sender object whose four fields are all null.
                    var userInfo = detail.address_d_t_os.sender;
                    // Pickup becomes JSON null when absent. Refund is always an object, with a
                    // null address_id if missing. Receiver is read without null checks, so a
                    // detail without a receiver throws NullReferenceException.
                    var address_d_t_os = new
                    {
                        sender = new
                        {
                            address_id = userInfo?.address_id,
                            name = userInfo?.name,
                            mobile = userInfo?.mobile,
                            email = userInfo?.email
                        },
                        pickup = detail.address_d_t_os.pickup == null ? null : new
                        {
                            address_id = detail.address_d_t_os.pickup?.address_id,
                        },
                        refund = new
                        {
                            address_id = detail.address_d_t_os.refund?.address_id,
                        },
                        receiver = new
                        {
                            phone = detail.address_d_t_os.receiver.phone,
                            fax = detail.address_d_t_os.receiver.fax,
                            trademanage_id = detail.address_d_t_os.receiver.trademanage_id,
                            street = detail.address_d_t_os.receiver.street,
                            post_code = detail.address_d_t_os.receiver.post_code,
                            country = detail.address_d_t_os.receiver.country,
                            city = detail.address_d_t_os.receiver.city,
                            county = detail.address_d_t_os.receiver.county,
                            email = detail.address_d_t_os.receiver.email,
                            name = detail.address_d_t_os.receiver.name,
                            province = detail.address_d_t_os.receiver.province,
                            street_address = detail.address_d_t_os.receiver.street_address,
                            mobile = detail.address_d_t_os.receiver.mobile
                        }
                    };
                    // Declared products are copied one by one, keeping only the listed fields in
                    // this order.
                    var productArr = new ArrayList();
                    // With no products the list stays empty and is sent as the string "[]".
                    if (detail.declare_product_d_t_os != null && detail.declare_product_d_t_os.Any())
                    {
                        foreach (var product in detail.declare_product_d_t_os)
                        {
                            var productObj = new
                            {
                                aneroid_markup = product.aneroid_markup,
                                breakable = product.breakable,
                                contains_battery = product.contains_battery,
                                only_battery = product.only_battery,
                                product_num = product.product_num,
                                category_cn_desc = product.category_cn_desc,
                                category_en_desc = product.category_en_desc,
                                hs_code = product.hs_code,
                                product_declare_amount = product.product_declare_amount,
                                product_id = product.product_id,
                                product_weight = product.product_weight,
                                sku_code = product.sku_code,
                            };
                            productArr.Add(productObj);
                        }
                    }
                    // Addresses, products and insurance are serialized to JSON text first, so the
                    // outer payload carries them as string values, not nested objects. A null
                    // insurance_coverage becomes the string "null".
                    var createInfo = new
                    {
                        address_d_t_os = JsonConvert.SerializeObject(address_d_t_os),
                        declare_product_d_t_os = JsonConvert.SerializeObject(productArr),
                        domestic_logistics_company = detail.domestic_logistics_company,
                        domestic_logistics_company_id = detail.domestic_logistics_company_id,
                        domestic_tracking_no = detail.domestic_tracking_no,
                        package_num = detail.package_num,
                        trade_order_from = detail.trade_order_from,
                        trade_order_id = detail.trade_order_id,
                        undeliverable_decision = detail.undeliverable_decision,
                        warehouse_carrier_service = detail.warehouse_carrier_service,
                        top_user_key = detail.top_user_key,
                        insurance_coverage = JsonConvert.SerializeObject(detail.insurance_coverage)
                    };
                    // One entry is added per detail, in input order, so the reply segments can be
                    // matched back by position only if the service keeps that order.
                    model.CreateOrderDetails.Add(createInfo);
                }
            }
            // Only model is sent; any other properties set on para do not reach the service.
            var logisticsDataStr = Encoding.UTF8.GetString(HttpHelper.HttpBytePost(_userInfo, th, JsonConvert.SerializeObject(model), null, 0));

            var queryResults = new List<AliexpressLogisticsCreatewarehouseorderResponse>();
            // The reply is split on the same separator as in the other methods, and each segment
            // is mapped with the warehouse-order mapping.
            var strs = logisticsDataStr.Split(new[] { "\r\n-S-\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (strs != null && strs.Length > 0)
            {
                foreach (var item in strs)
                {
                    var tmpResult = LogisticsCreatewarehouseorderMapping.BatchMappingTo(JsonConvert.DeserializeObject<BatchLogisticsCreatewarehouseorderModel>(item));
                    tmpResult.Body = item;
                    queryResults.Add(tmpResult);
                }
            }
            var m = new BatchLogisticsCreatewarehouseorderResponse();
            m.Body = logisticsDataStr;
            m.result = queryResults;
            // Same first-error rule: the earliest item with a non-blank Code or SubCode fills the
            // aggregate's error fields.
            var entity = queryResults.Where(s => !string.IsNullOrWhiteSpace(s.Code) || !string.IsNullOrWhiteSpace(s.SubCode)).FirstOrDefault();
            if (entity != null)
            {
                m.Code = entity.Code;
                m.SubCode = entity.SubCode;
                m.Message = entity.Message;
                m.SubMessage = entity.SubMessage;
            }
            return m;

        }

        /// <summary>
        /// Batched seller shipment. It follows the shared pattern, posting with last argument 0
        /// like the warehouse-order call.
        /// </summary>
        public BatchLogisticsSellershipmentfortopResponse BatchLogisticsSellershipmentfortop(BatchLogisticsSellershipmentfortopRequest para)
        {
            // Shop identity is forced onto the request before serialization, so it appears in the
            // posted JSON.
            para.ShopIdentity = _shopIdentity;
            var th = string.Format(LableUrlNew, para.GetApiName());
            var logisticsDataStr = Encoding.UTF8.GetString(HttpHelper.HttpBytePost(_userInfo, th, JsonConvert.SerializeObject(para), null, 0));
            var queryResults = new List<AliexpressLogisticsSellershipmentfortopResponse>();
            var strsA = logisticsDataStr.Split(new[] { "\r\n-S-\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (strsA != null && strsA.Length > 0)
            {
                foreach (var item in strsA)
                {
                    // The mapping used here is the one named for the by-id variant, applied to the
                    // batch model of this call.
                    var tmpResult = LogisticsSellershipmentfortopbyidMapping.BatchMappingTo(JsonConvert.DeserializeObject<BatchLogisticsSellershipmentfortopModel>(item));
                    tmpResult.Body = item;
                    queryResults.Add(tmpResult);
                }
            }
            var m = new BatchLogisticsSellershipmentfortopResponse();
            m.Body = logisticsDataStr;
            m.result = queryResults;
            // Copies the first reported error up to the aggregate; items after it keep their own
            // codes only.
            var entity = queryResults.Where(s => !string.IsNullOrWhiteSpace(s.Code) || !string.IsNullOrWhiteSpace(s.SubCode)).FirstOrDefault();
            if (entity != null)
            {
                m.Code = entity.Code;
                m.SubCode = entity.SubCode;
                m.Message = entity.Message;
                m.SubMessage = entity.SubMessage;
            }
            return m;
        }

        /// <summary>
        /// Batched change to an existing shipment. The steps are identical to the seller shipment
        /// method, with its own models and mapping.
        /// </summary>
        public BatchLogisticsSellermodifiedshipmentfortopResponse BatchLogisticsSellermodifiedshipmentfortop(BatchLogisticsSellermodifiedshipmentfortopRequest para)
        {
            para.ShopIdentity = _shopIdentity;
            var th = string.Format(LableUrlNew, para.GetApiName());
            // Posted with last argument 0, matching the shipment and warehouse-order calls, not
            // the query calls.
            var logisticsDataStr = Encoding.UTF8.GetString(HttpHelper.HttpBytePost(_userInfo, th, JsonConvert.SerializeObject(para), null, 0));
            var queryResults = new List<AliexpressLogisticsSellermodifiedshipmentfortopResponse>();
            var strsA = logisticsDataStr.Split(new[] { "\r\n-S-\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (strsA != null && strsA.Length > 0)
            {
                foreach (var item in strsA)
                {
                    var tmpResult = LogisticsSellermodifiedshipmentfortopbyidMapping.BatchMappingTo(JsonConvert.DeserializeObject<BatchLogisticsSellermodifiedshipmentfortopModel>(item));
                    tmpResult.Body = item;
                    queryResults.Add(tmpResult);
                }
            }
            var m = new BatchLogisticsSellermodifiedshipmentfortopResponse();
            m.Body = logisticsDataStr;
            m.result = queryResults;
            // Aggregate error fields mirror the first item with a non-blank Code or SubCode, or
            // stay unset if there is none.
            var entity = queryResults.Where(s => !string.IsNullOrWhiteSpace(s.Code) || !string.IsNullOrWhiteSpace(s.SubCode)).FirstOrDefault();
            if (entity != null)
            {
                m.Code = entity.Code;
                m.SubCode = entity.SubCode;
                m.Message = entity.Message;
                m.SubMessage = entity.SubMessage;
            }
            return m;
        }

        /// <summary>
        /// Batched category child-attribute lookup, posted with last argument 1 and mapped segment
        /// by segment.
        /// </summary>
        public BatchCategoryGetchildattributesresultbypostResponse BatchCategoryGetchildattributesresultbypost(BatchCategoryGetchildattributesresultbypostRequest para)
        {
            para.ShopIdentity = _shopIdentity;
            var th = string.Format(LableUrlNew, para.GetApiName());
            var logisticsDataStr = Encoding.UTF8.GetString(HttpHelper.HttpBytePost(_userInfo, th, JsonConvert.SerializeObject(para), null, 1));
            var queryResults = new List<AliexpressCategoryGetchildattributesresultbypostResponse>();
           // An empty reply yields no segments and an empty result list.
           var strsA = logisticsDataStr.Split(new[] { "\r\n-S-\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (strsA != null && strsA.Length > 0)
            {
                foreach (var item in strsA)
                {
                    // Each segment is deserialized into the batch category model and then mapped
                    // through the by-id category mapping.
                    var tmpResult = CategoryGetchildattributesresultbypostbyidMapping.BatchMappingTo(JsonConvert.DeserializeObject<BatchCategoryGetchildattributesresultbypostModel>(item));
                    tmpResult.Body = item;
                    queryResults.Add(tmpResult);
                }
            }
            var m = new BatchCategoryGetchildattributesresultbypostResponse();
            m.Body = logisticsDataStr;
            m.result = queryResults;
            // The first item with a code or sub-code supplies the aggregate's error fields.
            var entity = queryResults.Where(s => !string.IsNullOrWhiteSpace(s.Code) || !string.IsNullOrWhiteSpace(s.SubCode)).FirstOrDefault();
            if (entity != null)
            {
                m.Code = entity.Code;
                m.SubCode = entity.SubCode;
                m.Message = entity.Message;
                m.SubMessage = entity.SubMessage;
            }
            return m;
        }

        /// <summary>
        /// Batched order lookup. Unlike the other methods it rewrites each segment's text before
        /// parsing and never copies error fields to the aggregate.
        /// </summary>
        public BatchTradeFindorderbyidNewResponse BatchTradeFindorderbyidNew(BatchTradeFindorderbyidNewRequest para)
        {
            para.ShopIdentity = _shopIdentity;
            var th = string.Format(LableUrlNew, para.GetApiName());
            // Posted with last argument 1, like the other lookups.
            var logisticsDataStr = Encoding.UTF8.GetString(HttpHelper.HttpBytePost(_userInfo, th, JsonConvert.SerializeObject(para), null, 1));
            var queryResults = new List<AliexpressTradeFindorderbyidResponse>();
            var strsA = logisticsDataStr.Split(new[] { "\r\n-S-\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (strsA != null && strsA.Length > 0)
            {
                foreach (var item in strsA)
                {
                    // Three textual rewrites run before parsing. ":{}" becomes ":null", so
                    // {"a":{}} parses as a null member. Every occurrence of the text string, in
                    // keys or values alike, becomes _string. The key "operator" becomes
                    // "_operator". string and operator are C# keywords, and the rewrite gives
                    // those keys the underscore-prefixed names.
                    var tmpResult = TradeFindorderbyidMapping.BatchMappingTo(JsonConvert.DeserializeObject<BatchAliexpressTradeFindorderbyidModel>(item.Replace(":{}", ":null").Replace("string", "_string").Replace("\"operator\"", "\"_operator\"")));
                    // Body keeps the segment as received, not the rewritten text that was parsed.
                    tmpResult.Body = item;
                    queryResults.Add(tmpResult);
                }
            }
            // Callers must check each item in result for errors, because Code and the message
            // fields of this aggregate are never set here.
            var m = new BatchTradeFindorderbyidNewResponse();
            m.Body = logisticsDataStr;
            m.result = queryResults;
            return m;
        }


        /// <summary>
        /// Batched receipt-info lookup. It differs from the others in parsing each segment with the
        /// single-call model and mapping.
        /// </summary>
        public BatchTradeRedefiningFindorderreceiptinfoResponse BatchTradeRedefiningFindorderreceiptinfo(BatchTradeRedefiningFindorderreceiptinfoRequest para)
        {
            para.ShopIdentity = _shopIdentity;
            var th = string.Format(LableUrlNew, para.GetApiName());
            // Posted with last argument 1, like the other lookups.
            var logisticsDataStr = Encoding.UTF8.GetString(HttpHelper.HttpBytePost(_userInfo, th, JsonConvert.SerializeObject(para), null, 1));
            var queryResults = new List<AliexpressTradeRedefiningFindorderreceiptinfoResponse>();
            var strsA = logisticsDataStr.Split(new[] { "\r\n-S-\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (strsA != null && strsA.Length > 0)
            {
                foreach (var item in strsA)
                {
                    // Each segment is expected to have the shape of a single, non-batch
                    // receipt-info reply and goes through MappingTo, not BatchMappingTo.
                    var tmpResult = TradeRedefiningFindorderreceiptinfoMapping.MappingTo(JsonConvert.DeserializeObject<TradeRedefiningFindorderreceiptinfoModel>(item));
                    tmpResult.Body = item;
                    queryResults.Add(tmpResult);
                }
            }
            var m = new BatchTradeRedefiningFindorderreceiptinfoResponse();
            m.Body = logisticsDataStr;
            m.result = queryResults;
            // The first item with a non-blank Code or SubCode supplies the aggregate's Code,
            // SubCode and messages.
            var entity = queryResults.Where(s => !string.IsNullOrWhiteSpace(s.Code) || !string.IsNullOrWhiteSpace(s.SubCode)).FirstOrDefault();
            if (entity != null)
            {
                m.Code = entity.Code;
                m.SubCode = entity.SubCode;
                m.Message = entity.Message;
                m.SubMessage = entity.SubMessage;
            }
            return m;
        }

        /// <summary>
        /// Batched product query. It uses the shared pattern, posting with last argument 1.
        /// </summary>
        public BatchOfferProductQueryResponse BatchOfferProductQuery(BatchOfferProductQueryRequest para)
        {
            para.ShopIdentity = _shopIdentity;
            var th = string.Format(LableUrlNew, para.GetApiName());
            var logisticsDataStr = Encoding.UTF8.GetString(HttpHelper.HttpBytePost(_userInfo, th, JsonConvert.SerializeObject(para), null, 1));
            var queryResults = new List<AliexpressOfferProductQueryResponse>();
            // Splitting follows the same rule, so one segment yields one mapped product response.
            var strsA = logisticsDataStr.Split(new[] { "\r\n-S-\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (strsA != null && strsA.Length > 0)
            {
                foreach (var item in strsA)
                {
                    // Each segment is parsed into the batch product model and mapped with
                    // OfferProductQueryMapping.BatchMappingTo.
                    var tmpResult = OfferProductQueryMapping.BatchMappingTo(JsonConvert.DeserializeObject<BatchOfferProductQueryModel>(item));
                    tmpResult.Body = item;
                    queryResults.Add(tmpResult);
                }
            }
            var m = new BatchOfferProductQueryResponse();
            m.Body = logisticsDataStr;
            m.result = queryResults;
            // Only the first failing item is surfaced on the aggregate; inspect result for the
            // rest.
            var entity = queryResults.Where(s => !string.IsNullOrWhiteSpace(s.Code) || !string.IsNullOrWhiteSpace(s.SubCode)).FirstOrDefault();
            if (entity != null)
            {
                m.Code = entity.Code;
                m.SubCode = entity.SubCode;
                m.Message = entity.Message;
                m.SubMessage = entity.SubMessage;
            }
            return m;
        }

        /// <summary>
        /// Batched single-SKU stock edit. It is posted with last argument 1, like the query
        /// methods, and processed with the same split, map and first-error steps.
        /// </summary>
        public BatchPostproductEditsingleskustockResponse BatchPostproductEditsingleskustock(BatchPostproductEditsingleskustockRequest para)
        {
            para.ShopIdentity = _shopIdentity;
            var th = string.Format(LableUrlNew, para.GetApiName());
            var logisticsDataStr = Encoding.UTF8.GetString(HttpHelper.HttpBytePost(_userInfo, th, JsonConvert.SerializeObject(para), null, 1));
            var queryResults = new List<AliexpressPostproductEditsingleskustockResponse>();
            // An empty reply yields no segments, so the caller gets an empty result list and no
            // aggregate error.
            var strsA = logisticsDataStr.Split(new[] { "\r\n-S-\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (strsA != null && strsA.Length > 0)
            {
                foreach (var item in strsA)
                {
                    // Each segment is parsed into the batch stock-edit model and mapped with
                    // EditsingleskustockMapping.BatchMappingTo.
                    var tmpResult = EditsingleskustockMapping.BatchMappingTo(JsonConvert.DeserializeObject<BatchPostproductEditsingleskustockModel>(item));
                    tmpResult.Body = item;
                    queryResults.Add(tmpResult);
                }
            }
            var m = new BatchPostproductEditsingleskustockResponse();
            m.Body = logisticsDataStr;
            m.result = queryResults;
            // With items [{SubCode:"s1"}, {Code:"c2"}], the aggregate gets SubCode "s1" and the
            // first item's other fields, including its possibly blank Code.
            var entity = queryResults.Where(s => !string.IsNullOrWhiteSpace(s.Code) || !string.IsNullOrWhiteSpace(s.SubCode)).FirstOrDefault();
            if (entity != null)
            {
                m.Code = entity.Code;
                m.SubCode = entity.SubCode;
                m.Message = entity.Message;
                m.SubMessage = entity.SubMessage;
            }
            return m;
        }
    }
}
