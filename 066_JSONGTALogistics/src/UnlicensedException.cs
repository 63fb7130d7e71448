/*
 * Thrown when the carrier account is not set or is wrong; a default message asks the user to set
 * it first.
 */
using System;

namespace JSON.GTA.Logistics
{
    /// <summary>
    /// 物流账号（授权信息）未填写或不正确
    /// </summary>
    public class UnlicensedException : Exception
    {
        public UnlicensedException()
            : base("物流账号未设置或不正确，请先设置物流账号。")
        {
        }

        public UnlicensedException(string message)
            : base(message)
        {
        }
    }
}
