/*
 * Plain property holders for reply error fields. ErrorMsgBase carries a nested error_response plus
 * flat fields: error code, message variants, success flag, sub-code and request id. Error_Response
 * holds code, msg, sub_code, sub_msg and request_id, the same fields the handover mappings read
 * from error_response.
 */
using System.ComponentModel.DataAnnotations;

namespace MS.Qm.Sdk
{
    public class ErrorMsgBase
    {
        public Error_Response error_response { get; set; }

        public string error_code { get; set; }
        public string error_message { get; set; }
        public bool result_success
        {
            get; set;
        }
        public string code { get; set; }
        public string msg { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
        public bool IsError { get; set; }
        public string message { get; set; }

          public string flag { get; set; }

        public string sub_message { get; set; }
        public string request_id { get; set; }
    }
    public class Error_Response
    {
        public string code { get; set; }

        public string msg { get; set; }

        public string sub_code { get; set; }

        public string sub_msg { get; set; }
        public string request_id { get; set; }
    }
}
