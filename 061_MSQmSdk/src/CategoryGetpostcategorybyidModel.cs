	using Newtonsoft.Json;
	
	namespace MS.Qm.Sdk
	{ 
		/// <summary>
		///ProductsGetpostcategorybyidResponse.
		/// </summary>
		public class CategoryGetpostcategorybyidModel : ErrorMsgBase
		{				
		public Result result{ get; set; }
		/// <summary>
		/// Same shape as CategoryGetchildrenpostcatebyidModel.Result, but a separate nested type,
		/// so instances of the two cannot be assigned to each other.
		/// </summary>
		public class Result
		{
		/// <summary>
		///array类型的结果，包括类目列表
		/// </summary>
		 public Aeop_Post_Category_List[] aeop_post_category_list{ get; set; }
		
		/// <summary>
		///结果
		/// </summary>
		 public bool success{ get; set; }
		
		}
		public class Aeop_Post_Category_List
		{
		
		/// <summary>
		///类目Id
		/// </summary>
		 public long id{ get; set; }
		
		/// <summary>
		///isleaf
		/// </summary>
		 public bool isleaf{ get; set; }
		
		/// <summary>
		///类目等级
		/// </summary>
		 public long level{ get; set; }
		
		/// <summary>
		///类目名称
		/// </summary>
		 public string names{ get; set; }
		 /// <summary>
		 /// Raw string, left unparsed.
		 /// </summary>
		 public string features{ get; set; }
		
		}
		
	}
}
