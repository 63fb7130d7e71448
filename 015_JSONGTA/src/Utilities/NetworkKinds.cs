using System.Net.NetworkInformation;

namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 网络运营商
    /// </summary>
    public enum NetworkKinds : byte
    {
        /// <summary>
        /// 根据IP自动选择
        /// </summary>
        Auto = 0,

        /// <summary>
        /// 中国电信
        /// </summary>
        ChinaTelecom,

        /// <summary>
        /// 中国联通
        /// </summary>
        ChinaUnicom
    }
}
