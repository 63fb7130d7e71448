/*
 * Describes a prohibited-words check: result splits hits into detail, keyword, product-property
 * and title lists, each entry a primary_word with its types, alongside a request_id and string
 * error fields.
 */
using Newtonsoft.Json;

namespace MS.Qm.Sdk
{ 
	/// <summary>
	///ProductsPostFindproductprohibitedwordsResponse.
	/// </summary>
	public class FindproductprohibitedwordsModel : ErrorMsgBase
	{				
				/// <summary>
		///RedefiningResult
		/// </summary>
				
		public RedefiningResult result{ get; set; }
				/// <summary>
		///request_id
		/// </summary>
				
		public string request_id{ get; set; }

public class RedefiningResult 
{

		/// <summary>
		///详描
		/// </summary>
		 public Detail_Prohibited_Words[] detail_prohibited_words{ get; set; }

		/// <summary>
		///类目
		/// </summary>
		 public Keywords_Prohibited_Words[] keywords_prohibited_words{ get; set; }

		/// <summary>
		///属性
		/// </summary>
		 public Product_Properties_Prohibited_Words[] product_properties_prohibited_words{ get; set; }

		/// <summary>
		///标题
		/// </summary>
		 public Title_Prohibited_Words[] title_prohibited_words{ get; set; }
		 /// <summary>
		 /// error_code is a string here, so a numeric code in the JSON is stored as its text form.
		 /// </summary>
		 public string error_code{ get; set; }
		 public string error_message{ get; set; }
		
		}
		public class Detail_Prohibited_Words
		{
		 public string primary_word{ get; set; }
		 /// <summary>
		 /// types binds directly to a JSON array of strings; a null or missing array leaves this
		 /// null rather than empty.
		 /// </summary>
		 public string[] types{ get; set; }
		}
		public class Prohibited_Word
		{
		 public string primary_word{ get; set; }
		 public string[] types{ get; set; }
		}
		/// <summary>
		/// Maps the JSON key "string" onto _string via JsonProperty, because string is a C# keyword
		/// and cannot be used as a plain member name.
		/// </summary>
		public class Types
		{

		/// <summary>
		///string
		/// </summary>
		[JsonProperty("string")]
		 public string[] _string{ get; set; }

	}
	/// <summary>
	/// Keywords, property and title entries share the primary_word and types shape of
	/// Detail_Prohibited_Words but are separate types, so one cannot be assigned to another.
	/// </summary>
	public class Keywords_Prohibited_Words
	{
		public string primary_word { get; set; }
		public string[] types { get; set; }
	}
	public class Product_Properties_Prohibited_Words
	{
		public string primary_word { get; set; }
		public string[] types { get; set; }
	}
	public class Title_Prohibited_Words
	{

		/// <summary>
		///primary_word
		/// </summary>
		public string primary_word { get; set; }

		/// <summary>
		///types
		/// </summary>
		public string[] types { get; set; }
	}
	
	}
}
