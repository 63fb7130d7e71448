/*
 * Converts an EU responsible persons list model into its response type as an extension method. The
 * two message fields and the two sub-message fields are each joined with a hyphen, and the header
 * codes, request id and support value are copied. Each entry of the contact module list becomes a
 * result item holding its name and id.
 */
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
using System.Linq;
using System.Collections.Generic;

namespace MS.Qm.Sdk
{
    public static class AliexpressCategoryEuResponsiblePersonsListMapping
    {

        public static AliexpressCategoryEuResponsiblePersonsListResponse MappingTo(this AliexpressCategoryEuResponsiblePersonsListModel ali)
        {
            AliexpressCategoryEuResponsiblePersonsListResponse aliexpress = new AliexpressCategoryEuResponsiblePersonsListResponse();if (ali == null) { return aliexpress; }

            var Message = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            var SubMessage = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));

            SubMessage = Commom.ErrorCn(SubMessage);
            aliexpress.Code = ali.code;
            aliexpress.Message = Message;
            aliexpress.SubCode = ali.sub_code;
            aliexpress.SubMessage = SubMessage;
            aliexpress.RequestId = ali.request_id;
            aliexpress.Support = ali.support;
            // Result is assigned only when the list is non-null and has at least one entry; an
            // empty or missing list leaves Result unassigned rather than setting it to an empty
            // list.
            if (ali.eu_contact_module_list?.Any() == true)
            {
                aliexpress.Result = new List<AliexpressCategoryEuResponsiblePersonsListResponse.EuContactModuleResponseDomain>();
                foreach (var item in ali.eu_contact_module_list)
                {
                    aliexpress.Result.Add(new AliexpressCategoryEuResponsiblePersonsListResponse.EuContactModuleResponseDomain()
                    {
                        Name = item.name,
                        MsrEuId = item.msr_eu_id
                    });
                }
            }

            return aliexpress;
        }
    }
}
