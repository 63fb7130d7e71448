	/*
	 * Describes a category-qualifications response: a top-level code, request_id and support flag,
	 * plus an array of Qualification_Module_List entries, each giving one qualification field's
	 * label, type, key, tips and required flag.
	 */
	using Newtonsoft.Json;
	
	namespace MS.Qm.Sdk
	{ 
		/// <summary>
		///Openservice.CategoryQualificationsListModel.
		/// </summary>
		public class CategoryQualificationsListModel : ErrorMsgBase
		{				
		/// <summary>
				///code
				///</summary>
				
		public string code{ get; set; }
				/// <summary>
				///request_id
				///</summary>
				
		public string request_id{ get; set; }
				/// <summary>
				///support
				///</summary>
				
		public bool support{ get; set; }
				/// <summary>
				///qualification_module_list
				///</summary>
				
		public Qualification_Module_List[] qualification_module_list{ get; set; }
	}

	public class Qualification_Module_List
	{
		public string label{ get; set; }
		public string type{ get; set; }
		public string key{ get; set; }
		public string tips{ get; set; }
		/// <summary>
		/// Newtonsoft.Json leaves this false when the key is absent, so a missing flag reads as not
		/// required.
		/// </summary>
		public bool required{ get; set; }
	}
}
