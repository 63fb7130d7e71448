/*
 * Converts an AliExpress logistics announcement model into the Qimen announcement response as an
 * extension method. The top-level envelope fields are copied first, with each pair of message
 * fields merged into one string. Then the nested result data and its announcement list are rebuilt
 * item by item. A null input returns an empty response instead of throwing, and a missing
 * resultdata leaves Resultdata unset.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class AliexpressLogisticsGetannouncementMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressLogisticsGetannouncementResponse MappingTo(this AliexpressLogisticsGetannouncementModel ali)
        {
            QimenCloud.Api.scene6h9hgk3463.Response.AliexpressLogisticsGetannouncementResponse rsp = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressLogisticsGetannouncementResponse();
            if (ali == null) return rsp;

            // Blank or whitespace parts are dropped before the hyphen join. For example, msg "A"
            // and message "B" give "A-B", msg "A" with message "  " gives "A", and two blank parts
            // give an empty string.
            string msg = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            string subMsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            rsp.Code = ali.code;
            rsp.Message = msg;
            rsp.SubCode = ali.sub_code;
            // SubMessage takes the joined text as it is, with no further conversion.
            rsp.SubMessage = subMsg;
            rsp.RequestId = ali.request_id;

            if (ali.resultdata != null)
            {
                rsp.Resultdata = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressLogisticsGetannouncementResponse.ResultdataDomain()
                {
                    ErrorDesc = ali.resultdata.error_desc,
                    Success = ali.resultdata.success
                };

                // ResultList is created only when the source list has items, so an empty or
                // missing list leaves it null rather than an empty list.
                if (ali.resultdata.result_list != null && ali.resultdata.result_list.Any())
                {
                    rsp.Resultdata.ResultList = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressLogisticsGetannouncementResponse.ResultDomain>();
                    foreach (var res in ali.resultdata.result_list)
                    {
                        rsp.Resultdata.ResultList.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressLogisticsGetannouncementResponse.ResultDomain()
                        {
                            Cover = res.cover,
                            Description = res.description,
                            MessageType = res.message_type,
                            PublishTime = res.publish_time,
                            Status = res.status,
                            Title = res.title,
                            Url = res.url
                        });
                    }
                }
            }

            return rsp;
        }
    }
}
