/*
 * Converts a category child-attribute model into the response type, either from a flat model or
 * from a batch model whose arrays sit inside extra wrapper objects. Both methods build the same
 * header fields from joined message parts. They then walk each attribute, turning its units and
 * values into response lists and packing the nested value attributes into a list of their json
 * strings. The batch method first checks for an error response; when one is present, it supplies
 * every header field and ends the mapping with no Result. Both methods leave Result unassigned
 * when the source carries no result.
 */
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Linq;
using System.Collections.Generic;

namespace MS.Qm.Sdk
{
    public static class CategoryGetchildattributesresultbypostbyidMapping
    {

        /// <summary>
        /// Maps a flat model whose attributes, units and values are plain arrays. A null model
        /// yields an empty response with no header fields set.
        /// </summary>
        public static AliexpressCategoryGetchildattributesresultbypostResponse MappingTo(this CategoryGetchildattributesresultbypostbyidModel ali)
        {
            AliexpressCategoryGetchildattributesresultbypostResponse aliexpress = new AliexpressCategoryGetchildattributesresultbypostResponse();if (ali == null) { return aliexpress; }

            var Message = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            var SubMessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            // The joined sub-message is replaced by whatever Commom.ErrorCn returns for it before
            // being stored; the main message is stored as joined.
            SubMessage = Commom.ErrorCn(SubMessage);
            aliexpress.Code = ali.code;
            aliexpress.Message = Message;
            aliexpress.SubCode = ali.sub_code;
            aliexpress.SubMessage = SubMessage;
            aliexpress.RequestId = ali.request_id;
            var __Result = ali.result;
            // With no result, the response still carries the header fields copied above, but
            // Result stays unassigned.
            if (__Result == null) { return aliexpress; }
            var Attributes_Attributes = __Result.attributes;
            // The attribute list is created up front, so a present result with a null or empty
            // attribute array still produces a Result whose Attributes is an empty list, not null.
            var Attributes = new List<AliexpressCategoryGetchildattributesresultbypostResponse.AeopAttributeDtoDomain>();
            if (Attributes_Attributes != null && Attributes_Attributes.Length > 0)
            {
                foreach (var aad1 in Attributes_Attributes)
                {
                    // Units and Values are likewise built as lists for every attribute, so each
                    // mapped attribute has non-null, possibly empty, Units and Values.
                    var Units = new List<AliexpressCategoryGetchildattributesresultbypostResponse.AeopUnitDomain>();
                    var Units_Units = aad1.units;
                    if (Units_Units != null && Units_Units.Length > 0)
                    {
                        foreach (var aad1_u1 in Units_Units)
                        {
                            Units.Add(new AliexpressCategoryGetchildattributesresultbypostResponse.AeopUnitDomain()
                            {
                                Rate = aad1_u1.rate,
                                UnitName = aad1_u1.unit_name
                            });
                        }
                    }
                    var Values = new List<AliexpressCategoryGetchildattributesresultbypostResponse.AeopAttrValueDtoDomain>();
                    var Values_Values = aad1.values;
                    if (Values_Values != null && Values_Values.Length > 0)
                    {
                        foreach (var retailAeopAttributeList in Values_Values)
                        {
                            // Each nested attribute of a value is reduced to its json string, so a
                            // value with three nested attributes yields a list of three strings in
                            // source order.
                            var attributes = new List<string>();
                            if (retailAeopAttributeList.attributes != null && retailAeopAttributeList.attributes.Length > 0)
                            {
                                foreach (var i in retailAeopAttributeList.attributes)
                                {
                                    attributes.Add(i.json);
                                }
                            }
                            Values.Add(new AliexpressCategoryGetchildattributesresultbypostResponse.AeopAttrValueDtoDomain()
                            {
                                Id = retailAeopAttributeList.id,
                                Attributes = attributes,
                                Names = retailAeopAttributeList.names,
                                ValueTags = retailAeopAttributeList.value_tags,
                                HasSubAttr = retailAeopAttributeList.has_sub_attr
                            });
                        }
                    }

                    // Attributes keep source order, and every other attribute field is copied as
                    // is; only units, values and the nested value attributes are rebuilt.
                    Attributes.Add(new AliexpressCategoryGetchildattributesresultbypostResponse.AeopAttributeDtoDomain()
                    {
                        AttributeShowTypeValue = aad1.attribute_show_type_value,
                        SupportEnumInput = aad1.support_enum_input,
                        CustomizedName = aad1.customized_name,
                        CustomizedPic = aad1.customized_pic,
                        Id = aad1.id,
                        InputType = aad1.input_type,
                        KeyAttribute = aad1.key_attribute,
                        Names = aad1.names,
                        Required = aad1.required,
                        Sku = aad1.sku,
                        SkuStyleValue = aad1.sku_style_value,
                        Spec = aad1.spec,
                        Units = Units,
                        Values = Values,
                        Features = aad1.features,
                        Visible = aad1.visible
                    });
                }
            }
            var Result = new AliexpressCategoryGetchildattributesresultbypostResponse.AeopAttributeResponseDomain();
            // Success comes from the source result whether or not any attributes were mapped.
            Result.Success = __Result.success;
            Result.Attributes = Attributes;
            aliexpress.Result = Result;

            return aliexpress;
        }

