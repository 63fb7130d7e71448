/*
 * Two sign-in exceptions: one names the provider whose code was rejected, the other names the shop
 * being authorized and the shop that actually signed in.
 */
using System;
using JSON.GTA.Exceptions;
namespace JSON.GTA.LoginCore
{
    public class InvalidLoginException : Exception
    {
        public InvalidLoginException(string providerName) : 
            base(string.Format("无效的授权码（{0}）",providerName))
        {
        }
    }

    public class InvalidShopLoginException : BaseException
    {
        internal InvalidShopLoginException(string targetLogin, string achieveLogin) :
            base(string.Format("授权码非当前网店，请核对授权页面登录账号是否与将要授权的网店一致。将要授权的网店是：{0}，而您登陆的授权网店是：{1}。", targetLogin, achieveLogin))
        {
        }
    }
}
