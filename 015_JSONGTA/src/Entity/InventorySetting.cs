/*
 * Serializable stock settings with a procurement day count and an averaging day count, each 7 by
 * default.
 */
using System;

namespace JSON.GTA.Entity
{
    [Serializable]
    public class InventorySetting
    {
        public InventorySetting()
        {

        }

        /// <summary>
        /// 采购天数
        /// </summary>
        public int ProcurementDay { get; set; } = 7;

        /// <summary>
        /// 平均天数
        /// </summary>
        public int AvgDay { get; set; } = 7;
    }
}
