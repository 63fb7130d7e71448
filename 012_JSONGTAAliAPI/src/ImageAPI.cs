/*
 * Wraps a shop's image bank behind IImageAPI. It reads capacity and usage, deletes an unused
 * image, pages through images and groups, uploads permanent or temporary images, and finds which
 * given URLs are already in the bank. Every remote call goes through
 * ApiHelper.GetApiUtls(CurrentShop), so the shop passed to the constructor is the state all
 * methods share. Each call sits in the same guard: on ApiException, ApiHelper.ShopAgainAuthorize
 * decides whether the whole method reruns with the same arguments or the exception is rethrown.
 * Uploads take two steps: the image is pushed to OSS under a fresh key, then that key is
 * registered with the image bank.
 */
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;
using MS.Sdk;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using JSON.GTA.API.Contract;
using System.IO;
using Newtonsoft.Json;
using System.Collections;
namespace JSON.GTA.Ali.API
{
    public class ImageAPI : IImageAPI, IMustHaveShopInfo
    {
        /// <summary>
        /// Set only when a shop is given, to PhotobankIdentify.txt inside the path returned by
        /// GetShopDBPath(true).
        /// </summary>
        private readonly string PhotobankIdentifyFile;
        private const string DefaultImageExtensionName = ".jpg";
        /// <summary>
        /// The third group must repeat the first (\1), so a path matches only when the segment
        /// after /kf/ equals the file's base name, with group 2 as the digits between them. For
        /// example, .../kf/ABC/123/ABC.jpg matches and gives 123, while .../kf/ABC/123/XYZ.jpg does
        /// not.
        /// </summary>
        private static readonly Regex PhotobankIdentifyRegex = new Regex(@"alicdn.com/kf/([^/]+)/(\d+)/(\1).jpe?g");
        /// <summary>
        /// Takes the digit group from the first match anywhere in the URL. With no match it returns
        /// false and sets the out value to an empty string rather than null.
        /// </summary>
        private static bool TryGetPhotobankIdentify(String imageURL, out String val)
        {
            var m = PhotobankIdentifyRegex.Match(imageURL);
            if (m.Success)
            {
                val = m.Groups[2].Value;
                return true;
            }
            val = String.Empty;
            return false;
        }

        internal ImageAPI(OnlineShop currentShop)
        {
            CurrentShop = currentShop;
            if (CurrentShop != null)
                PhotobankIdentifyFile = Path.Combine(currentShop.GetShopDBPath(true), "PhotobankIdentify.txt");

        }

