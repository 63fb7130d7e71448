/*
 * A product supply source with a Guid id, title, address and remark, all freely settable.
 */
using System;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 产品的货源
    /// </summary>
    public class AliProductSource
    {
        public Guid Id { get; set; }

        public string Title { get; set; }

        public string Uri { get; set; }

        public string Remark { get; set; }
    }
}
