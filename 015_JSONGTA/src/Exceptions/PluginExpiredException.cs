/*
 * Signals an expired plugin using the PluginExpiredEx resource text.
 */
using System;

namespace JSON.GTA.Exceptions
{
    /// <summary>
    /// 插件超时异常
    /// </summary>
    public class PluginExpiredException: Exception
    {
        public PluginExpiredException() : base(ErrorMessage.PluginExpiredEx) { }
    }
}
