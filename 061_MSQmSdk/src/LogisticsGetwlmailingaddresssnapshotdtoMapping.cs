/*
 * Maps a mailing-address snapshot model onto the Qimen
 * AliexpressLogisticsGetwlmailingaddresssnapshotdtoResponse. A null model returns an empty
 * response; any other model has its status fields, merged messages and the Cpf, Rut_no, ErrorMsg
 * and IsSuccess values copied.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LogisticsGetwlmailingaddresssnapshotdtoMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressLogisticsGetwlmailingaddresssnapshotdtoResponse MappingTo(this LogisticsGetwlmailingaddresssnapshotdtoModel ali)
        {
            var res = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressLogisticsGetwlmailingaddresssnapshotdtoResponse();

            if (ali == null)
            {
                return res;
            }

            // Both joins drop null or blank parts before joining with "-". The sub message is then
            // replaced by the return value of Commom.ErrorCn.
            var msg = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            submsg = Commom.ErrorCn(submsg);
            res.Code = ali.code;
            res.Message = msg;
            res.SubCode = ali.sub_code;
            res.SubMessage = submsg;
            res.RequestId = ali.request_id;
            res.Cpf = ali.cpf;
            res.Rut_no = ali.rut_no;
            res.ErrorMsg = ali.error_msg;
            res.IsSuccess = ali.is_success;
            return res;
        }
    }
}
