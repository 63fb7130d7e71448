/*
 * Wraps three warehouse-service endpoints for Alibaba authorization. Each call signs the request
 * through SignConfig, posts JSON with HttpHelper to PubValues.WarehouseHost plus a /gta path, and
 * turns the reply into a ResponseResult through the configured deserializer. The host, serializer
 * and deserializer must be set through ErpStartup before any call, or the first access throws. An
 * empty reply yields a default ResponseResult whose Status is false and Data is null.
 */
using MS.GTA.SDK.Client;
using MS.GTA.SDK.Model;
using MS.GTA.SDK.Model.AlibabaProducts;
using System.Collections.Generic;

namespace MS.GTA.SDK.Api
{
    public class AlibabaAccountApi
    {
        public ResponseResult<string> GetAlibabaAuthorizationUrl()
        {
            // No model is signed here, so the URL carries only the timestamp signature and the
            // posted body is empty, with a content length of 0.
            string resultStr = HttpHelper.HttpPost(string.Format("{0}/gta/GetAlibabaAuthorizationUrl?{1}", PubValues.WarehouseHost, SignConfig.GetSign()), "");
            if (resultStr != "")
            {
                var resp = ErpConfig.Configure.SerializeHelper.DeserializeObject<ResponseResult<string>>(resultStr); return resp;
            }
            return new ResponseResult<string>();
        }

        /// <summary>
        /// 获取阿里授权账户列表
        /// </summary>
        /// <param name="search"></param>
        /// <returns></returns>
        public ResponseResult<List<AlibabaAccountDto>> GetAlibabaAccountList(AlibabaAccountSearchModel search)
        {
            // A null argument becomes an empty model whose ErpUserId has no value, so it ends in
            // the Gta_UserIdIsNull result below without any network call.
            search = search ?? new AlibabaAccountSearchModel();
            if (search == null || !search.ErpUserId.HasValue)
            {
                return new ResponseResult<List<AlibabaAccountDto>>
                {
                    ErrorCode = "Gta_UserIdIsNull",
                    ErrorMessage = "用户Id为空"
                };
            }

            // The signature hashes the serialized search, and the body is that same serialization,
            // so both must come from the same serializer to match.
            var signMode = SignConfig.GetSign<AlibabaAccountSearchModel>(search);
            string resultStr = HttpHelper.HttpPost(string.Format("{0}/gta/GetAlibabaAccountList?{1}", PubValues.WarehouseHost, signMode), ErpConfig.Configure.SerializeHelper.SerializeObject(search));
            if (resultStr != "")
            {
                var resp = ErpConfig.Configure.SerializeHelper.DeserializeObject<ResponseResult<List<AlibabaAccountDto>>>(resultStr); return resp;
            }
            return new ResponseResult<List<AlibabaAccountDto>>();
        }
        /// <summary>
        /// 设置阿里授权账户
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ResponseResult<AlibabaAccountDto> SetAlibabaAuthorization(AlibabaAuthDto model)
        {
            model = model ?? new AlibabaAuthDto();
            if (model == null || !model.ErpUserId.HasValue)
            {
                return new ResponseResult<AlibabaAccountDto>
                {
                    ErrorCode = "Gta_UserIdIsNull",
                    ErrorMessage = "用户Id为空"
                };
            }

            var signMode = SignConfig.GetSign<AlibabaAuthDto>(model);
            string resultStr = HttpHelper.HttpPost(string.Format("{0}/gta/SetAlibabaAuthorization?{1}", PubValues.WarehouseHost, signMode), ErpConfig.Configure.SerializeHelper.SerializeObject(model));
            if (resultStr != "")
            {
                var resp = ErpConfig.Configure.SerializeHelper.DeserializeObject<ResponseResult<AlibabaAccountDto>>(resultStr); return resp;
            }
            return new ResponseResult<AlibabaAccountDto>();
        }
    }
}
