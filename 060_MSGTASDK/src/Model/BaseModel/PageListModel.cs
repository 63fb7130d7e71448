/*
 * A result page: Rows holds the items and Total a count, alongside the inherited page index and
 * size.
 */
using System.Collections.Generic;

namespace MS.GTA.SDK.Model.BaseModel
{
    /// <summary>
    /// 列表分页模型
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PageListModel<T> : PageQueryModel
    {
        public IList<T> Rows { get; set; }
        public int Total { get; set; }
    }
}
