/*
 * Extension methods that turn AliExpress category API replies into this program's category and
 * attribute models. The two category overloads share one loop: skip null entries, copy id, level
 * and leaf flag, then fill Names from the entry's JSON name object. The attribute overload hands
 * the list to AliProductAttributes, which picks a model subtype per attribute and pulls in values
 * and units through the helpers below, all of which build zh/en name pairs with GetAttributeNames.
 * A missing or empty category list gives null, but a missing attribute list gives an empty array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JSON.GTA.Ali.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace JSON.GTA.Ali.API
{
    public static class CategoryMapping
    {
        /// <summary>
        /// Extension on the by-id reply; it yields at most one category, as noted before its
        /// return.
        /// </summary>
        public static AliProductCategory Mapping(this AliexpressCategoryGetpostcategorybyidResponse response)
        {
            // The null-conditional chain plus "== true" treats a null response, null Result, null
            // list or empty list alike, so each of these goes straight to the null return.
            if (response != null && response.Result?.AeopPostCategoryList?.Any() == true)
            {
                var categoryInfo = response.Result.AeopPostCategoryList;
                var rst = new List<AliProductCategory>();
                foreach (var category in categoryInfo)
                {
                    if (category != null)
                    {
                        // Level passes through ToInt32, so the model stores an int whatever type
                        // the reply uses.
                        var model = new AliProductCategory()
                        {
                            ID = category.Id,
                            Level = category.Level.ToInt32(),
                            Isleaf = category.Isleaf,
                            ParentCategoryId = category.Id
                        };
                        // Names holds a JSON object, and each top-level property becomes one entry
                        // keyed by its property name. For example, {"en":"Shoes"} adds the key
                        // "en" with the value "Shoes". ToList copies the children before the loop.
                        foreach (var namejo in JsonConvert.DeserializeObject<JObject>(category.Names).Children().ToList())
                        {
                            if (namejo is JProperty jp)
                            {
                                var key = jp.Name;
                                // For a plain string token ToString gives the bare text without
                                // quotes, while a nested object or array would give its JSON text.
                                var value = ((JToken)jp.Value).ToString();
                                model.Names.Add(key, value);
                            }
                        }

                        rst.Add(model);
                    }
                }

                // The by-id call is mapped like the child list, but its reply names no parent
                // and only the first non-null category is returned; null when the list is empty
                // or every entry is null.
                return rst.FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// The reply has no parent field, so the caller passes the id whose children were requested
        /// and each model gets it as its parent. Unlike the by-id overload, every non-null entry is
        /// kept, in reply order.
        /// </summary>
        public static AliProductCategory[] Mapping(this AliexpressCategoryGetchildrenpostcateResponse response, long parentCategoryId)
        {
            if (response != null && response.Result?.AeopPostCategoryList?.Any() == true)
            {
                var categoryInfo = response.Result.AeopPostCategoryList;
                var rst = new List<AliProductCategory>();
                foreach (var category in categoryInfo)
                {
                    if (category != null)
                    {
                        var model = new AliProductCategory()
                        {
                            ID = category.Id,
                            Level = category.Level.ToInt32(),
                            Isleaf = category.Isleaf,
                            ParentCategoryId = parentCategoryId
                        };
                        foreach (var namejo in JsonConvert.DeserializeObject<JObject>(category.Names).Children().ToList())
                        {
                            if (namejo is JProperty jp)
                            {
                                var key = jp.Name;
                                var value = ((JToken)jp.Value).ToString();
                                model.Names.Add(key, value);
                            }
                        }

                        rst.Add(model);
                    }
                }

                return rst.ToArray();
            }
            // Callers must handle null here, not an empty array, when the reply has no categories.
            return null;
        }

        /// <summary>
        /// Gives an empty array rather than null when there are no attributes, so callers can loop
        /// over the result without a null check.
        /// </summary>
        public static AliProductAttribute2[] Mapping(
            this AliexpressCategoryGetchildattributesresultbypostResponse response)
        {
            if (response != null && response.Result?.Attributes?.Any() == true)
            {
                return AliProductAttributes(response.Result.Attributes);
            }

            return new AliProductAttribute2[0];
        }

        /// <summary>
        /// Builds one model per input attribute at the same index. Each attribute is sorted by its
        /// SKU flag first, then by its parsed show type.
        /// </summary>
        private static AliProductAttribute2[] AliProductAttributes(
            List<AliexpressCategoryGetchildattributesresultbypostResponse.AeopAttributeDtoDomain> result)
        {
            // The array length matches the input count, and each branch below fills slot i, so no
            // slot stays unset.
            AliProductAttribute2[] model = new AliProductAttribute2[result.Count];
            for (int i = 0; i < model.Length; i++)
            {
                var attribute = result[i];
                // 1.AttributeShowTypeValue
                AliProductAttributeShowTypes showType;
                // The TryParse result is ignored. An unmatched string leaves showType at the
                // enum's zero value, and the switch then uses whichever case matches that value.
                Enum.TryParse(attribute.AttributeShowTypeValue, out showType);
                // 2.Visible
                var visible = attribute.Visible;
                // 3.KeyAttribute
                var keyAttribute = attribute.KeyAttribute;
                // 4.Id
                var id = attribute.Id;
                // 5.Values
                var valueList = GetAttributeValueList(attribute.Values);
                // 6.Names
                var nameInfo = JsonConvert.DeserializeObject<JObject>(attribute.Names);
                // Value<string> returns null when the key is absent, so a name JSON lacking zh or
                // en still builds an AliNames2 pair, with null for that language.
                var cnName = nameInfo.Value<string>(nameof(CodeEnum.Code.zh));
                var enName = nameInfo.Value<string>(nameof(CodeEnum.Code.en));
                var names = GetAttributeNames(cnName, enName);
                // 7.InputType
                var inputType = attribute.InputType;
                // 8.Required
                var required = attribute.Required;

                // The SKU check runs before the show-type switch, so a SKU attribute always
                // becomes the SKU subtype whatever its show type is, and its units are not read.
                if (attribute.Sku)
                {
                    // 1.Spec
                    var spec = attribute.Spec;
                    // 2.CustomizedName
                    var customizedName = attribute.CustomizedName;
                    // 3.CustomizedPic
                    var customizedPic = attribute.CustomizedPic;
                    // 4.SkuStyleValue
                    var skyStyleValue = attribute.SkuStyleValue;

                    model[i] = new AliProductAttribute2ForSku(
                        id, names, showType, inputType,
                        keyAttribute, required, visible, valueList,
                        (Int32)spec, customizedName, customizedPic,
                        skyStyleValue);
                    // continue skips the switch so the SKU model is not overwritten.
                    continue;
                }

                // The ListBox, CheckBox, GroupTable and GroupItem cases take the value list. The
                // three input kinds and Interval take units instead of values.
                switch (showType)
                {
                    case AliProductAttributeShowTypes.ListBox:
                        model[i] = new AliProductAttribute2ForListBox(
                            id, names, showType, inputType, keyAttribute, required, visible,
                            valueList);
                        break;
                    case AliProductAttributeShowTypes.TextFile:
                    case AliProductAttributeShowTypes.NumberFile:
                    case AliProductAttributeShowTypes.MultiselectFile:
                        var unitList = GetAttributeUnits(attribute.Units);
                        model[i] = new AliProductAttribute2ForInput(
                            id, names, showType, inputType, keyAttribute, required, visible,
                            unitList);
                        break;
                    case AliProductAttributeShowTypes.CheckBox:
                        model[i] = new AliProductAttribute2ForCheckBox(
                            id, names, showType, inputType, keyAttribute, required, visible,
                            valueList);
                        break;
                    case AliProductAttributeShowTypes.Interval:
                        var unitList4 = GetAttributeUnits(attribute.Units);
                        model[i] = new AliProductAttribute2ForInterval(
                            id, names, showType, inputType, keyAttribute, required, visible,
                            unitList4);
                        break;
                    case AliProductAttributeShowTypes.GroupTable:
                        model[i] = new AliProductAttribute2ForGroupTable(
                            id, names, showType, inputType, keyAttribute, required, visible,
                            valueList);
                        break;
                    case AliProductAttributeShowTypes.GroupItem:
                        model[i] = new AliProductAttribute2ForGroupItem(
                            id, names, showType, inputType, keyAttribute, required, visible,
                            valueList);
                        break;
                    // Show types without a case get a model with no values or units.
                    default:
                        model[i] = new AliProductAttribute2ForUnknown(
                            id, names, showType, inputType, keyAttribute, required, visible);
                        break;
                }
            }

            return model;
        }

        /// <summary>
        /// Converts each unit to its rate and name, keeping input order. An absent or empty list
        /// gives null rather than an empty list, so the Input and Interval models can receive null.
        /// </summary>
        private static IList<AliProductAttributeUnit2> GetAttributeUnits(
            List<AliexpressCategoryGetchildattributesresultbypostResponse.AeopUnitDomain> unitInfos)
        {
            if (unitInfos?.Any() == true)
            {
                var units = new List<AliProductAttributeUnit2>(unitInfos.Count());
                units.AddRange(unitInfos.Select(unit => new AliProductAttributeUnit2(unit.Rate, unit.UnitName)));

                return units;
            }

            return null;
        }

        /// <summary>
        /// Converts each value to its id and a zh/en name pair, in input order. As with units, an
        /// absent or empty list gives null, which flows into the value-taking models.
        /// </summary>
        private static List<AliProductAttributeValue2> GetAttributeValueList(List<
            AliexpressCategoryGetchildattributesresultbypostResponse.AeopAttrValueDtoDomain> valueInfos)
        {
            if (valueInfos?.Any() == true)
            {
                var valueList = new List<AliProductAttributeValue2>();
                for (int i = 0; i < valueInfos.Count(); i++)
                {
                    // 1.Id
                    var id = valueInfos.ElementAt(i).Id;
                    // 2.Names
                    var nameInfo = JsonConvert.DeserializeObject<JObject>(valueInfos[i].Names);
                    // A missing language key gives null here, the same as for attribute names.
                    var cnName = nameInfo.Value<string>(nameof(CodeEnum.Code.zh));
                    var enName = nameInfo.Value<string>(nameof(CodeEnum.Code.en));
                    var names = GetAttributeNames(cnName, enName);
                    valueList.Add(new AliProductAttributeValue2(id, names));
                }

                return valueList;
            }

            return null;
        }

        /// <summary>
        /// Always builds exactly two entries, keyed by the nameof strings "zh" and "en". Null names
        /// are stored as given, not skipped.
        /// </summary>
        private static AliNames2 GetAttributeNames(string cnName, string enName)
        {
            return new AliNames2(new Dictionary<string, string>
            {
                {nameof(CodeEnum.Code.zh), cnName},
                {nameof(CodeEnum.Code.en), enName}
            });
        }
    }
}
