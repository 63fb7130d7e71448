/*
 * Stores the two service base addresses. Each getter throws when its value is null, empty or
 * whitespace, so a missing host fails at first use instead of producing a bad URL. PubValues reads
 * these values once and caches them with "/api" appended.
 */
using System;

namespace MS.GTA.SDK
{
    public class HostConfig
    {
        string warehouseHost;
        string pmsHost;

        public string WarehouseHost
        {
            get
            {
                if (string.IsNullOrWhiteSpace(warehouseHost))
                {
                    throw new Exception("未配置Erp仓库服务Host");
                }
                else
                {
                    return this.warehouseHost;
                }

            }

            set
            {
                warehouseHost = value;
            }
        }

        public string PmsHost
        {
            get
            {
                if (string.IsNullOrWhiteSpace(pmsHost))
                {
                    throw new Exception("未配置Erp产品服务Host");
                }
                else
                {
                    return this.pmsHost;
                }
            }

            set
            {
                pmsHost = value;
            }
        }
    }
}
