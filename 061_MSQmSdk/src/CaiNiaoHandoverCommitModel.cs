/*
 * Models a handover commit reply with the same wrapper, result and data nesting as the cancel
 * model, where data carries a handover order id, a content id and a content code.
 */
namespace MS.Qm.Sdk
{
     public class CaiNiaoHandoverCommitModel : ErrorMsgBase
    {
        public Cainiao_Global_Handover_Commit_Response cainiao_global_handover_commit_response { get; set; }
        public class Cainiao_Global_Handover_Commit_Response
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
            /// Order and content ids are held as long.
            /// </summary>
            public long handover_order_id { get; set; }
            public string handover_content_code { get; set; }
            public long handover_content_id { get; set; }
        }
    }
}
