/*
 * Holds the reply of a remark list query, shaped like the single remark model except that result
 * carries a datas array, each entry holding remark text and its long id, next to a long error
 * code.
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
    /// Wtc_merchant_queryremarksbyidResult Data Structure.
    /// </summary>
    public class MerchantQueryremarksbyidModel : ErrorMsgBase
    {


        public Result result { get; set; }

        public string request_id { get; set; }

        public class Result
        {

            public Datas[] datas { get; set; }

            public long error_code { get; set; }

        }


        public class Datas
        {

            public string content { get; set; }

            public long remark_id { get; set; }

        }

    }

}
