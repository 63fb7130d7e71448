/*
 * Wraps the Qimen photo-bank and temporary-image calls for one shop, and is used instead of the
 * base ImageAPI when Current sees one of two Qimen API versions. Each operation builds a request
 * keyed by the shop identity and calls the Qimen client from ApiHelper. It then logs the request
 * and response, hands the response to ApiHelper.HandleError, and checks or maps the result through
 * ImageMapping. Uploads take two steps: the source image is first pushed to OSS under a generated
 * key, and the Qimen call then refers to that key.
 */
using System;
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Linq;
using System.Threading;
using JSON.GTA.Exceptions;

namespace JSON.GTA.Ali.API
{
    public class ImageQmAPI : ImageAPI, IImageAPI, IMustHaveShopInfo
    {
        #region 静态变量

        /// <summary>
        /// Appended to every uploaded file name, whatever the source image's actual format.
        /// </summary>
        private const string DefaultImageExtensionName = ".jpg";

        #endregion

        #region 构造函数

        /// <summary>
        /// Private, so instances come only through Current.
        /// </summary>
        private ImageQmAPI(OnlineShop shop)
            : base(shop)
        {
            CurrentShop = shop;
        }

        #endregion

        #region IMustHaveShopInfo实现

        /// <summary>
        /// 根据授权类型实例化对象（金牌与非金牌）
        /// </summary>
        /// <returns></returns>
        public static IImageAPI Current(OnlineShop shop)
        {
            // Returns the Qimen implementation only for ApiVersion QMJP or QMSETT; any other
            // version gets the base ImageAPI for the same shop.
            return AppContext.ApiVersion == ApiVersion.QMJP || AppContext.ApiVersion == ApiVersion.QMSETT
                ? new ImageQmAPI(shop)
                : new ImageAPI(shop) as IImageAPI;
        }

        /// <summary>
        /// 当前店铺
        /// </summary>
        public OnlineShop CurrentShop { get; private set; }

        #endregion

