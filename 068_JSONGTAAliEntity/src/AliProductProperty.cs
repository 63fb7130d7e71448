/*
 * Pairs a category attribute id with either a predefined value id or a custom text value. The
 * constructor chosen decides which of the two is filled. The class is marked Serializable.
 */
using System;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 产品的类目属性：属性ID和属性值ID（或自定义的属性值）
    /// </summary>
    [Serializable]
    public class AliProductProperty
    {
        public AliProductProperty()
        {
        }

        /// <summary>
        /// Fills the value id only, leaving AttrValue null.
        /// </summary>
        public AliProductProperty(long attrId, long attrValueId)
        {
            this.AttrId = attrId;
            this.AttrValueId = attrValueId;
        }

        /// <summary>
        /// Fills the custom text only, leaving the nullable AttrValueId null.
        /// </summary>
        public AliProductProperty(long attrId, string attrValue)
        {
            this.AttrId = attrId;
            this.AttrValue = attrValue;
        }

        public long AttrId { get; set; }

        public long? AttrValueId { get; set; }

        public string AttrValue { get; set; }
    }
}
