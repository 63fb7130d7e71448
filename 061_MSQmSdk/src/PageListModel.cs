/*
 * One page of rows of any type, with the page index, page size and overall row count.
 */
using System.Collections.Generic;
namespace MS.Qm.Sdk
{
    public class PageListModel<T>
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public List<T> Rows { get; set; }
        public int TotalCount { get; set; }
    }
}
