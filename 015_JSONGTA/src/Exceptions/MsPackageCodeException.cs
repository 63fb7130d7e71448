/*
 * Exception with a fixed message that a package code belongs to another account.
 */
using System;
namespace JSON.GTA.Exceptions
{
    public class MsPackageCodeException : Exception
    {
        public MsPackageCodeException()
            : base("该包裹号不属于当前帐号")
        {

        }
    }
}
