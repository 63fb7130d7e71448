/*
 * Holds a category-tree response as one flat array of nodes, each with id, level, names, features
 * and isleaf; no child arrays are declared.
 */
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///Openservice.CategoryTreeListModel.
	/// </summary>
	public class CategoryTreeListModel : ErrorMsgBase
	{				
		public Aeop_Post_Category_List[] aeop_post_category_list{ get; set; }

		public class Aeop_Post_Category_List
		{
		 public string features{ get; set; }
		 public string names{ get; set; }
		 public long level{ get; set; }
		 public long id{ get; set; }
		 public bool isleaf{ get; set; }
		}
	}
}
