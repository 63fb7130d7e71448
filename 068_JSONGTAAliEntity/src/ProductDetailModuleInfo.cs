/*
 * Holds one custom module of a product's detail page: its ID, name, byte-backed type and status,
 * stored and display contents, and creation and modification times.
 */
using System;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 产品详情中的自定义模块
    /// </summary>
    public class ProductDetailModuleInfo
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public ModuleType Type { get; set; }

        public DetailModuleState Status { get; set; }

        public string ModuleContents { get; set; }

        public string DisplayContent { get; set; }

        public DateTime ModifiedDate { get; set; }

        public DateTime CreatedDate { get; set; }
    }
}
