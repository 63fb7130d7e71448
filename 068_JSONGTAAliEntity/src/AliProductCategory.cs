/*
 * Models one node of a product category tree: its id, parent id, depth, leaf flag and position
 * among siblings, with names kept in a dictionary keyed by language code. CnName and EnName both
 * read that dictionary through GetName, using the "zh" and "en" keys. Nested nodes of the same
 * type hang under ChildCategories.
 */
using System.Collections.Generic;
using JSON.GTA.Ali.Entity.DisplayIdentity;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 速卖通产品类目
    /// </summary>
    public class AliProductCategory
    {
        public AliProductCategory()
        {
            // Starts with an empty dictionary so the name getters return null for a missing
            // language instead of relying on the null check; the public setter can still replace
            // it with null.
            this.Names = new Dictionary<string, string>();
        }

        public long ID { get; set; }

        public long ParentCategoryId { get; set; }

        public int Level { get; set; }

        public bool Isleaf { get; set; }

        /// <summary>
        /// 同级类目中的顺序
        /// </summary>
        public int OrderNum { get; set; }

        /// <summary>
        /// 各语言的名称，键为语言代码（zh、en）
        /// </summary>
        public Dictionary<string, string> Names { get; set; }

        public string CnName
        {
            get { return GetName("zh"); }
        }

        public string EnName
        {
            get { return GetName("en"); }
        }

        /// <summary>
        /// 显示名称所用的语言
        /// </summary>
        public LanguageSwitcher Language { get; set; }

        public AliProductCategory[] ChildCategories { get; set; }

        private string GetName(string language)
        {
            string name;
            // TryGetValue avoids a KeyNotFoundException on a missing language. For example, Names
            // {"en":"Shoes"} gives EnName "Shoes" and CnName null, and a null Names also gives
            // null.
            return this.Names != null && this.Names.TryGetValue(language, out name) ? name : null;
        }
    }
}
