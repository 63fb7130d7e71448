/*
 * Converts an AliExpress seller-evaluation query result into the Qimen response through one
 * extension method. Top-level errors are copied first. When a nested result exists, its string
 * result list is copied into a new list, which stays empty when the source has none. Error code,
 * message, success flag, object result and total item count are then set on a result domain.
 */
using System.Collections.Generic;
using System.Linq;

using MS.Qm;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MS.Qm.Sdk
{
    public static class QuerysellerevaluatibyidMapping
	{
        /// <summary>
        /// 阿里对象映射到奇门对象
        /// </summary>
        /// <param name="ali"></param>
        /// <returns></returns>
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressAppraiseQuerysellerevaluatiResponse MappingTo(this QuerysellerevaluatibyidModel ali)
        {
            var qm = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressAppraiseQuerysellerevaluatiResponse();

            if (null == ali)
            {
                // 返回空实体
                return qm;
            }
            var errCode = ali.code;
            var errMessage = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var errSubcode = ali.sub_code;
            // Whitespace-only sub messages are dropped so they add no stray hyphens to the joined
            // text.
            var errSubmessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // errSubmessage 替换已知英文
            errSubmessage = Commom.ErrorCn(errSubmessage);

            qm.Code = errCode;
            qm.Message = errMessage;
            qm.SubCode = errSubcode;
            qm.SubMessage = errSubmessage;
            qm.RequestId = ali.request_id;

            // ali_result aliases ali.result and is used only after the null check below, so its
            // member reads cannot hit null.
            var ali_result = ali.result;

            if (ali.result == null)
                return qm;
            // Starts empty so ResultList is never null: a null or zero-length result_list produces
            // an empty list.
            List<string> lstResult = new List<string>();
            if (ali_result.result_list != null && ali_result.result_list.Length > 0)
            {
                foreach (var c in ali_result.result_list)
                {
                    // Strings are copied element by element in source order into a list owned by
                    // this response.
                    lstResult.Add(c);
                }
            }
            // The domain is built in one initializer, so Result is assigned only once all of its
            // fields are ready.
            var dto = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressAppraiseQuerysellerevaluatiResponse.RemoteQueryOpenResultDomain()
            {
                ErrorCode = ali_result.error_code,
                ErrorMessage = ali_result.error_message,
                IsSuccess = ali_result.is_success,
                ObjectResult = ali_result.object_result,
                TotalItem = ali_result.total_item,
                ResultList = lstResult
            };

            qm.Result = dto;
            qm.Result.ErrorCode = ali_result.error_code;
            qm.Result.ErrorMessage = ali_result.error_message;

            return qm;
        }
    }
}
