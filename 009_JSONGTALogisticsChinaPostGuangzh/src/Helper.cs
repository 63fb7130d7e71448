/*
 * Text helpers for addresses and product names: they join two street lines, and remove or detect
 * the six characters in SpecialChars. Both character methods use the same set, so a string cleaned
 * by ReplaceSpecialString always passes VerifySpecialStr.
 */
using System.Linq;

namespace JSON.GTA.Logistics.ChinaPostGuangzhou
{
    /// <summary>
    /// 地址和品名的整理与校验
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// 品名中不允许出现的特殊字符
        /// </summary>
        private const string SpecialChars = "<>&'\"\\";

        /// <summary>
        /// 街道地址：两行中不为空的部分以空格连接
        /// </summary>
        public static string GetStreet(string street1, string street2)
        {
            // Example: (" 1 Main St ", null) gives "1 Main St"; if both lines are blank the result
            // is an empty string.
            return string.Join(" ", new[] { street1, street2 }.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()));
        }

        /// <summary>
        /// 去掉特殊字符，null 返回 null
        /// </summary>
        public static string ReplaceSpecialString(string source)
        {
            return source == null ? null : new string(source.Where(c => SpecialChars.IndexOf(c) < 0).ToArray());
        }

        /// <summary>
        /// 不含特殊字符时返回 true
        /// </summary>
        public static bool VerifySpecialStr(string source)
        {
            // Null passes the check, matching ReplaceSpecialString, which returns null unchanged.
            return source == null || source.IndexOfAny(SpecialChars.ToCharArray()) < 0;
        }
    }
}
