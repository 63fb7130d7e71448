/*
 * Produces the sign and TimeStamp query fragment appended to request URLs. The signed text is a
 * serialized model or an empty parameter list, followed by "&TimeStamp=", the seconds since the
 * Unix epoch and the secret. That text is hashed with MD5 over GB2312 bytes and written as
 * upper-case hex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;


namespace MS.GTA.SDK
{
    internal class SignConfig
    {
        static string MD5Encrypt(string text)
        {
            var md5 = new MD5CryptoServiceProvider();
            var byteArr = md5.ComputeHash(Encoding.GetEncoding("gb2312").GetBytes(text));
            StringBuilder md5Str = new StringBuilder();
            foreach (var b in byteArr)
            {
                md5Str.Append(b.ToString("x2"));
            }
            // Each byte becomes two lower-case hex digits, so 10 gives "0a", and the whole string
            // is then upper-cased, so "0a" ends as "0A".
            return md5Str.ToString().ToUpper();
        }

        static string GetTimeStamp()
        {
            // Whole UTC seconds: 90 seconds past midnight on 1 January 1970 gives "90".
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }

        internal static string GetSign()
        {
            Dictionary<string, object> pkvs = new Dictionary<string, object>();
            var pkvs2 = pkvs.OrderBy(a => a.Key).ToDictionary(k => k.Key, v => v.Value);
            string timestamp = GetTimeStamp();
            // The dictionary is empty, so the joined part is "" and the hashed text starts with
            // "&TimeStamp=".
            string md5EncryptStr = MD5Encrypt(string.Join("&", pkvs2.Select(a => String.Format("{0}={1}", a.Key, a.Value))) + String.Format("&TimeStamp={0}", timestamp) + "&secret=YOUR_APP_SECRET");
            return String.Format("&sign={0}&TimeStamp={1}", md5EncryptStr, timestamp);
        }
        internal static string GetSign<T>(T model)
        {
            //md5 签名
            string timestamp = GetTimeStamp();
            string md5EncryptStr = MD5Encrypt
                (ErpConfig.Configure.SerializeHelper.SerializeObject(model) + String.Format("&TimeStamp={0}", timestamp) + "&secret=YOUR_APP_SECRET");
            return String.Format("&sign={0}&TimeStamp={1}", md5EncryptStr, timestamp);
        }
    }
}
