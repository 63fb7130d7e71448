/*
 * Maps a seller-address model onto the Qimen
 * AliexpressLogisticsGetlogisticsselleraddressesResponse. After the shared status and message
 * fields are copied, the pickup, sender and refund source lists are each converted into a new list
 * of AeopWlDeclareAddressDTODomain. All three use the same field-by-field copy. The three lists
 * and the result-level success, error description and error code are then assigned at the end. A
 * null model returns an empty response; any other model gets all three lists assigned, empty when
 * their source is null or empty.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class LogisticsGetlogisticsselleraddressesbyidMapping
    {
        public static QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetlogisticsselleraddressesResponse MappingTo(this LogisticsGetlogisticsselleraddressesbyidModel ali)
        {

            var res = new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetlogisticsselleraddressesResponse();

            if (ali == null)
            {
                return res;
            }
            // Message joins msg and message with "-", skipping null or blank parts, so "A" and
            // null give "A".
            var msg = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // The joined sub message is replaced by the value Commom.ErrorCn returns for it.
            submsg = Commom.ErrorCn(submsg);
            res.Code = ali.code;
            res.Message = msg;
            res.SubCode = ali.sub_code;
            res.SubMessage = submsg;
            // This ErrorDesc value is overwritten with ali.error_desc just before returning, so
            // the final ErrorDesc does not come from sub_msg.
            res.ErrorDesc = ali.sub_msg;
            res.RequestId = ali.request_id;
            // Each target list starts empty and is assigned unconditionally, so the response lists
            // are never null for a non-null model. The Any check only skips a loop that an empty
            // source would skip anyway.
            var pickupSellerAddressList = new System.Collections.Generic.List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetlogisticsselleraddressesResponse.AeopWlDeclareAddressDTODomain>();
            var pickup_Seller_Address_List = ali.pickup_seller_address_list;
            if (pickup_Seller_Address_List != null && pickup_Seller_Address_List.Any())
            {
                foreach (var item in pickup_Seller_Address_List)
                {
                    // Each address copies the same 17 fields in all three blocks. A field added to
                    // the DTO has to be added to each block, or that list will leave it at its
                    // default.
                    pickupSellerAddressList.Add(new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetlogisticsselleraddressesResponse.AeopWlDeclareAddressDTODomain
                    {
                        AddressId = item.address_id,
                        City = item.city,
                        Country = item.country,
                        County = item.county,
                        Email = item.email,
                        Fax = item.fax,
                        IsDefault = item.is_default,
                        MemberType = item.member_type,
                        Mobile = item.mobile,
                        Name = item.name,
                        NeedToUpdate = item.need_to_update,
                        Phone = item.phone,
                        Postcode = item.postcode,
                        Province = item.province,
                        Street = item.street,
                        StreetAddress = item.street_address,
                        TrademanageId = item.trademanage_id,
                    });
                }

            }
            // Sender addresses are collected in sellerAddressList, which is later assigned to
            // SenderSellerAddressList.
            var sellerAddressList = new System.Collections.Generic.List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetlogisticsselleraddressesResponse.AeopWlDeclareAddressDTODomain>();
            var send_Seller_Address_List = ali.sender_seller_address_list;
            if (send_Seller_Address_List != null && send_Seller_Address_List.Any())
            {
                foreach (var item in send_Seller_Address_List)
                {
                    sellerAddressList.Add(new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetlogisticsselleraddressesResponse.AeopWlDeclareAddressDTODomain
                    {
                        AddressId = item.address_id,
                        City = item.city,
                        Country = item.country,
                        County = item.county,
                        Email = item.email,
                        Fax = item.fax,
                        IsDefault = item.is_default,
                        MemberType = item.member_type,
                        Mobile = item.mobile,
                        Name = item.name,
                        NeedToUpdate = item.need_to_update,
                        Phone = item.phone,
                        Postcode = item.postcode,
                        Province = item.province,
                        Street = item.street,
                        StreetAddress = item.street_address,
                        TrademanageId = item.trademanage_id,
                    });
                }

            }

            // Refund addresses follow the same pattern and end up in RefundSellerAddressList.
            var refundSellerAddressList = new System.Collections.Generic.List<QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetlogisticsselleraddressesResponse.AeopWlDeclareAddressDTODomain>();
            var refund_Seller_Address_List = ali.refund_seller_address_list;
            if (refund_Seller_Address_List != null && refund_Seller_Address_List.Any())
            {
                foreach (var item in refund_Seller_Address_List)
                {
                    refundSellerAddressList.Add(new QimenCloud.Api.sceneqimen.Response.AliexpressLogisticsGetlogisticsselleraddressesResponse.AeopWlDeclareAddressDTODomain
                    {
                        AddressId = item.address_id,
                        City = item.city,
                        Country = item.country,
                        County = item.county,
                        Email = item.email,
                        Fax = item.fax,
                        IsDefault = item.is_default,
                        MemberType = item.member_type,
                        Mobile = item.mobile,
                        Name = item.name,
                        NeedToUpdate = item.need_to_update,
                        Phone = item.phone,
                        Postcode = item.postcode,
                        Province = item.province,
                        Street = item.street,
                        StreetAddress = item.street_address,
                        TrademanageId = item.trademanage_id,
                    });
                }

            }

            // These result-level fields are copied after the lists with no early return, so they
            // are set even when every address list is empty.
            res.ResultSuccess = ali.result_success;
            res.ErrorDesc = ali.error_desc;
            res.ResultErrorCode = ali.result_error_code;
            res.PickupSellerAddressList = pickupSellerAddressList;
            res.RefundSellerAddressList = refundSellerAddressList;
            res.SenderSellerAddressList = sellerAddressList;
            return res;
        }
    }
}
