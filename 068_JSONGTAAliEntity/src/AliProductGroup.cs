/*
 * An immutable product group whose id, name and child list are fixed when it is constructed. When
 * childGroups is omitted it stays null rather than becoming an empty list, so callers must check
 * ChildGroups for null before iterating it.
 */
using System.Collections.Generic;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 产品分组（两级）
    /// </summary>
    public class AliProductGroup
    {
        public AliProductGroup(long id, string name, IList<AliProductGroup> childGroups = null)
        {
            this.Id = id;
            this.Name = name;
            this.ChildGroups = childGroups;
        }

        public long Id { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// 子分组，没有时为空
        /// </summary>
        public IList<AliProductGroup> ChildGroups { get; private set; }
    }
}
