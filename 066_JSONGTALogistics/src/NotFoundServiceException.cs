/*
 * Thrown with a fixed message asking the user to check the network and retry.
 */
using System;

namespace JSON.GTA.Logistics
{
    /// <summary>
    /// 连接不上物流商的服务
    /// </summary>
    public class NotFoundServiceException : Exception
    {
        public NotFoundServiceException()
            : base("无法连接物流商的服务，请检查网络后重试。")
        {
        }
    }
}
