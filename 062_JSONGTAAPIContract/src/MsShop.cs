using System;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 商城店铺
    /// </summary>
    [Serializable]
    public class MsShop
    {
    }
}
