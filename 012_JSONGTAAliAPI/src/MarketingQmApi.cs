/*
 * Wraps a shop's remote marketing endpoints for limited-discount promotions: listing promotions,
 * creating and editing them, adding, editing and removing their products, reading their product
 * ids and restocking a product. Each method follows one pattern: build a typed request whose Id is
 * shop.ShopIdentity, get a client from ApiHelper.GetQmApi(shop), send it, log the API name,
 * parameters and response, pass the response to ApiHelper.HandleError, then read the result. The
 * class holds no fields, so calls share no state. The product-level methods take a promotionId
 * that comes from outside them, for example from QueryMarketingList results or the value
 * AddDiscountPromotion returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;
using QimenCloud.Api;
using JSON.GTA.Exceptions;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;


namespace JSON.GTA.Ali.API
{
    public class MarketingQmApi
    {
        #region 构造函数
        private MarketingQmApi()
        {
        }
        #region 公共静态属性
        /// <summary>
        /// The single shared instance; together with the private constructor it is the only way to
        /// reach these methods.
        /// </summary>
        public static MarketingQmApi Current { get; } = new MarketingQmApi();
        #endregion

        #endregion

        #region 公共方法
        /// <summary>
        /// Fetches one page of promotions filtered by type and status, with the enum names sent as
        /// strings via ToString. totalPage reports how many pages exist, so a caller can loop
        /// currentPage from its first value up to totalPage.
        /// </summary>
        public MarketingPromotion[] QueryMarketingList(OnlineShop shop, PromotionType promType, PromotionStatus status, int currentPage, out int totalPage)
        {
            // The page size is fixed at 20, so a store with 45 matching promotions yields three
            // pages of 20, 20 and 5.
            AliexpressMarketingPromotionlistRequest request = new AliexpressMarketingPromotionlistRequest
            {
                Id = shop.ShopIdentity,
                MarketingPromotionQuery_ = new AliexpressMarketingPromotionlistRequest.AeopMarketingPromotionQueryDomain
                {
                    CurrentPage = currentPage,
                    PageSize = 20,
                    PromType = promType.ToString(),
                    Status = status.ToString()
                }
            };

            AliexpressMarketingPromotionlistResponse response = ApiHelper.GetQmApi(shop).MarketingPromotionList(request);
            // Logging comes before the error check, so the raw response is recorded whatever the
            // check then does.
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);

            ApiHelper.HandleError(response);

            // Falls back to 1 when the response or its TotalPage is null, so a paging loop still
            // runs exactly once; a TotalPage of 5 gives 5.
            totalPage = (int?)response?.TotalPage ?? 1;

            // Converting the response into MarketingPromotion objects for this shop is left to
            // MarketingMapping.
            return MarketingMapping.Mapping(response, shop);
        }
        /// <summary>
        /// Creates a limited-discount promotion and returns the response's Target value, or null
        /// when no response object came back.
        /// </summary>
        public long? AddDiscountPromotion(OnlineShop shop, string promotionName, bool hasPromo, DateTime promotionStartTime, DateTime promotionEndTime)
        {
            // Both times are written as 24-hour text with no offset; the DateTime is formatted as
            // is, so its Kind is ignored and no time-zone conversion takes place.
            var request = new AliexpressMarketingLimitdiscountpromotionCreateRequest
            {
                Id = shop.ShopIdentity,
                ParamLimitedDiscInputDto_ = new AliexpressMarketingLimitdiscountpromotionCreateRequest.AeopLimitedDiscInputDtoDomain
                {
                    HasPromo = hasPromo,
                    PromotionEndTime = promotionEndTime.ToString("yyyy-MM-dd HH:mm:ss"),//"2017-06-15 17:52:39"
                    PromotionName = promotionName,
                    PromotionStartTime = promotionStartTime.ToString("yyyy-MM-dd HH:mm:ss")//"2017-06-15 17:52:39"
                }
            };

            AliexpressMarketingLimitdiscountpromotionCreateResponse response = ApiHelper.GetQmApi(shop).MarketingLimitdiscountpromotionCreate(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);

            return response?.Target;
        }
        /// <summary>
        /// Edits the name and time window of an existing promotion; it returns nothing, so any
        /// failure is left for HandleError to surface.
        /// </summary>
        public void UpdateDiscountPromotion(OnlineShop shop, long promotionId, string promotionName, DateTime promotionStartTime, DateTime promotionEndTime)
        {
            var request = new AliexpressMarketingDiscountpromotioneditRequest
            {
                Id = shop.ShopIdentity,
                ParamLimitedDiscInputDto_ = new AliexpressMarketingDiscountpromotioneditRequest.AeopLimitedDiscInputDtoDomain
                {
                    PromotionEndTime = promotionEndTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    PromotionId = promotionId,
                    PromotionName = promotionName,
                    PromotionStartTime = promotionStartTime.ToString("yyyy-MM-dd HH:mm:ss")
                }
            };

            AliexpressMarketingDiscountpromotioneditResponse response = ApiHelper.GetQmApi(shop).MarketingDiscountpromotionedit(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);

        }
        /// <summary>
        /// Puts products into a promotion by copying the caller's PromotionProduct into the
        /// request's nested DTOs, one store product per entry in ProductObjects, each with its
        /// per-terminal discounts and per-SKU quantities. Returns the response's IsSuccess flag.
        /// </summary>
        public bool AddPromotionProduct(OnlineShop shop, PromotionProduct product, long promotionId)
        {
            var prodInputDto = new AliexpressMarketingLimiteddiscountpromotionRequest.AeopLimitedDiscProductInputDtoDomain();
            // The fans-discount flag and the club discount rate are sent as their ToString text
            // rather than as typed values.
            prodInputDto.ExistStoreFansDiscount = product.ExistStoreFansDiscount.ToString();
            prodInputDto.PromotionId = promotionId;
            prodInputDto.StoreClubDiscountRate = product.StoreClubDiscountRate.ToString();
            // Select on a null ProductObjects, ProductDiscountList or SkuInventoryList throws
            // ArgumentNullException, so every list must be present, though it may be empty.
            prodInputDto.ProductObjects = product.ProductObjects.Select(p =>
            {
                return new AliexpressMarketingLimiteddiscountpromotionRequest.AeopStorePromProductDomain
                {
                    BuyMaxNum = p.BuyMaxNum,
                    ProductId = p.ProductId,
                    UsedWarehouse = p.UsedWarehouse,
                    ProductDiscountList = p.ProductDiscountList.Select(d =>
                    {
                        return new AliexpressMarketingLimiteddiscountpromotionRequest.AeopProductDiscountInfoDomain
                        {
                            Discount = d.Discount,
                            Terminal = d.Terminal.ToString()
                        };
                    }).ToList(),
                    SkuInventoryList = p.SkuInventoryList.Select(s =>
                    {
                        return new AliexpressMarketingLimiteddiscountpromotionRequest.AeopSkuInventoryInfoDomain
                        {
                            Quantity = s.Quantity,
                            SkuAttr = s.SkuAttr
                        };
                    }).ToList()
                };
            }).ToList();

            // The request carries the product DTO under LimitedDiscProductInputDto_; the edit call
            // below uses a differently named property.
            var request = new AliexpressMarketingLimiteddiscountpromotionRequest
            {
                Id = shop.ShopIdentity,
                LimitedDiscProductInputDto_ = prodInputDto
            };

            AliexpressMarketingLimiteddiscountpromotionResponse response = ApiHelper.GetQmApi(shop).MarketingLimiteddiscountpromotion(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);

            return response.IsSuccess;
        }
        /// <summary>
        /// Same mapping as AddPromotionProduct but built from the edit request's nested types and
        /// sent to the edit endpoint, so changes to one mapping need the same change in the other.
        /// </summary>
        public bool UpdatePromotionProduct(OnlineShop shop, PromotionProduct product, long promotionId)
        {
            var prodInputDto = new AliexpressMarketingLimitdiscountpromotioneditRequest.AeopLimitedDiscProductInputDtoDomain();
            prodInputDto.ExistStoreFansDiscount = product.ExistStoreFansDiscount.ToString();
            prodInputDto.PromotionId = promotionId;
            prodInputDto.StoreClubDiscountRate = product.StoreClubDiscountRate.ToString();
            prodInputDto.ProductObjects = product.ProductObjects.Select(p =>
            {
                return new AliexpressMarketingLimitdiscountpromotioneditRequest.AeopStorePromProductDomain
                {
                    BuyMaxNum = p.BuyMaxNum,
                    ProductId = p.ProductId,
                    UsedWarehouse = p.UsedWarehouse,
                    ProductDiscountList = p.ProductDiscountList.Select(d =>
                    {
                        return new AliexpressMarketingLimitdiscountpromotioneditRequest.AeopProductDiscountInfoDomain
                        {
                            Discount = d.Discount,
                            Terminal = d.Terminal.ToString()
                        };
                    }).ToList(),
                    SkuInventoryList = p.SkuInventoryList.Select(s =>
                    {
                        return new AliexpressMarketingLimitdiscountpromotioneditRequest.AeopSkuInventoryInfoDomain
                        {
                            Quantity = s.Quantity,
                            SkuAttr = s.SkuAttr
                        };
                    }).ToList()
                };
            }).ToList();

            // Here the DTO goes into ParamLimitedDiscProductInputDto_, not
            // LimitedDiscProductInputDto_ as in the add call.
            var request = new AliexpressMarketingLimitdiscountpromotioneditRequest
            {
                Id = shop.ShopIdentity,
                ParamLimitedDiscProductInputDto_ = prodInputDto
            };

            AliexpressMarketingLimitdiscountpromotioneditResponse response = ApiHelper.GetQmApi(shop).MarketingLimitdiscountpromotionedit(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);

            return response.IsSuccess;

        }
        /// <summary>
        /// Removes the listed products from a promotion; the ids are sent as decimal strings, so
        /// 1005 becomes "1005".
        /// </summary>
        public bool DeletePromotionProduct(OnlineShop shop, List<long> productIds, long promotionId)
        {
            var request = new AliexpressMarketingLimitdiscountpromotiondelRequest
            {
                Id = shop.ShopIdentity,
                ParamAeopLimitedDiscProductIdDTO_ = new AliexpressMarketingLimitdiscountpromotiondelRequest.AeopLimitedDiscProductIdDtoDomain
                {
                    ProductIdList = productIds.Select(p => p.ToString()).ToList(),
                    PromotionId = promotionId
                }
            };

            AliexpressMarketingLimitdiscountpromotiondelResponse response = ApiHelper.GetQmApi(shop).MarketingLimitdiscountpromotiondel(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            // Returns true only when Result.Target is true; a null response, null Result or null
            // Target all give false.
            return response?.Result?.Target == true;

        }
        /// <summary>
        /// Returns the ids of the products in a promotion, or null when the response, its Result or
        /// its ProductList is null; ToArray hands the caller a new array.
        /// </summary>
        public long[] QueryPromotionProductIds(OnlineShop shop, long promotionId)
        {
            var request = new AliexpressMarketingQueryproductlistreRequest { Id = shop.ShopIdentity, PromotionId = promotionId };
            AliexpressMarketingQueryproductlistreResponse response = ApiHelper.GetQmApi(shop).MarketingQueryproductlistre(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);

            return response?.Result?.ProductList?.ToArray();
        }
        /// <summary>
        /// Sets a new promotional stock for one product in a promotion, checks the promotion-level
        /// error fields on top of HandleError, and returns whether the result flag is true.
        /// </summary>
        public bool RestockLimitedDiscountPromProduct(OnlineShop shop, long promotionId, AliProduct product, int stock)
        {
            var request = new AliexpressMarketingRestocklimiteddiscountproductRequest
            {
                Id = shop.ShopIdentity,
                LdDTO_ = new AliexpressMarketingRestocklimiteddiscountproductRequest.LimitedDiscountPromProductDtoDomain
                {
                    ProductId = product.ProductId,
                    PromotionId = promotionId
                }
            };
            // This DTO is the one finally sent, because it replaces the request's LdDTO_ before
            // the call.
            var ldDTO = new AliexpressMarketingRestocklimiteddiscountproductRequest.LimitedDiscountPromProductDtoDomain
            {
                ProductId = product.ProductId,
                PromotionId = promotionId
            };

            // With a SKU price list, one stock entry is built per SKU and each gets the same stock
            // value: three SKUs and a stock of 50 give three entries of 50 each, one per SKU
            // rather than 50 shared across them.
            if (product.HasSkuPriceList)
            {
                ldDTO.PromProductSkuDTOList = product.SkuPriceList.Select(s =>
                {
                    return new AliexpressMarketingRestocklimiteddiscountproductRequest.PromProductSkuDtoDomain
                    {
                        IpmSkuStock = stock,
                        ProductId = product.ProductId,
                        PromProductSkuPropertys = s.SkuPropertyList.Select(p =>
                        {
                            // Each SKU attribute pair maps AttrId to SkuPropertyId and AttrValueId
                            // to PropertyValueId, identifying which SKU the stock applies to.
                            return new AliexpressMarketingRestocklimiteddiscountproductRequest.PromProductSkuPropertyDomain
                            {
                                PropertyValueId = p.AttrValueId,
                                SkuPropertyId = p.AttrId
                            };
                        }).ToList()
                    };
                }).ToList();
            }
            else
            {
                // Without SKU prices the product gets a single entry holding only the product id
                // and stock, with no property list.
                ldDTO.PromProductSkuDTOList = new List<AliexpressMarketingRestocklimiteddiscountproductRequest.PromProductSkuDtoDomain>()
                {
                    new AliexpressMarketingRestocklimiteddiscountproductRequest.PromProductSkuDtoDomain
                    {
                        IpmSkuStock = stock,
                        ProductId = product.ProductId
                    }
                };
            }
            request.LdDTO_ = ldDTO;

            AliexpressMarketingRestocklimiteddiscountproductResponse response = ApiHelper.GetQmApi(shop).MarketingRestocklimiteddiscountproduct(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);

            // A non-blank ErrorMsg inside PromotionResult is turned into an AliApiException
            // carrying the API name, the ErrorCode text and the message, even when HandleError did
            // not throw.
            if (!string.IsNullOrWhiteSpace(response.PromotionResult.ErrorMsg))
            {
                throw new AliApiException(request.GetApiName(), response.PromotionResult.ErrorCode.ToString(), response.PromotionResult.ErrorMsg);
            }

            // True only when PromotionResult.Result is true; a null result or a false flag returns
            // false.
            return response.PromotionResult?.Result == true;
        }
        #endregion
    }
}
