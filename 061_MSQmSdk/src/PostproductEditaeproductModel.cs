using System.Collections.Generic;
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///ProductsPosteditaeproductResponse.
	/// </summary>
	public class PostproductEditaeproductModel : ErrorMsgBase
	{				
				/// <summary>
		///aliexpress_postproduct_redefining_editaeproductresultV2
		/// </summary>
				
		public Result result{ get; set; }
				/// <summary>
		///request_id
		/// </summary>
				
		public string request_id{ get; set; }
	
	/// <summary>
	/// Result of an edit. Success and count are strings here, not bool and long.
	/// </summary>
	public class Result
	{

		/// <summary>
		///错误编码
		/// </summary>
		 public long error_code{ get; set; }

		/// <summary>
		///错误信息
		/// </summary>
		 public string error_message{ get; set; }

		/// <summary>
		///是否成功
		/// </summary>
		 public string is_success{ get; set; }

		/// <summary>
		///更新数量
		/// </summary>
		 public string modify_count{ get; set; }

		/// <summary>
		///产品ID
		/// </summary>
		 public long product_id{ get; set; }
        /// <summary>
        /// Plain string list, while other edit models use Error_Details objects.
        /// </summary>
        public List<string> error_details { get; set; }

	}
	}
}
