// Stands in for the Qimen SDK (QimenCloud.*, Top.Api.*), which no package registry serves.
// Generated from the calls that 061 MS.Qm.Sdk and 012 JSON.GTA.Ali.API make: only the types and members they use.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using QimenCloud.Api;

namespace QimenCloud.Api.CaiNiao.Response
{
    /// <summary>
    /// Maps the replies of the Cainiao handover, parcel-query and cloud-print operations onto
    /// classes for XML deserialization, each derived from QimenCloudResponse. Every reply carries a
    /// success flag, error_code and error_msg beside a data element. That data element is a nested
    /// Data class, except in CainiaoHandoverPdfGetResponse, where it is a plain string. Array
    /// properties marked XmlElement take repeated elements of that name, with no wrapping element.
    /// </summary>
    public class CaiNiaoHandoverCancelResponse : QimenCloudResponse
    {
        [XmlElement("data")]
        public Data data { get; set; }

        [XmlElement("error_code")]
        public string error_code { get; set; }

        [XmlElement("error_msg")]
        public string error_msg { get; set; }

        [XmlElement("success")]
        public bool success { get; set; }

        public class Data
        {
            [XmlElement("result")]
            public bool result { get; set; }
        }
    }

    public class CaiNiaoHandoverCommitResponse : QimenCloudResponse
    {
        [XmlElement("data")]
        public Data data { get; set; }

        [XmlElement("error_code")]
        public string error_code { get; set; }

        [XmlElement("error_msg")]
        public string error_msg { get; set; }

        [XmlElement("success")]
        public bool success { get; set; }

        public class Data
        {
            [XmlElement("handover_content_code")]
            public string handover_content_code { get; set; }

            [XmlElement("handover_content_id")]
            public long handover_content_id { get; set; }

            [XmlElement("handover_order_id")]
            public long handover_order_id { get; set; }
        }
    }

    public class CaiNiaoHandoverContentQueryResponse : QimenCloudResponse
    {
        [XmlElement("data")]
        public Data data { get; set; }

        [XmlElement("error_code")]
        public string error_code { get; set; }

        [XmlElement("error_msg")]
        public string error_msg { get; set; }

        [XmlElement("success")]
        public bool success { get; set; }

        public class Data
        {
            [XmlElement("actual_fee")]
            public string actual_fee { get; set; }

            [XmlElement("actual_weight")]
            public string actual_weight { get; set; }

            [XmlElement("appointment_type")]
            public string appointment_type { get; set; }

            [XmlElement("appointment_type_name")]
            public string appointment_type_name { get; set; }

            [XmlElement("bigbag_type")]
            public string bigbag_type { get; set; }

            [XmlElement("estimate_fee")]
            public string estimate_fee { get; set; }

            [XmlElement("estimate_weight")]
            public string estimate_weight { get; set; }

            [XmlElement("fee_currency")]
            public string fee_currency { get; set; }

            [XmlElement("fee_unit")]
            public string fee_unit { get; set; }

            [XmlElement("handover_order_status")]
            public string handover_order_status { get; set; }

            [XmlElement("handover_order_status_name")]
            public string handover_order_status_name { get; set; }

            [XmlElement("open_parcel_order_dto")]
            public Parcel_Order_List[] open_parcel_order_dto { get; set; }

            [XmlElement("order_code")]
            public string order_code { get; set; }

            [XmlElement("pickup_type")]
            public string pickup_type { get; set; }

            [XmlElement("pickup_type_name")]
            public string pickup_type_name { get; set; }

            [XmlElement("slave_bigbag_list")]
            public Slave_Bigbag_List[] slave_bigbag_list { get; set; }

            [XmlElement("status")]
            public string status { get; set; }

            [XmlElement("status_name")]
            public string status_name { get; set; }

            [XmlElement("tracking_number")]
            public string tracking_number { get; set; }

            [XmlElement("weight_unit")]
            public string weight_unit { get; set; }
        }

        public class Parcel_Order_List
        {
            [XmlElement("exception_code")]
            public string exception_code { get; set; }

            [XmlElement("order_code")]
            public string order_code { get; set; }

            [XmlElement("status")]
            public string status { get; set; }

            [XmlElement("status_name")]
            public string status_name { get; set; }
        }

