/*
 * Static helpers for the stored account and for request setup. GetAccount reads the saved
 * credentials, GetAuthorization builds the request header from them, GetUrl picks the sandbox or
 * live endpoint, and ValidationLogin makes sure credentials exist, opening the login window if
 * they don't.
 */
using JSON.GTA;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.Windows;

namespace JSON.GTA.Logistics.Winit
{
    public static class Helper
    {
        /// <summary>
        /// 获取当前的账户信息
        /// 顺序：
        /// cusNo
        /// clientkey
        /// clienttoken
        /// </summary>
        /// <returns></returns>
        public static String[] GetAccount()
        {
            var userClientInfo = LogisticsClientHelper.Read(LogisticsCompany.Winit);
            // Only exactly three values with a non-blank first entry count as an account; anything
            // else gives null.
            if (userClientInfo != null && userClientInfo.Length == 3 && !String.IsNullOrWhiteSpace(userClientInfo[0]))
            {
                return userClientInfo;
            }
            return null;
        }
        /// <summary>
        /// 获取请求地址
        /// </summary>
        /// <returns></returns>
        public static String GetUrl()
        {
            if (LogisticsHelper.IsSandBox())
            {
                return @"https://erp.sandbox.winit.com.cn/ADInterface/api";
            }
            else
            {
                return @"https://api.winit.com.cn/ADInterface/api";
            }
        }
        /// <summary>
        /// 获取权限验证字符串
        /// </summary>
        /// <returns></returns>
        public static String GetAuthorization()
        {
            // Needs a stored account: with none, GetAccount returns null and indexing it throws,
            // so callers run ValidationLogin first. The Ticks value changes on every call, so each
            // header differs.
            String[] value = GetAccount();
            return $"Hc-OweDeveloper {value[0]};{value[1]};{DateTime.Now.Ticks}";
        }

        public static Boolean ValidationLogin()
        {
            if (GetAccount() != null)
            {
                return true;
            }
            else
            {
                return LoginWindow.ShowWindow();
            }
        }

        /// <summary>
        /// Static, so one dictionary is shared by every caller in the process; it starts empty.
        /// </summary>
        public static Dictionary<string, List<MyTypes>> InsureTypeDic = new Dictionary<string, List<MyTypes>>();//申报类型键值对
    }
}
