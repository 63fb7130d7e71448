/*
 * Supports the Adakd2EUB calls: it produces the millisecond timestamp and the lower-case MD5 hex
 * used for signing, turns ReturnValue codes into readable messages, and reads the saved two-part
 * client account. ValidationLogin is the gate before any call: it passes when GetClientAccount
 * finds a complete account and otherwise falls back to the input window.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace JSON.GTA.Logistics.Adakd2EUB
{
    public static class Helper
    {
        /// <summary>
        /// Unix epoch in UTC; subtracting it from UtcNow keeps the timestamp independent of the
        /// machine's time zone.
        /// </summary>
        private static readonly DateTime _startDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// E邮宝接口（标签PDF：sEPostPdfb）
        /// </summary>
        public static readonly string doApp = "http://203.0.113.10/cgi-bin/EmsData.dll?DoApi";

        /// <summary>
        /// 接口入口（渠道：EmsKindList，下单：PreInputSet）
        /// </summary>
        public static readonly string doApp1 = "http://203.0.113.10/cgi-bin/EmsData.dll?DoApp";

        /// <summary>
        /// 获取用于签名的时间戳
        /// </summary>
        public static long ToTimestamp()
        {
            TimeSpan span = DateTime.UtcNow - _startDate;
            // Whole milliseconds since the epoch, with the fraction dropped by the cast; 1.5 s
            // after the epoch yields 1500.
            return (long)span.TotalMilliseconds;
        }

        /// <summary>
        /// 应答代码（ReturnValue）的说明
        /// </summary>
        public static string GetErrorMessage(string biaoji)
        {
            switch (biaoji)
            {
                case "0": return "没有结果或零处理";
                case "-1": return "唯一性字段值重复，操作失败";
                case "-2": return "记录不存在，操作失败";
                case "-3": return "未提供必须的请求参数，操作失败";
                case "-4": return "请求不支持，版本错误或请求未实现";
                case "-7": return "安全效验失败，不是配置的IP或数字签名错误";
                case "-8": return "未获授权";
                case "-9": return "EMSDate.dll程序错误，通常为数据库查询失败";
                case "-14": return "未提供快递类别(cEmsKind)";
                case "-15": return "未定义快递类别的转单获取";
                case "-710": return "iCID错误，未提供或小于1";
                case "-711": return "iCID错误，客户不存在";
                case "-720": return "TimeStamp 错误，超出了同步阈值";
                case "-730": return "MD5 错误，长度不是32字符";
                case "-731": return "MD5 错误，不匹配";
                // Any code not listed above, including null, lands here.
                default: return "未知错误";
            }
        }

        public static string[] GetClientAccount()
        {
            string[] value = LogisticsClientHelper.Read(LogisticsCompany.AdakdEUB);
            // Only an array of exactly two non-blank entries counts as configured; ["id", " "] or
            // a three-element array gives null.
            if (value != null && value.Length == 2 && !string.IsNullOrWhiteSpace(value[0]) && !string.IsNullOrWhiteSpace(value[1]))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// MD5加密，32位小写十六进制
        /// </summary>
        public static string GenMD5(string data, Encoding encoding)
        {
            using (MD5 md5 = new MD5CryptoServiceProvider())
            {
                StringBuilder sb = new StringBuilder();
                // The encoding decides which bytes are hashed, so non-ASCII text hashed under a
                // different encoding yields a different digest.
                foreach (byte b in md5.ComputeHash(encoding.GetBytes(data)))
                {
                    // "x2" pads each byte to two hex digits (0x0A becomes "0a"), so the 16-byte
                    // digest always gives 32 characters.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// 检查账号配置：未保存账号时打开输入窗口
        /// </summary>
        public static bool ValidationLogin()
        {
            if (GetClientAccount() != null)
            {
                return true;
            }
            return InputClientAccount.ShowWindow();
        }
    }
}
