/*
 * Holds the reply of a single remark query: result wraps one data item, which is the remark text
 * with its long id, along with a long error code, and request_id sits beside that wrapper.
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
    /// Wtc_merchant_queryremarkbyidResult Data Structure.
    /// </summary>
    public class MerchantQueryremarkbyidModel : ErrorMsgBase
    {


        public Result result { get; set; }

        public string request_id { get; set; }

        public class Result
        {

            public Data data { get; set; }

            public long error_code { get; set; }

        }


        public class Data
        {

            public string content { get; set; }

            public long remark_id { get; set; }

        }

    }

}
