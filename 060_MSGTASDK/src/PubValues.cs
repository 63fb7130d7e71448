/*
 * Builds and caches the two service base URLs from HostConfig, and adds a string extension that
 * turns a reply into a ResponseResult.
 */
using System;
using MS.GTA.SDK.Client;
using MS.GTA.SDK.Model;

namespace MS.GTA.SDK
{
    public static class PubValues
    {
        static string warehouseHost;
        public static string WarehouseHost
        {
            get
            {
                // The first read appends "/api" and keeps the result, so a host "H" becomes
                // "H/api". Later InitHost calls do not change the cached value, so hosts must be
                // set before the first request.
                if (String.IsNullOrEmpty(warehouseHost))
                {
                    string tempHost = ErpConfig.Configure.HostConfig.WarehouseHost;

                    if (string.IsNullOrWhiteSpace(tempHost))
                    {
                        throw new Exception("ERP:WarehouseHost未配置");
                    }

                    warehouseHost = tempHost + "/api";
                }
                return warehouseHost;
            }
        }

        static string pmsHost;
        public static string PmsHost
        {
            get
            {
                if (String.IsNullOrEmpty(pmsHost))
                {
                    var tempHost = ErpConfig.Configure.HostConfig.PmsHost;

                    if (string.IsNullOrWhiteSpace(tempHost))
                    {
                        throw new Exception("ERP:PmsHost未配置");
                    }

                    pmsHost = tempHost + "/api";
                }
                return pmsHost;
            }
        }
        public static ResponseResult<T> DeserializeObject<T>(this string val)
        {
            // A null or empty reply yields a default ResponseResult instead of calling the
            // deserializer.
            if (!String.IsNullOrEmpty(val))
            {
                return ErpConfig.Configure.SerializeHelper.DeserializeObject<ResponseResult<T>>(val);
            }

            return new ResponseResult<T>();
        }
    }
}
