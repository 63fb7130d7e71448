/*
 * Models a handover cancel reply nested as wrapper, result and data, adding a success flag, error
 * code and message to what ErrorMsgBase supplies.
 */
namespace MS.Qm.Sdk
{
     public class CaiNiaoHandoverCancelModel : ErrorMsgBase
    {
        public Cainiao_Global_Handover_Cancel_Response cainiao_global_handover_cancel_response { get; set; }
        public class Cainiao_Global_Handover_Cancel_Response
        {
            public Result result { get; set; }
        }
        public class Result
        {
            public Data data { get; set; }
            public string error_msg { get; set; }
            public string error_code { get; set; }
            public bool success { get; set; }
        }
        public class Data
        {
            /// <summary>
            /// The outcome inside data, distinct from the result's own success flag.
            /// </summary>
            public bool result { get; set; }
        }
    }
}
