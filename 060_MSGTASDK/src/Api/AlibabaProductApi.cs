/*
 * Requests one page of Alibaba product data from the product service at PubValues.PmsHost,
 * returning the rows as strings inside a PageListModel.
 */
using MS.GTA.SDK.Client;
using MS.GTA.SDK.Model.AlibabaProducts;
using MS.GTA.SDK.Model.BaseModel;
using System;

namespace MS.GTA.SDK.Api
{
    public class AlibabaProductApi
    {
        /// <summary>
        ///查询来自阿里的商品列表
        /// </summary>
        /// <returns></returns>
        public ResponseResult<PageListModel<string>> GetAlibabaProductPageList(AlibabaProductSearchModel search)
        {
            // Unlike the account calls, a null search is not replaced with an empty model; it gets
            // this error directly, with code Gta_UserIdOrEnterpriseIdIsNull.
            if (search == null || !search.ErpUserId.HasValue)
            {
                return new ResponseResult<PageListModel<string>>
                {
                    ErrorCode = "Gta_UserIdOrEnterpriseIdIsNull",
                    ErrorMessage = "用户Id为空"
                };
            }

            // Only these five fields are signed and posted; with the model defaults, an unset page
            // request goes out as PageIndex 1 and PageSize 200.
            var requestData = new
            {
                PageIndex = search.PageIndex.Value,
                PageSize = search.PageSize.Value,
                AliId = search.AliId,
                GreaterLastUpdateTime = search.GreaterLastUpdateTime,
                ErpUserId = search.ErpUserId,
            };

            // Signature and body are built from the same anonymous object, so the signed text and
            // the posted text match.
            String signMode = SignConfig.GetSign(requestData);
            string postData = ErpConfig.Configure.SerializeHelper.SerializeObject(requestData);

            string resultStr = HttpHelper.HttpPost(string.Format("{0}/gta/SearchPageList?{1}", PubValues.PmsHost, signMode), postData);
            if (resultStr != "")
            {
                var resp = ErpConfig.Configure.SerializeHelper.DeserializeObject<ResponseResult<PageListModel<string>>>(resultStr);
                return resp;
            }
            return new ResponseResult<PageListModel<string>>();
        }
    }
}
