/*
 * Describes a logistics place that Mapping offers per city and stores as the value in its saved
 * JSON. Delivery and Display derive their texts the same way CityMap does, here from PlaceID,
 * Address and Schedule.
 */
using System;

namespace JSON.GTA.Logistics.TELBEDEX
{
    public class Place
    {
        public int PlaceID { get; set; }
        public string PlaceName { get; set; }
        public int DeliveryId { set; get; }
        public DateTime DeliveryDate { get; set; }
        /// <summary>
        /// 客户地址
        /// </summary>
        public string Address { get; set; }
        public string Schedule { get; set; }
        public string CityId { get; set; }
        public string Delivery
        {
            get
            {
                // Place id 3 is checked before the address, so it gives the Russian Post label
                // even when an address is set.
                if (this.PlaceID == 3)
                {
                    return "俄罗斯邮政";
                }
                else if (string.IsNullOrWhiteSpace(this.Address) && this.PlaceID != 3)
                {
                    return "送货上门";
                }
                else
                {
                    return "自提";
                }
            }
        }

        public string Display
        {
            get
            {
                string result = string.Empty;
                // Example: name "A", id 5, a blank address and schedule "10-17" give
                // "A(5)(工作时间：10-17)".
                if (string.IsNullOrWhiteSpace(this.Address))
                {
                    result = string.Format("{0}({1})", this.PlaceName, this.PlaceID);
                }
                else
                {
                    result = string.Format("{0}({1})-{2}", this.PlaceName, this.PlaceID, this.Address);
                }
                if (!string.IsNullOrWhiteSpace(this.Schedule))
                {
                    result += string.Format("(工作时间：{0})", this.Schedule);
                }
                return result;
            }
        }
    }
}
