/*
 * Builds the message-detail-by-buyer response from its model. The envelope fields (code, merged
 * messages, request id) are copied first. Then, when a result is present, each message detail is
 * rebuilt together with its file paths and summary. Nested lists are walked behind null and empty
 * checks, so a missing list becomes an empty collection or a null property.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class QuerymsgdetaillistbybuyeridMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistbybuyeridResponse MappingTo(this QuerymsgdetaillistbybuyeridModel ali)
        {
            var response = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistbybuyeridResponse();
            // A null model returns a response with none of the fields below set.
            if (ali == null) return response;
            #region 订单
            // Only non-blank parts are kept, so msg "A" and message "B" become "A-B"; if both are
            // blank, Message is an empty string.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msgs = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            sub_msgs = Commom.ErrorCn(sub_msgs);
            response.Code = ali.code;
            response.Message = msg;
            response.SubCode = ali.sub_code;
            response.SubMessage = sub_msgs;
            response.RequestId = ali.request_id;
            #endregion
            // With no result, Result is left unassigned and only the envelope fields above reach
            // the caller.
            if (ali.result != null)
            {
                // MessageDetailList starts empty so the loop below can add to it; when the source
                // list is null or empty, the caller gets an empty list, not null.
                response.Result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistbybuyeridResponse.OpenApiMessageDetailListResultDomain()
                {
                    ErrorCode = ali.result.error_code,
                    ErrorMsg = ali.result.error_msg,
                    IsSuccess = ali.result.is_success,
                    MessageDetailList = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistbybuyeridResponse.MessageDetailDomain>()
                };
                if (ali.result.message_detail_list != null && ali.result.message_detail_list.Any())
                {
                    foreach (var item in ali.result.message_detail_list)
                    {
                        var filePaths = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistbybuyeridResponse.FilePathDomain>();
                        // A null or empty path list leaves filePaths empty, and the mapping below
                        // turns that into a null FilePathList.
                        if (item.file_path_list != null && item.file_path_list.Any())
                        {
                            foreach (var eb in item.file_path_list)
                            {
                                filePaths.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistbybuyeridResponse.FilePathDomain()
                                {
                                    LPath = eb.l_path,
                                    MPath = eb.m_path,
                                    SPath = eb.s_path
                                });
                            }
                        }
                        // FilePathList is set to null when no paths were collected. Summary is
                        // instead an empty SummaryDomain when the source summary is null, so
                        // Summary is never null, but FilePathList can be. Details are added in
                        // source order, one per entry.
                        response.Result.MessageDetailList.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistbybuyeridResponse.MessageDetailDomain()
                        {
                            Content = item.content,
                            ExternId = item.extern_id,
                            FilePathList = filePaths.Any() ? filePaths : null,
                            GmtCreate = item.gmt_create,
                            Id = item.id,
                            MessageType = item.message_type,
                            SenderAliId = item.sender_ali_id,
                            SenderName = item.sender_name,
                            Summary = item.summary == null ? new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistbybuyeridResponse.SummaryDomain() :
                            new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistbybuyeridResponse.SummaryDomain()
                            {
                                OrderUrl = item.summary.order_url,
                                ProductDetailUrl = item.summary.product_detail_url,
                                ProductImageUrl = item.summary.product_image_url,
                                ProductName = item.summary.product_name,
                                ReceiverAliId = item.summary.receiver_ali_id,
                                ReceiverName = item.summary.receiver_name,
                                SenderAliId = item.summary.sender_ali_id,
                                SenderLoginId = item.summary.sender_login_id,
                                SenderName = item.summary.sender_name
                            }
                        });
                    }
                }
            }
            return response;
        }
    }
}
