/*
 * Maps LogisticsQuerytrackingresultModel onto the Qimen tracking result response. It copies the
 * header with "-"-merged message texts and the result fields, then turns each tracking detail into
 * a new detail domain object.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LogisticsRedefiningQuerytrackingresultMapping
    {
        /// <summary>
        /// A null ali gives a freshly constructed response with nothing set.
        /// </summary>
        public static QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerytrackingresultResponse MappingTo(this LogisticsQuerytrackingresultModel ali)
        {
            var result =
                new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerytrackingresultResponse();

            if (ali == null) { return result; }

            // Non-blank values of each pair are joined with "-". Only the merged sub-message goes
            // through Commom.ErrorCn.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            submsg = Commom.ErrorCn(submsg);

            result.Code = ali.code;
            result.Message = msg;
            result.SubCode = ali.sub_code;
            result.SubMessage = submsg;
            result.RequestId = ali.request_id;

            result.ResultSuccess = ali.result_success;
            result.ErrorDesc = ali.error_desc;
            result.OfficialWebsite = ali.official_website;

            var l =
                new List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerytrackingresultResponse.
                    AeopTrackingDetailResultDomain>();
            // Details is always set, and is empty when details is null or has zero elements.
            if (ali.details!=null && ali.details.Length>0)
            {
                foreach (var il in ali.details)
                {
                    // The ?. on il means a null element still adds an entry, with all five fields
                    // null.
                    l.Add(
                        new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQuerytrackingresultResponse.
                            AeopTrackingDetailResultDomain()
                            {
                                Address = il?.address,
                                EventDate = il?.event_date,
                                EventDesc = il?.event_desc,
                                SignedName = il?.signed_name,
                                Status = il?.status
                            });
                }
            }

            result.Details = l;

            // ErrorCode is set only here. ErrorDesc receives the same value it was given above.
            result.ErrorCode = ali.error_code;
            result.ErrorDesc = ali.error_desc;

            return result;
        }
    }
}
