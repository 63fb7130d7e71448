/*
 * Maps an AliExpress photo bank group listing model onto the Qimen list-group response. Envelope
 * codes are copied with both message pairs merged, and the sub message is passed through
 * Commom.ErrorCn. When a result exists, each image group's id and name are copied into a new list.
 * That list, together with the result's success and error fields, becomes rsp.Result.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PhotobankListgroupbyidMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListgroupResponse MappingTo(this PhotobankListgroupbyidModel ali)
        {
            QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListgroupResponse rsp = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListgroupResponse();
            if (ali == null) return rsp;

            // Empty and whitespace parts are skipped, so a lone sub_message "X" yields "X" with no
            // leading hyphen.
            string msg = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            string subMsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            subMsg = Commom.ErrorCn(subMsg);
            rsp.Code = ali.code;
            rsp.Message = msg;
            rsp.SubCode = ali.sub_code;
            rsp.SubMessage = subMsg;
            rsp.RequestId = ali.request_id;

            var result = ali.result;
            // Without a result only the envelope is returned, and Result stays unset.
            if (result == null) return rsp;

            // The list starts empty, so a null or zero-length group array yields an empty
            // PhotoBankImageGroupList rather than null.
            var AeopPhotoBankImageGroupDtoDomain = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListgroupResponse.AeopPhotoBankImageGroupDtoDomain>();
            var Photo_Bank_Image_Group_List = result.photo_bank_image_group_list;
            if (Photo_Bank_Image_Group_List != null && Photo_Bank_Image_Group_List.Length != 0)
            {
                foreach (var groupList in Photo_Bank_Image_Group_List)
                {
                    AeopPhotoBankImageGroupDtoDomain.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListgroupResponse.AeopPhotoBankImageGroupDtoDomain()
                    {
                        GroupId= groupList.group_id,
                        GroupName= groupList.group_name,
                    });
                }
            }

            var domain = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListgroupResponse.AeopPhotoBankImageGroupResponseDomain()
            {
                ErrorCode=result.error_code,
                ErrorMessage=result.error_message,
                PhotoBankImageGroupList= AeopPhotoBankImageGroupDtoDomain,
                Success= result.success
            };
            rsp.Result = domain;
            return rsp;
        }
    }
}
