/*
 * Maps a DataQueryproductsalesinfoeverydaybyidModel onto its Qimen response by copying the status
 * fields and assigning the result unchanged.
 */
using System.Linq;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// 商品下单人数
    ///</summary>
    public static class DataQueryproductsalesinfoeverydaybyidMapping
    {
        public static AliexpressDataQueryproductsalesinfoeverydaybyidResponse MappingTo(this DataQueryproductsalesinfoeverydaybyidModel ali)
        {
            var qm = new AliexpressDataQueryproductsalesinfoeverydaybyidResponse();
            if (ali == null) { return qm; }
            // Whitespace-only or null texts are filtered out before the hyphen join, so one
            // non-blank part yields just that part.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            sub_msg = Commom.ErrorCn(sub_msg);
            qm.Code = ali.code;
            qm.Message = msg;
            qm.SubCode = ali.sub_code;
            qm.SubMessage = sub_msg;
            qm.RequestId = ali.request_id;
            // Result is assigned straight from the model, without conversion.
            qm.Result = ali.result;
            return qm;
        }
    }
}
