using Newtonsoft.Json;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// Response model for the child attributes of a category. The error fields come from
    /// ErrorMsgBase, and the payload is held in result.
    /// </summary>
    public class CategoryGetchildattributesresultbypostbyidModel : ErrorMsgBase
	{
				/// <summary>
		///结果
		/// </summary>
		public Result result{ get; set; }
	/// <summary>
	/// Nested type, so it does not collide with the Result classes nested in the other response
	/// models.
	/// </summary>
	public class Result
	{

		/// <summary>
		///属性列表
		/// </summary>
		 public Attributes[] attributes{ get; set; }

		/// <summary>
		///结果
		/// </summary>
		 public bool success{ get; set; }

	}
	public class Attributes
	{

		 public string attribute_show_type_value{ get; set; }

		 public bool support_enum_input{ get; set; }

		 public bool customized_name{ get; set; }

		/// <summary>
		///图片上传
		/// </summary>
		 public bool customized_pic{ get; set; }

		/// <summary>
		///属性ID（pid）
		/// </summary>
		 public long id{ get; set; }

		/// <summary>
		///属性（pid）对应页面展示控件，如果支持枚举值输入 那么这个属性值Null/Empty表示属性为通用属性  如果不支持枚举值输入，那么这个属性是通用属性
		/// </summary>
		 public string input_type{ get; set; }

		 public bool key_attribute{ get; set; }

		/// <summary>
		///属性名称（pid）
		/// </summary>
		 public string names{ get; set; }

		 public bool required{ get; set; }

		/// <summary>
		///标示当前属性是否是sku属性，true表示该属性可用于构造sku
		/// </summary>
		 public bool sku{ get; set; }

		/// <summary>
		///sku库存价格详情页面顺序，validator库存规则
		/// </summary>
		 public string sku_style_value{ get; set; }

		 /// <summary>
		 /// Numeric flag kept as long. It is not a bool like the other flags here.
		 /// </summary>
		 public long spec{ get; set; }

		/// <summary>
		///该属性对应的单位
		/// </summary>
		 public Units[] units{ get; set; }

		/// <summary>
		///该属性下的属性值（仅类目属性）
		/// </summary>
		 public Values[] values{ get; set; }

		 public bool visible{ get; set; }
		 /// <summary>
		 /// Left as a raw string, so any structure inside it has to be parsed by the caller.
		 /// </summary>
		 public string features{ get; set; }

	}
	public class Units
	{

		 public string rate{ get; set; }

		 public string unit_name{ get; set; }

	}
	public class Values
	{

		/// <summary>
		///Value层级
		/// </summary>
		 public Attributes1[] attributes{ get; set; }

		/// <summary>
		///该属性下的属性值（仅类目属性）
		/// </summary>
		 public long id{ get; set; }

		/// <summary>
		///属性值名字（vid）
		/// </summary>
		 public string names{ get; set; }

		 public string value_tags{ get; set; }

		/// <summary>
		/// Defaults to false, so a value that omits the field reads as having no sub-attributes.
		/// </summary>
		public bool has_sub_attr { get; set; } = false;
	}
	/// <summary>
	/// Each entry in a value's attributes array carries only a JSON string, which callers must
	/// deserialize themselves.
	/// </summary>
	public class Attributes1
	{

		/// <summary>
		///json序列化信息
		/// </summary>
		 public string json{ get; set; }

	}
		
	}
}
