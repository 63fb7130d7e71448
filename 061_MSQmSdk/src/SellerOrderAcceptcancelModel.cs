/*
 * Holds the reply of an accept-cancel call: result carries a string error code and message, a
 * success flag and a separate target flag, and both bools read false until set.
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
    /// Wwt_seller_order_acceptcancelResult Data Structure.
    /// </summary>
    public class SellerOrderAcceptcancelModel : ErrorMsgBase
    {


        public Result result { get; set; }

        public class Result
        {

            public string error_code { get; set; }

            public string error_message { get; set; }

            public bool success { get; set; }

            public bool target { get; set; }

        }

    }

}
