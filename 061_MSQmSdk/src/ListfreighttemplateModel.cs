/*
 * Describes a freight-template listing: a success flag, an error description and an array of
 * templates, each with its id, name and is_default flag, all at the top level with no Result
 * wrapper.
 */
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///Openservice.ListfreighttemplateModel.
	/// </summary>
	public class ListfreighttemplateModel : ErrorMsgBase
	{				
				/// <summary>
		///result_error_desc
		/// </summary>
				
		public string result_error_desc{ get; set; }
				/// <summary>
		///aeop_freight_template_d_t_o_list
		/// </summary>
				
		public Aeop_Freight_Template_D_T_O_List[] aeop_freight_template_d_t_o_list{ get; set; }
				/// <summary>
		///result_success
		/// </summary>
				
		public bool result_success{ get; set; }

		public class Aeop_Freight_Template_D_T_O_List
		{
		 public string template_name{ get; set; }
		 /// <summary>
		 /// False when the key is missing, so more than one template, or none, can read as
		 /// non-default.
		 /// </summary>
		 public bool is_default{ get; set; }
		 public long template_id{ get; set; }
		}
	}
}
