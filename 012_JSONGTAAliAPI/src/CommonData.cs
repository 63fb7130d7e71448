/*
 * Shared constants and helpers for the Ali API classes: a success test on parsed responses, a
 * re-encoding of JSON text content, and a parser for compact timestamps.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Web;
using System.Drawing.Printing;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Aliyun.OSS;
using Aliyun.OSS.Common;

using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;

using MS.Qm.SDK;

namespace JSON.GTA.Ali.API
{
    internal static class CommonData
    {
        public const int DefaultRequestTimeout = 10000;

        public const int UploadFileNameMaxLength = 256;

        public static bool IsSuccess(this JObject jObject)
        {
            // A null object gives false; otherwise either the success or the isSuccess flag being
            // true counts as success.
            return jObject != null && (jObject.Value<bool>("success") || jObject.Value<bool>("isSuccess"));
        }

        internal static string JavaScriptStringEncode(string value)
        {
            //阿里巴巴返回的json内容中有用正则表达式双引号转义，直接反序列后导致异常。统一对内容重新编码。
            //阿里妈妈转义有问题没有将&解码，手工转义一下
            return HttpUtility.JavaScriptStringEncode(value).Replace("\xA0"/*替换特殊空格*/, " ").Replace("&", @"\u0026");
        }

        internal static DateTime? ParesDateTime(string value)
        {
            DateTime time;
            // The input must be longer than the 17-character yyyyMMddHHmmssfff pattern, and only
            // its first 17 characters are parsed; null, exactly 17 characters or an unparsable
            // prefix yield null.
            if (value != null && value.Length > "yyyyMMddHHmmssfff".Length &&
                DateTime.TryParseExact(value.Substring(0, "yyyyMMddHHmmssfff".Length), "yyyyMMddHHmmssfff", null, System.Globalization.DateTimeStyles.None, out time))
            {
                return time;
            }

            return null;
        }
    }
}
