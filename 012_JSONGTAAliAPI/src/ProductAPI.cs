/*
 * Wraps one online shop's product operations on a remote SDK client: listing and fetching
 * products, publishing or editing them, changing their online state, groups, size charts, SKU
 * stock and prohibited-word checks. Reads go through ApiHelper.GetApiUtls(CurrentShop), and each
 * row is mapped into the local AliProduct by AliProductConver. Writes go the other way through
 * converAliProduct and the SKU, attribute and national-quote converters. Most remote calls sit in
 * a try block: when ApiHelper.ShopAgainAuthorize accepts the error, the method calls itself again
 * with the same arguments, and otherwise it rethrows. The category cache is static and shared by
 * every instance, and a single AutoResetEvent serialises access to it.
 */
using JSON.GTA.Ali.Entity;
using JSON.GTA.ComponentModel;
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using MS.Sdk;
using ApiException = MS.Sdk.ApiException;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// Public members are thin wrappers; the lower-case private methods do the remote work and the
    /// retry handling.
    /// </summary>
    public class ProductAPI : IProductAPI, IMustHaveShopInfo
    {
        /// <summary>
        /// Created signalled, so the first WaitOne passes at once and resets it. Each Set in
        /// getCategory's finally lets exactly one waiting thread in, which makes the event work as
        /// a lock around the two fields below.
        /// </summary>
        private static AutoResetEvent _categoryAutoResetEvent = new AutoResetEvent(true);
        /// <summary>
        /// Created lazily by the first getCategory call with the shop passed to that call. Later
        /// calls reuse it, whatever shop they pass.
        /// </summary>
        private static IProductCategory2API _categroyApi;
        /// <summary>
        /// Holds only categories that were found. An id the remote lookup returns null for is not
        /// cached, so it is queried again each time it is asked for.
        /// </summary>
        private static List<AliProductCategory> _categroyList;

        /// <summary>
        /// Looks in the shared list first and calls the remote category API only on a miss. Because
        /// of the static fields, the cache lives for the whole process and not for one ProductAPI.
        /// </summary>
        internal static AliProductCategory getCategory(long categroyId, OnlineShop currentShop)
        {
            // Blocks until no other thread is inside this method, so the lazy creation and the
            // list are never touched by two threads at once.
            _categoryAutoResetEvent.WaitOne();
            try
            {
                if (_categroyApi == null)
                {
                    _categroyApi = ProductCategoryQmApi.CreaceInstance(currentShop);
                    _categroyList = new List<AliProductCategory>();
                }
                // Linear scan by ID. The list grows with each new category that is found, so the
                // cost grows with the number of distinct categories seen.
                var cate = _categroyList.FirstOrDefault(c => c.ID == categroyId);
                if (cate == null)
                {
                    cate = _categroyApi.GetPostCategoryById(categroyId);
                    if (cate != null)
                    {
                        _categroyList.Add(cate);
                    }
                }
                return cate;

            }
            finally
            {
                // Runs even when the remote lookup throws. Without it the event would stay
                // unsignalled and every later caller would block forever.
                _categoryAutoResetEvent.Set();
            }
        }

        /// <summary>
        /// The shop is fixed for the instance's lifetime; each remote call looks up its client with
        /// it.
        /// </summary>
        internal ProductAPI(OnlineShop currentShop)
        {
            this.CurrentShop = currentShop;
        }

        /// <summary>
        /// Returns one page of product rows mapped to AliProduct and reports the server's total
        /// count through the out parameter. For example, currentPage 2 with pageSize 20 asks for
        /// rows 21 to 40 of the filtered set, while total still counts all matches.
        /// </summary>
        public AliProduct[] GetProducts(int currentPage, out int total, int pageSize, ProductOnlineState? onlineState, long[] productIds = null, long? groupId = null)
        {
            try
            {
                // A null productIds becomes an empty array instead of null. A null onlineState
                // becomes ProductStatusEnum.Unknow through LocalStateConvertSdkState.
                var query = new SimpleProductQuery
                {
                    PageIndex = currentPage,
                    PageSize = pageSize,
                    ProductIds = productIds?.Select(s => s.ToString()).ToArray() ?? new string[0],
                    ProductStatus = LocalStateConvertSdkState(onlineState),
                };
                // The group filter is set only when a group is given, so an unset GroupId leaves
                // the query unfiltered by group.
                if (groupId.HasValue)
                    query.GroupId = groupId.ToString();
                var response = ApiHelper.GetApiUtls(CurrentShop).ProductSearch(query);

                // total is assigned before the rows are checked, so a response with no rows still
                // gives a count and an empty array.
                total = response.TotalCount;
                var products = new List<AliProduct>();
                if (response.Rows != null)
                {
                    foreach (var item in response.Rows)
                    {
                        // Each row conversion can trigger a category lookup through getCategory,
                        // so a page with many new categories makes one extra remote call per new
                        // category.
                        var aliPro = this.AliProductConver(item);
                        products.Add(aliPro);
                    }
                }
                return products.ToArray();
            }
            catch (ApiException e)
            {
                // The out parameter is assigned again by the recursive call, so the compiler's
                // definite-assignment rule holds on this path.
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e))
                    return GetProducts(currentPage, out total, pageSize, onlineState, productIds, groupId);
                throw;
            }
        }
        /// <summary>
        /// Fetches a single product by id through the same search endpoint, using page 1 with the
        /// id as the only filter. It returns the first row, or null when nothing matches.
        /// </summary>
        private AliProduct GetProducts(string productId)
        {
            try
            {

                var response = ApiHelper.GetApiUtls(CurrentShop).ProductSearch(new SimpleProductQuery()
                {
                    PageIndex = 1,
                    PageSize = 10,
                    ProductIds = new string[1] { productId }
                });
                // Covers both a null Rows and an empty one; either way the product is treated as
                // not found.
                if (response.Rows?.Any() != true)
                {
                    return null;
                }
                var aliPro = this.AliProductConver(response.Rows[0]);
                return aliPro;

            }
            catch (ApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e))
                    return GetProducts(productId);
                throw;
            }
        }
        /// <summary>
        /// Maps one SDK ProductInfo row into AliProduct. Scalar fields are copied or parsed
        /// directly, and the category's English and Chinese names are filled from the shared cache.
        /// SKUs are either collapsed onto the product or expanded into shared property and price
        /// lists. Attributes are split into standard and custom ones, and the national quote is
        /// rebuilt from its rows.
        /// </summary>
        private AliProduct AliProductConver(ProductInfo row)
        {
            var aliPro = new AliProduct();
            aliPro.IsBulk = row.IsBulk;
            aliPro.BulkDiscount = row.BulkDiscount;
            aliPro.BulkOrder = row.BulkOrder;
            aliPro.Subject = row.Subject;
            aliPro.AddUnit = row.AddUnit;
            aliPro.AddWeight = Convert.ToDouble(row.AddWeight);
            aliPro.BaseUnit = row.BaseUnit;
            aliPro.CategoryId = row.CategoryId.ToInt64(1);
            // Can block on the shared AutoResetEvent and make a remote call on a cache miss.
            var category = getCategory(aliPro.CategoryId, this.CurrentShop);
            if (category != null)
            {
                // The trade names stay as they were when the category is not found.
                aliPro.ProductRefrence.TradeName = category.EnName;
                aliPro.ProductRefrence.TradeNameCN = category.CnName;
            }
            aliPro.DeliveryTime = row.DeliveryTime.ToByte(1);
            aliPro.Detail = row.Detail;
            long freTemp;
            // A FreightTemplateId that is not a valid long leaves the field at its default instead
            // of throwing.
            if (long.TryParse(row.FreightTemplateId, out freTemp))
                aliPro.FreightTemplateId = freTemp;

            aliPro.GmtCreate = row.GmtCreate;
            aliPro.GmtModified = row.GmtModified;
            aliPro.GrossWeight = row.GrossWeight.ToDouble(0.001);
            if (row.GroupIDs != null && row.GroupIDs.Any())
                aliPro.GroupIds = new SortReadOnlyCollection<long>(row.GroupIDs.Select(s => s.ToInt64(1)).ToArray());
            // Query strings are removed from each image URL before the image objects are built.
            // For example, "a.jpg?w=100" becomes "a.jpg".
            aliPro.Images = AliProductImage.Create(RemoveUrlsQueryString(row.ImageUrls.ToArray()));
            aliPro.IsPackSell = row.IsPackSell;
            if (!string.IsNullOrWhiteSpace(row.Source))
            {
                aliPro.Source = row.Source;
                // Case-sensitive exact match: only a source value of "tdx" sets IsTaobao, while
                // any other non-blank source is stored without it.
                if (row.Source == "tdx")
                {
                    aliPro.IsTaobao = true;
                }
            }
            aliPro.LotNum = (uint)row.LotNum;
            // Null when the row has no Videos, so callers must handle a null MediaId array.
            aliPro.MediaId = row.Videos?.Select(s => s.MediaId.ToString()).ToArray();
            aliPro.MobileDetail = MobileDetail.CreateInstance(row.MobileDetail);
            aliPro.OfflineReason = WsDisplayConveter(row.WsDisplay);
            aliPro.WsOfflineDate = row.WsOfflineDate.ToDateTime();
            aliPro.OnlineState = SdkProStateConverter(row.ProductStatusType);
            aliPro.PackageHeight = Convert.ToInt32(row.Height);
            aliPro.PackageLength = Convert.ToInt32(row.Length);
            aliPro.PackageType = row.PackageType;
            aliPro.PackageWidth = Convert.ToInt32(row.Width);
            aliPro.ProductId = row.ProductId.ToInt64(0);
            aliPro.ProductPrice = row.ProductPrice.ToDouble(0.1);
            aliPro.PromiseTemplateID = row.PromiseTemplateId.ToInt64(0);
            aliPro.UnitID = row.ProductUnit.ToInt32(0);
            aliPro.WsValidNum = row.ValidNum.ToInt32(0);
            aliPro.ReduceStrategy = SdkReduceStrategyEnumConverter(row.ReduceStrategy);
            aliPro.SizeChartId = row.SizeChartId.ToInt64(0);
            // Two layouts are possible. A single SKU with no properties is a default SKU, and its
            // stock, price and code move onto the product. Anything else becomes SkuPropertyList
            // plus SkuPriceList.
            if (row.ProductSkus != null && row.ProductSkus.Any())
            {
                bool isDefult = false;
                if (row.ProductSkus.Count() == 1)
                {
                    var fromFsku = row.ProductSkus.FirstOrDefault();
                    if (fromFsku != null &&
                        (fromFsku.SkuPropertys == null || fromFsku.SkuPropertys.Any() == false))
                    {
                        aliPro.IpmSkuStock = fromFsku.IpmSkuStock.ToInt32(1);
                        // Overwrites the ProductPrice set earlier from row.ProductPrice, so for a
                        // default SKU the SKU price wins.
                        aliPro.ProductPrice = fromFsku.SkuPrice.ToDouble(0.1);
                        // A blank SKU code keeps whatever SkuCode the new product already had.
                        if (!string.IsNullOrWhiteSpace(fromFsku.SkuCode))
                        {
                            aliPro.SkuCode = fromFsku.SkuCode;
                        }
                        isDefult = true;
                    }
                }
                // Reached when there are several SKUs, or when the only SKU has properties.
                if (!isDefult)
                {
                    var proSkuList = new List<AliProductSkuProperty>();
                    var proSkuPriceList = new List<AliProductSkuPrice>();

                    // Each SKU becomes one AliProductSkuPrice over its own property list. A
                    // property pair (attribute id, value id) is stored once in proSkuList and
                    // shared by reference between SKUs. For example, SKUs red/S and red/M give
                    // three property objects (red, S, M), and both price entries point to the same
                    // red object.
                    foreach (var skuProperty in row.ProductSkus)
                    {
                        var skuPlist = new List<AliProductSkuProperty>();
                        if (skuProperty.SkuPropertys != null)
                            foreach (var skuAttr in skuProperty.SkuPropertys)
                            {
                                long attrValueId = skuAttr.PropertyValueId.ToInt64(0);
                                long attrId = skuAttr.SkuPropertyId.ToInt64(0);

                                // The lookup matches on both ids, so the same value id under a
                                // different attribute still gets its own object.
                                var proSkuObj = proSkuList.FirstOrDefault(p => (p.AttrId == attrId) && (p.AttrValueId == attrValueId));
                                if (proSkuObj == null)
                                {
                                    proSkuObj = new AliProductSkuProperty(attrId, attrValueId);
                                    skuPlist.Add(proSkuObj);
                                    proSkuList.Add(proSkuObj);
                                }
                                else
                                {
                                    skuPlist.Add(proSkuObj);
                                }
                                // Set on shared objects as well, so when several SKUs carry the
                                // same pair, the display name and image from the last SKU
                                // processed are kept.
                                proSkuObj.CustomAttrValue = skuAttr.PropertyValueDisplayName;
                                proSkuObj.CustomImage = AliProductImage.Create(RemoveUrlQueryString(skuAttr.SkuImage));
                            }
                        var skuPrice = new AliProductSkuPrice(skuPlist);
                        proSkuPriceList.Add(skuPrice);
                        skuPrice.SkuPrice = skuProperty.SkuPrice.ToDouble(0.1);
                        skuPrice.IpmSkuStock = skuProperty.IpmSkuStock.ToInt32(1);
                        skuPrice.SkuCode = skuProperty.SkuCode;
                    }
                    // Both lists are wrapped read-only, so the product's collections cannot be
                    // modified through these properties.
                    aliPro.SkuPropertyList = new ReadOnlyCollection<AliProductSkuProperty>(proSkuList);
                    aliPro.SkuPriceList = new ReadOnlyCollection<AliProductSkuPrice>(proSkuPriceList);
                }
            }
            // Rows are split by PId. A positive numeric PId is a standard property, and other rows
            // become free-text custom properties.
            if (row.ProductAttributes != null)
            {
                var proppros = new List<AliProductProperty>();
                var promPropers = new List<AliProductCustomProperty>();
                foreach (var attr in row.ProductAttributes)
                {
                    long l;
                    // A PId of "0", a negative number or non-numeric text all go to the custom
                    // branch.
                    if (long.TryParse(attr.PId, out l) && l > 0)
                    {
                        long id;
                        // A positive numeric value id gives an id-based property. Otherwise the
                        // property keeps the text in PValue.
                        if (long.TryParse(attr.PValueId, out id) && id > 0)
                            proppros.Add(new AliProductProperty(l, id));
                        else
                            proppros.Add(new AliProductProperty(l, attr.PValue));
                    }
                    else
                    {
                        var cusPro = new AliProductCustomProperty();
                        // Null name or value leaves the new custom property's default in place
                        // instead of assigning null.
                        if (attr.PName != null)
                            cusPro.Name = attr.PName;
                        if (attr.PValue != null)
                            cusPro.Value = attr.PValue;
                        promPropers.Add(cusPro);
                    }
                }
                // Both lists are assigned even when empty, as long as ProductAttributes is not
                // null.
                aliPro.PropertyList = new ReadOnlyCollection<AliProductProperty>(proppros);
                aliPro.CustomPropertyList = new ReadOnlyCollection<AliProductCustomProperty>(promPropers);
            }
            // The configuration type is taken from the first quote row only and applied to every
            // row.
            if (row.NationalQuote != null && row.NationalQuote.Any())
            {
                NationalQuoteConfigurationType type;
                NationalQuoteConfigurationItem[] items;
                var typeStr = row.NationalQuote.FirstOrDefault()?.ConfigurationType;
                // The type name is parsed case-insensitively, so "percentage" and "Percentage"
                // both match.
                if (!string.IsNullOrWhiteSpace(typeStr) && Enum.TryParse(typeStr, true, out type))
                {
                    items = new NationalQuoteConfigurationItem[row.NationalQuote.Count()];
                    for (int i = 0; i < items.Length; i++)
                    {
                        // ElementAt walks the sequence from the start on each call unless the
                        // source is an indexed list, so a long non-list sequence makes this loop
                        // quadratic.
                        items[i] = new NationalQuoteConfigurationItem(row.NationalQuote.ElementAt(i).ShiptoCountry);
                        // Percentage keeps only the integer part of the row value after the cast,
                        // while Relative keeps the value unchanged. Other parsed types get items
                        // that carry only the country.
                        if (type == NationalQuoteConfigurationType.Percentage)
                            items[i].Percentage = (int)row.NationalQuote.ElementAt(i).Percentage;
                        else if (type == NationalQuoteConfigurationType.Relative)
                            items[i].Relative = row.NationalQuote.ElementAt(i).Percentage;
                    }
                }
                else
                {
                    // A blank or unrecognised type still produces a configuration, typed as
                    // Percentage with null items.
                    type = NationalQuoteConfigurationType.Percentage;
                    items = null;
                }
                aliPro.NationalQuoteConfiguration = new NationalQuoteConfiguration(type, items, (NationalQuotePrice[])null);
            }
            return aliPro;
        }

        /// <summary>
        /// Strips the query from each element and writes the result back into the same array, which
        /// is also the return value.
        /// </summary>
        private string[] RemoveUrlsQueryString(string[] imageUrls)
        {
            for (int i = 0; i < imageUrls.Length; i++)
            {
                imageUrls[i] = RemoveUrlQueryString(imageUrls[i]);
            }
            return imageUrls;
        }

        /// <summary>
        /// Cuts at the last '?'. Null, empty or whitespace input, and input without '?', come back
        /// unchanged.
        /// </summary>
        private string RemoveUrlQueryString(string imageUrl)
        {
            if (!string.IsNullOrWhiteSpace(imageUrl))
            {
                var findIndex = imageUrl.LastIndexOf('?');
                if (findIndex != -1)
                {
                    return imageUrl.Substring(0, findIndex);
                }
            }
            return imageUrl;
        }

        /// <summary>
        /// Turns an SDK off-shelf reason into a resource string. Unknow and any unlisted value both
        /// give an empty string.
        /// </summary>
        private static string WsDisplayConveter(OffShelfReasonEnum offShelReason)
        {
            switch (offShelReason)
            {
                case OffShelfReasonEnum.DEGRADE_OFFLINE:
                    return RSApi.degrade_offline;
                case OffShelfReasonEnum.EXPIRE_OFFLINE:
                    return RSApi.expire_offline;
                case OffShelfReasonEnum.INDUSTRY_OFFLINE:
                    return RSApi.industry_offline;
                case OffShelfReasonEnum.PUNISH_OFFLINE:
                    return RSApi.punish_offline;
                case OffShelfReasonEnum.USER_OFFLINE:
                    return RSApi.user_offline;
                case OffShelfReasonEnum.VIOLATE_OFFLINE:
                    return RSApi.violate_offline;
                case OffShelfReasonEnum.Unknow:
                    return string.Empty;
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Maps the local filter state to the SDK status used in searches. Draft is sent as
        /// OnAuditing and Expire as OffLine.
        /// </summary>
        private static ProductStatusEnum LocalStateConvertSdkState(ProductOnlineState? state)
        {
            // A null filter becomes Unknow, the same value the Unknown state maps to.
            if (state == null)
            {
                return ProductStatusEnum.Unknow;
            }
            switch (state)
            {
                case ProductOnlineState.AuditFailed:
                    return ProductStatusEnum.AuditNoPassed;
                case ProductOnlineState.EditingRequired:
                    return ProductStatusEnum.EditingRequired;
                case ProductOnlineState.Draft:
                    return ProductStatusEnum.OnAuditing;
                case ProductOnlineState.Online:
                    return ProductStatusEnum.Online;
                case ProductOnlineState.Expire:
                    return ProductStatusEnum.OffLine;
                case ProductOnlineState.Unknown:
                    return ProductStatusEnum.Unknow;
            }
            return ProductStatusEnum.Unknow;
        }

        /// <summary>
        /// The inverse of LocalStateConvertSdkState, except that DeletePermanently has no local
        /// state and becomes Unknown. That state does not survive a round trip.
        /// </summary>
        private static ProductOnlineState SdkProStateConverter(ProductStatusEnum status)
        {
            switch (status)
            {
                case ProductStatusEnum.AuditNoPassed://审核未通过
                    return ProductOnlineState.AuditFailed;
                case ProductStatusEnum.EditingRequired://待编辑
                    return ProductOnlineState.EditingRequired;
                case ProductStatusEnum.OnAuditing://审核中
                    return ProductOnlineState.Draft;
                case ProductStatusEnum.Online://在线
                    return ProductOnlineState.Online;
                case ProductStatusEnum.OffLine://下线
                    return ProductOnlineState.Expire;
                case ProductStatusEnum.DeletePermanently://永久删除
                    return ProductOnlineState.Unknown;
                case ProductStatusEnum.Unknow:
                    return ProductOnlineState.Unknown;
                default:
                    return ProductOnlineState.Unknown;
            }
        }

        /// <summary>
        /// Only ORDER_CLOSE_INVENTORY maps to inventory. Every other value, including unlisted
        /// ones, falls back to payment.
        /// </summary>
        private static AliReduceStrategy SdkReduceStrategyEnumConverter(ReduceStrategyEnum strategy)
        {
            switch (strategy)
            {
                case ReduceStrategyEnum.ORDER_CLOSE_INVENTORY:
                    return AliReduceStrategy.inventory;
                case ReduceStrategyEnum.PAY_SUCCESS_INVENTORY:
                    return AliReduceStrategy.payment;
                default:
                    return AliReduceStrategy.payment;
            }
        }
        #region [IProductAPI Members]
        /// <summary>
        /// Creates or updates the product remotely. On success the product object is changed in
        /// place; see publish.
        /// </summary>
        public bool Publish(AliProduct product)
        {
            return publish(product);
        }
        public OnlineShop CurrentShop { get; private set; }
        #endregion
        #region [IProductAPI Members]
        public bool EnlargeProdcutRenewExpire(long? productId)
        {
            return enlargeProdcutRenewExpire(productId);
        }
        public bool OnlineAeProduct(long productId)
        {
            return onlineAeProduct(productId);
        }
        public bool OfflineAeProduct(long productId)
        {
            return offlineAeProduct(productId);
        }

        public bool EditSimpleProductFiled(long productId, string fieldName, string fieldvalue)
        {
            return editSimpleProductFiled(productId, fieldName, fieldvalue);
        }

        public bool AddProductChildGroup(string name, long groupId)
        {
            return addProductChildGroup(name, groupId);
        }

        /// <summary>
        /// Rejects a zero or negative id before any remote call. A null groupIds is not checked
        /// here.
        /// </summary>
        public long[] SetProductGroupIds(long productId, ReadOnlyCollection<long> groupIds)
        {
            if (productId <= 0)
                throw new ArgumentOutOfRangeException("productId");
            return setProductGroupIds(productId, groupIds);
        }

        public AliProductGroup[] GetProductGroupList()
        {
            return getProductGroupList();
        }

        /// <summary>
        /// Wraps the single-product lookup. Error codes containing either listed code are rethrown
        /// as AliApiException carrying that code, and other SDK errors are rethrown unchanged.
        /// </summary>
        public AliProduct GetProduct(long productId)
        {
            try
            {
                return GetProducts(productId.ToString());
            }
            catch (ApiException ae)
            {
                // The private GetProducts has already tried re-authorisation, so any exception
                // reaching this point has been declined for retry.
                if (ae.ErrorCode.Contains("10004000"))
                    throw new AliApiException("10004000", ae.Message);
                if (ae.ErrorCode.Contains("10024000"))
                    throw new AliApiException("10024000", ae.Message);
                throw ae;
            }
        }

        public ProductSizeChart[] GetSizeChartInfoByCategoryId(long categoryId)
        {
            return getSizeChartInfoByCategoryId(categoryId);
        }
        /// <summary>
        /// Returns a partial product built by QueryProductInfo; isRefresh is not read.
        /// </summary>
        public AliProduct GetProductCKG(long productId, bool isRefresh = false)
        {
            return QueryProductInfo(productId);
        }

        /// <summary>
        /// Checks that at least one option is given and that every option names the same product as
        /// productId. Either failure throws ArgumentNullException, before any remote call.
        /// </summary>
        public bool EditSKUStocks(long productId, AliProductSkuOption[] skuOptions)
        {
            if (skuOptions == null || skuOptions.Length == 0)
                throw new ArgumentNullException("skuOptions");
            foreach (var opt in skuOptions)
            {
                if (opt.ProductId != productId)
                {
                    throw new ArgumentNullException("skuOptions", "skuOptions的产品Id必须与productId参数一致。");
                }
            }
            return editSKUStocks(productId, skuOptions);
        }

        /// <summary>
        /// The field's SmtName decides which edit runs. "categoryId" sends SKUs together with
        /// attributes, and any other name sends attributes only.
        /// </summary>
        public bool EditProductAttr(AliProduct product, Field field)
        {
            if (field.SmtName == "categoryId")
            {
                return editProductAttrBySkus(product);
            }
            return editProductAttrByAttr(product);
        }
        public bool EditSizeChartId(long productID, long sizeCharID)
        {
            return setSizeChart(productID, sizeCharID);
        }
        public ProhibitedInfo[] FindAeProductProhibitedWords(long categoryId, string title, string[] keywords, string[] productProperties, string detail)
        {
            return findAeProductProhibitedWords(categoryId, title, keywords, productProperties, detail);
        }
        #endregion
        /// <summary>
        /// Builds the group tree from the remote list. Top-level entries need a positive id and a
        /// non-empty name, and their names are trimmed. Child entries are taken as they come, with
        /// no check and no trimming.
        /// </summary>
        private AliProductGroup[] getProductGroupList()
        {
            try
            {
                var groups = ApiHelper.GetApiUtls(CurrentShop).ProductGetProductGroupList();
                if (groups != null)
                {

                    var productGroupList = new List<AliProductGroup>();
                    foreach (var item in groups)
                    {
                        var id = item.Id.ToInt64(0);
                        var name = item.Name;
                        if (id > 0 && !string.IsNullOrEmpty(name))
                        {
                            if (item.ChildInfo != null && item.ChildInfo.Any())
                            {
                                productGroupList.Add(new AliProductGroup(id, name.Trim(), item.ChildInfo.Select(s => new AliProductGroup(s.Id.ToInt64(0), s.Name, null)).ToList()));
                            }
                            else
                            {
                                productGroupList.Add(new AliProductGroup(id, name.Trim(), null));
                            }
                        }
                    }
                    return productGroupList.ToArray();
                }
                // A null response gives null, not an empty array, so callers must handle both.
                return null;
            }
            catch (ApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e))
                    return getProductGroupList();
                throw;
            }
        }

        private long[] setProductGroupIds(long productId, ReadOnlyCollection<long> groupIds)
        {
            try
            {
                // The group ids are sent as one comma-separated string, for example [12, 34]
                // becomes "12,34".
                var res = ApiHelper.GetApiUtls(CurrentShop).ProductSetProductGroup(new string[] { productId.ToString() }, string.Join(",", groupIds));
                // Only the first result is examined. A true Data returns the ids that were passed
                // in, not ids read back from the server.
                if (res.FirstOrDefault()?.Data ?? false)
                    return groupIds.ToArray();
                else
                    throw new AliApiException("ProductSetProductGroup", res.FirstOrDefault()?.ErrorCode, res.FirstOrDefault()?.Remark, res.FirstOrDefault()?.ErrorMsg);
            }
            catch (AliApiException e)
            {
                // Unlike the ApiException handlers, this overload decides on the error code alone.
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e.ErrorCode))
                    return setProductGroupIds(productId, groupIds);
                throw;
            }
        }
        private bool addProductChildGroup(string name, long groupId)
        {
            try
            {
                // The parent group id is sent as text. The new group's name must be accepted by
                // the remote side, or Data comes back false.
                var res = ApiHelper.GetApiUtls(CurrentShop).ProductCreateProductGroup(name, groupId.ToString());
                // A false Data becomes an exception, so this method returns true or throws.
                if (!res.Data)
                    throw new AliApiException("ProductCreateProductGroup", res.ErrorCode, res.Remark, res.ErrorMsg);
                return res.Data;
            }
            catch (AliApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e.ErrorCode))
                    return addProductChildGroup(name, groupId);
                throw;
            }
        }
        private bool onlineAeProduct(long productId)
        {
            try
            {
                // Puts the product online. A false Data is turned into an exception and then
                // re-checked for re-authorisation below.
                var res = ApiHelper.GetApiUtls(CurrentShop).ProductRackingProduct(new string[] { productId.ToString() });
                if (!res.Data)
                    throw new AliApiException("ProductRackingProduct", res.ErrorCode, res.Remark, res.ErrorMsg);
                return res.Data;
            }
            catch (AliApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e.ErrorCode))
                    return onlineAeProduct(productId);
                throw;
            }
        }

        private bool offlineAeProduct(long productId)
        {
            try
            {
                // Takes the product offline, with the same failure and retry handling as
                // onlineAeProduct.
                var res = ApiHelper.GetApiUtls(CurrentShop).ProductOutOfStockProduct(new string[] { productId.ToString() });
                if (!res.Data)
                    throw new AliApiException("ProductOutOfStockProduct", res.ErrorCode, res.Remark, res.ErrorMsg);
                return res.Data;
            }
            catch (AliApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e.ErrorCode))
                    return offlineAeProduct(productId);
                throw;
            }
        }

        private bool enlargeProdcutRenewExpire(long? productId)
        {
            try
            {
                var res = ApiHelper.GetApiUtls(CurrentShop).ProductDelayValidTime(new string[] { productId.ToString() });
                // A null result, an empty result, or a first entry whose Data is not true all
                // count as failure. The null-conditional operators keep the exception construction
                // from throwing on a null result.
                if (res == null || res.FirstOrDefault()?.Data != true)
                    throw new AliApiException("ProductDelayValidTime", res?.FirstOrDefault()?.ErrorCode, res?.FirstOrDefault()?.Remark, res?.FirstOrDefault()?.ErrorMsg);
                return true;
            }
            catch (AliApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e.ErrorCode))
                    return enlargeProdcutRenewExpire(productId);
                throw;
            }
        }

        private bool setSizeChart(long productId, long sizechartId)
        {
            try
            {
                // Both ids are sent as text. A false Data is turned into an exception and checked
                // for re-authorisation like the others.
                var res = ApiHelper.GetApiUtls(CurrentShop).ProductEditProductSizeChart(productId.ToString(), sizechartId.ToString());
                if (!res.Data)
                    throw new AliApiException("ProductEditProductSizeChart", res.ErrorCode, res.Remark, res.ErrorMsg);
                return res.Data;
            }
            catch (AliApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e.ErrorCode))
                    return setSizeChart(productId, sizechartId);
                throw;
            }
        }

        private ProductSizeChart[] getSizeChartInfoByCategoryId(long categoryId)
        {
            try
            {
                // Sizes are asked for by category. Entries with a blank ModelName are dropped, and
                // an empty array is returned when nothing remains.
                var res = ApiHelper.GetApiUtls(CurrentShop).ProductGetSizeChartInfo(new string[] { categoryId.ToString() });
                if (res.Any())
                {
                    var resLst = res.Where(s => !string.IsNullOrWhiteSpace(s.ModelName)).ToList();
                    if (resLst != null && resLst.Any())
                    {
                        var charts = new ProductSizeChart[resLst.Count()];
                        for (int i = 0; i < charts.Length; i++)
                        {
                            charts[i] = new ProductSizeChart();
                            charts[i].Default = resLst[i].IsDefault;
                            charts[i].ModelName = resLst[i].ModelName;
                            charts[i].Name = resLst[i].Name;
                            // A Code that does not convert leaves SizeChartId at whatever value
                            // ToInt64 returns for its argument.
                            charts[i].SizeChartId = resLst[i].Code.ToInt64(0);
                        }
                        return charts;
                    }

                }
                return new ProductSizeChart[0];
            }
            catch (ApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e))
                    return getSizeChartInfoByCategoryId(categoryId);
                throw;
            }
        }
        /// <summary>
        /// Sends the texts for checking and merges the four word lists in a fixed order: detail,
        /// keywords, properties, title. A null result or null lists contribute nothing.
        /// </summary>
        private ProhibitedInfo[] findAeProductProhibitedWords(long categoryId, string title, string[] keywords, string[] productProperties, string detail)
        {
            try
            {
                var req = new SimpleQueryProductProhibitedWord()
                {
                    CategoryId = categoryId.ToString(),
                    Detail = detail,
                    Keywords = keywords,
                    Properties = productProperties,
                    Title = title
                };
                var res = ApiHelper.GetApiUtls(CurrentShop).ProductQueryProductProhibitedWord(req);
                var infoLst = new List<ProhibitedInfo>();
                if (res != null)
                {
                    if (res.DetailWords != null)
                        infoLst.AddRange(res?.DetailWords.Select(s => s.Convert()));
                    if (res.KeyWords != null)
                        infoLst.AddRange(res?.KeyWords.Select(s => s.Convert()));
                    if (res.PropertiesWords != null)
                        infoLst.AddRange(res?.PropertiesWords.Select(s => s.Convert()));
                    if (res.TitleWords != null)
                        infoLst.AddRange(res?.TitleWords.Select(s => s.Convert()));
                }
                return infoLst.ToArray();
            }
            catch (ApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e))
                    return findAeProductProhibitedWords(categoryId, title, keywords, productProperties, detail);
                throw;
            }
        }
        /// <summary>
        /// Publishes the converted product. On success the server's product id is written back, the
        /// local state becomes Default and the online state becomes Draft. On failure the product
        /// is marked Timeout with the server's message before the exception is thrown.
        /// </summary>
        private bool publish(AliProduct product)
        {
            try
            {
                // converAliProduct runs before the call, so its exceptions, such as an unsupported
                // ReduceStrategy or a malformed image URI, escape without the re-authorisation
                // retry.
                var relt = ApiHelper.GetApiUtls(CurrentShop).ProductReleaseOrEditProduct(converAliProduct(product));

                if (relt.Data)
                {
                    product.ProductId = relt.ProductId.ToInt64();
                    product.LocalState = LocalState.Default;
                    product.ErrorMessage = string.Empty;
                    product.OnlineState = ProductOnlineState.Draft;
                }
                else
                {
                    // The product keeps this Timeout state and message even when the retry later
                    // succeeds, because the success branch then resets them.
                    product.LocalState = LocalState.Timeout;
                    product.ErrorMessage = relt.ErrorMsg;
                    throw new AliApiException("ProductReleaseOrEditProduct", relt.ErrorCode, relt.Remark, relt.ErrorMsg);
                }
                return relt.Data;
            }
            catch (AliApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e.ErrorCode))
                    return publish(product);
                throw;
            }
        }

        /// <summary>
        /// Builds the SDK request for publishing from an AliProduct. It reverses most of
        /// AliProductConver, with fixed USD currency, cleaned image URLs and a default SKU when the
        /// product has no SKU list.
        /// </summary>
        private ProductInfo converAliProduct(AliProduct product)
        {
            var productInfo = new ProductInfo();
            productInfo.AddUnit = product.AddUnit;
            productInfo.AddWeight = (decimal)product.AddWeight;
            productInfo.BaseUnit = product.BaseUnit;
            productInfo.BulkDiscount = product.BulkDiscount;
            productInfo.BulkOrder = product.BulkOrder;
            productInfo.IsBulk = product.IsBulk;
            productInfo.CategoryId = product.CategoryId.ToString();
            productInfo.CurrencyCode = "USD";
            productInfo.DeliveryTime = product.DeliveryTime;
            productInfo.Detail = product.Detail;
            productInfo.FreightTemplateId = product.FreightTemplateId.ToString();
            productInfo.GrossWeight = (decimal)product.GrossWeight;
            productInfo.Height = product.PackageHeight;
            List<string> imgsUrls = new List<string>();
            for (int i = 0; i < product.Images.Length; i++)
            {
                // Each occurrence of ":80" is removed before parsing, and then the query is cut
                // off. For example, "host:80/a.jpg?x=1" gives "host/a.jpg". new Uri throws on a
                // string it cannot parse.
                var imgUri = new Uri(product.Images[i].ImageUri.Replace(":80", string.Empty));

                if (string.IsNullOrEmpty(imgUri.Query))
                    imgsUrls.Add(imgUri.OriginalString);
                else
                    imgsUrls.Add(imgUri.OriginalString.Replace(imgUri.Query, string.Empty));
            }
            productInfo.ImageUrls = imgsUrls;
            productInfo.IsPackSell = product.IsPackSell;
            productInfo.Length = product.PackageLength;
            productInfo.LotNum = (int)product.LotNum;
            var mobileDetail = MobileDetail.ConvertTo(product.MobileDetail);
            // An empty mobile detail leaves the request field at its default instead of sending an
            // empty string.
            if (!string.IsNullOrEmpty(mobileDetail))
                productInfo.MobileDetail = mobileDetail;
            if (product.NationalQuoteConfiguration != null && product.NationalQuoteConfiguration.HasValue)
                productInfo.NationalQuote = nationalQuoteConverter(product.NationalQuoteConfiguration);
            productInfo.PackageType = product.PackageType;
            if ((product.PropertyList != null && product.PropertyList.Count > 0) || (product.CustomPropertyList != null && product.CustomPropertyList.Count > 0))
                productInfo.ProductAttributes = productAttrInfoConverter(product);
            productInfo.ProductId = product.ProductId?.ToString();
            // Mirrors the read side. Without SKU prices, one SKU is built from the product-level
            // stock, price and code, which is the shape AliProductConver collapses back onto the
            // product.
            if (product.SkuPriceList != null && product.SkuPriceList.Count > 0)
            {
                productInfo.ProductSkus = productSkusConverter(product.SkuPriceList);
            }
            else
            {
                // "0.##" gives at most two decimals and no trailing zeros, for example 12.5
                // becomes "12.5", 3 becomes "3" and 9.999 becomes "10".
                productInfo.ProductSkus = new List<ProductSkus> { new ProductSkus { IpmSkuStock = (int)product.IpmSkuStock, SkuPrice = product.ProductPrice.ToString("0.##"), SkuCode = product.SkuCode, CurrencyCode = "USD" } };
            }
            productInfo.ProductPrice = (decimal)product.ProductPrice;
            productInfo.ProductUnit = product.UnitID.ToString();
            productInfo.PromiseTemplateId = product.PromiseTemplateID.ToString();
            // Throws ArgumentOutOfRangeException for any strategy other than inventory or payment.
            productInfo.ReduceStrategy = reduceStrategyEnumConver(product.ReduceStrategy);
            productInfo.SizeChartId = product.SizeChartId;
            productInfo.Subject = product.Subject;
            productInfo.ValidNum = product.WsValidNum;
            if (product.MediaId != null && product.MediaId.Any())
            {
                // A media id that does not convert gets the value ToInt64(0) returns instead of
                // failing the whole list.
                var videos = product.MediaId.Select(mediaId => new VideoInfo() { MediaId = mediaId.ToInt64(0) }).ToList();
                productInfo.Videos = videos;
            }
            productInfo.Width = product.PackageWidth;
            return productInfo;
        }

        /// <summary>
        /// Builds one request SKU per price entry with USD currency. Each entry's property objects
        /// become SkuPropertys holding the ids, display name and image URI.
        /// </summary>
        private IEnumerable<ProductSkus> productSkusConverter(IEnumerable<AliProductSkuPrice> skuPrices)
        {
            var skusLst = new List<ProductSkus>();
            foreach (var item in skuPrices)
            {
                var skuItem = new ProductSkus()
                {
                    IpmSkuStock = (int)item.IpmSkuStock,
                    SkuCode = item.SkuCode,
                    SkuPrice = item.SkuPrice.ToString("0.##"),
                    CurrencyCode = "USD",
                    SkuPropertys = item.SkuPropertyList.Select(s => new SkuPropertys
                    {
                        PropertyValueDisplayName = s.CustomAttrValue,
                        PropertyValueId = s.AttrValueId.ToString(),
                        SkuImage = s.CustomImage?.ImageUri,
                        SkuPropertyId = s.AttrId.ToString(),
                    }),
                };
                skusLst.Add(skuItem);
            }
            return skusLst;
        }

        /// <summary>
        /// Standard properties go first with their ids and text value, followed by custom ones with
        /// only name and value. The result is the inverse of the PId split in AliProductConver.
        /// </summary>
        private IEnumerable<ProductAttributeInfo> productAttrInfoConverter(AliProduct product)
        {
            var attrInfos = new List<ProductAttributeInfo>();
            if (product.PropertyList != null && product.PropertyList.Any())
            {
                foreach (var prop in product.PropertyList)
                {
                    attrInfos.Add(new ProductAttributeInfo()
                    {
                        PId = prop.AttrId.ToString(),
                        PValueId = prop.AttrValueId.ToString(),
                        PValue = prop.AttrValue,
                    });
                }
            }
            if (product.CustomPropertyList != null && product.CustomPropertyList.Any())
            {
                foreach (var prop in product.CustomPropertyList)
                {
                    attrInfos.Add(new ProductAttributeInfo()
                    {
                        PName = prop.Name,
                        PValue = prop.Value,
                    });
                }
            }
            return attrInfos;
        }

        /// <summary>
        /// Turns each configured country into a quote row carrying the type's name. For Relative
        /// the Relative value is sent in the Percentage field, and any other type adds no rows.
        /// </summary>
        private IEnumerable<AeopNationalQuote> nationalQuoteConverter(NationalQuoteConfiguration national)
        {
            var quotes = new List<AeopNationalQuote>();
            foreach (var item in national.ConfigurationData)
            {
                switch (national.ConfigurationType)
                {
                    case NationalQuoteConfigurationType.Percentage:
                        quotes.Add(new AeopNationalQuote()
                        {
                            ConfigurationType = national.ConfigurationType.ToString(),
                            Percentage = item.Percentage,
                            ShiptoCountry = item.ShiptoCountry,
                        });
                        break;
                    case NationalQuoteConfigurationType.Relative:
                        quotes.Add(new AeopNationalQuote()
                        {
                            ConfigurationType = national.ConfigurationType.ToString(),
                            Percentage = item.Relative,
                            ShiptoCountry = item.ShiptoCountry,
                        });
                        break;
                }
            }
            return quotes;
        }

        /// <summary>
        /// The inverse of SdkReduceStrategyEnumConverter. Unlike that method, an unlisted value
        /// throws instead of falling back to payment.
        /// </summary>
        private ReduceStrategyEnum reduceStrategyEnumConver(AliReduceStrategy strategy)
        {
            switch (strategy)
            {
                case AliReduceStrategy.inventory:
                    return ReduceStrategyEnum.ORDER_CLOSE_INVENTORY;
                case AliReduceStrategy.payment:
                    return ReduceStrategyEnum.PAY_SUCCESS_INVENTORY;
                default:
                    throw new ArgumentOutOfRangeException("strategy", strategy, null);
            }
        }

        private bool editSimpleProductFiled(long productId, string fieldName, string fieldvalue)
        {
            try
            {
                // One field is sent as a single-entry dictionary. Success depends on the first
                // result's Data being true.
                var res = ApiHelper.GetApiUtls(CurrentShop).ProductEditProdcutSimpleFiled(productId.ToString(), new Dictionary<string, string> { { fieldName, fieldvalue } });
                if (res.FirstOrDefault()?.Data != true)
                    throw new AliApiException("ProductEditProdcutSimpleFiled", res.FirstOrDefault()?.ErrorCode, res.FirstOrDefault()?.Remark, res.FirstOrDefault()?.ErrorMsg);
                return true;
            }
            catch (AliApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e.ErrorCode))
                    return editSimpleProductFiled(productId, fieldName, fieldvalue);
                throw;
            }
        }
        /// <summary>
        /// Sends only stock, SKU code and property ids for each option, with no price, so prices
        /// stay as they are.
        /// </summary>
        private bool editSKUStocks(long productId, AliProductSkuOption[] skuOptions)
        {
            try
            {
                var productSkus = new List<ProductSkus>();
                foreach (var option in skuOptions)
                {
                    productSkus.Add(new ProductSkus()
                    {
                        IpmSkuStock = option.TargetIpmSkuStock,
                        SkuCode = option.SkuCode,
                        SkuPropertys = option.SkuPropertyList?.Select(s => new SkuPropertys()
                        {
                            PropertyValueId = s.AttrValueId.ToString(),
                            SkuPropertyId = s.AttrId.ToString(),
                        }),
                    });
                }
                var req = new EditProdcutSkuStocks()
                {
                    ProductId = productId.ToString(),
                    ProductSkus = productSkus
                };
                var res = ApiHelper.GetApiUtls(CurrentShop).ProductEditProdcutSkuStocks(req);

                if (!res.Data)
                    throw new AliApiException("ProductEditProdcutSkuStocks", res.ErrorCode, res.Remark, res.ErrorMsg);
                return res.Data;
            }
            catch (AliApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e.ErrorCode))
                    return editSKUStocks(productId, skuOptions);
                throw;
            }
        }

        /// <summary>
        /// Full edit used when the category changes: the new category id, all attributes and SKUs
        /// go in one request. Without SKU prices, a default SKU is built the same way as in
        /// converAliProduct.
        /// </summary>
        private bool editProductAttrBySkus(AliProduct product)
        {
            try
            {
                var req = new EditProductInfoRequest()
                {
                    CategoryId = product.CategoryId.ToString(),
                    ProductId = product.ProductId.ToString(),
                    ProductAttributes = productAttrInfoConverter(product),
                };
                if (product.SkuPriceList != null && product.SkuPriceList.Any())
                    req.ProductSkus = productSkusConverter(product.SkuPriceList);
                else
                    req.ProductSkus = new List<ProductSkus> { new ProductSkus { IpmSkuStock = (int)product.IpmSkuStock, SkuPrice = product.ProductPrice.ToString("0.##"), SkuCode = product.SkuCode, CurrencyCode = "USD" } };
                var res = ApiHelper.GetApiUtls(CurrentShop).ProductEditProductInfo(req);
                if (!res.Data)
                    throw new AliApiException("ProductEditProductInfo", res.ErrorCode, res.Remark, res.ErrorMsg);
                return res.Data;
            }
            catch (AliApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e.ErrorCode))
                    return editProductAttrBySkus(product);
                throw;
            }
        }
        private bool editProductAttrByAttr(AliProduct product)
        {
            try
            {
                // Attributes only. ToList materialises them here, unlike editProductAttrBySkus,
                // which passes the converter's result on directly.
                var res = ApiHelper.GetApiUtls(CurrentShop).ProductEditProductCategoryInfo(new EditProductCategoryInfo() { ProductId = product.ProductId.ToString(), ProductAttributes = productAttrInfoConverter(product).ToList() });
                if (!res.Data)
                    throw new AliApiException("ProductEditProductCategoryInfo", res.ErrorCode, res.Remark, res.ErrorMsg);
                return res.Data;
            }
            catch (AliApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e.ErrorCode))
                    return editProductAttrByAttr(product);
                throw;
            }
        }
        /// <summary>
        /// Returns a partial AliProduct holding only weight, category and package size; every other
        /// field keeps its default. A null result gives null.
        /// </summary>
        private AliProduct QueryProductInfo(long productId)
        {
            try
            {
                var res = ApiHelper.GetApiUtls(CurrentShop).ProductSimpleQuery(productId.ToString());
                if (res == null)
                    return null;
                return new AliProduct()
                {
                    GrossWeight = (double)res.GrossWeight,
                    CategoryId = res.CategoryId.ToInt64(0),
                    PackageLength = (int)res.Length,
                    PackageWidth = (int)res.Width,
                    PackageHeight = (int)res.Height
                };
            }
            catch (ApiException e)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, e))
                    return QueryProductInfo(productId);
                throw;
            }
        }
    }
}