        public class Slave_Bigbag_List
        {
            [XmlElement("gmt_create")]
            public string gmt_create { get; set; }

            [XmlElement("op_remark")]
            public string op_remark { get; set; }

            [XmlElement("order_code")]
            public string order_code { get; set; }

            [XmlElement("order_content_id")]
            public long order_content_id { get; set; }

            [XmlElement("status")]
            public string status { get; set; }

            [XmlElement("status_name")]
            public string status_name { get; set; }

            [XmlElement("tracking_number")]
            public string tracking_number { get; set; }
        }
    }

    public class CainiaoHandoverContentSubbagAddResponse : QimenCloudResponse
    {
        [XmlElement("data")]
        public Data data { get; set; }

        [XmlElement("error_code")]
        public string error_code { get; set; }

        [XmlElement("error_msg")]
        public string error_msg { get; set; }

        [XmlElement("success")]
        public bool success { get; set; }

        public class Data
        {
            [XmlElement("order_code")]
            public string order_code { get; set; }

            [XmlElement("subbag_code_list")]
            public string[] subbag_code_list { get; set; }

            [XmlElement("subbag_detail_list")]
            public subbag_detail_list[] subbag_detail_list { get; set; }
        }

        public class subbag_detail_list
        {
            [XmlElement("gmt_create")]
            public string gmt_create { get; set; }

            [XmlElement("subbag_code")]
            public string subbag_code { get; set; }

            [XmlElement("subbag_id")]
            public long subbag_id { get; set; }
        }
    }

    public class CainiaoHandoverPdfGetResponse : QimenCloudResponse
    {
        [XmlElement("data")]
        public string data { get; set; }

        [XmlElement("error_code")]
        public string error_code { get; set; }

        [XmlElement("error_msg")]
        public string error_msg { get; set; }

        [XmlElement("success")]
        public bool success { get; set; }
    }

    public class CaiNiaoHandoverSavedraftResponse : QimenCloudResponse
    {
        [XmlElement("data")]
        public Data data { get; set; }

        [XmlElement("error_code")]
        public string error_code { get; set; }

        [XmlElement("error_msg")]
        public string error_msg { get; set; }

        [XmlElement("success")]
        public bool success { get; set; }

        public class Data
        {
            [XmlElement("handover_content_id")]
            public int handover_content_id { get; set; }

            [XmlElement("handover_order_id")]
            public int handover_order_id { get; set; }
        }
    }

    public class CaiNiaoHandoverUpdateResponse : QimenCloudResponse
    {
        [XmlElement("data")]
        public Data data { get; set; }

        [XmlElement("error_code")]
        public string error_code { get; set; }

        [XmlElement("error_msg")]
        public string error_msg { get; set; }

        [XmlElement("success")]
        public bool success { get; set; }

        public class Data
        {
            [XmlElement("result")]
            public bool result { get; set; }
        }
    }

    public class CaiNiaoLogisticsCloudprintGetResponse : QimenCloudResponse
    {
        [XmlElement("data")]
        public Data data { get; set; }

        [XmlElement("error_code")]
        public string error_code { get; set; }

        [XmlElement("error_msg")]
        public string error_msg { get; set; }

        [XmlElement("success")]
        public bool success { get; set; }

        public class Data
        {
            [XmlElement("print_data")]
            public string print_data { get; set; }

            [XmlElement("print_data_md5")]
            public string print_data_md5 { get; set; }
        }
    }

    public class CaiNiaoParcelQueryResponse : QimenCloudResponse
    {
        [XmlElement("data")]
        public Data data { get; set; }

        [XmlElement("error_code")]
        public string error_code { get; set; }

        [XmlElement("error_msg")]
        public string error_msg { get; set; }

        [XmlElement("success")]
        public bool success { get; set; }

        public class Data
        {
            [XmlElement("can_create_handover")]
            public bool can_create_handover { get; set; }

            [XmlElement("handover_warehouse_code")]
            public string handover_warehouse_code { get; set; }

            [XmlElement("handover_warehouse_name")]
            public string handover_warehouse_name { get; set; }

            [XmlElement("has_been_handover")]
            public bool has_been_handover { get; set; }

            [XmlElement("pickup_type")]
            public string pickup_type { get; set; }
        }
    }

}
