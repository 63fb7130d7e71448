/*
 * Holds the reply of a carrier list query: a result wrapper with a success flag, error code, error
 * message and a data block whose courier_list array gives name and code pairs, plus a request_id
 * beside that wrapper.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using MS.Qm.Sdk;

namespace MS.Qm.Sdk
{
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using MS.Qm.Sdk;
    /// <summary>
    /// Wfl_cainiao_global_logistics_carrier_querylistResult Data Structure.
    /// </summary>
    public class CainiaoGlobalLogisticsCarrierQuerylistModel : ErrorMsgBase
    {


        public Result result { get; set; }

        public string request_id { get; set; }

        public class Result
        {

            /// <summary>
            /// This is false on a new instance, so a reply that leaves this field out reads the
            /// same as a reported failure.
            /// </summary>
            public bool success { get; set; }

            public string error_code { get; set; }

            public string error_msg { get; set; }


            /// <summary>
            /// 返回值。
            /// </summary>
            public Data data { get; set; }

        }


        /// <summary>
        /// 返回值。
        /// </summary>
        public class Data
        {

            public Courier_List[] courier_list { get; set; }

        }


        public class Courier_List
        {

            public string courier_name { get; set; }

            public string courier_code { get; set; }

        }

    }

}
