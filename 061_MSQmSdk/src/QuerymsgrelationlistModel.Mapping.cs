/*
 * Maps the version-two message-relation list model into its platform response. The envelope fields
 * are copied with the two message pairs merged. When a result exists, every relation entry is
 * copied into a new RelationResultDomain. A missing relation list leaves an empty list, and a
 * missing result leaves Result unset.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class QuerymsgrelationlistMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoQuerymsgrelationlistResponse MappingTo(this QuerymsgrelationlistModel ali)
        {
            var response = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoQuerymsgrelationlistResponse();
            // A null model returns an unfilled response.
            if (ali == null) return response;
            #region 订单
            // Non-blank parts only: "A" and "B" give "A-B", two blanks give an empty string.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msgs = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            sub_msgs = Commom.ErrorCn(sub_msgs);
            response.Code = ali.code;
            response.Message = msg;
            response.SubCode = ali.sub_code;
            response.SubMessage = sub_msgs;
            response.RequestId = ali.request_id;
            #endregion
            if (ali.result != null)
            {
                // RelationList is created empty before the loop, so a null or empty source list
                // still gives callers a non-null list.
                response.Result = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoQuerymsgrelationlistResponse.OpenApiRelationResultDomain()
                {
                    ErrorCode = ali.result.error_code,
                    ErrorMsg = ali.result.error_msg,
                    IsSuccess = ali.result.is_success,
                    RelationList = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoQuerymsgrelationlistResponse.RelationResultDomain>()
                };
                if (ali.result?.relation_list != null && ali.result.relation_list.Any())
                {
                    foreach (var item in ali.result.relation_list)
                    {
                        // MessageTime is converted to text with ToString. Every other relation
                        // field is copied unchanged, one RelationResultDomain per source entry, in
                        // source order.
                        response.Result.RelationList.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageVersiontwoQuerymsgrelationlistResponse.RelationResultDomain()
                        {
                            ChannelId = item.channel_id,
                            ChildId = item.child_id,
                            ChildName = item.child_name,
                            DealStat = item.deal_stat,
                            LastMessageContent = item.last_message_content,
                            LastMessageId = item.last_message_id,
                            LastMessageIsOwn = item.last_message_is_own,
                            MessageTime = item.message_time.ToString(),
                            OrderId = item.order_id,
                            OtherAliId = item.other_ali_id,
                            OtherLoginId = item.other_login_id,
                            OtherName = item.other_name,
                            Rank = item.rank,
                            ReadStat = item.read_stat,
                            UnreadCount = item.unread_count,
                        });
                    }
                }
            }
            return response;
        }
    }
}
