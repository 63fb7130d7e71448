using System;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 本地保存的登录账户
    /// </summary>
    [Serializable]
    public class LocalAccount
    {
        /// <summary>
        /// 本地ID
        /// </summary>
        public int LocalId { get; set; }

        public string AccountPassword { get; set; }
    }
}
