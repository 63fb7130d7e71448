/*
 * Maps an AliExpress photo bank paged image listing model onto the Qimen pagination response. The
 * envelope is copied and merged as in the other AliExpress mappings. The result is then rebuilt in
 * three parts: the image entries, the echoed query paging settings, and the totals with the
 * success and error fields. These parts are put into one pagination result and attached as
 * rsp.Result. A null input or a null result returns early with Result unset.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class PhotobankListimagepaginatiobyidMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListimagepaginatioResponse MappingTo(this PhotobankListimagepaginatiobyidModel ali)
        {
            QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListimagepaginatioResponse rsp = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListimagepaginatioResponse();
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
            if (result == null) return rsp;

            var AeopImagePaginationResultDomain = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListimagepaginatioResponse.AeopImagePaginationResultDomain();

            // Each image copies its id, group, file size, dimensions, timestamps, status,
            // reference count and URL. A missing or empty images array leaves the list empty
            // rather than null.
            var ImageDomain = new List<QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListimagepaginatioResponse.AeopImageDomain>();
            var images = result.images;
            if (images != null && images.Length != 0)
            {
                foreach (var image in images)
                {
                    ImageDomain.Add(new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListimagepaginatioResponse.AeopImageDomain()
                    {
                        DisplayName = image.display_name,
                        FileSize= image.file_size,
                        GmtCreate= image.gmt_create,
                        GmtModified= image.gmt_modified,
                        GroupId= image.group_id,
                        Height= image.height,
                        Iid= image.iid,
                        ReferenceCount= image.reference_count,
                        Status= image.status,
                        Url= image.url,
                        Width= image.width
                    });
                }
            }

            // The query object is always created, so Query is never null on the result. When the
            // source query is missing, its current page, group, location type and page size keep
            // their defaults.
            var AeopImagePaginationRequestDomain = new QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPhotobankListimagepaginatioResponse.AeopImagePaginationRequestDomain();
            var query = result.query;
            if (query != null)
            {
                AeopImagePaginationRequestDomain.CurrentPage = query.current_page;
                AeopImagePaginationRequestDomain.GroupId = query.group_id;
                AeopImagePaginationRequestDomain.LocationType = query.location_type;
                AeopImagePaginationRequestDomain.PageSize = query.page_size;
            }

            AeopImagePaginationResultDomain.ErrorCode = result.error_code;
            AeopImagePaginationResultDomain.ErrorMessage = result.error_message;
            AeopImagePaginationResultDomain.Images = ImageDomain;
            AeopImagePaginationResultDomain.Query = AeopImagePaginationRequestDomain;
            AeopImagePaginationResultDomain.Success = result.success;
            // Total and TotalPage are copied as reported and are not recalculated from the number
            // of images mapped above.
            AeopImagePaginationResultDomain.Total = result.total;
            AeopImagePaginationResultDomain.TotalPage = result.total_page;

            rsp.Result = AeopImagePaginationResultDomain;
            return rsp;
        }
    }
}
