/*
 * A named attribute template for a category. It holds category attributes and custom properties as
 * read-only collections, plus a last update time. Its TemplateType is a plain int, so its values
 * are not checked against any enum here.
 */
using System;
using System.Collections.ObjectModel;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 类目属性模板（类目属性）或自定义属性模板
    /// </summary>
    public class CategoryProAttrTemplate
    {
        public long CategoryId { get; set; }

        public string TemplateName { get; set; }

        /// <summary>
        /// 模板种类，见 TemplateType
        /// </summary>
        public int TemplateType { get; set; }

        public ReadOnlyCollection<AliProductProperty> CategoryAttribute { get; set; }

        public ReadOnlyCollection<AliProductCustomProperty> CustomProperties { get; set; }

        public DateTime? UpdateTime { get; set; }
    }
}
