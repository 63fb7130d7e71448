/*
 * Converts an AliExpress photo bank image query model into the Qimen image query response.
 * Envelope codes and merged messages are copied, and the sub message is passed through
 * Commom.ErrorCn. When a result exists, its images and error fields become rsp.Result.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PhotobankQueryphotobankimagbyidMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankQueryphotobankimagResponse MappingTo(this PhotobankQueryphotobankimagbyidModel ali)
        {
            QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankQueryphotobankimagResponse rsp = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankQueryphotobankimagResponse();
            if (ali == null) return rsp;

            string msg = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            string subMsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMsg = Commom.ErrorCn(subMsg);
            rsp.Code = ali.code;
            rsp.Message = msg;
            rsp.SubCode = ali.sub_code;
            rsp.SubMessage = subMsg;
            rsp.RequestId = ali.request_id;

            var result = ali.result;
            // A null result returns the envelope alone, leaving Result unset.
            if (result == null) return rsp;

            // images is assigned whole instead of being mapped item by item, so its source type
            // must already fit the response's Images property.
            var domain = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankQueryphotobankimagResponse.AeopPhotoBankImageResponseDomain()
            {
                Images= result.images,
                ErrorCode= result.error_code,
                ErrorMessage= result.error_message
            };

            rsp.Result = domain;
            return rsp;
        }
    }
}
