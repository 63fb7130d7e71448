/*
 * Describes a paged detail-module query: Result holds the page counters, success, error fields and
 * an array of modules, each with its id, owner member id, name, status, type and content strings.
 */
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///Openservice.finddetailmodulelistbyqureyModel.
	/// </summary>
	public class FinddetailmodulelistbyqureyModel : ErrorMsgBase
	{				
		public Result result{ get; set; }

	public class Result
	{

		 public Aeop_Detail_Module_List[] aeop_detail_module_list{ get; set; }

		 public long current_page{ get; set; }

		 /// <summary>
		 /// error_msg and error_message bind to two different JSON keys, so each is filled only if
		 /// its own key appears.
		 /// </summary>
		 public string error_msg{ get; set; }

		 public bool success{ get; set; }

		 /// <summary>
		 /// current_page and total_page come from the response as given; for example, current_page
		 /// 2 with total_page 2 marks the last page.
		 /// </summary>
		 public long total_page{ get; set; }

		 public long error_code{ get; set; }

		 public string error_message{ get; set; }

}
public class Aeop_Detail_Module_List 
{

		 public long ali_member_id{ get; set; }

		 public string display_content{ get; set; }

		 public long id{ get; set; }

		 public string module_contents{ get; set; }

		 public string name{ get; set; }

		 public string status{ get; set; }

		 public string type{ get; set; }

	}
	}
}
