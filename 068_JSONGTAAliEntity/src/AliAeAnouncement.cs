/*
 * Plain data holder for one platform announcement: its id, business type, optional creation time,
 * content and link.
 */
using System;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 平台公告
    /// </summary>
    public class AliAeAnouncement
    {
        public string AnouncementId { get; set; }

        public string BusinessType { get; set; }

        public DateTime? CreateDatetime { get; set; }

        public string Content { get; set; }

        public string Uri { get; set; }
    }
}
