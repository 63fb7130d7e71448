/*
 * Maps each logistics company to its order-service and price-service base addresses, and checks or
 * clears the stored login for a company. It also keeps an upload flag that is mirrored in a text
 * file under the application folder. VerifyLogin and ClearLogin work on the two-entry array that
 * LogisticsClientHelper stores: the user id, then the check code. VerifyLogin falls back to
 * LoginWindow.Login when either entry is blank. Writes persists the flag text and updates
 * IsUpload, and GetReadLine returns the file's raw text.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Windows;
using System.IO;
namespace JSON.GTA.Logistics.VelmeTor
{
    internal static class Helper
    {
        /// <summary>
        /// Resolved once, when the class is first used. The Logistics folder is not created here,
        /// so the File calls below throw if it is missing.
        /// </summary>
        public static string path = System.IO.Path.Combine(AppUtility.ExecPath, "Logistics", "IsUpload.txt");

        /// <summary>
        /// Only Writes sets this in this class; until then it stays false.
        /// </summary>
        public static bool IsUpload { get; set; }

        /// <summary>
        /// Each returned base ends in '?', so callers append a query such as
        /// action=getOrderPrintLabel directly. A company without a case throws here, unlike in
        /// getPriceUrl.
        /// </summary>
        public static string GetUrl(LogisticsCompany company)
        {
            switch (company)
            {
                case LogisticsCompany.KingTransSmall:
                    return "http://bsd.kingtrans.cn/WebCOrder?";
                case LogisticsCompany.FFANFull:
                    return "http://bab.kingtrans.cn/WebCOrder?";
                case LogisticsCompany.FFANSmall:
                    return "http://sc.kingtrans.cn/WebCOrder?";
                case LogisticsCompany.FFANAir:
                    return "http://203.0.113.10:8888/WebCOrder?";
                case LogisticsCompany.HuaquanXiamen:
                    return "http://k5.takesend.com:8180/WebCOrder?";
                case LogisticsCompany.XdlFsb:
                    return "http://xdlex.kingtrans.cn/WebCOrder?";
                case LogisticsCompany.XDLFullFsb:
                    return "http://rbgj.kingtrans.cn/WebCOrder?";
                case LogisticsCompany.EMS:
                    return "http://system.6ls.cc/WebCOrder?";
                case LogisticsCompany.YiwuTiangou:
                    return "http://203.0.113.11:8086/WebCOrder?";
                default:
                    throw new Exception(string.Format("未实现{0}的地址匹配", company.GetDisplayName()));
            }
        }
        /// <summary>
        /// Uses the same hosts as GetUrl but points at the price action. An unmatched company does
        /// not throw; it gets the default case's address.
        /// </summary>
        public static string getPriceUrl(LogisticsCompany company)
        {
            switch (company)
            {
                case LogisticsCompany.KingTransSmall:
                    return "http://bsd.kingtrans.cn/APIPrice?action=getPrice";
                case LogisticsCompany.FFANFull:
                    return "http://bab.kingtrans.cn/APIPrice?action=getPrice";
                case LogisticsCompany.FFANSmall:
                    return "http://sc.kingtrans.cn/APIPrice?action=getPrice";
                case LogisticsCompany.FFANAir:
                     return "http://203.0.113.10:8888/APIPrice?action=getPrice";
                case LogisticsCompany.HuaquanXiamen:
                    return "http://k5.takesend.com:8180/APIPrice?action=getPrice";
                case LogisticsCompany.XdlFsb:
                    return "http://xdlex.kingtrans.cn/APIPrice?action=getPrice";
                case LogisticsCompany.XDLFullFsb:
                    return "http://rbgj.kingtrans.cn/APIPrice?action=getPrice";
                case LogisticsCompany.EMS:
                    return "http://system.6ls.cc/APIPrice?action=getPrice";
                case LogisticsCompany.YiwuTiangou:
                    return "http://203.0.113.11:8086/APIPrice?action=getPrice";
                default:
                   return "http://sc.kingtrans.cn/APIPrice?action=getPrice";
            }
        }

        /// <summary>
        /// A stored pair with a non-blank id and code counts as logged in, with no prompt.
        /// Otherwise the modal login dialog is shown and its result returned, so this call can
        /// block on user input.
        /// </summary>
        public static bool VerifyLogin(LogisticsCompany company)
        {
            string[] userInfo = LogisticsClientHelper.Read(company);
            if (userInfo != null && userInfo.Length >= 2 && !string.IsNullOrWhiteSpace(userInfo[0]) && !string.IsNullOrWhiteSpace(userInfo[1]))
            {
                return true;
            }
            else
            {
                return LoginWindow.Login(company);
            }
        }

        /// <summary>
        /// Keeps the user id but blanks the check code. The next VerifyLogin therefore prompts
        /// again, and LoginWindow opens with the id filled in and focus on the code box. Nothing is
        /// saved when no pair is stored.
        /// </summary>
        internal static void ClearLogin(LogisticsCompany company)
        {
            string[] userInfo = LogisticsClientHelper.Read(company);
            if (userInfo != null && userInfo.Length >= 2)
            {
                LogisticsClientHelper.Save(company, new[] { userInfo[0], "" });
            }
        }
      
        /// <summary>
        /// Returns the whole file's text, not a single line. A missing file or folder throws to the
        /// caller.
        /// </summary>
        public static string GetReadLine()
        {

            try
            {
               return File.ReadAllText(path);
            }
            catch (Exception)
            {

                throw;
            }
        }

        public static void Writes(string content)
        {

            // The file is written before parsing. Content that is not true or false text still
            // lands in the file, then bool.Parse throws and IsUpload keeps its old value.
            File.WriteAllText(path,content);
            IsUpload = bool.Parse(content);
        }
        
    }
}
