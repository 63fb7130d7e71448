using System;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 需要登录店铺时的事件参数
    /// </summary>
    public class RequireLoginEventArgs : EventArgs
    {
    }
}
