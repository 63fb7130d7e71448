/*
 * Holds two identifier strings, an error message and a success flag that reads false when unset.
 */
using System;

namespace MS.Qm.Sdk
{
    [Serializable]
    public class LogisticsGetwlmailingaddresssnapshotdtoModel: ErrorMsgBase
	{
			
		public string cpf { get; set; }
		public string rut_no { get; set; }
		public string error_msg { get; set; }
		public bool is_success { get; set; }
	}
}
