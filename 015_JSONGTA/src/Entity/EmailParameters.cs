/*
 * Declares a [Flags] set of eight email parameters, each member a distinct single bit from 0x01 to
 * 0x80, so a selection of several parameters is stored as one bitwise OR. Each member's Display
 * attribute names a key in the RSEntity resource class, and the shown name is resolved from that
 * key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Entity
{
    /// <summary>
    /// 邮件参数
    /// </summary>
    [Flags]
    public enum EmailParameters
    {
        /// <summary>
        /// 买家
        /// </summary>
        [Display(Name = "EmailParametersForSender", ResourceType = typeof(RSEntity))]
        Sender = 0x01,

        /// <summary>
        /// 时间
        /// </summary>
        [Display(Name = "EmailParametersForDate", ResourceType = typeof(RSEntity))]
        Date = 0x02,

        /// <summary>
        /// 姓名
        /// </summary>
        [Display(Name = "EmailParametersForName", ResourceType = typeof(RSEntity))]
        Name = 0x04,

        /// <summary>
        /// 跟踪号
        /// </summary>
        [Display(Name = "EmailParametersForTrackingNumber", ResourceType = typeof(RSEntity))]
        TrackingNumber = 0x08,

        /// <summary>
        /// 物流公司
        /// </summary>
        [Display(Name = "EmailParametersForLogisticsCompany", ResourceType = typeof(RSEntity))]
        LogisticsCompany = 0x10,

        /// <summary>
        /// 最后事件时间
        /// </summary>
        [Display(Name = "EmailParametersForLastEventTime", ResourceType = typeof(RSEntity))]
        LastEventTime = 0x20,  
      
        ///<summary>
        ///最后事件消息
        /// </summary>
        [Display(Name = "EmailParametersForLastEventMessage", ResourceType = typeof(RSEntity))]
        LastEventMessage = 0x40,
        /// <summary>
        /// OrderIds takes the highest bit, 0x80, so all eight members together give 0xFF (255); for
        /// example Sender | TrackingNumber | OrderIds is 0x01 + 0x08 + 0x80 = 0x89.
        /// </summary>
        [Display(Name = "EmailParametersForOrderIds", ResourceType = typeof(RSEntity))]
        OrderIds = 0x80
    }
}
