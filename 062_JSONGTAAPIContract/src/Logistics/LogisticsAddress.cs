/*
 * Holds the address-use enum and the address record kept on the software server. SeqId is the
 * server's own key, while AddressId is the carrier's or platform's number for the same address.
 */
using System;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 物流地址的用途。同一用途的几种写法是同一个值。
    /// </summary>
    public enum LogisticsAddressType
    {
        /// <summary>
        /// 发件地址（国际物流的寄件人）
        /// </summary>
        Sender = 0,
        /// <summary>
        /// Sendout and SFAddress are aliases with the value 0, so comparisons cannot tell them
        /// apart from Sender, and ToString may print any of the three names.
        /// </summary>
        Sendout = Sender,
        SFAddress = Sender,

        /// <summary>
        /// 国内揽收地址（e邮宝等）
        /// </summary>
        Domestic = 1,
        /// <summary>
        /// EUBAddress and PickupLogisticsAddress share the value 1 with Domestic, so they are
        /// interchangeable wherever the type is compared or stored.
        /// </summary>
        EUBAddress = Domestic,
        PickupLogisticsAddress = Domestic
    }

    /// <summary>
    /// 保存在软件服务器上的物流地址
    /// </summary>
    [Serializable]
    public class LogisticsAddress
    {
        /// <summary>
        /// Server-side key used by ILogisticsService.DeleteAddress.
        /// </summary>
        public long SeqId { get; set; }

        /// <summary>
        /// 物流商（平台）的地址编号
        /// </summary>
        public long AddressId { get; set; }

        public LogisticsAddressType Type { get; set; }

        public string Name { get; set; }

        public string Country { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string County { get; set; }

        public string Street { get; set; }

        public string Postcode { get; set; }

        public string Tel { get; set; }

        public string Mobile { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// 阿里旺旺
        /// </summary>
        public string AliIM { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime UpdateTime { get; set; }
    }
}
