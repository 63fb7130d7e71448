/*
 * Holds the online logistics info query reply as plain properties that XmlSerializer fills from
 * the element names in the attributes, on top of what ErrorMsgBase supplies. The root carries
 * paging counters, success and error flags, a request id and an array of Result_List entries. Each
 * entry nests a single fee, a fee list and a service list, built from the two smaller classes
 * below. No method runs here, so a missing int, long or bool element simply leaves 0 or false.
 */
using System.Xml.Serialization;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// TOP API: qimen.ali.logistics.redefining.getonlinelogisticsinfo response.
    /// 
    /// 
    /// </summary>
    public class AliLogisticsRedefiningGetonlinelogisticsinfoModel : ErrorMsgBase
    {
        [XmlElement("current_page")]
        public int current_page { get; set; }

        [XmlElement("is_success")]
        public bool is_success { get; set; }

        /// <summary>
        /// Read from one result_list wrapper whose children must be named
        /// online_logistcis_info_dto; child elements with any other name inside the wrapper are not
        /// collected.
        /// </summary>
        [XmlArray("result_list")]
        [XmlArrayItem("online_logistcis_info_dto")]
        public Result_List[] result_list { get; set; }

        [XmlElement("total_page")]
        public int total_page { get; set; }

        [XmlElement("request_id")]
        public string request_id { get; set; }

        /// <summary>
        /// The C# name differs from the element name, and the mapping uses is_error, so renaming
        /// the property does not change what is read.
        /// </summary>
        [XmlElement("is_error")]
        public bool IsError { get; set; }

        [XmlElement("error_desc")]
        public string error_desc { get; set; }

        public class Result_List
        {

            [XmlElement("channel_code")]
            public string channel_code { get; set; }

            [XmlElement("international_logistics_type")]
            public string international_logistics_type { get; set; }

            [XmlElement("internationallogistics_id")]
            public string internationallogistics_id { get; set; }

            [XmlElement("logistics_fee")]
            public Logistics_Fee logistics_fee { get; set; }

            /// <summary>
            /// The same Logistics_Fee type is reused here as array items named money: a
            /// logistics_fee_list element with one money child holding cent 1250 gives a one-entry
            /// array whose cent is 1250.
            /// </summary>
            [XmlArray("logistics_fee_list")]
            [XmlArrayItem("money")]
            public Logistics_Fee[] logistics_fee_list { get; set; }

            [XmlArray("logistics_service_list")]
            [XmlArrayItem("logistics_service_dto")]
            public LogisticsServiceDto[] logistics_service_list { get; set; }

            [XmlElement("logistics_status")]
            public string logistics_status { get; set; }

            [XmlElement("lp_number")]
            public string lp_number { get; set; }

            [XmlElement("online_logistics_id")]
            public long online_logistics_id { get; set; }

            [XmlElement("order_id")]
            public long order_id { get; set; }

            [XmlElement("solution_code")]
            public string solution_code { get; set; }

            [XmlElement("china_logistics_type")]
            public string china_logistics_type { get; set; }

        }

        public class Logistics_Fee
        {

            [XmlElement("amount")]
            public string amount { get; set; }

            [XmlElement("cent")]
            public int cent { get; set; }

            [XmlElement("currency_code")]
            public string currency_code { get; set; }

        }

        public class LogisticsServiceDto
        {

            [XmlElement("code")]
            public string code { get; set; }

            [XmlElement("resource_code")]
            public string resource_code { get; set; }

        }
    }
}
