/*
 * Holds the flat reply of a message read update: is_success, a long sub_error_code and error_msg,
 * besides the members inherited from ErrorMsgBase.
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
    /// UpdatemsgreadResult Data Structure.
    /// </summary>
    public class UpdatemsgreadModel : ErrorMsgBase
    {
        public long sub_error_code { get; set; }

        public string error_msg { get; set; }

        public bool is_success { get; set; }
    }
}
