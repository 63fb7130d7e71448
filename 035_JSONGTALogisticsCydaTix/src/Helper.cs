/*
 * Shared static helpers for talking to the logistics service. They supply the request signing
 * pieces, an epoch-millisecond timestamp and an MD5 hex digest, and turn the service's string
 * status codes into messages. They also build endpoint addresses for every configured host.
 * Account credentials are read from local storage through LogisticsClientHelper, and
 * ValidationLogin falls back to the InputClientAccount dialog when none are stored. DomainNames is
 * shared static state that must be filled before GetDomainUrls is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using JSON.GTA.ControlLibrary;
using System.Windows;
using System.Security.Cryptography;

namespace JSON.GTA.Logistics.CydaTix
{
    public static class Helper
    {
        /// <summary>
        /// Unix epoch in UTC; subtracting it from DateTime.UtcNow keeps both operands in UTC, so no
        /// local offset enters the timestamp.
        /// </summary>
        private static readonly DateTime _startDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// Address templates where {0} takes a host from DomainNames; printTypeUri's {1} takes a
        /// random number supplied in GetDomainUrls.
        /// </summary>
        public static readonly string doApp = "http://{0}/cgi-bin/EmsData.dll?DoApp"; //特殊的Api入口
        public static readonly string printTypeUri = "http://{0}/cgi-bin/GInfo.dll?ajxEmsQueryPDFLabel&r={1}";//打印类型
        public static readonly string doApi = "http://{0}/cgi-bin/EmsData.dll?DoApi";
        public static readonly string printTypeUri2 = "http://{0}/cgi-bin/GInfo.dll?DoApi";

        public static bool IsEUB = false; //判断是否是出口易打单

        /// <summary>
        /// Null until assigned; GetDomainUrls iterates it directly, so it must be set before any
        /// address is built.
        /// </summary>
        public static List<string> DomainNames;
        /// <summary>
        /// 获取用于签名的时间戳
        /// </summary>
        /// <returns></returns>
        public static long ToTimestamp()
        {
            // Whole milliseconds since the epoch, truncated by the cast: 1.5 seconds after the
            // epoch gives 1500.
            TimeSpan span = DateTime.UtcNow - _startDate;
            return (long)span.TotalMilliseconds;
        }
        /*
        ------------------------------------------------------------------------
         响应的请求参数及意义：
        ------------------------------------------------------------------------
         biaoji        成功时，保持为1(OK)，失败时，返回负整数，标明错误。
         「注」biaoji值非整型，而通常是字符串「注2」。

        当biaoji小于0时，说明错误。对应的错误信息如下（通常含iCID等信息，本文档并未列出）：
        ------------------------------------------------------------------------
        0     没有结果     或零处理
       -1     唯一性字段值重复，操作失败
       -2     记录不存在，操作失败
       -3     未提供必须的请求参数，操作失败
       -4     请求不支持，版本错误或请求未实现
       -7     安全效验失败，不是配置的IP或数字签名错误
       -8     未获授权
       -9     EMSDate.dll程序错误，通常为数据库查询失败
      -14     未提供快递类别(cEmsKind)
      -15     未定义快递类别的转单获取。
     -710     iCID错误，未提供或小于1
     -711     iCID错误，客户不存在
     -720     TimeStamp 错误，超出了同步阈值
     -730     MD5 错误，长度不是32字符
     -731     MD5 错误，不匹配

        */

        public static string GetErrorMessage(string biaoji)
        {
            // Matches the exact string, so "-1" maps to its message, while " -1" or the success
            // value "1" falls through to the unknown-error text.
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
                default: return "未知错误";
            }
        }
        public static string[] GetClientAccount()
        {
            string[] value = LogisticsClientHelper.Read(LogisticsCompany.AJXEMS);
            // Only a pair with exactly two non-blank entries (id, key) counts as configured;
            // anything else, including null, yields null, so callers need to test a single value.
            if (value != null && value.Length == 2 && !string.IsNullOrWhiteSpace(value[0]) && !string.IsNullOrWhiteSpace(value[1]))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="data"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string GenMD5(string data, Encoding encoding)
        {
            byte[] cleanBytes = encoding.GetBytes(data);

            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] hashedBytes = md5.ComputeHash(cleanBytes);

            StringBuilder sb = new StringBuilder();
            // MD5 yields 16 bytes, and each is written as two lowercase hex digits: PadLeft turns
            // 0x0A's "a" into "0a", giving a 32-character string.
            for (int i = 0; i < hashedBytes.Length; i++)
            {
                sb.Append(hashedBytes[i].ToString("x").PadLeft(2, '0'));
            }
            return sb.ToString();
        }
        /// <summary>
        /// 检查账号配置
        /// </summary>
        /// <returns></returns>
        public static bool ValidationLogin()
        {
            if (GetClientAccount() != null)
            {
                return true;
            }
            // With no stored account the dialog is shown and its result returned, true only when
            // the user saved an id and key.
            return InputClientAccount.ShowWindow();
        }

        public static void Open(string fileName)
        {
            if (MessageBoxHelper.ConfirmYesNo("是否打开当前文档？", null))
            {
                try
                {
                    // Starts the file with its associated program; any failure, such as no program
                    // being installed for it, is caught and reported instead of thrown.
                    Process.Start(fileName);
                }
                catch
                {
                    MessageBoxHelper.ShowMessage(string.Format("无法打开文件：{0}，请检查是否安装相关软件", fileName));
                }
            }
        }

        public static List<string> GetDomainUrls(string name)
        {
            // One address per host, in DomainNames order; an unrecognised name returns null rather
            // than an empty list.
            List<string> DomainUrls = new List<string>();
            switch (name)
            {
                case "doApp":
                    foreach (var d in DomainNames)
                    {
                        DomainUrls.Add(string.Format(doApp, d));
                    }
                    break;
                case "printTypeUri":
                    // Each host gets its own NextDouble value in the r parameter, so the generated
                    // addresses differ between calls.
                    Random random = new Random();
                    foreach (var d in DomainNames)
                    {
                        DomainUrls.Add(string.Format(printTypeUri, d, random.NextDouble()));
                    }
                    break;
                case "doApi":
                    foreach (var d in DomainNames)
                    {
                        DomainUrls.Add(string.Format(doApi, d));
                    }
                    break;
                case "printTypeUri2":
                    foreach (var d in DomainNames)
                    {
                        DomainUrls.Add(string.Format(printTypeUri2, d));
                    }
                    break;
                default:
                    return null;
            }
            return DomainUrls;
        }
        public static string LogisticsName;
    }
}
