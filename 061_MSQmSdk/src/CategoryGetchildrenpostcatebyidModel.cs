using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///ProductsGetchildrenpostcatebyidResponse.
	/// </summary>
	public class CategoryGetchildrenpostcatebyidModel : ErrorMsgBase
	{				
		public Result result{ get; set; }
	/// <summary>
	/// Nested per model, so this Result is a different type from the Result in every other response
	/// class.
	/// </summary>
	public class Result
	{
		 public Aeop_Post_Category_List[] aeop_post_category_list{ get; set; }

		 public bool success{ get; set; }

	}
	public class Aeop_Post_Category_List
	{

		/// <summary>
		///类目Id
		/// </summary>
		 public long id{ get; set; }

		/// <summary>
		///是否为叶子节点
		/// </summary>
		 public bool isleaf{ get; set; }

		/// <summary>
		///叶子节点的等级
		/// </summary>
		 public long level{ get; set; }

		/// <summary>
		///类目中文名称
		/// </summary>
		 public string names{ get; set; }
        /// <summary>
        /// Raw string, which callers parse themselves when they need its contents.
        /// </summary>
        public string features { get; set; }

		
	}
	
}
}
