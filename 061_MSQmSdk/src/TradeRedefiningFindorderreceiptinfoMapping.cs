/*
 * Maps a TradeRedefiningFindorderreceiptinfoModel onto its Qimen response. It copies the shared
 * status fields, then copies the order receipt address and contact details field by field into a
 * TpOpenAddressDtoDomain.
 */
using System.Linq;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// Holds the extension method that turns the receipt-info model into the Qimen address
    /// response.
    /// </summary>
    public static class TradeRedefiningFindorderreceiptinfoMapping
    {
        public static AliexpressTradeRedefiningFindorderreceiptinfoResponse MappingTo(this TradeRedefiningFindorderreceiptinfoModel ali)
        {
            var qm = new AliexpressTradeRedefiningFindorderreceiptinfoResponse();
            if (ali == null) { return qm; }
            var msg = string.Join("-", new[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var sub_msg = string.Join("-", new[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            sub_msg = Commom.ErrorCn(sub_msg);
            qm.Code = ali.code;
            qm.Message = msg;
            qm.SubCode = ali.sub_code;
            qm.SubMessage = sub_msg;
            qm.RequestId = ali.request_id;
            // A null result leaves Result unassigned, so only the status fields are returned.
            if (ali?.result != null)
            {
                var result1 = ali.result;
                // Each address, phone, fax and identity field is copied one to one, without
                // conversion or validation.
                qm.Result = new AliexpressTradeRedefiningFindorderreceiptinfoResponse.TpOpenAddressDtoDomain()
                {
                    Address = result1.address,
                    Address2 = result1.address2,
                    City = result1.city,
                    ContactPerson = result1.contact_person,
                    Country = result1.country,
                    CountryName = result1.country_name,
                    CpfNo = result1.cpf_no,
                    DetailAddress = result1.detail_address,
                    FaxArea = result1.fax_area,
                    FaxCountry = result1.fax_country,
                    FaxNumber = result1.fax_number,
                    MobileNo = result1.mobile_no,
                    PhoneArea = result1.phone_area,
                    PhoneCountry = result1.phone_country,
                    PhoneNumber = result1.phone_number,
                    Province = result1.province,
                    Zip = result1.zip,
                    Oaid = result1.oaid,
                };
            }
            return qm;
        }
    }
}
