/*
 * Maps LogisticsQureywlbdomesticlogisticscompanybyidModel onto the Qimen domestic logistics
 * company response. It sets the header with "-"-merged message texts, plus the error description
 * and success flag. It then copies each company entry's name, code and id into ResultList.
 */
using System.Collections.Generic;
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LogisticsQureywlbdomesticlogisticscompanybyidMapping
    {
        /// <summary>
        /// A null ali gives a freshly constructed response with nothing set.
        /// </summary>
        public static QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQureywlbdomesticlogisticscompanyResponse MappingTo(
            this LogisticsQureywlbdomesticlogisticscompanybyidModel ali)
        {
            var result =
                new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQureywlbdomesticlogisticscompanyResponse();

            if (ali == null) { return result; }

            // Each pair of texts keeps only its non-blank values, joined with "-". For example,
            // "Bad" and "Input" give "Bad-Input". Only the sub-message then passes through
            // Commom.ErrorCn.
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            submsg = Commom.ErrorCn(submsg);

            result.Code = ali.code;
            result.Message = msg;
            result.SubCode = ali.sub_code;
            result.SubMessage = submsg;
            result.RequestId = ali.request_id;
            // ErrorDesc and ResultSuccess are set before the result_list check, so they are
            // present even when no list follows.
            result.ErrorDesc = ali.error_desc;
            result.ResultSuccess = ali.result_success;

            // When result_list is null, the response built above is returned without ResultList.
            if (ali?.result_list == null) { return result; }

            var l =
                new List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQureywlbdomesticlogisticscompanyResponse.
                    AeopWlDomesticLogisticsCompanyDTODomain>();
            var rl = ali.result_list;
            // An array with zero elements skips the loop and gives an empty ResultList.
            if (rl != null && rl.Length > 0)
            {
                foreach (var r in rl)
                {
                    l.Add(
                        new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsQureywlbdomesticlogisticscompanyResponse.
                            AeopWlDomesticLogisticsCompanyDTODomain()
                            {
                                Name = r.name,
                                CompanyCode = r.company_code,
                                CompanyId = r.company_id
                            });
                }
            }

            // ResultList is added to the response built above. The
            // Code, Message, SubCode, SubMessage and RequestId set above are
            // carried over.
            result.ResultList = l;

            return result;
        }
    }
}
