/*
 * Builds a read-only collection sorted once at construction by T's default comparer; the items are
 * copied into a new list, so later changes to the source are not seen.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 按元素排序的只读集合
    /// </summary>
    public class SortReadOnlyCollection<T> : ReadOnlyCollection<T>
    {
        public SortReadOnlyCollection(IEnumerable<T> items)
            : base(items.OrderBy(i => i).ToList())
        {
        }
    }
}
