/*
 * Holds the reply of a remark save call: result carries only a long error code, with no saved data
 * and no request id.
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
    /// Wtc_merchant_saveremarkbyidResult Data Structure.
    /// </summary>
    public class MerchantSaveremarkbyidModel : ErrorMsgBase
    {


        public Result result { get; set; }

        public class Result
        {

            public long error_code { get; set; }

        }

    }

}
