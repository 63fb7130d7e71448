/*
 * Holds process-wide SDK settings in one static ErpConfig instance and exposes ErpStartup as the
 * public, chainable way to fill it, for example
 * ErpStartup.Start.InitHost(cfg).Serializer(f).Deserializer(g). The host config and the serializer
 * holder are created lazily, so reading them never returns null. The hosts and delegates inside
 * them must still be set before a request, or HostConfig and SerializeHelper throw.
 */
using System;

namespace MS.GTA.SDK
{
    internal class ErpConfig
    {
        static ErpConfig()
        {
            Configure = new ErpConfig();
        }

        internal static ErpConfig Configure { get; set; }
        HostConfig hostConfig;
        internal HostConfig HostConfig
        {
            get
            {
                // Assigning null through InitHost falls back to a new, empty HostConfig here,
                // whose host getters then throw.
                if (hostConfig == null)
                {
                    hostConfig = new HostConfig();
                }

                return hostConfig;
            }

            set
            {
                hostConfig = value;
            }
        }
        SerializeHelper serializeHelper;
        internal SerializeHelper SerializeHelper
        {
            get
            {
                if (serializeHelper == null)
                {
                    serializeHelper = new SerializeHelper();
                }

                return serializeHelper;
            }
            set
            {
                serializeHelper = value;
            }
        }
    }

    public class ErpStartup
    {
        static ErpStartup()
        {
            Start = new ErpStartup();
        }


        public static ErpStartup Start { get; private set; }


        public ErpStartup InitHost(HostConfig config)
        {
            ErpConfig.Configure.HostConfig = config;
            return this;
        }
        /// <summary>
        /// 设置序列化器
        /// </summary>
        /// <param name="serializeObject"></param>
        /// <returns></returns>
        public ErpStartup Serializer(Func<object, string> serializeObject)
        {
            // Each setter returns this so calls can be chained; it writes into the shared
            // SerializeHelper and replaces any earlier delegate.
            ErpConfig.Configure.SerializeHelper._SerializeObject = serializeObject;
            return this;
        }
        /// <summary>
        /// 设置反序列化器
        /// </summary>
        /// <param name="deserializeObject"></param>
        /// <returns></returns>
        public ErpStartup Deserializer(Func<string, Type, object> deserializeObject)
        {
            ErpConfig.Configure.SerializeHelper._DeserializeObject = deserializeObject;
            return this;
        }



    }
}
