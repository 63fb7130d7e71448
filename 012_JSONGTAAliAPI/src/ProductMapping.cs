/*
 * Converts AliExpress product API types from the Qimen SDK to the internal AliProduct model and
 * back, and also maps three read-only responses: product groups, size chart templates and
 * prohibited-word checks. The read path, Mapping on the product response, flattens a single SKU
 * that has no properties onto product-level fields. Otherwise it builds a deduplicated SKU
 * property list that every SKU price shares. The write paths, EditMapping, PostMapping and the
 * three partial edit mappers, reverse this: a non-empty SkuPriceList becomes one request SKU per
 * price, and an empty one becomes a single SKU built from product-level price, stock and code.
 * Image URLs lose their query strings in both directions, and the full edit and publish requests
 * send their prices in USD.
 */
using JSON.GTA.Ali.Entity;
using JSON.GTA.ComponentModel;
using Newtonsoft.Json;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// Holds only static extension methods and no fields, so calls share no state and can run in
    /// any order.
    /// </summary>
    public static class ProductMapping
    {
        /// <summary>
        ///  将阿里接口中的AliProduct映射到内部的AliProduct用于返回给仓库
        /// </summary>
        /// <param name="response">阿里接口返回结果</param>
        /// <returns></returns>
        public static AliProduct Mapping(this AliexpressPostproductFindaeproductbyidResponse response)
        {
            // A null response or a null Result returns null rather than an empty product, so
            // callers must check the return value.
            if (response?.Result != null)
            {
                // ProductPrice is set first from the product and can be overwritten below by the
                // SKU price when the product has exactly one SKU without properties.
                var product = response.Result;

                // Bulk pricing counts as on only from two units up: BulkOrder 1 gives IsBulk false
                // and 3 gives true, and the writers send the bulk fields only when it is on.
                // GroupIds is null, not empty, when the source list is null or empty. ImageURLs is
                // a ';'-separated string whose parts each lose their query, so "a.jpg?w=1;b.jpg"
                // yields a.jpg and b.jpg. Source is null for a blank Src, IsTaobao is true only
                // for Src exactly "tdx", and MediaId stays null when the multimedia or video list
                // is absent.
                var aliProduct = new AliProduct
                {
                    IsBulk = product.BulkOrder >= 2,
                    BulkDiscount = (Int32)product.BulkDiscount,
                    BulkOrder = (Int32)product.BulkOrder,
                    Subject = product.Subject,
                    IsPackSell = product.IsPackSell,
                    AddUnit = (Int32)product.AddUnit,
                    AddWeight = product.AddWeight.ToDouble(0.01),
                    BaseUnit = (Int32)product.BaseUnit,
                    CategoryId = product.CategoryId,
                    DeliveryTime = product.DeliveryTime.ToByte(1),
                    Detail = product.Detail,
                    FreightTemplateId = product.FreightTemplateId,
                    GmtCreate = product.GmtCreate.ToDateTime(),
                    GmtModified = product.GmtModified.ToDateTime(),
                    GrossWeight = product.GrossWeight.ToDouble(0.001),
                    GroupIds = product.GroupIds != null && product.GroupIds.Any() ? new SortReadOnlyCollection<Int64>(product.GroupIds.Select(s => s.ToInt64(0)).ToArray()) : null,
                    Images = AliProductImage.Create(RemoveUrlsQueryString(product.ImageURLs.Split(';'))),
                    Source = !string.IsNullOrWhiteSpace(product.Src) ? product.Src : null,
                    IsTaobao = product.Src == "tdx",
                    LotNum = (UInt32)product.LotNum,
                    MediaId = product.AeopAEMultimedia?.AeopAEVideos?.Select(s => s.MediaId.ToString()).ToArray(),
                    MobileDetail = MobileDetail.CreateInstance(product.MobileDetail),
                    OfflineReason = WsDisplayConveter(product.WsDisplay),
                    WsOfflineDate = product.WsOfflineDate.ToDateTime(),
                    OnlineState = product.ProductStatusType.ToEmun(ProductOnlineState.offline),
                    PackageHeight = (Int32)product.PackageHeight,
                    PackageLength = (Int32)product.PackageLength,
                    PackageType = product.PackageType,
                    PackageWidth = (Int32)product.PackageWidth,
                    ProductId = product.ProductId,
                    ProductPrice = product.ProductPrice.ToDouble(0.1),
                    PromiseTemplateID = product.PromiseTemplateId,
                    UnitID = product.ProductUnit.ToInt32(0),
                    WsValidNum = product.WsValidNum.ToInt32(0),
                    ReduceStrategy = product.ReduceStrategy.ToEmun(AliReduceStrategy.minusStock),
                    SizeChartId = product.SizechartId,
                };

                // SKU data is read only when at least one SKU is present; otherwise IpmSkuStock,
                // SkuCode and both SKU lists keep their AliProduct defaults.
                if (product.AeopAeProductSKUs != null && product.AeopAeProductSKUs.Any())
                {
                    // finish records that the single-SKU shortcut has taken the SKU data, so the
                    // matrix build below must be skipped.
                    var finish = false;
                    // Only a product with exactly one SKU that carries no properties is treated as
                    // a plain product; a single SKU with properties still goes through the matrix
                    // build.
                    if (product.AeopAeProductSKUs.Count() == 1)
                    {
                        var skuItem = product.AeopAeProductSKUs.FirstOrDefault();
                        if (skuItem != null)
                        {
                            if (skuItem.AeopSKUPropertyList == null || !skuItem.AeopSKUPropertyList.Any())
                            {
                                // Stock, price and code move to product-level fields, replacing
                                // the ProductPrice set in the initializer. The writers rebuild one
                                // request SKU from these same fields when SkuPriceList is empty,
                                // so this shape survives a read-then-write round trip.
                                aliProduct.IpmSkuStock = skuItem.IpmSkuStock.ToInt32(1);
                                aliProduct.ProductPrice = skuItem.SkuPrice.ToDouble(0.1);
                                // A blank SkuCode leaves the product's SkuCode untouched rather
                                // than storing whitespace.
                                if (!string.IsNullOrWhiteSpace(skuItem.SkuCode))
                                {
                                    aliProduct.SkuCode = skuItem.SkuCode;
                                }
                                finish = true;
                            }
                        }
                    }

                    if (!finish)
                    {
                        // propertyList keeps each distinct (AttrId, AttrValueId) pair once across
                        // all SKUs, while priceList gets exactly one entry per SKU.
                        var propertyList = new List<AliProductSkuProperty>();
                        var priceList = new List<AliProductSkuPrice>();
                        foreach (var skuItem in product.AeopAeProductSKUs)
                        {
                            // skuProperties holds this SKU's own properties in the order the API
                            // lists them, and it becomes the property list of its price entry.
                            var skuProperties = new List<AliProductSkuProperty>();
                            if (skuItem.AeopSKUPropertyList != null)
                            {
                                foreach (var skuProperty in skuItem.AeopSKUPropertyList)
                                {
                                    var attrValueId = skuProperty.PropertyValueId;
                                    var attrId = skuProperty.SkuPropertyId;
                                    // The lookup is a linear scan over every property seen so far
                                    // and matches on both the attribute id and the value id.
                                    var property = propertyList.FirstOrDefault(p => p.AttrId == attrId && p.AttrValueId == attrValueId);
                                    // A new pair goes into both lists. A repeated pair reuses the
                                    // existing instance, so every SKU sharing a value points to
                                    // the same object. For SKUs red/S and red/M, propertyList ends
                                    // with three entries (red, S, M) and priceList with two.
                                    if (property == null)
                                    {
                                        property = new AliProductSkuProperty(attrId, attrValueId);
                                        skuProperties.Add(property);
                                        propertyList.Add(property);
                                    }
                                    else
                                    {
                                        skuProperties.Add(property);
                                    }
                                    // Because instances are shared, a later SKU with the same pair
                                    // overwrites the custom name and image set by an earlier one,
                                    // so the last SKU wins; the image URL also loses its query
                                    // string.
                                    property.CustomAttrValue = skuProperty.PropertyValueDefinitionName;
                                    property.CustomImage = AliProductImage.Create(RemoveUrlQueryString(skuProperty.SkuImage));
                                }
                            }
                            // A SKU whose property list is null still gets a price entry, with an
                            // empty property list.
                            var skuPrice = new AliProductSkuPrice(skuProperties);
                            priceList.Add(skuPrice);
                            skuPrice.SkuPrice = skuItem.SkuPrice.ToDouble(0.1);
                            // Unlike the single-SKU path, stock is a plain cast rather than the
                            // ToInt32 conversion, and SkuCode is copied even when blank.
                            skuPrice.IpmSkuStock = (Int32)skuItem.IpmSkuStock;
                            skuPrice.SkuCode = skuItem.SkuCode;
                        }

                        // Both lists are wrapped read-only. They are assigned only in this branch,
                        // so the single-SKU shortcut leaves them at their defaults.
                        aliProduct.SkuPropertyList = new ReadOnlyCollection<AliProductSkuProperty>(propertyList);
                        aliProduct.SkuPriceList = new ReadOnlyCollection<AliProductSkuPrice>(priceList);
                    }
                }

                // Properties split into category properties, which have a positive AttrNameId, and
                // free custom name/value pairs. Both lists are replaced whenever the API sent a
                // property array, even an empty one.
                if (product.AeopAeProductPropertys != null)
                {
                    var propertyList = new List<AliProductProperty>();
                    var customPropertyList = new List<AliProductCustomProperty>();
                    foreach (var attr in product.AeopAeProductPropertys)
                    {
                        if (attr.AttrNameId > 0)
                        {
                            // A positive AttrValueId selects a predefined value. Zero or less
                            // falls back to the free-text AttrValue, so value id 0 with value
                            // "cotton" stores the text.
                            propertyList.Add(attr.AttrValueId > 0 ? new AliProductProperty(attr.AttrNameId, attr.AttrValueId) : new AliProductProperty(attr.AttrNameId, attr.AttrValue));
                        }
                        else
                        {
                            var customProperty = new AliProductCustomProperty();

                            // A null name or value is skipped, so the custom property keeps
                            // whatever its constructor set.
                            if (attr.AttrName != null)
                            {
                                customProperty.Name = attr.AttrName;
                            }

                            if (attr.AttrValue != null)
                            {
                                customProperty.Value = attr.AttrValue;
                            }

                            customPropertyList.Add(customProperty);
                        }
                    }
                    aliProduct.PropertyList = new ReadOnlyCollection<AliProductProperty>(propertyList);
                    aliProduct.CustomPropertyList = new ReadOnlyCollection<AliProductCustomProperty>(customPropertyList);
                }

                // The quote configuration is mapped only when the object, its data and its type
                // are all present; otherwise NationalQuoteConfiguration keeps its default.
                if (product.AeopNationalQuoteConfiguration != null && product.AeopNationalQuoteConfiguration.ConfigurationData != null && product.AeopNationalQuoteConfiguration.ConfigurationType != null)
                {
                    // The literal "absolute" is compared case-sensitively. Its data goes to
                    // GetNationalQuotePrice and no items are kept.
                    if (product.AeopNationalQuoteConfiguration.ConfigurationType == "absolute")
                    {
                        aliProduct.NationalQuoteConfiguration = new JSON.GTA.Ali.Entity.NationalQuoteConfiguration(product.AeopNationalQuoteConfiguration.ConfigurationType.ToEmun(NationalQuoteConfigurationType.absolute), items: null
                            , price: JSON.GTA.Ali.Entity.NationalQuoteConfiguration.GetNationalQuotePrice(product.AeopNationalQuoteConfiguration.ConfigurationData));
                    }
                    else
                    {
                        // Every other type, percentage included, treats the data as a JSON array
                        // of NationalQuoteConfigurationItem. Malformed JSON makes JsonConvert
                        // throw out of Mapping.
                        var items = JsonConvert.DeserializeObject<NationalQuoteConfigurationItem[]>(product.AeopNationalQuoteConfiguration.ConfigurationData);
                        aliProduct.NationalQuoteConfiguration = new Entity.NationalQuoteConfiguration(product.AeopNationalQuoteConfiguration.ConfigurationType.ToEmun(NationalQuoteConfigurationType.percentage), items: items, price: null);
                    }
                }

                return aliProduct;
            }

            return null;
        }

        #region AliProductMapping
        #region 草稿箱接口
        /// <summary>
        /// 将内部AliProduct转换为阿里发布接口需要的AliProduct实体
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public static AliexpressPostproductEditaeproductRequest.AeopAeProductDomain EditMapping(this AliProduct product)
        {
            // Builds the draft edit request. Unlike PostMapping it carries ProductId, which
            // identifies the existing product to change.
            var productEntity = new AliexpressPostproductEditaeproductRequest.AeopAeProductDomain();
            productEntity.ProductId = product.ProductId;
            productEntity.IsPackSell = product.IsPackSell;
            // The pack-sell unit and weight fields are sent only when IsPackSell is true;
            // otherwise they stay unset in the request.
            if (productEntity.IsPackSell == true)
            {
                productEntity.AddUnit = product.AddUnit;
                // "0.###" keeps at most three decimals and drops trailing zeros, so 1.23456
                // becomes "1.235" and 2.0 becomes "2".
                productEntity.AddWeight = product.AddWeight.ToString("0.###");
                productEntity.BaseUnit = product.BaseUnit;
            }
            // Bulk fields are sent only when IsBulk is true, which Mapping derives from BulkOrder
            // >= 2.
            if (product.IsBulk == true)
            {
                productEntity.BulkDiscount = product.BulkDiscount;
                productEntity.BulkOrder = product.BulkOrder;
            }
            productEntity.CategoryId = product.CategoryId;
            productEntity.CurrencyCode = "USD";//货币编码，下载固定为USD
            productEntity.DeliveryTime = product.DeliveryTime;
            productEntity.Detail = product.Detail;
            productEntity.FreightTemplateId = product.FreightTemplateId;
            productEntity.GrossWeight = product.GrossWeight.ToString("0.###");

            productEntity.PackageHeight = product.PackageHeight;
            productEntity.PackageLength = product.PackageLength;
            productEntity.PackageWidth = product.PackageWidth;
            productEntity.PackageType = product.PackageType;
            productEntity.LotNum = product.LotNum;
            // "0.##" rounds to two decimals, so 19.999 becomes "20" and 19.5 becomes "19.5".
            productEntity.ProductPrice = product.ProductPrice.ToString("0.##");
            productEntity.ProductUnit = product.UnitID;
            productEntity.PromiseTemplateId = product.PromiseTemplateID;
            // The reduce strategy is sent as the enum member's name.
            productEntity.ReduceStrategy = product.ReduceStrategy.ToString();
            // A size chart id of zero or below is left unset rather than sent.
            if (product.SizeChartId > 0)
            {
                productEntity.SizechartId = product.SizeChartId;
            }
            productEntity.Subject = product.Subject;
            productEntity.WsValidNum = product.WsValidNum;

            var imageList = new List<string>();
            // Images must not be null, and each ImageUri must be an absolute URI, or the Uri
            // constructor throws UriFormatException.
            for (int i = 0; i < product.Images.Length; i++)
            {
                Uri uri = new Uri(product.Images[i].ImageUri.Replace(":80", string.Empty));
                if (string.IsNullOrEmpty(uri.Query))
                {
                    imageList.Add(uri.OriginalString);
                }
                else
                {
                    // Uri.Query includes the leading '?', so replacing it removes the whole query
                    // from the original text.
                    imageList.Add(uri.OriginalString.Replace(uri.Query, string.Empty));
                }
            }
            // The API takes the images as one ';'-joined string, the same format Mapping splits
            // on.
            productEntity.ImageURLs = string.Join(";", imageList);
            var mobileDetail = MobileDetail.ConvertTo(product.MobileDetail);
            // The mobile detail is set only when the conversion yields a non-empty string.
            if (!string.IsNullOrEmpty(mobileDetail))
                productEntity.MobileDetail = mobileDetail;
            // The type is sent as the lower-cased enum name. Without a usable configuration, the
            // draft still sends a percentage configuration with null data, whereas PostMapping
            // leaves the field out.
            if (product.NationalQuoteConfiguration?.HasValue == true)
            {
                productEntity.AeopNationalQuoteConfiguration = new AliexpressPostproductEditaeproductRequest.AeopNationalQuoteConfigurationDomain
                {
                    ConfigurationData = product.NationalQuoteConfiguration.ToJsonStringForConfigurationData(),
                    ConfigurationType = product.NationalQuoteConfiguration.ConfigurationType.ToString().ToLower()
                };
            }
            else
            {
                productEntity.AeopNationalQuoteConfiguration = new AliexpressPostproductEditaeproductRequest.AeopNationalQuoteConfigurationDomain
                {
                    ConfigurationData = null,
                    ConfigurationType = "percentage"
                };
            }

            // The property list is created only when at least one standard or custom property
            // exists; otherwise AeopAeProductPropertys stays unset.
            if ((product.PropertyList != null && product.PropertyList.Count > 0) || (product.CustomPropertyList != null && product.CustomPropertyList.Count > 0))
            { 
                productEntity.AeopAeProductPropertys = new List<AliexpressPostproductEditaeproductRequest.AeopAeProductPropertyDomain>();
                if (product.PropertyList?.Any() == true)
                {
                    foreach (var proeprty in product.PropertyList)
                    {
                        var productAttr = new AliexpressPostproductEditaeproductRequest.AeopAeProductPropertyDomain
                        {
                            AttrNameId = proeprty.AttrId
                        };
                        // A property with a value id sends only the id, and one without sends the
                        // free text, mirroring how Mapping chose between the two constructors.
                        if (proeprty.AttrValueId.HasValue)
                        {
                            // Here the nullable id goes through ToInt64(0), while PostMapping and
                            // the partial mappers assign it directly.
                            productAttr.AttrValueId = proeprty.AttrValueId.ToInt64(0);
                        }
                        else
                        {
                            productAttr.AttrValue = proeprty.AttrValue;
                        }
                        productEntity.AeopAeProductPropertys.Add(productAttr);
                    }
                }
                if (product.CustomPropertyList?.Any() == true)
                {
                    // Custom properties are appended after the standard ones and carry only a name
                    // and a value, with no ids.
                    foreach (var proeprty in product.CustomPropertyList)
                    {
                        var productAttr = new AliexpressPostproductEditaeproductRequest.AeopAeProductPropertyDomain
                        {
                            AttrName = proeprty.Name,
                            AttrValue = proeprty.Value
                        };
                        productEntity.AeopAeProductPropertys.Add(productAttr);
                    }
                }
            }
            // Each SKU price becomes one request SKU built from the shared property instances, so
            // a property that several SKUs share is sent once per SKU.
            if (product.SkuPriceList != null && product.SkuPriceList.Count > 0)
            {
                productEntity.AeopAeProductSKUs = product.SkuPriceList.Select(price => new AliexpressPostproductEditaeproductRequest.AeopAeProductSkuDomain
                {
                    IpmSkuStock = (Int32)price.IpmSkuStock,//SKU库存，单包商品发货件数/多包商品发货包数
                    SkuCode = price.SkuCode,
                    SkuPrice = price.SkuPrice.ToString("0.##"),//默认申明价值
                    CurrencyCode = "USD",
                    AeopSKUProperty = price.SkuPropertyList.Select(s => new AliexpressPostproductEditaeproductRequest.AeopSkuPropertyDomain
                    {
                        PropertyValueDefinitionName = s.CustomAttrValue,
                        PropertyValueId = s.AttrValueId,
                        SkuImage = s.CustomImage?.ImageUri,
                        SkuPropertyId = s.AttrId,
                    }).ToList(),
                }).ToList();
            }
            else
            {
                // With no SKU list, the product is sent as a single SKU built from product-level
                // stock, price and code, the reverse of the single-SKU shortcut in Mapping.
                productEntity.AeopAeProductSKUs = new List<AliexpressPostproductEditaeproductRequest.AeopAeProductSkuDomain>
                {
                    new AliexpressPostproductEditaeproductRequest.AeopAeProductSkuDomain
                    {
                        IpmSkuStock = (Int32)product.IpmSkuStock,//SKU库存，单包商品发货件数/多包商品发货包数
                        SkuPrice = product.ProductPrice.ToString("0.##"),//默认申明价值
                        SkuCode = product.SkuCode,
                        CurrencyCode = "USD",
                    }
                };
            }

            // Videos are sent only when MediaId has entries, and each string id is converted back
            // to Int64.
            if (product.MediaId?.Any() == true)
            {
                var items = product.MediaId.Select(mediaId => new AliexpressPostproductEditaeproductRequest.AeopAeVideoDomain { MediaId = mediaId.ToInt64() });
                productEntity.AeopAEMultimedia = new AliexpressPostproductEditaeproductRequest.AeopAeMultimediaDomain
                {
                    AeopAEVideos = items.ToList()
                };
            }

            return productEntity;
        }
        #endregion
        #region 发布产品接口
        /// <summary>
        /// 将内部AliProduct转换为阿里发布接口需要的AliProduct实体
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public static AliexpressPostproductPostaeproductRequest.AeopAeProductDomain PostMapping(this AliProduct product)
        {
            // Builds the publish request for a new product. Field rules match EditMapping, but no
            // ProductId is set and the quote configuration is left out when there is none.
            var productEntity = new AliexpressPostproductPostaeproductRequest.AeopAeProductDomain();
            // The pack-sell and bulk fields follow the same conditions as in EditMapping.
            productEntity.IsPackSell = product.IsPackSell;
            if (productEntity.IsPackSell == true)
            {
                productEntity.AddUnit = product.AddUnit;
                productEntity.AddWeight = product.AddWeight.ToString("0.###");
                productEntity.BaseUnit = product.BaseUnit;
            }
            if (product.IsBulk == true)
            {
                productEntity.BulkDiscount = product.BulkDiscount;
                productEntity.BulkOrder = product.BulkOrder;
            }
            productEntity.CategoryId = product.CategoryId;
            productEntity.CurrencyCode = "USD";//货币编码，下载固定为USD
            productEntity.DeliveryTime = product.DeliveryTime;
            productEntity.Detail = product.Detail;
            productEntity.FreightTemplateId = product.FreightTemplateId;
            productEntity.GrossWeight = product.GrossWeight.ToString("0.###");

            productEntity.PackageHeight = product.PackageHeight;
            productEntity.PackageLength = product.PackageLength;
            productEntity.PackageWidth = product.PackageWidth;
            productEntity.PackageType = product.PackageType;
            productEntity.LotNum = product.LotNum;
            productEntity.ProductPrice = product.ProductPrice.ToString("0.##");
            productEntity.ProductUnit = product.UnitID;
            productEntity.PromiseTemplateId = product.PromiseTemplateID;
            productEntity.ReduceStrategy = product.ReduceStrategy.ToString();
            if (product.SizeChartId > 0)
            {
                productEntity.SizechartId = product.SizeChartId;
            }
            productEntity.Subject = product.Subject;
            productEntity.WsValidNum = product.WsValidNum;
            
            var imageList = new List<string>();
            // Image handling is the same as in EditMapping: the text ":80" is removed, each URL
            // must parse as absolute, and each query is cut.
            for (int i = 0; i < product.Images.Length; i++)
            {
                Uri uri = new Uri(product.Images[i].ImageUri.Replace(":80", string.Empty));
                if (string.IsNullOrEmpty(uri.Query))
                {
                    imageList.Add(uri.OriginalString);
                }
                else
                {
                    imageList.Add(uri.OriginalString.Replace(uri.Query, string.Empty));
                }
            }
            productEntity.ImageURLs = string.Join(";", imageList);
            var mobileDetail = MobileDetail.ConvertTo(product.MobileDetail);
            if (!string.IsNullOrEmpty(mobileDetail))
                productEntity.MobileDetail = mobileDetail;
            // Without a usable quote configuration, AeopNationalQuoteConfiguration is not set at
            // all, unlike the draft path.
            if (product.NationalQuoteConfiguration?.HasValue == true)
            {
                productEntity.AeopNationalQuoteConfiguration = new AliexpressPostproductPostaeproductRequest.AeopNationalQuoteConfigurationDomain
                {
                    ConfigurationData = product.NationalQuoteConfiguration.ToJsonStringForConfigurationData(),
                    ConfigurationType = product.NationalQuoteConfiguration.ConfigurationType.ToString().ToLower()
                };
            }

            // Property conversion matches EditMapping, except that AttrValueId is assigned without
            // conversion.
            if ((product.PropertyList != null && product.PropertyList.Count > 0) || (product.CustomPropertyList != null && product.CustomPropertyList.Count > 0))
            {
                productEntity.AeopAeProductPropertys = new List<AliexpressPostproductPostaeproductRequest.AeopAeProductPropertyDomain>();
                if (product.PropertyList?.Any() == true)
                {
                    foreach (var proeprty in product.PropertyList)
                    {
                        var productAttr = new AliexpressPostproductPostaeproductRequest.AeopAeProductPropertyDomain
                        {
                            AttrNameId = proeprty.AttrId
                        };
                        if (proeprty.AttrValueId.HasValue)
                        {
                            productAttr.AttrValueId = proeprty.AttrValueId;
                        }
                        else
                        {
                            productAttr.AttrValue = proeprty.AttrValue;
                        }
                        productEntity.AeopAeProductPropertys.Add(productAttr);
                    }
                }
                if (product.CustomPropertyList?.Any() == true)
                {
                    foreach (var proeprty in product.CustomPropertyList)
                    {
                        var productAttr = new AliexpressPostproductPostaeproductRequest.AeopAeProductPropertyDomain
                        {
                            AttrName = proeprty.Name,
                            AttrValue = proeprty.Value
                        };
                        productEntity.AeopAeProductPropertys.Add(productAttr);
                    }
                }
            }
            // The SKU rule matches EditMapping: one request SKU per price entry, or one
            // product-level SKU when the list is empty.
            if (product.SkuPriceList != null && product.SkuPriceList.Count > 0)
            {
                productEntity.AeopAeProductSKUs = product.SkuPriceList.Select(price => new AliexpressPostproductPostaeproductRequest.AeopAeProductSkuDomain
                {
                    IpmSkuStock = (Int32)price.IpmSkuStock,//SKU库存，单包商品发货件数/多包商品发货包数
                    SkuCode = price.SkuCode,
                    SkuPrice = price.SkuPrice.ToString("0.##"),//默认申明价值
                    CurrencyCode = "USD",
                    AeopSKUProperty = price.SkuPropertyList.Select(s => new AliexpressPostproductPostaeproductRequest.AeopSkuPropertyDomain
                    {
                        PropertyValueDefinitionName = s.CustomAttrValue,
                        PropertyValueId = s.AttrValueId,
                        SkuImage = s.CustomImage?.ImageUri,
                        SkuPropertyId = s.AttrId,
                    }).ToList(),
                }).ToList();
            }
            else
            {
                productEntity.AeopAeProductSKUs = new List<AliexpressPostproductPostaeproductRequest.AeopAeProductSkuDomain>
                {
                    new AliexpressPostproductPostaeproductRequest.AeopAeProductSkuDomain
                    {
                        IpmSkuStock = (Int32)product.IpmSkuStock,//SKU库存，单包商品发货件数/多包商品发货包数
                        SkuPrice = product.ProductPrice.ToString("0.##"),//默认申明价值
                        SkuCode = product.SkuCode,
                        CurrencyCode = "USD",
                    }
                };
            }
            // Videos follow the same rule as in the draft request.
            if (product.MediaId?.Any() == true)
            {
                var items = product.MediaId.Select(mediaId => new AliexpressPostproductPostaeproductRequest.AeopAeVideoDomain() { MediaId = mediaId.ToInt64() });
                productEntity.AeopAEMultimedia = new AliexpressPostproductPostaeproductRequest.AeopAeMultimediaDomain
                {
                    AeopAEVideos = items.ToList()
                };
            }
            return productEntity;
        }
        #endregion
        #region 商品属性接口
        /// <summary>
        /// 将属性转换为接口
        /// </summary>
        public static List<AliexpressPostproductEditproductcidattidskuRequest.AeopAeProductPropertyDomain> EditProductAttrMapping(this AliProduct product)
        {
            // Builds only the property part of the category, attribute and SKU edit request. The
            // result is never null and is empty when the product has no properties; standard
            // properties come first, then custom ones.
            var productEntityAtte = new List<AliexpressPostproductEditproductcidattidskuRequest.AeopAeProductPropertyDomain>();
            if ((product.PropertyList != null && product.PropertyList.Count > 0) || (product.CustomPropertyList != null && product.CustomPropertyList.Count > 0))
            {
                if (product.PropertyList?.Any() == true)
                {
                    foreach (var proeprty in product.PropertyList)
                    {
                        var productAttr = new AliexpressPostproductEditproductcidattidskuRequest.AeopAeProductPropertyDomain
                        {
                            AttrNameId = proeprty.AttrId
                        };
                        // A value id wins over free text, as in EditMapping.
                        if (proeprty.AttrValueId.HasValue)
                        {
                            productAttr.AttrValueId = proeprty.AttrValueId;
                        }
                        else
                        {
                            productAttr.AttrValue = proeprty.AttrValue;
                        }
                        productEntityAtte.Add(productAttr);
                    }
                }
                if (product.CustomPropertyList?.Any() == true)
                {
                    foreach (var proeprty in product.CustomPropertyList)
                    {
                        var productAttr = new AliexpressPostproductEditproductcidattidskuRequest.AeopAeProductPropertyDomain
                        {
                            AttrName = proeprty.Name,
                            AttrValue = proeprty.Value
                        };
                        productEntityAtte.Add(productAttr);
                    }
                }
            }
            return productEntityAtte;
        }
        /// <summary>
        /// 将sku转换为接口
        /// </summary>
        public static List<AliexpressPostproductEditproductcidattidskuRequest.AeopAeProductSkuDomain> EditSkuAttrMapping(this AliProduct product)
        {
            // Returns the SKU part of the same request and never returns null, because an empty
            // SkuPriceList still produces one SKU from product-level stock, price and code.
            if (product.SkuPriceList != null && product.SkuPriceList.Count > 0)
            {
                return product.SkuPriceList.Select(price => new AliexpressPostproductEditproductcidattidskuRequest.AeopAeProductSkuDomain
                {
                    IpmSkuStock = (Int32)price.IpmSkuStock,//SKU库存，单包商品发货件数/多包商品发货包数
                    SkuCode = price.SkuCode,
                    SkuPrice = price.SkuPrice.ToString("0.##"),//默认申明价值
                    CurrencyCode = "USD",
                    AeopSKUProperty = price.SkuPropertyList.Select(s => new AliexpressPostproductEditproductcidattidskuRequest.AeopSkuPropertyDomain
                    {
                        PropertyValueDefinitionName = s.CustomAttrValue,
                        PropertyValueId = s.AttrValueId,
                        SkuImage = s.CustomImage?.ImageUri,
                        SkuPropertyId = s.AttrId,
                    }).ToList(),
                }).ToList();
            }
            else
            {
                return new List<AliexpressPostproductEditproductcidattidskuRequest.AeopAeProductSkuDomain>
                {
                    new AliexpressPostproductEditproductcidattidskuRequest.AeopAeProductSkuDomain
                    {
                        IpmSkuStock =(Int32)product.IpmSkuStock,//SKU库存，单包商品发货件数/多包商品发货包数
                        SkuPrice = product.ProductPrice.ToString("0.##"),//默认申明价值
                        SkuCode = product.SkuCode,
                        CurrencyCode = "USD",
                    }
                };
            }
        }
        /// <summary>
        /// 完善商品属性
        /// </summary>
        public static List <AliexpressPostproductEditproductcategoryattributRequest.AeopAeProductPropertyDomain > EditProAttr(this AliProduct product)
        {
            // Performs the same property conversion as EditProductAttrMapping, but for the
            // category-attribute completion request type; the result is empty, never null, when
            // there are no properties.
            var productEntityAtte = new List<AliexpressPostproductEditproductcategoryattributRequest.AeopAeProductPropertyDomain>();
            if ((product.PropertyList != null && product.PropertyList.Count > 0) || (product.CustomPropertyList != null && product.CustomPropertyList.Count > 0))
            {
                if (product.PropertyList?.Any() == true)
                {
                    foreach (var proeprty in product.PropertyList)
                    {
                        var productAttr = new AliexpressPostproductEditproductcategoryattributRequest.AeopAeProductPropertyDomain
                        {
                            AttrNameId = proeprty.AttrId
                        };
                        if (proeprty.AttrValueId.HasValue)
                        {
                            productAttr.AttrValueId = proeprty.AttrValueId;
                        }
                        else
                        {
                            productAttr.AttrValue = proeprty.AttrValue;
                        }
                        productEntityAtte.Add(productAttr);
                    }
                }
                if (product.CustomPropertyList?.Any() == true)
                {
                    foreach (var proeprty in product.CustomPropertyList)
                    {
                        var productAttr = new AliexpressPostproductEditproductcategoryattributRequest.AeopAeProductPropertyDomain
                        {
                            AttrName = proeprty.Name,
                            AttrValue = proeprty.Value
                        };
                        productEntityAtte.Add(productAttr);
                    }
                }
            }
            return productEntityAtte;
        }
        #endregion
        #endregion
        /// <summary>
        /// 将阿里接口返回的分组信息映射到内部的类型
        /// </summary>
        /// <param name="response">阿里接口返回的分组信息</param>
        /// <returns>对应的分组信息</returns>
        public static AliProductGroup[] Mapping(this AliexpressProductProductgroupsGetResponse response)
        {
            // A null response or an empty target list returns an empty array, never null. The
            // groups keep the order of TargetList.
            var groups = new List<AliProductGroup>();
            if (response != null)
            {
                if (response.Result?.TargetList?.Any() == true)
                {
                    foreach (var group in response.Result.TargetList)
                    {
                        var groupId = group.GroupId;
                        var groupName = group.GroupName;
                        // Top-level groups with a non-positive id or an empty name are dropped.
                        if (groupId > 0 && !string.IsNullOrEmpty(groupName))
                        {
                            // Child groups are copied without the id and name check and without
                            // trimming; only the top-level name is trimmed.
                            if (group.ChildGroupList?.Any() == true)
                            {
                                groups.Add(new AliProductGroup(groupId, groupName.Trim(), group.ChildGroupList.Select(s => new AliProductGroup(s.GroupId, s.GroupName)).ToList()));
                            }
                            else
                            {
                                groups.Add(new AliProductGroup(groupId, groupName.Trim()));
                            }
                        }
                    }
                }
            }
            return groups.ToArray();
        }

        /// <summary>
        /// 将阿里接口返回的尺码模板映射到内部的类型
        /// </summary>
        /// <param name="response">阿里接口返回的尺码模板信息</param>
        /// <returns>对应的尺码模板</returns>
        public static ProductSizeChart[] Mapping(this AliexpressOfferGetsizetemplatesbycategoryidResponse response)
        {
            // Returns an empty array rather than null when the response, its result or its
            // template list is missing or empty.
            if (response?.Result?.SizechartDTOList?.Any() == true)
            {
                return response.Result.SizechartDTOList.Select(s => new ProductSizeChart
                {
                    Default = s.IsDefault.ToBoolean(false),
                    ModelName = s.ModelName,
                    Name = s.Name,
                    SizeChartId = s.SizechartId
                }).ToArray();
            }
            return new ProductSizeChart[0];
        }

        /// <summary>
        /// 检查违禁词
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static ProhibitedInfo[] Mapping(this AliexpressPostproductFindproductprohibitedwordsResponse response)
        {
            // Words from the four categories are joined in a fixed order: detail, keywords,
            // properties, then title, each tagged with its ProhibitedKind. A null response or
            // result gives an empty array.
            var infos = new List<ProhibitedInfo>();
            var result = response?.Result;
            if (result != null)
            {
                if (result.DetailProhibitedWord != null)
                {
                    infos.AddRange(result.DetailProhibitedWord.Select(word=>
                    {
                        var kind = ProhibitedKind.详情违禁词;
                        var prohibitedWord = word.PrimaryWord;
                        // Type strings are parsed with ToEmun, passing ProhibitedType.Other as its
                        // second argument; a null Types list gives a null array, not an empty one.
                        var prohibitedTypes = word.Types?.Select(t => t.ToEmun(ProhibitedType.Other)).ToArray();
                        return new ProhibitedInfo(kind, prohibitedWord, prohibitedTypes);
                    }));
                }
                if (result.KeywordsProhibitedWords != null)
                {
                    infos.AddRange(result.KeywordsProhibitedWords.Select(word =>
                    {
                        var kind = ProhibitedKind.关键词违禁词;
                        var prohibitedWord = word.PrimaryWord;
                        var prohibitedTypes = word.Types?.Select(t => t.ToEmun(ProhibitedType.Other)).ToArray();
                        return new ProhibitedInfo(kind, prohibitedWord, prohibitedTypes);
                    }));
                }
                if (result.ProductPropertiesProhibitedWords != null)
                {
                    infos.AddRange(result.ProductPropertiesProhibitedWords.Select(word =>
                    {
                        var kind = ProhibitedKind.属性违禁词;
                        var prohibitedWord = word.PrimaryWord;
                        var prohibitedTypes = word.Types?.Select(t => t.ToEmun(ProhibitedType.Other)).ToArray();
                        return new ProhibitedInfo(kind, prohibitedWord, prohibitedTypes);
                    }));
                }
                if (result.TitleProhibitedWords != null)
                {
                    infos.AddRange(result.TitleProhibitedWords.Select(word =>
                    {
                        var kind = ProhibitedKind.标题违禁词;
                        var prohibitedWord = word.PrimaryWord;
                        var prohibitedTypes = word.Types?.Select(t => t.ToEmun(ProhibitedType.Other)).ToArray();
                        return new ProhibitedInfo(kind, prohibitedWord, prohibitedTypes);
                    }));
                }
            }
            return infos.ToArray();
        }
        #region Convert
        /// <summary>
        /// Maps the API's offline reason code to an RSApi resource text. Null and any unknown code
        /// fall to the default and yield an empty string, which Mapping stores as OfflineReason.
        /// </summary>
        private static String WsDisplayConveter(string offShelReason)
        {
            switch (offShelReason)
            {
                case "expire_offline": return RSApi.expire_offline;
                case "user_offline": return RSApi.user_offline;
                case "violate_offline": return RSApi.violate_offline;
                case "punish_offline": return RSApi.punish_offline;
                case "degrade_offline": return RSApi.degrade_offline;
                case "industry_offline": return RSApi.industry_offline;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Rewrites the array in place and returns the same instance, so the caller's array is
        /// changed too.
        /// </summary>
        private static String[] RemoveUrlsQueryString(String[] imageUrls)
        {
            for (var i = 0; i < imageUrls.Length; i++)
            {
                imageUrls[i] = RemoveUrlQueryString(imageUrls[i]);
            }
            return imageUrls;
        }

        /// <summary>
        /// Cuts at the last '?', so "x.jpg?a=1?b=2" becomes "x.jpg?a=1". A URL without '?' and a
        /// null or blank input are returned unchanged.
        /// </summary>
        private static String RemoveUrlQueryString(String imageUrl)
        {
            if (!string.IsNullOrWhiteSpace(imageUrl))
            {
                var last = imageUrl.LastIndexOf('?');
                if (last != -1)
                {
                    return imageUrl.Substring(0, last);
                }
            }
            return imageUrl;
        }
        #endregion
    }
}
