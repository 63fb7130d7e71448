/*
 * Holds the reply to sending a message: channel id, error message, success flag, a numeric
 * sub-error code and request id.
 */
using System;

namespace MS.Qm.Sdk
{
    [Serializable]
    public class MessageVersiontwoAddmsgbyidModel: ErrorMsgBase
	{
			
		public string channel_id { get; set; }
		public string error_msg { get; set; }
		public bool is_success { get; set; }
		public long sub_error_code { get; set; }
		public string request_id { get; set; }
	}
}
