/*
 * Maps the "new" message-detail query model into its platform response through MappingNewTo.
 * Envelope fields are filled first. When a result exists, each message detail is converted with
 * its file paths and summary, and the collected list goes into a result domain on the same
 * response. Unlike the version-two mapping, Id and ExternId are passed through without conversion.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class QuerymsgdetaillistbyidNewMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistnewResponse MappingNewTo(this QuerymsgdetaillistbyidNewModel ali)
        {
            var response = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistnewResponse();
            // A null model returns an empty response.
            if (ali == null) return response;
            #region 订单
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msgs = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // Commom.ErrorCn receives the joined sub message, for example "X-Y" from sub_msg "X"
            // and sub_message "Y". Its return value is what SubMessage stores.
            sub_msgs = Commom.ErrorCn(sub_msgs);
            response.Code = ali.code;
            response.Message = msg;
            response.SubCode = ali.sub_code;
            response.SubMessage = sub_msgs;
            response.RequestId = ali.request_id;
            #endregion
            var result = ali.result;
            // Without a result, Result stays unset; an empty detail list, by contrast, still
            // produces a Result with an empty list.
            if (result == null) return response;
            var model = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistnewResponse.MessageDetailDomain>();
            var messageDetailList = result.message_detail_list;
            if (messageDetailList != null && messageDetailList.Any())
            {
                foreach (var item in messageDetailList)
                {
                    var filePathDomains = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistnewResponse.FilePathDomain>();
                    var filePathDomain = item.file_path_list;
                    // A null path list is skipped, while a null entry in the list still yields a
                    // FilePathDomain with all paths null.
                    if (filePathDomain != null)
                    {
                        foreach (var item2 in filePathDomain)
                        {
                            filePathDomains.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistnewResponse.FilePathDomain()
                            {
                                LPath = item2?.l_path,
                                MPath = item2?.m_path,
                                SPath = item2?.s_path
                            });
                        }
                    }
                    var sm = item.summary;
                    // Built even when item.summary is null, in which case each field is null but
                    // Summary itself is not.
                    var summary = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistnewResponse.SummaryDomain()
                    {
                        OrderUrl = sm?.order_url,
                        ProductDetailUrl = sm?.product_detail_url,
                        ProductImageUrl = sm?.product_image_url,
                        ProductName = sm?.product_name,
                        ReceiverAliId = sm?.receiver_ali_id,
                        ReceiverName = sm?.receiver_name,
                        SenderAliId = sm?.sender_ali_id,
                        SenderLoginId = sm?.sender_login_id,
                        SenderName = sm?.sender_name,
                    };
                    // Id and ExternId are copied as they are. FilePathList is always a list,
                    // possibly empty, never null.
                    model.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistnewResponse.MessageDetailDomain()
                    {
                        Content = item.content,
                        ExternId = item.extern_id,
                        GmtCreate = item.gmt_create,
                        Id = item.id,
                        MessageType = item.message_type,
                        SenderAliId = item.sender_ali_id,
                        SenderName = item.sender_name,
                        Summary = summary,
                        FilePathList = filePathDomains
                    });
                }
            }
            // The inner result's error code, message and success flag are copied here, separately
            // from the envelope's Code and Message.
            var rss = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressMessageQuerymsgdetaillistnewResponse.OpenApiMessageDetailListResultDomain()
            {
                ErrorCode = result.error_code,
                MessageDetailList = model,
                ErrorMsg = result.error_msg,
                IsSuccess = result.is_success
            };
            // Result is set on the same object, so the envelope fields assigned earlier
            // reach the caller on this path.
            response.Result = rss;
            return response;
        }
    }
}
