/*
 * Static helpers shared by the windows: the remote endpoint addresses, reading the stored account
 * pair, making sure a login exists before work starts, decoding Base64 data and turning status
 * codes from the label service into readable messages. GetAccount is the single gate that
 * ValidationLogin and LoginWindow use to decide whether credentials exist.
 */
using JSON.GTA.Logistics.EShun.Properties;
using Newtonsoft.Json;
using System;

namespace JSON.GTA.Logistics.EShun
{
    public static class Helper
    {
        public static readonly string GetPostUrl = "http://api.sunyou.hk/order/create_order.htm ";
        public static readonly string GetChannelUrl = "http://api.sunyou.hk/order/shiptype_list.htm";
        public static readonly string GetPrintUrl = "http://api.sunyou.hk/order/download_label.htm";
        /// <summary>
        /// 获取帐户
        /// </summary>
        /// <returns></returns>
        public static string[] GetAccount()
        {
            // Reads the credentials stored for this carrier. Only a pair of exactly two strings is
            // accepted; any other shape is reported as missing.
            var devInfo = LogisticsClientHelper.Read(LogisticsCompany.EShun);
            if (devInfo != null && devInfo.Length == 2)
            {
                return devInfo;
            }

            return null;
        }

        /// <summary>
        /// Returns true right away when a pair is stored; otherwise it opens the login window and
        /// returns whether the user saved credentials there.
        /// </summary>
        public static bool ValidationLogin()
        {
            var devInfo = GetAccount();
            if (devInfo != null && devInfo.Length == 2)
            {
                return true;
            }

            return LoginWindow.ShowWindow();
        }
        /// <summary>
        /// 把条码装换成字节
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static byte[] DecodeBase64(string code)
        {
            // Throws FormatException when the text is not valid Base64.
            return Convert.FromBase64String(code);
        }
        /// <summary>
        /// Turns a status code string into a user message. Codes "100" and "1" to "6" have specific
        /// texts, and anything else, including null, falls to the generic unknown-error message.
        /// </summary>
        public static string GetErrorStr(string stuts)
        {
            switch (stuts)
            {
                case "100":
                    return "获取面单成功！";
                case "1":
                    return "一次最多只获取50个面单！";
                case "2":
                    return "输入的条码不存在,请核对再提交数据！";
                case "3":
                    return "系统检测到你输入的条码有重复,请联系顺友客服！";
                case "4":
                    return "条码数量不一致！";
                case "5":
                    return "物流编码错误,无法打印面单！";
                case "6":
                    return "获取面单失败！";
                default:
                    return "未知错误！";
            }
        }
    }
}
