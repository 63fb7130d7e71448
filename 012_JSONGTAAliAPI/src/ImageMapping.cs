/*
 * Translates Qimen photo-bank responses into the application's image entities: group arrays, paged
 * image arrays, the requested paths found by a query, and an upload result. The array mappings
 * return an empty array instead of null when the response or its list is missing, so callers can
 * iterate without a null check.
 */
using JSON.GTA.Ali.Entity;
using QimenCloud.Api.scene6h9hgk3463.Response;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JSON.GTA.Ali.API
{
    public static class ImageMapping
    {
        public static AliImageGroup2[] Mapping(this AliexpressPhotobankListgroupResponse response)
        {
            if (response != null && (response.Result?.PhotoBankImageGroupList?.Any() == true))
            {
                var groupInfo = response.Result?.PhotoBankImageGroupList;
                var result = new AliImageGroup2[groupInfo.Count()];
                for (var index = 0; index < result.Length; index++)
                {
                    result[index] = new AliImageGroup2(groupInfo[index].GroupId.ToInt64(), groupInfo[index].GroupName);
                }
                return result;
            }
            return new AliImageGroup2[0];
        }
        public static AliImage2[] Mapping(this AliexpressPhotobankListimagepaginatioResponse response)
        {
            if (response != null && (response.Result?.Images?.Any() == true))
            {
                var images = response.Result?.Images;
                var result = new AliImage2[images.Count];
                for (var index = 0; index < result.Length; index++)
                {
                    result[index] = new AliImage2(images[index].Iid, images[index].DisplayName,
                        images[index].Url, images[index].GroupId.ToInt64(), images[index].Width.ToInt32(),
                        images[index].Height.ToInt32(), images[index].ReferenceCount.ToInt32(),images[index].FileSize);
                }
                return result;
            }
            return new AliImage2[0];
        }
        public static List<string> Mapping(this AliexpressPhotobankQueryphotobankimagResponse response, Dictionary<string, string> maps)
        {
            var urlString = response?.Result?.Images; //返回的是带有换行符的多个url
            var resultList= new List<string>();
            // Text of two characters or fewer counts as no match and gives an empty list.
            if (urlString != null && urlString.Length > 2)
            {
                foreach (var map in maps)
                {
                    // An entry is kept by its key when its value occurs anywhere in the returned
                    // text, using a case-sensitive ordinal substring search; for example, a value
                    // "a/b.jpg" matches text containing "x/a/b.jpg".
                    if (urlString.IndexOf(map.Value, StringComparison.Ordinal) > -1)
                    {
                        resultList.Add(map.Key);
                    }
                }
            }
            return resultList;
        }
        public static UploadImageResult Mapping(this AliexpressPhotobankUploadimageforsdkResponse response)
        {
            var result = response?.Result;
            if (result != null)
            {
                return new UploadImageResult(result.FileName, result.PhotobankUrl,
                    result.Status.Replace("\"", "").ToEmun(UploadImageStatus.AlibabaImageUrl),
                    result.Width.ToInt32(), result.Height.ToInt32(), result.PhotobankTotalSize.ToDouble(0.01),
                    result.PhotobankUsedSize.ToDouble(0.01));
            }
            // A null response or result gives null, unlike the array mappings above.
            return null;
        }
    }
}
