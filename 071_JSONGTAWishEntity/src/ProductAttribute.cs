namespace JSON.GTA.Wish.Entity
{
    /// <summary>
    /// 产品属性（以名称区分）
    /// </summary>
    public class ProductAttribute
    {
        /// <summary>
        /// 属性名称
        /// </summary>
        public string AttrName { get; set; }

        /// <summary>
        /// 是否自定义属性
        /// </summary>
        public bool IsCustom { get; set; }

        /// <summary>
        /// 值的验证正则表达式
        /// </summary>
        public string RegularValidation { get; set; }

        /// <summary>
        /// 帮助说明
        /// </summary>
        public string HelpDescribe { get; set; }

        /// <summary>
        /// 属性值
        /// </summary>
        public ProductAttrValue[] AttrValue { get; set; }
    }
}
