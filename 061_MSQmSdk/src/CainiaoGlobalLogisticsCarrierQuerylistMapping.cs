/*
 * Converts a carrier query-list model into the Qimen
 * CainiaoGlobalLogisticsCarrierQuerylistResponse through the MappingTo extension method. A null
 * model yields a fresh, empty response. Otherwise the top-level status and message fields are
 * copied first. Then a Result with a nested Data object is built and filled with one
 * CourierlistDomain per source courier, carrying only its code and name.
 */
using System.Linq;

namespace MS.Qm.Sdk
{
    public static class CainiaoGlobalLogisticsCarrierQuerylistMapping
    {
        public static QimenCloud.Api.scene6h9hgk3463.Response.CainiaoGlobalLogisticsCarrierQuerylistResponse MappingTo(this CainiaoGlobalLogisticsCarrierQuerylistModel ali)
        {
            var res = new QimenCloud.Api.scene6h9hgk3463.Response.CainiaoGlobalLogisticsCarrierQuerylistResponse();

            if (ali == null)
            {
                return res;
            }
            // Null or blank parts are dropped before joining with "-": msg "A" and message "B"
            // give "A-B", msg "A" with message " " gives "A", and two blanks give an empty string.
            var msg = string.Join("-", new string[] { ali.msg, ali.message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            var submsg = string.Join("-", new string[] { ali.sub_msg, ali.sub_message }.Where(t => !string.IsNullOrWhiteSpace(t)));
            // The joined sub message is handed to Commom.ErrorCn, and its return value replaces
            // it.
            submsg = Commom.ErrorCn(submsg);
            res.Code = ali.code;
            res.Message = msg;
            res.SubCode = ali.sub_code;
            res.SubMessage = submsg;
            res.RequestId = ali.request_id;

            // Result and Data are created before ali.result is checked, so any non-null model
            // gives a non-null Result.Data; when ali.result is null, CourierList and the Result
            // status fields keep their defaults.
            res.Result = new QimenCloud.Api.scene6h9hgk3463.Response.CainiaoGlobalLogisticsCarrierQuerylistResponse.DubboResultDomain();
            res.Result.Data = new QimenCloud.Api.scene6h9hgk3463.Response.CainiaoGlobalLogisticsCarrierQuerylistResponse.AeopActualCarrierResponseDomain();
            var couriers = new System.Collections.Generic.List<QimenCloud.Api.scene6h9hgk3463.Response.CainiaoGlobalLogisticsCarrierQuerylistResponse.CourierlistDomain>();

            if (ali.result != null)
            {
                if (ali.result.data != null && ali.result.data.courier_list != null)
                {
                    // A missing courier_list adds no couriers; an empty list maps to an
                    // empty CourierList.
                    foreach (var item in ali.result.data.courier_list)
                    {
                        couriers.Add(new QimenCloud.Api.scene6h9hgk3463.Response.CainiaoGlobalLogisticsCarrierQuerylistResponse.CourierlistDomain()
                        {
                            CourierCode = item.courier_code,
                            CourierName = item.courier_name,
                        });
                    }
                }
                res.Result.Data.CourierList = couriers;
                res.Result.ErrorCode = ali.result.error_code;
                res.Result.ErrorMsg = ali.result.error_msg;
                res.Result.Success = ali.result.success;
            }
            return res;
        }
    }
}
