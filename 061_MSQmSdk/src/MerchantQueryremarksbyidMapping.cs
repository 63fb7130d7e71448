/*
 * Maps a MerchantQueryremarksbyidModel onto AliexpressMerchantQueryremarksResponse. It copies the
 * shared status fields and turns each entry of result.datas into a DataDomain holding its remark
 * id and content, kept in input order.
 */
using System.Collections.Generic;
using System.Linq;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// 商家-订单标签：批量查询订单标签
    ///</summary>
    public static class MerchantQueryremarksbyidMapping
    {
        public static AliexpressMerchantQueryremarksResponse MappingTo(this MerchantQueryremarksbyidModel ali)
        {
            var qm = new AliexpressMerchantQueryremarksResponse();
            if (ali == null) { return qm; }
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            sub_msg = Commom.ErrorCn(sub_msg);
            qm.Code = ali.code;
            qm.Message = msg;
            qm.SubCode = ali.sub_code;
            qm.SubMessage = sub_msg;
            qm.RequestId = ali.request_id;
            var result = ali.result;
            // Without a result, Result stays unassigned and only the status fields are returned.
            if (result == null) { return qm; }
            


            // The list starts empty, so a result with null datas still gets an empty Datas list
            // rather than null; two input entries give two DataDomains.
            var dataDomains = new List<AliexpressMerchantQueryremarksResponse.DataDomain>();
            if (result.datas != null)
            {
                foreach (var data in result.datas)
                {
                    dataDomains.Add(new AliexpressMerchantQueryremarksResponse.DataDomain()
                    {
                        RemarkId = data.remark_id,
                        Content = data.content
                    });
                }
            }
            var myResult = new AliexpressMerchantQueryremarksResponse.ResultDomain()
            {
                ErrorCode = result.error_code.ToString(),
                Datas = dataDomains
            };
            qm.Result = myResult;
            return qm;
        }
    }
}