        public bool GetPhotoBankInfo(out long capicity, out long useage)
        {
            try
            {
                var info = ApiHelper.GetApiUtls(CurrentShop).ImageBankGetPhotoBankInfo();
                capicity = info.Capicity.ToInt64(0);
                useage = info.Useage.ToInt64(0);
                return true;
            }
            catch (ApiException ex)
            {
                // If reauthorising the shop succeeds, the whole method runs again from the start,
                // and it keeps recursing for as long as ShopAgainAuthorize returns true. Otherwise
                // the original exception is rethrown with its stack intact.
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, ex))
                    return GetPhotoBankInfo(out capicity, out useage);
                throw;
            }
        }

        public bool DelUnUsePhoto(long imageRepositoryId)
        {
            try
            {
                // The service takes a list of ids as strings, so the single id is wrapped in a
                // one-element array.
                ApiHelper.GetApiUtls(CurrentShop).ImageBankDeleteNotCiteImage(new string[] { imageRepositoryId.ToString() });
                return true;
            }
            catch (ApiException ex)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, ex))
                    return DelUnUsePhoto(imageRepositoryId);
                throw;
            }
        }

        #region >>IImageAPI Members
        public UploadImageResult UploadImage(string imageURL, string imageName, long? groupId = null)
        {
            // A null group becomes 0, which uploadImageBank sends as the string "0".
            var result = uploadImageBank(imageURL, imageName, groupId ?? default(long));
            return result;
        }

        public string UploadTempImage(string imageURL, string imageName)
        {
            return uploadTempImage(imageURL, imageName);
        }

        public AliImageGroup2[] ListGroup(long? groupId)
        {
            return listGroup(groupId);
        }

        public AliImage2[] ListImagePagination(ImageLocationType locationType, long? groupId, int currentPage, int pageSize, out int totalCount)
        {
            return listImagePagination(locationType, groupId, currentPage, pageSize, out totalCount);
        }

        public OnlineShop CurrentShop { get; private set; }

        public string[] QueryPhotoBankImageByPaths(string[] imageUris)
        {
            return queryPhotoBankImageByPaths(imageUris);
        }

        #endregion <<IImageAPI Members

        internal Dictionary<String, String> GetAeImageBrankPaths(string[] imageUri)
        {
            var result = new Dictionary<string, string>();
            if (imageUri != null)
            {
                Uri u;
                foreach (var uri in imageUri.Distinct())
                {
                    // IndexOf must be greater than 0, so the host needs at least one label before
                    // .alicdn.com. A bare alicdn.com host has no such match and is skipped.
                    if (!String.IsNullOrEmpty(uri)
                        && Uri.TryCreate(uri, UriKind.Absolute, out u)
                        && !u.IsFile
                        && u.Host.IndexOf(".alicdn.com", 0, StringComparison.CurrentCultureIgnoreCase) > 0)
                    {
                        // Only the file name of LocalPath is kept, so directories and any query
                        // string are dropped. Two different URIs with the same file name stay as
                        // separate keys with equal values.
                        result[uri] = Path.GetFileName(u.LocalPath);
                    }
                }
            }
            return result;
        }

        private AliImage2[] listImagePagination(ImageLocationType locationType, long? groupId, int currentPage, int pageSize, out int totalCount)
        {
            try
            {
                // A missing group id is sent as null rather than "0".
                var list = ApiHelper.GetApiUtls(CurrentShop).ImageBankQueryByPage(groupId.HasValue ? groupId.Value.ToString() : null, locationEnumConverter(locationType), currentPage, pageSize);
                // totalCount is taken from the response even when the page itself has no rows.
                totalCount = list.TotalCount;
                if (list.Rows != null && list.Rows.Any())
                {
                    var result = new AliImage2[list.Rows.Count];
                    for (int i = 0; i < result.Length; i++)
                    {
                        result[i] = new AliImage2(list.Rows[i].Id.ToInt64(0), list.Rows[i].DisplayName, list.Rows[i].Url, list.Rows[i].GroupId.ToInt64(0), list.Rows[i].Width, list.Rows[i].Height, list.Rows[i].ReferenceCount, (long)list.Rows[i].FileSize);
                    }
                    return result;
                }
                // A page with no rows yields an empty array, never null.
                return new AliImage2[0];
            }
            catch (ApiException ex)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, ex))
                    return listImagePagination(locationType, groupId, currentPage, pageSize, out totalCount);
                else
                    throw;
            }
        }

        /// <summary>
        /// Maps the four contract values one to one onto the API's enum. Any other value, such as
        /// an undefined integer cast to the enum, throws ArgumentOutOfRangeException.
        /// </summary>
        private ImageLocationTypeEnum locationEnumConverter(ImageLocationType type)
        {
            switch (type)
            {
                case ImageLocationType.None:
                    return ImageLocationTypeEnum.none;
                case ImageLocationType.AtMyPhotoBank:
                    return ImageLocationTypeEnum.my_photo_bank;
                case ImageLocationType.AtShopProductDescription:
                    return ImageLocationTypeEnum.shop_product_desc;
                case ImageLocationType.AtCommunityPhotoBank:
                    return ImageLocationTypeEnum.community_photo_bank;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        private string[] queryPhotoBankImageByPaths(string[] imageUris)
        {
            try
            {
                // The result holds the keys of this dictionary whose file name the image bank
                // reports back.
                var imagesNames = GetAeImageBrankPaths(imageUris);
                var resultimage = new List<string>();
                if (imagesNames.Any())
                {
                    int i = 0;
                    int size = 20;
                    IEnumerable<string> arrayimagesId;
                    do
                    {
                        int loop = 1;
                        i++;
                        // Batches of 20 are cut from the full imageUris array, including entries
                        // the filter dropped. With 45 URIs the loop sends 20, 20 and 5, then stops
                        // because 5 is less than 20. With exactly 40 it sends 20 and 20, then gets
                        // an empty batch that makes no call and ends the loop.
                        arrayimagesId = imageUris.Skip((i - 1) * size).Take(size);
                        if (arrayimagesId != null && arrayimagesId.Any())
                        {
                            // loop is always 1, so each batch is queried exactly once.
                            for (int j = 1; j <= loop; j++)
                            {
                                var response = ApiHelper.GetApiUtls(CurrentShop).ImageBankQueryPhotoBankImageInfo(arrayimagesId.ToArray());
                                // Matches are only collected when the response has at least one
                                // entry.
                                if (response != null && response.Count > 0)
                                {
                                    // An entry is kept when any response entry's Name equals its
                                    // file name.
                                    foreach (var item in imagesNames)
                                    {
                                        if (response.Contains(x => x.Name == item.Value))
                                            resultimage.Add(item.Key);
                                    }
                                }
                            }
                        }
                    } while (arrayimagesId.Count() == size);
                }
                return resultimage.ToArray();
            }
            catch (ApiException ex)
            {
                // A rerun after reauthorisation starts over with a fresh result list, so matches
                // from batches before the failure are not carried over.
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, ex))
                    return queryPhotoBankImageByPaths(imageUris);
                throw;
            }
        }

        private AliImageGroup2[] listGroup(long? groupId)
        {
            try
            {
                // Nullable ToString gives the plain number, so 42 becomes "42". A missing id is
                // sent as null.
                var groupList = ApiHelper.GetApiUtls(CurrentShop).ImageBankQueryImageBankGroup(groupId != null ? groupId.ToString() : null);
                // Unlike listImagePagination, a null response is passed on as null instead of an
                // empty array.
                if (groupList == null)
                    return null;
                var result = new AliImageGroup2[groupList.Count()];
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = new AliImageGroup2(groupList[i].Id.ToInt64(0), groupList[i].Name);
                }
                return result;
            }
            catch (ApiException ex)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, ex))
                    return listGroup(groupId);
                else
                    throw;
            }
        }

        private UploadImageResult uploadImageBank(string imageUri, string imageName, long groupId = 0)
        {
            try
            {
                // The OSS key is the shop identity, a hyphen and a new GUID, so each attempt gets
                // its own key. A rerun after reauthorisation builds a new key and uploads to OSS
                // again.
                var uuid = String.Format("{0}-{1}", CurrentShop.ShopIdentity, Guid.NewGuid().ToString());
                if (ApiHelper.UploadImageToOss(uuid, imageUri))
                {
                    var img = ApiHelper.GetApiUtls(CurrentShop).ImageBankUploadImageBank(uuid, groupId.ToString(), imageName, "jpg");
                    // Enum.Parse is case-sensitive here and throws ArgumentException when the
                    // status text matches no UploadImageStatus member.
                    return new UploadImageResult(img.Name, img.Url, (UploadImageStatus)Enum.Parse(typeof(UploadImageStatus), img.Status), img.Width, img.Height, img.Capicity, img.Useage);

                }
                // null means the OSS upload reported failure, so nothing was registered in the
                // image bank.
                return null;
            }
            catch (ApiException ex)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, ex))
                    return uploadImageBank(imageUri, imageName, groupId);
                throw;
            }
        }

        private string uploadTempImage(string imageURL, string imageName)
        {
            try
            {
                var uuid = String.Format("{0}-{1}", CurrentShop.ShopIdentity, Guid.NewGuid().ToString());
                if (ApiHelper.UploadImageToOss(uuid, imageURL))
                {
                    // Same two-step flow as uploadImageBank, but it registers a temporary image
                    // with no group and returns only its URL. The extension passed is the .jpg
                    // constant.
                    var img = ApiHelper.GetApiUtls(CurrentShop).ImageBankUploadImageTemp(uuid, imageName, DefaultImageExtensionName);
                    return img.Url;
                }
                return null;
            }
            catch (ApiException ex)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, ex))
                    return uploadTempImage(imageURL, imageName);
                throw;
            }
        }
    }
}
