/*
 * Declares a shop's image-bank operations: listing groups, paged image listing with a total count,
 * uploads, path lookups, deletion, and capacity reporting through out parameters. Like ICommonAPI,
 * it inherits IMustHaveShopInfo.
 */
using JSON.GTA.Ali.Entity;

namespace JSON.GTA.Ali.API
{
    public interface IImageAPI : IMustHaveShopInfo
    {
        bool DelUnUsePhoto(long imageRepositoryId);

        bool GetPhotoBankInfo(out long capicity, out long useage);

        AliImageGroup2[] ListGroup(long? groupId);

        AliImage2[] ListImagePagination(ImageLocationType locationType, long? groupId, int currentPage, int pageSize, out int totalCount);

        string[] QueryPhotoBankImageByPaths(string[] imageUris);

        UploadImageResult UploadImage(string imageURL, string imageName, long? groupId = null);

        string UploadTempImage(string imageURL, string imageName);
    }
}
