namespace JSON.GTA.Wish.Entity
{
    /// <summary>
    /// 产品属性值
    /// </summary>
    public class ProductAttrValue
    {
        /// <summary>
        /// 构造属性值
        /// </summary>
        /// <param name="ownerAttribute">所属属性</param>
        public ProductAttrValue(ProductAttribute ownerAttribute)
        {
            OwnerAttribute = ownerAttribute;
        }

        /// <summary>
        /// 所属属性
        /// </summary>
        public ProductAttribute OwnerAttribute { get; private set; }

        /// <summary>
        /// 属性值内码
        /// </summary>
        public int SeqID { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 是否常用
        /// </summary>
        public bool IsCommon { get; set; }

        /// <summary>
        /// 是否用户添加
        /// </summary>
        public bool IsUserIncrease { get; set; }
    }
}
