/*
 * Looks up a submitted order by its order number under request name RecList, asking for page 1 of
 * up to 100 records.
 */
using System;
using System.Linq;

namespace JSON.GTA.Logistics.Garmerex2
{
    /// <summary>
    /// 按订单号查询已提交的订单（第一页，最多100条），取第一条的跟踪号
    /// </summary>
    public class GarmerexRequestQueryOrder : GarmerexRequest
    {
        public GarmerexRequestQueryOrder(string number)
            : base("RecList")
        {
            iPage = 1;
            iPagePer = 100;
            cqNum = number;
        }

        public int iPage { get; private set; }

        public int iPagePer { get; private set; }

        public string cqNum { get; private set; }

        public LogisticsResult2 Request(LogisticsCompany company, long id, string secretKey)
        {
            var json = Post(company, id, secretKey);
            int returnValue = json.Value<int>("ReturnValue");
            if (returnValue > 0)
            {
                var record = json["RecList"].FirstOrDefault();
                if (record == null)
                {
                    throw new Exception("单号不存在");
                }
                // Only the first record's cNo is used and any further matches are ignored. A
                // positive code with an empty list throws instead.
                return new LogisticsResult2(record.Value<string>("cNo"));
            }
            // A ReturnValue of zero or below throws with its translated message, e.g. 0 gives the
            // no-result text.
            throw new Exception(GetErrorMessage(returnValue));
        }
    }
}
