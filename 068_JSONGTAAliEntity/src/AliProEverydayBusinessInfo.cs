/*
 * Plain data holder for one product's figures on one day, keyed by the product's local ID and
 * Date. Counts are int, and the Rate, stay-time and amount fields are double; nothing here is
 * computed or checked.
 */
using System;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 产品某一天的经营数据（曝光、浏览、收藏、加购、下单、支付）
    /// </summary>
    public class AliProEverydayBusinessInfo
    {
        /// <summary>
        /// 产品本地ID
        /// </summary>
        public int PorudctLocalID { get; set; }

        /// <summary>
        /// A full DateTime, so any time-of-day part is kept, and an equality match against another
        /// day's midnight value succeeds only when that part is zero.
        /// </summary>
        public DateTime Date { get; set; }

        public int ExpCnt { get; set; }

        public int TotalPv { get; set; }

        public double SrhClickRate { get; set; }

        public int CookieCnt { get; set; }

        public int StoreOldCookieCnt { get; set; }

        public double AvgStayTime { get; set; }

        public int OrderCnt { get; set; }

        public int OrderByrCnt { get; set; }

        public double VstCrtByrRate { get; set; }

        public double PayAmt { get; set; }

        public int StoreOldBuyerCrtCnt { get; set; }

        public int StoreOldOrderBuyerCnt { get; set; }

        public double OldVstCrtByrRate { get; set; }

        public double StoreOldBuyerPayamt { get; set; }

        public int PayOrderCnt { get; set; }

        public int PayByrCnt { get; set; }

        public int StoreOldBuyerPayCnt { get; set; }

        public int StoreOldBuyerCnt { get; set; }

        public double RefundAmt { get; set; }

        public double RiskAmt { get; set; }

        public int ClickGwcCnt { get; set; }

        public int ClickGwcByrCnt { get; set; }

        public int ClickScjCnt { get; set; }

        public int ClickScjByrCnt { get; set; }
    }
}
