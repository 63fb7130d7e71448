/*
 * Wraps one GarmerexOrder as a PreInputSet request and posts it, writing the outcome back to both
 * the wrapper and its source order.
 */
using System.Linq;
using Newtonsoft.Json;

namespace JSON.GTA.Logistics.Garmerex2
{
    /// <summary>
    /// 提交一个订单（PreInputSet）。成功时物流商在 ErrList 的 cNo 返回跟踪号，失败时在 cMess 返回原因。
    /// </summary>
    public class GarmerexRequestOrder : GarmerexRequest
    {
        private readonly GarmerexOrder _order;

        public GarmerexRequestOrder(GarmerexOrder order)
            : base("PreInputSet")
        {
            _order = order;
            // The order goes out as a one-element RecList array.
            RecList = new[] { order };
        }

        public GarmerexOrder[] RecList { get; private set; }

        /// <summary>
        /// 提交订单：成功时设置原订单的新物流并标记已提交，失败时把原因写入 ErrorMessage 并返回 null。
        /// 已提交的订单不再提交。
        /// </summary>
        public LogisticsResult2 Request(LogisticsCompany company, long id, string secretKey)
        {
            // Resubmitting is skipped. The result saved on the source order by the earlier success
            // is returned instead.
            if (_order.IsSubmitted)
            {
                return _order.Source.NewLogistics;
            }
            var json = Post(company, id, secretKey);
            int returnValue = json.Value<int>("ReturnValue");
            var record = json["ErrList"] != null ? json["ErrList"].FirstOrDefault() : null;
            // Success needs a positive ReturnValue, OK equal to 1 and a first ErrList record. The
            // tracking number cNo, channel, price and weight then become the source order's
            // NewLogistics.
            if (returnValue > 0 && json.Value<int>("OK") == 1 && record != null)
            {
                _order.Source.NewLogistics = new LogisticsResult2(record.Value<string>("cNo"), _order.cEmsKind, _order.fPrice, _order.fWeight);
                _order.ErrorMessage = string.Empty;
                _order.IsSubmitted = true;
                return _order.Source.NewLogistics;
            }
            string cMess = record != null ? record.Value<string>("cMess") : null;
            // A non-blank cMess from the carrier wins; otherwise the ReturnValue is translated,
            // e.g. -810 gives the unsupported cEmsKind text.
            _order.ErrorMessage = string.IsNullOrWhiteSpace(cMess) ? GetErrorMessage(returnValue) : cMess;
            return null;
        }

        /// <summary>
        /// 不打开窗口提交（宿主的单个下单）：结果写回宿主的订单，失败时原因在 order.Message。
        /// </summary>
        public LogisticsResult2 SmtOnlineRequest(LogisticsCompany company, long id, string secretKey, LogisticsOrder2 order)
        {
            var result = Request(company, id, secretKey);
            if (result != null)
            {
                order.IsSubmited = true;
            }
            else
            {
                // On failure the host order gets the same text that was stored in ErrorMessage.
                order.Message = _order.ErrorMessage;
            }
            return result;
        }
    }
}
