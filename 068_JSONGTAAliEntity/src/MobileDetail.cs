/*
 * Holds a product's mobile detail as a parsed JSON object. Instances are built only through
 * CreateInstance and turned back into text by ConvertTo. Blank text and a null instance map to
 * null in both directions.
 */
using Newtonsoft.Json.Linq;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 产品的无线端详情（平台的JSON格式）
    /// </summary>
    public class MobileDetail
    {
        private readonly JObject _content;

        private MobileDetail(JObject content)
        {
            this._content = content;
        }

        /// <summary>
        /// 由无线端详情JSON创建，JSON为空时返回 null
        /// </summary>
        public static MobileDetail CreateInstance(string json)
        {
            // JObject.Parse throws on malformed JSON, or when the text is valid JSON but not an
            // object, such as an array.
            return string.IsNullOrWhiteSpace(json) ? null : new MobileDetail(JObject.Parse(json));
        }

        /// <summary>
        /// 转为无线端详情JSON，详情为空时返回 null
        /// </summary>
        public static string ConvertTo(MobileDetail mobileDetail)
        {
            // Formatting.None writes the JSON on one line without indentation.
            return mobileDetail == null ? null : mobileDetail._content.ToString(Newtonsoft.Json.Formatting.None);
        }
    }
}
