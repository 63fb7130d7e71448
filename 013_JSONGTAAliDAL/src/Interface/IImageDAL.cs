/*
 * Contract for the local image bank: paged, sorted and filtered reads that return the total
 * through out, a bulk save whose sort counter is passed by ref, and deletes.
 */
using JSON.GTA.Ali.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 图片银行数据访问
    /// </summary>
    public interface IImageDAL
    {
        void DeleteImages();

        bool DeleteImage(long imageId);

        bool DeleteImageByGroupId(long groupId);

        void SaveImages(AliImage2[] images, ref long sort);

        AliImage2[] GetPageItems(long? groupId, int currentPage, int pageSize, out int totalCount, string SortingWayName, string SerchText, HasReferenceImage filterReference);
    }
}
