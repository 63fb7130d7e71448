/*
 * Holds static helpers for the courier integration: checking credentials, reading and writing
 * line-based config files under the program's Logistics\Config folder, MD5 and Base64 text
 * helpers, and posting an order request to the courier's SOAP order service. Create reads the
 * stored customer code and key, signs the request XML with them, wraps it in a SOAP envelope and
 * returns the raw response text. Read and Save both go through GetConfigFile, so a name such as
 * "X" maps to the same "X.config" file for both.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.IO;
using Microsoft.Win32;
using JSON.GTA.Utilities;
using JSON.GTA.API.Contract;
using System.Security.Cryptography;

namespace JSON.GTA.Logistics.SFTHui
{
    public static class Helper
    {
        /// <summary>
        /// Credentials count as present when the stored value has two or three lines and the first
        /// two are not blank. Otherwise the login window is shown and its result is returned.
        /// </summary>
        public static bool ValidationLogin()
        {
            var configs = LogisticsClientHelper.Read(LogisticsCompany.SFExpress);
            if (configs != null && configs.Length >= 2 && configs.Length <= 3
                && !string.IsNullOrWhiteSpace(configs[0]) && !string.IsNullOrWhiteSpace(configs[1]))
            {
                return true;
            }
            return LoginWindow.ShowWindow();
        }

        /// <summary>
        /// Any failure, including a missing file, is swallowed and reported as null, which callers
        /// treat as no saved settings.
        /// </summary>
        public static string[] Read(string name)
        {
            try
            {
                return File.ReadAllLines(GetConfigFile(name));
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Writes one line per argument and replaces any earlier content of the file.
        /// </summary>
        public static void Save(string name, params string[] datas)
        {
            File.WriteAllLines(GetConfigFile(name), datas);
        }


        private static string GetConfigFile(string name)
        {
            return Path.Combine(GetConfigPath(), name + ".config");
        }

        /// <summary>
        /// Creates the folder on first use, so Read and Save do not fail just because it does not
        /// exist yet.
        /// </summary>
        private static string GetConfigPath()
        {
            var path = Path.Combine(AppUtility.ExecPath, "Logistics", "Config");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// Returns the hash as 32 lowercase hex characters, each byte formatted with "x2"; a byte
        /// of 10 becomes "0a".
        /// </summary>
        public static string Md5(string strText)
        {
            var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(strText));
            var it = new StringBuilder();
            for (int k = 0; k < hash.Length; k++)
            {
                it.Append(hash[k].ToString("x2"));
            }
            return it.ToString();
        }

        /// <summary>
        /// When mode is true, the UTF-8 bytes of str are encoded to Base64; when false, Base64 is
        /// decoded back to text. On any error the exception message is returned in place of a
        /// result.
        /// </summary>
        public static string BAse64(string str, bool mode)
        {
            try
            {
                if (mode)
                    return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
                else return Encoding.UTF8.GetString(Convert.FromBase64String(str));
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// The first stored line is sent as customerCode, and the second is appended to the XML
        /// before hashing. For XML "&lt;a/&gt;" and key "k", the MD5 input is "&lt;a/&gt;k", and
        /// validateStr is the Base64 of that hash's hex string, not of the raw hash bytes. This
        /// needs at least two stored lines, which ValidationLogin checks.
        /// </summary>
        internal static string Create(string xml)
        {
            var values = LogisticsClientHelper.Read(LogisticsCompany.SFExpress);
            var arg = values[1];
            string me = values[0].ToString();
            var str1 = BAse64(xml, true);
            var str2 = BAse64(Md5(xml + arg), true);
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("<?xml version=\"1.0\" encoding=\"utf - 8\"?>");
            strBuilder.Append("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"> <s:Body> <sfexpressService xmlns=\"http://impl.server.order.services.wbs.osms.sf.com/\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">");
            // Base64 text contains no markup characters, so the payload needs no escaping inside
            // the envelope.
            strBuilder.AppendFormat("<data xmlns=\"\">{0}</data>", str1);
            strBuilder.AppendFormat("<validateStr xmlns=\"\">{0}</validateStr>", str2);
            strBuilder.AppendFormat("<customerCode xmlns=\"\">{0}</customerCode>",me);
            strBuilder.Append("</sfexpressService></s:Body></s:Envelope>");        
            string st = string.Empty;

            using (var client = new WebClient())
            {
                // UploadData sends the bytes with an HTTP POST and blocks until the response
                // arrives. Network or HTTP errors reach the caller as exceptions.
                st = Encoding.UTF8.GetString(client.UploadData(
                    Url, Encoding.UTF8.GetBytes(strBuilder.ToString())));

            }
            return st;
        }

        const string Url = "https://osms.sf-express.com/osms/services/OrderWebService";

    }
}
