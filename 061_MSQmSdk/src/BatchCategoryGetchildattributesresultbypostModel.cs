/*
 * Maps the batch reply for a category's child attributes. The root holds one response object with
 * a request id and a Result. The Result gives a success flag and an Attributes holder, whose
 * wrapped array lists Aeop_Attribute_Dto records. Each attribute carries flags, an input type,
 * names text, an optional Values holder and an optional Units holder, and each value can carry its
 * own wrapped list of json strings in Attributes1.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.batch.category.getchildattributesresultbypost response.
    /// 
    /// 
    /// </summary>
    public class BatchCategoryGetchildattributesresultbypostModel : ErrorMsgBase
    {
        [XmlElement("aliexpress_category_redefining_getchildattributesresultbypostcateidandpath_response")]
        public Aliexpress_Category_Redefining_Getchildattributesresultbypostcateidandpath_Response aliexpress_category_redefining_getchildattributesresultbypostcateidandpath_response { get; set; }

        public class Aliexpress_Category_Redefining_Getchildattributesresultbypostcateidandpath_Response
        {

            [XmlElement("result")]
            public Result result { get; set; }

            [XmlElement("request_id")]
            public string request_id { get; set; }

        }

        public class Result
        {

            [XmlElement("attributes")]
            public Attributes attributes { get; set; }

            [XmlElement("success")]
            public bool success { get; set; }

        }

        public class Attributes
        {

            /// <summary>
            /// Wrapper and items share the name aeop_attribute_dto, so the XML nests that name
            /// twice: attributes, then one aeop_attribute_dto wrapper, then one aeop_attribute_dto
            /// element per attribute.
            /// </summary>
            [XmlArray("aeop_attribute_dto")]
            [XmlArrayItem("aeop_attribute_dto")]
            public Aeop_Attribute_Dto[] aeop_attribute_dto { get; set; }

        }

        public class Aeop_Attribute_Dto
        {

            [XmlElement("attribute_show_type_value")]
            public string attribute_show_type_value { get; set; }

            [XmlElement("support_enum_input")]
            public bool support_enum_input { get; set; }

            [XmlElement("customized_name")]
            public bool customized_name { get; set; }

            [XmlElement("customized_pic")]
            public bool customized_pic { get; set; }

            [XmlElement("features")]
            public string features { get; set; }

            [XmlElement("id")]
            public long id { get; set; }

            [XmlElement("input_type")]
            public string input_type { get; set; }

            [XmlElement("key_attribute")]
            public bool key_attribute { get; set; }

            /// <summary>
            /// The names value is kept as one string; any structure inside it is left to the code
            /// that reads it.
            /// </summary>
            [XmlElement("names")]
            public string names { get; set; }

            [XmlElement("required")]
            public bool required { get; set; }

            [XmlElement("sku")]
            public bool sku { get; set; }

            [XmlElement("sku_style_value")]
            public string sku_style_value { get; set; }

            /// <summary>
            /// spec is a long, so non-numeric text in the element makes deserialization fail.
            /// </summary>
            [XmlElement("spec")]
            public long spec { get; set; }

            [XmlElement("values")]
            public Values values { get; set; }

            [XmlElement("visible")]
            public bool visible { get; set; }

            [XmlElement("units")]
            public Units units { get; set; }

        }

        public class Values
        {

            /// <summary>
            /// This uses the same doubled naming as the attribute list: the values element holds an
            /// aeop_attr_value_dto wrapper, and its aeop_attr_value_dto children become the
            /// entries.
            /// </summary>
            [XmlArray("aeop_attr_value_dto")]
            [XmlArrayItem("aeop_attr_value_dto")]
            public Aeop_Attr_Value_Dto[] aeop_attr_value_dto { get; set; }

        }

        public class Aeop_Attr_Value_Dto
        {

            /// <summary>
            /// Each string item element is read as an Attributes1 object, so only its json child is
            /// captured; text written directly inside a string item is not kept.
            /// </summary>
            [XmlArray("attributes")]
            [XmlArrayItem("string")]
            public Attributes1[] attributes { get; set; }

            [XmlElement("id")]
            public long id { get; set; }

            [XmlElement("names")]
            public string names { get; set; }

            [XmlElement("value_tags")]
            public string value_tags { get; set; }

            [XmlElement("has_sub_attr")]
            public bool has_sub_attr { get; set; }

        }

        public class Units
        {

            /// <summary>
            /// Units follow the same doubled naming: an aeop_unit wrapper holding aeop_unit items.
            /// </summary>
            [XmlArray("aeop_unit")]
            [XmlArrayItem("aeop_unit")]
            public Aeop_Unit[] aeop_unit { get; set; }

        }

        public class Aeop_Unit
        {

            [XmlElement("rate")]
            public string rate { get; set; }

            [XmlElement("unit_name")]
            public string unit_name { get; set; }

        }

        public class Attributes1
        {

            [XmlElement("json")]
            public string json { get; set; }

        }
    }
}
