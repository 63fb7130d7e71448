/*
 * Page position shared by paged models: the page index and the number of items per page.
 */
namespace MS.GTA.SDK.Model.BaseModel
{
    public class PageQueryModel
    {
        //页码
        public int PageIndex { get; set; }
        //每页条数
        public int PageSize { get; set; }
    }
}
