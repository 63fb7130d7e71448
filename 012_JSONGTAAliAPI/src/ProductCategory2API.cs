/*
 * Serves category and attribute queries for one shop. The public methods turn numeric ids into
 * strings and hand them to private helpers. These helpers call the API utilities that ApiHelper
 * returns for CurrentShop, then map the CategoryInfo records into AliProductCategory or
 * AliProductAttribute2 objects. Child-attribute results are cached as JSON files under the shop's
 * database path, one per category and parent-value combination, and reused while younger than 15
 * days. Each remote call catches ApiException and retries itself recursively when
 * ApiHelper.ShopAgainAuthorize reports the shop was reauthorized; otherwise the exception
 * propagates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Newtonsoft.Json;
using MS.Sdk;
using ApiException = MS.Sdk.ApiException;
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using JSON.GTA.Ali.Entity;

namespace JSON.GTA.Ali.API
{
    public class ProductCategory2API : IProductCategory2API, IMustHaveShopInfo
    {
        /// <summary>
        /// Every helper reads CurrentShop for paths and API access, so a null shop is rejected here
        /// rather than failing later.
        /// </summary>
        internal ProductCategory2API(OnlineShop currentShop)
        {
            if (currentShop == null)
            {
                throw new System.ArgumentNullException(nameof(currentShop));
            }
            this.CurrentShop = currentShop;
        }

        /// <summary>
        /// The default 0 is sent as "0" to the child-category query; the result goes through
        /// PostCategoryById, so an empty or null reply gives an empty array.
        /// </summary>
        public AliProductCategory[] GetChildrenPostCategoryById(long cateId = 0)
        {
            return getChildrenPostCategoryById(cateId.ToString());
        }

        public AliProductCategory GetPostCategoryById(long cateId)
        {
            // Null when the query returns no non-null category; only the first match is kept.
            return getPostCategoryById(cateId.ToString()).FirstOrDefault();
        }

        /// <summary>
        /// Pairs in parentAttrValueList narrow the returned attributes to a chosen parent path, and
        /// isRefresh bypasses the 15-day file cache.
        /// </summary>
        public AliProductAttribute2[] GetChildAttributesResultByPostCateIdAndPath(long cateId, List<KeyValuePair<long, long>> parentAttrValueList = null, bool isRefresh = false)
        {
            return NewGetChildAttrbutes(cateId, parentAttrValueList, isRefresh);
        }

        public OnlineShop CurrentShop { get; private set; }

        /// <summary>
        /// The folder is created on demand, and the file name is the joined pairs followed by
        /// typeName. For example, category 123 with pairs (5,7),(6,8) gives
        /// CategoryAttrInfo/123/5=7-6=8CategoryAttrInfo.json; with no pairs it is
        /// CategoryAttrInfo.json.
        /// </summary>
        private string GetDataPath(string categoryID, string parentAttrValuesList, string typeName)
        {
            var targetFolder = Path.Combine(CurrentShop.GetShopDBPath(false), "CategoryAttrInfo", categoryID);
            if (!Directory.Exists(targetFolder))
            {
                Directory.CreateDirectory(targetFolder);
            }
            return Path.Combine(targetFolder, string.Format("{0}{1}.json", parentAttrValuesList, typeName));
        }

        private AliProductAttribute2[] NewGetChildAttrbutes(long cateId, List<KeyValuePair<long, long>> parentAttrValuesList, bool isRefresh)
        {
            try
            {
                IEnumerable<string> eachValue = null;
                if (parentAttrValuesList != null)
                {
                    // The same "Key=Value" sequence builds both the cache file name (joined with
                    // "-") and the API argument array, so each cached file matches exactly one
                    // request.
                    eachValue = parentAttrValuesList.Select(item => string.Format("{0}={1}", item.Key, item.Value));
                }
                string documentPath = GetDataPath(cateId.ToString(), eachValue != null ? string.Join("-", eachValue) : "", "CategoryAttrInfo");
                FileInfo documentInfo = new FileInfo(documentPath);
                CategoryInfo result = null;
                // A file that does not exist reports a LastWriteTime far in the past, so its age
                // exceeds 15 days and the API is called on first use as well as on expiry.
                if ((DateTime.Now - documentInfo.LastWriteTime).TotalDays > 15 || isRefresh)
                {
                    result = ApiHelper.GetApiUtls(CurrentShop).ProductGetChildAttrInfos(cateId.ToString(), eachValue != null ? eachValue.ToArray() : null);
                    File.WriteAllText(documentPath, result != null ? result.ToJsonString() : null);
                }
                else
                {
                    try
                    {
                        result = JsonConvert.DeserializeObject<CategoryInfo>(File.ReadAllText(documentPath));
                    }
                    catch
                    {
                        // A cache file that cannot be read or parsed forces a refresh, recursing
                        // with isRefresh true so the file is overwritten from the API.
                        return NewGetChildAttrbutes(cateId, parentAttrValuesList, true);
                    }
                }
                // Callers get an empty array rather than null when there is no attribute info.
                AliProductAttribute2[] listResult = new AliProductAttribute2[0];
                if (result?.AttrInfo != null)
                {
                    listResult = AliProductAttributes(result);
                }
                return listResult;
            }
            catch (ApiException ex)
            {
                // The retry after reauthorization keeps the caller's isRefresh flag; exceptions
                // other than ApiException, such as file IO errors, are not caught here.
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, ex))
                {
                    return NewGetChildAttrbutes(cateId, parentAttrValuesList, isRefresh);
                }
                throw;
            }
        }

        /// <summary>
        /// Builds one object per AttrInfo entry at the same index. Entries marked IsSkuAttr always
        /// become the SKU variant whatever their show type; the rest are chosen by show type.
        /// </summary>
        private AliProductAttribute2[] AliProductAttributes(CategoryInfo result)
        {
            AliProductAttribute2[] aliAttributes = new AliProductAttribute2[result.AttrInfo.Count()];
            for (int i = 0; i < aliAttributes.Length; i++)
            {
                CategoryAttrInfo attrInfo = result.AttrInfo.ElementAt(i);
                AliProductAttributeShowTypes showType;
                // If parsing fails, showType keeps the enum's zero value, and the switch below
                // then takes whichever case matches that value.
                Enum.TryParse(attrInfo.AttrShowType, out showType);
                bool isVisble = attrInfo.IsVisible;
                bool iskeyAttr = attrInfo.IsKeyAttr;
                long attrID = ConvertExt.ToInt64(attrInfo.AttrId);
                List<AliProductAttributeValue2> valueLiset = GetAttributeValueList(attrInfo.AttrValues);
                AliNames2 attrNames = GetAttributeNames(attrInfo.AttrNameCn, attrInfo.AttrNameEn);
                string input = attrInfo.InputType;
                bool isRequred = attrInfo.IsRequired;
                if (attrInfo.IsSkuAttr)
                {
                    int skuDimension = attrInfo.SkuDimension;
                    bool isCustom = attrInfo.IsCustomName;
                    bool customImag = attrInfo.IsCustomImage;
                    string skuStyle = attrInfo.SkuStyle;
                    aliAttributes[i] = new AliProductAttribute2ForSku(attrID, attrNames, showType, input, iskeyAttr, isRequred, isVisble, valueLiset, skuDimension, isCustom, customImag, skuStyle);
                    continue;
                }
                switch (showType)
                {
                    case AliProductAttributeShowTypes.ListBox:
                        aliAttributes[i] = new AliProductAttribute2ForListBox(attrID, attrNames, showType, input, iskeyAttr, isRequred, isVisble, valueLiset);
                        break;
                    case AliProductAttributeShowTypes.Input:
                    case AliProductAttributeShowTypes.InputDouble:
                    case AliProductAttributeShowTypes.InputInt:
                        // Input-style attributes carry units from AttrUnitInfo instead of a value
                        // list.
                        aliAttributes[i] = new AliProductAttribute2ForInput(attrID, attrNames, showType, input, iskeyAttr, isRequred, isVisble, GetAttributeUnits(attrInfo.AttrUnitInfo));
                        break;
                    case AliProductAttributeShowTypes.CheckBox:
                        aliAttributes[i] = new AliProductAttribute2ForCheckBox(attrID, attrNames, showType, input, iskeyAttr, isRequred, isVisble, valueLiset);
                        break;
                    case AliProductAttributeShowTypes.RangeInput:
                        aliAttributes[i] = new AliProductAttribute2ForInterval(attrID, attrNames, showType, input, iskeyAttr, isRequred, isVisble, GetAttributeUnits(attrInfo.AttrUnitInfo));
                        break;
                    case AliProductAttributeShowTypes.GroupTable:
                        aliAttributes[i] = new AliProductAttribute2ForGroupTable(attrID, attrNames, showType, input, iskeyAttr, isRequred, isVisble, valueLiset);
                        break;
                    case AliProductAttributeShowTypes.GroupItem:
                        aliAttributes[i] = new AliProductAttribute2ForGroupItem(attrID, attrNames, showType, input, iskeyAttr, isRequred, isVisble, valueLiset);
                        break;
                    default:
                        // Unrecognised show types keep the common fields only, with no values or
                        // units.
                        aliAttributes[i] = new AliProductAttribute2ForUnknown(attrID, attrNames, showType, input, iskeyAttr, isRequred, isVisble);
                        break;
                }
            }
            return aliAttributes;
        }

        private IList<AliProductAttributeUnit2> GetAttributeUnits(IEnumerable<UnitInfo> unitInfos)
        {
            // Reuses an existing array instead of enumerating twice. Null or empty input returns
            // null, not an empty list, so input attributes may receive null units.
            var disUntiInfos = unitInfos as UnitInfo[] ?? (unitInfos != null ? unitInfos.ToArray() : null);
            if (disUntiInfos != null && disUntiInfos.Any())
            {
                {
                    List<AliProductAttributeUnit2> tampValue = new List<AliProductAttributeUnit2>(disUntiInfos.Count());

                    tampValue.AddRange(disUntiInfos.Select(unit => new AliProductAttributeUnit2(unit.Rate, unit.Name)));
                    return tampValue;
                }
            }
            return null;
        }

        private List<AliProductAttributeValue2> GetAttributeValueList(IEnumerable<AttrValueInfo> valueInfos)
        {
            // As with units, null or empty input yields null, so list-style attributes can be
            // built with a null value list.
            var disValueInfos = valueInfos as AttrValueInfo[] ?? (valueInfos != null ? valueInfos.ToArray() : null);
            if (disValueInfos != null && disValueInfos.Any())
            {
                List<AliProductAttributeValue2> tampValue = new List<AliProductAttributeValue2>();
                for (int i = 0; i < disValueInfos.Count(); i++)
                {
                    long valueID = ConvertExt.ToInt64(disValueInfos.ElementAt(i).AttrValueId);
                    AliNames2 valueNames = GetAttributeNames(disValueInfos.ElementAt(i).AttrNameCn, disValueInfos.ElementAt(i).AttrNameEn);
                    tampValue.Add(new AliProductAttributeValue2(valueID, valueNames));
                }
                return tampValue;
            }
            return null;
        }

        private AliNames2 GetAttributeNames(string cnName, string enName)
        {
            // Names are keyed by language code, "zh" for the Chinese name and "en" for the English
            // one.
            return new AliNames2(new Dictionary<string, string>() { { "zh", cnName }, { "en", enName } });
        }

        /// <summary>
        /// Unlike PostCategoryById, null entries are not skipped here, and ids go through
        /// Convert.ToInt64 instead of ConvertExt.
        /// </summary>
        private AliProductCategory[] GetCategory(IEnumerable<CategoryInfo> categoryInfos)
        {
            return categoryInfos.Select(categoryInfo => new AliProductCategory
            {
                ID = Convert.ToInt64(categoryInfo.Id),
                Isleaf = categoryInfo.Isleaf,
                Level = categoryInfo.Level,
                ParentCategoryId = Convert.ToInt64(categoryInfo.ParentId),
                Names = categoryInfo.Names,
            }).ToArray();
        }

        /// <summary>
        /// params lets one call query several ids; the false flag is passed straight to
        /// ProductQueryCategory.
        /// </summary>
        private AliProductCategory[] getPostCategoryById(params string[] categoryIds)
        {
            try
            {
                List<CategoryInfo> result = ApiHelper.GetApiUtls(CurrentShop).ProductQueryCategory(categoryIds, false);
                return PostCategoryById(result);
            }
            catch (ApiException ex)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, ex))
                {
                    return getPostCategoryById(categoryIds);
                }
                // Unlike the other helpers, a failure that cannot be fixed by reauthorization is
                // rethrown as AliApiException, keeping the error code and message.
                throw new AliApiException(ex.ErrorCode, ex.Message);
            }
        }

        /// <summary>
        /// Null entries in the reply are skipped, and a null or empty reply gives an empty array.
        /// </summary>
        private AliProductCategory[] PostCategoryById(List<CategoryInfo> result)
        {
            if (result != null && result.Any())
            {
                List<AliProductCategory> categories = new List<AliProductCategory>();
                foreach (CategoryInfo item in result)
                {
                    if (item != null)
                    {
                        categories.Add(new AliProductCategory()
                        {
                            ID = ConvertExt.ToInt64(item.Id),
                            Level = item.Level,
                            Isleaf = item.Isleaf,
                            Names = item.Names,
                            ParentCategoryId = ConvertExt.ToInt64(item.ParentId)
                        });
                    }
                }
                return categories.ToArray();
            }
            return new AliProductCategory[0];
        }

        private AliProductCategory[] getChildrenPostCategoryById(params string[] cateIds)
        {
            try
            {
                // Asks for the children of the given ids and maps them with the same rules as the
                // single-category query.
                List<CategoryInfo> result = ApiHelper.GetApiUtls(CurrentShop).ProductGetChildCategoryInfos(cateIds);
                return PostCategoryById(result);
            }
            catch (ApiException ex)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, ex))
                {
                    return getChildrenPostCategoryById(cateIds);
                }
                throw;
            }
        }
    }
}
