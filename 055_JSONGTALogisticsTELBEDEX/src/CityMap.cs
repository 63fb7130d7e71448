/*
 * Holds one delivery point of a city and derives two texts from it. Delivery picks a
 * delivery-method label from the place id and the address. Display joins the name, id, address and
 * schedule into one line. The longer constructor fills every field those texts read. The shorter
 * one leaves Address and Schedule null, so such a point shows no address or hours and counts as
 * home delivery unless its place id is 3.
 */
namespace JSON.GTA.Logistics.TELBEDEX
{
    public class CityMap
    {
        public CityMap(string name, string address, string cityName,string delivery_code, long kladr, long palce_id,string schedule)
        {
            this.PlaceName = name;
            this.Address = address;
            this.DeliveryId = delivery_code;
            this.CityId = kladr;
            this.PlaceId = palce_id;
            this.CityName = cityName;
            this.Schedule = schedule;
        }
        /// <summary>
        /// This constructor leaves Address, Schedule, CommentAddress and RegionName null.
        /// </summary>
        public CityMap(string name, string cityName,string delivery_code, long kladr, long palce_id)
        {
            this.PlaceName = name;
            this.DeliveryId = delivery_code;
            this.CityId = kladr;
            this.PlaceId = palce_id;
            this.CityName = cityName;
        }
        /// <summary>
        /// 时间
        /// </summary>
        public string Schedule { get; set; }
        public string CityName { get; set; }
        /// <summary>
        /// 客户地址
        /// </summary>
        public string Address { get; set; }
        public long CityId { get; set; }
        public string DeliveryId { set; get; }
        public long PlaceId { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string PlaceName { get; set; }
        public string CommentAddress { get; set; }
        /// <summary>
        /// 邮编地区
        /// </summary>
        public string RegionName { set; get; }
        public string Delivery 
        {
            get 
            {
                // Place id 3 is checked before the address, so it gets the Russian Post label even
                // when an address is set.
                if (this.PlaceId == 3 )
                {
                    return "俄罗斯邮政";
                }
                else if (string.IsNullOrWhiteSpace(this.Address) && this.PlaceId != 3)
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
                // Example: name "A", id 7, address "B" and schedule "9-18" give
                // "A(7)-B(工作时间：9-18)". With a blank address the text starts "A(7)" and the "-B"
                // part is left out.
                if (string.IsNullOrWhiteSpace(this.Address))
                {
                    result = string.Format("{0}({1})", this.PlaceName, this.PlaceId);
                }
                else
                {
                    result = string.Format("{0}({1})-{2}", this.PlaceName, this.PlaceId, this.Address);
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
