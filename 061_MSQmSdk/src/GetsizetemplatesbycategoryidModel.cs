	using Newtonsoft.Json;
	
	namespace MS.Qm.Sdk
	{ 
		/// <summary>
		///Openservice.GetsizetemplatesbycategoryidModel.
		/// </summary>
		public class GetsizetemplatesbycategoryidModel : ErrorMsgBase
		{				
		public Result result{ get; set; }
				/// <summary>
		///request_id
		/// </summary>
				
		public string request_id{ get; set; }
	
	public class Result
	{

		/// <summary>
		///当前页数
		/// </summary>
		 public long current_page{ get; set; }

		/// <summary>
		///是否成功
		/// </summary>
		 public bool is_success{ get; set; }

		/// <summary>
		///每页大小
		/// </summary>
		 public long size_page{ get; set; }

		 /// <summary>
		 /// Template entries for the requested category, one page of them.
		 /// </summary>
		 public Sizechart_D_T_O_List[] sizechart_d_t_o_list{ get; set; }

		/// <summary>
		///时间
		/// </summary>
		 public string time_stamp{ get; set; }

		/// <summary>
		///总页数
		/// </summary>
		 public long total{ get; set; }
        /// <summary>
        /// Error fields sit inside result next to is_success, not only in ErrorMsgBase.
        /// </summary>
        public string error_message { get; set; }
        public long error_code { get; set; }
		
		}
		public class Sizechart_D_T_O_List
		{

		/// <summary>
		///类目ID
		/// </summary>
		 public long category_id{ get; set; }

		/// <summary>
		///通用尺码件
		/// </summary>
		 public string model_name{ get; set; }

		/// <summary>
		///尺码模板名称
		/// </summary>
		 public string name{ get; set; }

		 public long sizechart_id{ get; set; }

		/// <summary>
		///是否默认模板
		/// </summary>
		 public string is_default{ get; set; }


	}
	}
}