        /// <summary>
        /// 删除图片银行中未被使用的图片
        /// </summary>
        /// <param name="imageRepositoryId">图片空间Id</param>
        /// <returns></returns>
        public bool DelUnUsePhoto(long imageRepositoryId)
        {
            var request = new AliexpressPhotobankDelunusephotoRequest
            {
                Id = CurrentShop.ShopIdentity,
                AeopDeleteImageRequest_ = new AliexpressPhotobankDelunusephotoRequest.AeopDeleteImageRequestDomain
                {
                    ImageRepositoryId = imageRepositoryId
                }
            };

            var response = ApiHelper.GetQmApi(CurrentShop).PhotobankDelunusephoto(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            // A null response or result reads as false.
            return response?.Result?.IsSuccess == true;
        }

        /// <summary>
        /// 获取店铺图片空间容量信息
        /// </summary>
        /// <param name="capicity">空间总容量，单位b</param>
        /// <param name="useage">空间已使用量，单位b</param>
        /// <returns></returns>
        public bool GetPhotoBankInfo(out long capicity, out long useage)
        {
            var request = new AliexpressPhotobankGetphotobankinfoRequest
            {
                Id = CurrentShop.ShopIdentity
            };

            var response = ApiHelper.GetQmApi(CurrentShop).PhotobankGetphotobankinfo(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            if (response?.Result != null)
            {
                capicity = response.Result.Capicity;
                useage = response.Result.Useage;
                return true;
            }
            // Without a result both outputs are set to zero and false is returned, so a caller
            // must test the return value before trusting the sizes.
            capicity = 0;
            useage = 0;
            return false;
        }

        /// <summary>
        /// 取得卖家所有图片分组
        /// </summary>
        /// <param name="groupId">图片分组ID</param>
        /// <returns></returns>
        public AliImageGroup2[] ListGroup(long? groupId)
        {
            // A null groupId leaves GroupId null in the request.
            var request = new AliexpressPhotobankListgroupRequest
            {
                Id = CurrentShop.ShopIdentity,
                GroupId = groupId?.ToString()
            };
            var response = ApiHelper.GetQmApi(CurrentShop).PhotobankListgroup(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            return response.Mapping();
        }

        /// <summary>
        ///     按分页获取分组中的图片
        /// </summary>
        /// <param name="groupId">图片分组ID</param>
        /// <param name="currentPage">当前页</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="totalCount">总行数</param>
        /// <param name="locationType">图片位置类型</param>
        /// <returns></returns>
        public AliImage2[] ListImagePagination(ImageLocationType locationType, long? groupId, int currentPage, int pageSize,
            out int totalCount)
        {
            // Counts retries; with the cap of three below, the loop makes at most four calls.
            var excuteNumber = 0; //执行次数
            AliexpressPhotobankListimagepaginatioRequest request;
            AliexpressPhotobankListimagepaginatioResponse response;
            do
            {
                request = new AliexpressPhotobankListimagepaginatioRequest
                {
                    Id = CurrentShop.ShopIdentity,
                    AeopImagePaginationRequest_ = new AliexpressPhotobankListimagepaginatioRequest.AeopImagePaginationRequestDomain
                    {
                        GroupId = groupId?.ToString(),
                        CurrentPage = currentPage,
                        LocationType = locationType.ToString(),
                        PageSize = pageSize
                    }
                };
                response = ApiHelper.GetQmApi(CurrentShop).PhotobankListimagepaginatio(request);
                ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
                ApiHelper.HandleError(response);
                // A null response ends the loop at once, and the mapping below then returns an
                // empty array.
                if (response == null) break;
                // Only error code 1180531 is retried. The call waits five seconds and repeats, at
                // most three times, so the worst case is four calls and fifteen seconds of
                // sleeping. Any other outcome leaves the loop.
                if (response.Result?.ErrorCode == 1180531 && (excuteNumber < 3))
                {
                    Thread.Sleep(5000);
                    excuteNumber++;
                    continue;
                }
                break;
            } while (true);
            // If the response or its total is missing, totalCount falls back to 1, not 0.
            totalCount = (int?)response?.Result?.Total ?? 1;
            return response.Mapping();
        }

        /// <summary>
        /// 根据图片url查询存储在图片银行的速卖通图片url链接
        /// </summary>
        /// <param name="imageUris">图片链接地址</param>
        /// <returns></returns>
        public string[] QueryPhotoBankImageByPaths(string[] imageUris)
        {
            // Each entry pairs a key with a path value. Only the values are sent to the API, and
            // the keys are what the method returns.
            var aePhotoBankPaths = GetAeImageBrankPaths(imageUris);
            var returnUrls = new List<string>();
            if (aePhotoBankPaths.Any())
            {
                var queryTimes = 0; //执行次数
                // At most twenty paths go into each call.
                var take = 20; //每次查询的个数
                IEnumerable<KeyValuePair<string, string>> currentPhotoBankPaths;
                //由于接口限制，一次查询不能超过20条，因此每次查询20条，多次查询，直到查询完
                do
                {
                    var refreshTimes = 1; //刷新次数
                    queryTimes++;
                    // Batch n skips (n-1)*20 entries. With 45 paths the batches hold 20, 20 and 5,
                    // and the loop ends after the third because 5 is not 20.
                    currentPhotoBankPaths = aePhotoBankPaths.Skip((queryTimes - 1) * take).Take(take);
                    // In a do-while loop, continue jumps to the loop condition. With exactly 40
                    // paths the third batch is empty, its count 0 differs from 20, and the loop
                    // ends without another call.
                    if (currentPhotoBankPaths == null || !currentPhotoBankPaths.Any()) continue;

                    // With refreshTimes fixed at 1, this inner loop runs once per batch.
                    for (int i = 1; i <= refreshTimes; i++)
                    {
                        var request = new AliexpressPhotobankQueryphotobankimagRequest
                        {
                            Id = CurrentShop.ShopIdentity,
                            Paths = string.Join(",", currentPhotoBankPaths.Select(s => s.Value))
                        };

                        var response = ApiHelper.GetQmApi(CurrentShop).PhotobankQueryphotobankimag(request);
                        ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
                        ApiHelper.HandleError(response);
                        // Mapping receives the full path map and returns the key of every entry
                        // whose path appears in this batch's response text.
                        returnUrls.AddRange(response.Mapping(aePhotoBankPaths));
                    }
                }
                while (currentPhotoBankPaths.Count() == take); //如果当前返回的个数等于20，说明可能还有，需要继续查询
            }
            // With no paths at all, no call is made and an empty array is returned.
            return returnUrls.ToArray();
        }


        /// <summary>
        /// 将图片上传到速卖通图片银行
        /// </summary>
        /// <param name="imageUrl">需要上传的图片路径</param>
        /// <param name="imageName">需要上传的图片名称</param>
        /// <param name="groupId">图片分组ID；NULL表示不指定</param>
        /// <returns></returns>
        public UploadImageResult UploadImage(string imageUrl, string imageName, long? groupId = null)
        {
            // The OSS key is the shop identity, a hyphen and a new GUID, so repeated uploads of
            // the same image get distinct keys.
            var imageFile = string.Format("{0}-{1}", CurrentShop.ShopIdentity, Guid.NewGuid());
            // If the OSS upload reports failure, no photo-bank call is made and null is returned.
            if (ApiHelper.UploadImageToOss(imageFile, imageUrl))
            {
                var request = new AliexpressPhotobankUploadimageforsdkRequest
                {
                    Id = CurrentShop.ShopIdentity,
                    FileName = string.Format("{0}{1}", imageName, DefaultImageExtensionName), //加上后缀，方便显示图片扩展名
                    GroupId = groupId?.ToString(),
                    ImageFile = imageFile
                };
                var response = ApiHelper.GetQmApi(CurrentShop).PhotobankUploadimageforsdk(request);
                ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
                ApiHelper.HandleError(response);
                // A non-empty error message in the result becomes an AliApiException carrying the
                // API name and the error code.
                if (!string.IsNullOrEmpty(response?.Result?.ErrorMessage))
                {
                    throw new AliApiException(request.GetApiName(), response.Result.ErrorCode.ToString(),
                        response.Result.ErrorMessage);
                }
                // Maps to null when the result is missing.
                return response.Mapping();
            }
            return null;
        }

        /// <summary>
        /// 上传临时图片，临时图片主要用于所见即所得编辑器页面预览展示，30天后失效，不会主动清空
        ///</summary>
        /// <param name="imageUrl">需要上传的图片路径</param>
        /// <param name="imageName">需要上传的图片名称</param>
        /// <returns></returns>
        public string UploadTempImage(string imageUrl, string imageName)
        {
            // Same two-step upload as UploadImage: OSS first, then the temporary-image call that
            // refers to the same generated key.
            var imageFile = string.Format("{0}-{1}", CurrentShop.ShopIdentity, Guid.NewGuid());
            if (ApiHelper.UploadImageToOss(imageFile, imageUrl))
            {
                var request = new AliexpressImageUploadtempimageforsdkRequest
                {
                    Id = CurrentShop.ShopIdentity,
                    ImageFile = imageFile,
                    SrcFileName = string.Format("{0}{1}", imageName, DefaultImageExtensionName)
                };

                var response = ApiHelper.GetQmApi(CurrentShop).ImageUploadtempimageforsdk(request);
                ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
                ApiHelper.HandleError(response);
                if (!string.IsNullOrEmpty(response?.Result?.ErrorMessage))
                {
                    throw new AliApiException(request.GetApiName(), response.Result.ErrorCode.ToString(),
                        response.Result.ErrorMessage);
                }
                // Unlike UploadImage, a missing result is also an error here, raised with an empty
                // error code.
                if (response?.Result == null)
                {
                    throw new AliApiException(request.GetApiName(), "", "图片上传失败，无法上传！");
                }
                return response?.Result?.Url;
            }
            // Null only when the OSS upload fails.
            return null;
        }
    }
}
