/*
 * Holds one shipment result whose properties can only be set by its constructors. Each shorter
 * constructor chains to the next longer one and passes null for the extra values, so all of them
 * end in the eight-argument constructor.
 */
namespace JSON.GTA.Logistics
{
    /// <summary>
    /// 物流结果：跟踪号、物流方式、运费、重量，以及物流商返回的单号、名称、地址和退件点。
    /// </summary>
    public class LogisticsResult2
    {
        /// <summary>
        /// Example: new LogisticsResult2("T1") sets only TrackingNumber; every other property stays
        /// null.
        /// </summary>
        public LogisticsResult2(string trackingnumber)
            : this(trackingnumber, null)
        {
        }

        public LogisticsResult2(string trackingnumber, string logisticscompany)
            : this(trackingnumber, logisticscompany, null, null)
        {
        }

        public LogisticsResult2(string trackingnumber, string logisticscompany, double? netprice, double? weight)
            : this(trackingnumber, logisticscompany, netprice, weight, null)
        {
        }

        public LogisticsResult2(string trackingnumber, string logisticscompany, double? netprice, double? weight, string requestnumber)
            : this(trackingnumber, logisticscompany, netprice, weight, requestnumber, null)
        {
        }

        public LogisticsResult2(string trackingnumber, string logisticscompany, double? netprice, double? weight, string requestnumber, string outboundnumber)
            : this(trackingnumber, logisticscompany, netprice, weight, requestnumber, outboundnumber, null, null)
        {
        }

        /// <summary>
        /// The parameter names differ from the properties: logisticscompany goes to ShippingWay,
        /// requestnumber to PostAccountId, outboundnumber to PostAccountName, receive to
        /// PostAccountAddress, and cost to ReturnPostOffice.
        /// </summary>
        public LogisticsResult2(string trackingnumber, string logisticscompany, double? netprice, double? weight, string requestnumber, string outboundnumber, string receive, string cost)
        {
            TrackingNumber = trackingnumber;
            ShippingWay = logisticscompany;
            NetPrice = netprice;
            Weight = weight;
            PostAccountId = requestnumber;
            PostAccountName = outboundnumber;
            PostAccountAddress = receive;
            ReturnPostOffice = cost;
        }

        /// <summary>
        /// 跟踪号
        /// </summary>
        public string TrackingNumber { get; private set; }

        /// <summary>
        /// 物流方式（渠道名称）
        /// </summary>
        public string ShippingWay { get; private set; }

        /// <summary>
        /// 运费或申报价值
        /// </summary>
        public double? NetPrice { get; private set; }

        /// <summary>
        /// Null when the constructor was not given a weight.
        /// </summary>
        public double? Weight { get; private set; }

        /// <summary>
        /// 物流商单号
        /// </summary>
        public string PostAccountId { get; private set; }

        public string PostAccountName { get; private set; }

        public string PostAccountAddress { get; private set; }

        /// <summary>
        /// 退件点
        /// </summary>
        public string ReturnPostOffice { get; private set; }
    }
}
