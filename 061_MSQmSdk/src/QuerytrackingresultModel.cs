/*
 * Declares an internal tracking reply shape, so it and its public nested Rootobject and Detail
 * types are usable only inside this assembly.
 */
using System;

namespace MS.Qm.Sdk
{
    [Serializable]
    internal class QuerytrackingresultModel: ErrorMsgBase
	{
		public class Rootobject
		{
			public Detail[] details { get; set; }
			public string official_website { get; set; }
			public bool result_success { get; set; }
			public bool IsError { get; set; }
		}

		public class Detail
		{
			public string address { get; set; }
			public string event_date { get; set; }
			public string event_desc { get; set; }
		}
	}
}
