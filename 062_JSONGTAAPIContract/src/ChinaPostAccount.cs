using System;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 中国邮政（大客户）账户
    /// </summary>
    [Serializable]
    public class ChinaPostAccount
    {
    }

    /// <summary>
    /// 中国邮政运单号的类型
    /// </summary>
    public enum ChinaPostNumberType
    {
    }
}
