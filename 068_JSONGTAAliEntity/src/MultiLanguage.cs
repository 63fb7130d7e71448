/*
 * Converts a name dictionary keyed by language code to and from its JSON object text.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 多语言名称与其保存形式（JSON对象，键为语言代码，如 {"zh":"..","en":".."}）的转换
    /// </summary>
    public static class MultiLanguage
    {
        /// <summary>
        /// 文本为空时返回空字典
        /// </summary>
        public static Dictionary<string, string> ConvertStringToDic(string names)
        {
            if (string.IsNullOrWhiteSpace(names))
            {
                return new Dictionary<string, string>();
            }
            // Malformed JSON throws, and the text "null" deserializes to null rather than to an
            // empty dictionary.
            return JsonConvert.DeserializeObject<Dictionary<string, string>>(names);
        }

        public static string ConvertDicToString(Dictionary<string, string> names)
        {
            // A null dictionary is written as "{}", which ConvertStringToDic reads back as an
            // empty dictionary.
            return JsonConvert.SerializeObject(names ?? new Dictionary<string, string>());
        }
    }
}
