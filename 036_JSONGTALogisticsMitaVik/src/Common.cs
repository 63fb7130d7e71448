/*
 * Keeps the stored account for a logistics company and offers an MD5 helper. GetAccount and
 * SetAccount go through LogisticsClientHelper, keyed by a LogisticsCompany. When no company is
 * given, the company in the static MainWindow.Company is used, so that must be set before the
 * call. CheckAccount builds on GetAccount and only checks that at least an account id and a
 * password are stored.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Xml.Serialization;
using JSON.GTA.ControlLibrary;


namespace JSON.GTA.Logistics.MitaVik
{
    class Common
    {
        #region =============字段============
        public static Common Current { get; private set; }
        public static string SaveUrl = "";
        #endregion
        /// <summary>
        /// 获取配置文件里存储的账号密码
        /// </summary>
        /// <returns></returns>
        public static string[] GetAccount(LogisticsCompany company = LogisticsCompany.None)
        {
            try
            {
                string[] str = null;
                if (company == LogisticsCompany.None)
                {
                    // LogisticsCompany.None means "use the window's current company", so both
                    // branches end in one Read call.
                    str = LogisticsClientHelper.Read(MainWindow.Company);
                }
                else
                {
                    str = LogisticsClientHelper.Read(company);
                }
                return str;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 设置授权码
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="password"></param>
        /// <param name="token"></param>
        public void SetAccount(string accountId, string password, string token)
        {
            if (string.IsNullOrWhiteSpace(accountId)) { throw new ArgumentNullException("accountId"); }
            if (string.IsNullOrWhiteSpace(password)) { throw new ArgumentNullException("password"); }
            // The array order is fixed: index 0 is the account id, 1 the password and 2 the token.
            // Login and MitaVikLogistics read it back by these indexes.
            LogisticsClientHelper.Save(MainWindow.Company, new string[] { accountId, password, token });
        }
        /// <summary>
        /// 验证授权码
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public static bool CheckAccount(LogisticsCompany company = LogisticsCompany.None)
        {
            string[] str = null;
            if (company != LogisticsCompany.None)
            {
                str = GetAccount(company);
            }
            else
            {
                str = GetAccount(LogisticsCompany.None);
            }
            // Only the length is checked, so two stored entries pass even if they are blank.
            if (str != null && str.Length >= 2) { return true; }
            return false;
        }

        #region ============工具方法===========

        public static string Md5(string strText)
        {
            var md5 = new MD5CryptoServiceProvider();
            var bs = md5.ComputeHash(Encoding.UTF8.GetBytes(strText));
            var sb = new StringBuilder();
            foreach (byte b in bs)
            {
                // "x2" writes each byte as two lowercase hex digits, so the 16-byte hash becomes a
                // 32-character string.
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }
        #endregion
    }
}
