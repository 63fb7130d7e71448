/*
 * Represents one SKU property value, an attribute id with a value id, identified locally by a Guid
 * that SKU prices use to refer to it. The ids are fixed at construction, while the custom name and
 * image can be added afterwards.
 */
using System;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 产品的一个SKU属性值
    /// </summary>
    public class AliProductSkuProperty
    {
        /// <summary>
        /// Generates a fresh Guid, so two instances with the same attribute and value ids still
        /// have different Ids. Use the other constructor to keep an existing Id when rebuilding a
        /// property.
        /// </summary>
        public AliProductSkuProperty(long attrId, long attrValueId)
            : this(Guid.NewGuid(), attrId, attrValueId)
        {
        }

        public AliProductSkuProperty(Guid id, long attrId, long attrValueId)
        {
            this.Id = id;
            this.AttrId = attrId;
            this.AttrValueId = attrValueId;
        }

        /// <summary>
        /// 本地标识，SKU价格以它引用属性值
        /// </summary>
        public Guid Id { get; private set; }

        public long AttrId { get; private set; }

        public long AttrValueId { get; private set; }

        /// <summary>
        /// 自定义的属性值名称
        /// </summary>
        public string CustomAttrValue { get; set; }

        /// <summary>
        /// 自定义的属性图片
        /// </summary>
        public AliProductImage CustomImage { get; set; }
    }
}