        /// <summary>
        /// Maps the batch form, where the payload sits under a per-call response property and each
        /// array is wrapped in an object that holds it, such as attributes.aeop_attribute_dto.
        /// </summary>
        public static AliexpressCategoryGetchildattributesresultbypostResponse BatchMappingTo(this BatchCategoryGetchildattributesresultbypostModel ali)
        {
            AliexpressCategoryGetchildattributesresultbypostResponse aliexpress = new AliexpressCategoryGetchildattributesresultbypostResponse();if (ali == null) { return aliexpress; }

            // The error response message joins the two top-level message fields as a third part,
            // so msg "A" with a blank message and an error message "E" gives "A-E".
            var Message = string.Join("-", new string[] { ali.msg, ali.message, ali.error_response?.msg }.Where(t => !string.IsNullOrWhiteSpace(t)));

            var SubMessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message, ali.error_response?.sub_msg }.Where(t => !string.IsNullOrWhiteSpace(t)));

            SubMessage = Commom.ErrorCn(SubMessage);
            // When code is null, the error response code converted to a string is used instead; if
            // error_response is itself null, the whole fallback is null and Code stays null.
            aliexpress.Code = ali.code ?? ali.error_response?.code.ToString();
            aliexpress.Message = Message;
            aliexpress.SubCode = ali.sub_code ?? ali.error_response?.sub_code;
            aliexpress.SubMessage = SubMessage;
            aliexpress.RequestId = ali.request_id;
            // An error response overrides everything set above. All five header fields are taken
            // directly from it, so the joined messages are dropped and its sub-message is stored
            // without passing through Commom.ErrorCn. The method then returns with Result
            // unassigned.
            if (ali.error_response != null)
            {
                aliexpress.Code = ali.error_response.code.ToString();
                aliexpress.Message = ali.error_response.msg;
                aliexpress.SubCode = ali.error_response.sub_code;
                aliexpress.SubMessage = ali.error_response.sub_msg;
                aliexpress.RequestId = ali.error_response.request_id;
                return aliexpress;
            }
            // The null-conditional access means a missing per-call response and a missing result
            // both end the mapping here, with only the header fields set.
            var __Result = ali.aliexpress_category_redefining_getchildattributesresultbypostcateidandpath_response?.result;
            if (__Result == null) { return aliexpress; }
            // Each wrapper may be null; the ?. operator then yields null, which the length check
            // below treats the same as an empty array.
            var Attributes_Attributes = __Result.attributes?.aeop_attribute_dto;
            var Attributes = new List<AliexpressCategoryGetchildattributesresultbypostResponse.AeopAttributeDtoDomain>();
            if (Attributes_Attributes != null && Attributes_Attributes.Length > 0)
            {
                foreach (var aad1 in Attributes_Attributes)
                {
                    var Units = new List<AliexpressCategoryGetchildattributesresultbypostResponse.AeopUnitDomain>();
                    var Units_Units = aad1.units?.aeop_unit;
                    if (Units_Units != null && Units_Units.Length > 0)
                    {
                        foreach (var aad1_u1 in Units_Units)
                        {
                            Units.Add(new AliexpressCategoryGetchildattributesresultbypostResponse.AeopUnitDomain()
                            {
                                Rate = aad1_u1.rate,
                                UnitName = aad1_u1.unit_name
                            });
                        }
                    }
                    var Values = new List<AliexpressCategoryGetchildattributesresultbypostResponse.AeopAttrValueDtoDomain>();
                    var Values_Values = aad1.values?.aeop_attr_value_dto;
                    if (Values_Values != null && Values_Values.Length > 0)
                    {
                        foreach (var retailAeopAttributeList in Values_Values)
                        {
                            var attributes = new List<string>();
                            if (retailAeopAttributeList.attributes != null && retailAeopAttributeList.attributes.Length > 0)
                            {
                                foreach (var i in retailAeopAttributeList.attributes)
                                {
                                    attributes.Add(i.json);
                                }
                            }
                            Values.Add(new AliexpressCategoryGetchildattributesresultbypostResponse.AeopAttrValueDtoDomain()
                            {
                                Id = retailAeopAttributeList.id,
                                Attributes = attributes,
                                Names = retailAeopAttributeList.names,
                                ValueTags = retailAeopAttributeList.value_tags,
                                HasSubAttr = retailAeopAttributeList.has_sub_attr
                            });
                        }
                    }

                    Attributes.Add(new AliexpressCategoryGetchildattributesresultbypostResponse.AeopAttributeDtoDomain()
                    {
                        AttributeShowTypeValue = aad1.attribute_show_type_value,
                        SupportEnumInput = aad1.support_enum_input,
                        CustomizedName = aad1.customized_name,
                        CustomizedPic = aad1.customized_pic,
                        Id = aad1.id,
                        InputType = aad1.input_type,
                        KeyAttribute = aad1.key_attribute,
                        Names = aad1.names,
                        Required = aad1.required,
                        Sku = aad1.sku,
                        SkuStyleValue = aad1.sku_style_value,
                        Spec = aad1.spec,
                        Units = Units,
                        Values = Values,
                        Features = aad1.features,
                        Visible = aad1.visible
                    });
                }
            }
            // As in the flat method, a result with no attributes still yields a Result holding the
            // success flag and an empty attribute list.
            var Result = new AliexpressCategoryGetchildattributesresultbypostResponse.AeopAttributeResponseDomain();
            Result.Success = __Result.success;
            Result.Attributes = Attributes;
            aliexpress.Result = Result;

            return aliexpress;
        }
    }
}
