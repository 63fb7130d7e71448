/*
 * Logistics service option with its trial-calculation result; ToString builds a one-line label for
 * display.
 */
using System;
using System.Linq;
using System.Text;

namespace JSON.GTA.Entity.Warehouse
{
    [Serializable]
    public class SMTLogisticsService
    {
        public string LogisticsServiceId { get; set; }
        public string LogisticsServiceName { get; set; }
        public string TrialResult { get; set; }
        /// <summary>
        /// 试算结果金额
        /// </summary>
        public double TrialResultMoney { get; set; }
        /// <summary>
        /// 物流时效
        /// </summary>
        public string LogisticsTimeliness { get; set; }
        /// <summary>
        /// 配送地址
        /// </summary>
        public string DeliveryAddress { get; set; }
        /// <summary>
        /// 所属仓库
        /// </summary>
        public string Warehouse { get; set; }
        public bool IsExpress { get; set; }

        /// <summary>
        /// Appends the warehouse and " - " only when a warehouse is present, then the service name.
        /// It adds the delivery address in parentheses with tabs turned into spaces, and " 时效:"
        /// plus the timeliness when set. Warehouse W1, name Std, address "A\tB" and timeliness 7d
        /// give "W1 - Std(A B) 时效:7d". A null name adds nothing.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(this.Warehouse))
            {
                sb.Append(this.Warehouse);
                sb.Append(" - ");
            }
            sb.Append(this.LogisticsServiceName);
            if (!string.IsNullOrWhiteSpace(this.DeliveryAddress))
            {
                sb.AppendFormat("({0})", DeliveryAddress.Replace("\t", " "));
            }
            if (!string.IsNullOrWhiteSpace(this.LogisticsTimeliness))
            {
                sb.AppendFormat(" 时效:{0}", this.LogisticsTimeliness);
            }
            return sb.ToString();
        }
    }
}
