/*
 * Static helpers shared by the windows and the view model. The selected LogisticsCompany in
 * _company decides which settings file is read or written and which service base address Create
 * returns. Config files live under the executable's Logistics folder, and the read methods turn
 * any I/O error into a null result. ValidationLogin accepts stored credentials when they look
 * complete and otherwise lets the login dialog decide.
 */
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics;
using System;
using System.IO;
using System.Windows;

namespace JSON.GTA.Logistics.GalnoVan
{
    public static class Helper
    {
        /// <summary>
        /// Set this before ConfigSave, ConfigRead, ValidationLogin, Create or LoginWindow is used,
        /// because each of them depends on it.
        /// </summary>
        public static LogisticsCompany _company;
        public static string[] Read(string name)
        {
            try
            {
                return File.ReadAllLines(GetConfigFile(name));
            }
            catch
            {
                return null;
            }
        }

        public static string GetConfigFile(string name)
        {
            return Path.Combine(GetConfigPath(), name + ".config");
        }

        /// <summary>
        /// Creates the Config directory on first use, so later writes into it do not fail on a
        /// missing folder.
        /// </summary>
        private static string GetConfigPath()
        {
            string strDir = Path.Combine(AppUtility.ExecPath, "Logistics", "Config");
            if (!Directory.Exists(strDir))
            {
                Directory.CreateDirectory(strDir);
            }
            return strDir;
        }
        /// <summary>
        /// The enum value is joined to a string, so the file name is the enum member's name
        /// followed by .config.
        /// </summary>
        public static string GetTxtFile(LogisticsCompany companyName)
        {
                    return Path.Combine(AppUtility.ExecPath, "Logistics\\Setting", companyName + ".config");
        }
        public static void ConfigSave(params string[] datas)
        {
            File.WriteAllLines(GetTxtFile(_company), datas);
        }

        public static string[] ConfigRead( )
        {
            try
            {
                return File.ReadAllLines(GetTxtFile(_company));
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Stored credentials are accepted only when there are exactly two lines, the first not
        /// empty and the second not whitespace; otherwise the modal login dialog's result is
        /// returned.
        /// </summary>
        public static bool ValidationLogin()
        {
            var Data = LogisticsClientHelper.Read(_company);
            if (Data != null && Data.Length == 2 && !string.IsNullOrEmpty(Data[0]) && !string.IsNullOrWhiteSpace(Data[1]))
            {
                return true;
            }
            return LoginWindow.ShowWindow();
        }

        /// <summary>
        /// Chooses the address from two things: whether LogisticsHelper reports sandbox mode, and
        /// which company _company holds. Any company other than the two handled ones throws an
        /// exception that includes the company's display name.
        /// </summary>
        public static string Create()
        {
            if (LogisticsHelper.IsSandBox())
            {
                switch (_company)
                {
                    case LogisticsCompany.俄罗斯邮政: 
                        return "http://47.89.36.24:9090/api/service/wmc/";
                    case LogisticsCompany.西邮寄:
                        return "http://api.4pnt.cn:8020/api/service/wmc/";
                    default: 
                        throw new Exception(string.Format("不存在{0}物流公司地址", _company.GetDisplayName()));
                }
            }
            switch (_company)
            {
                case LogisticsCompany.俄罗斯邮政:
                    return "http://tfs906wms.com:9090/api/service/wmc/";
                case LogisticsCompany.西邮寄:
                    return "http://openapi.4pis.com/api/service/wmc/";

                default:
                    throw new Exception(string.Format("不存在{0}物流公司地址",_company.GetDisplayName()));
            }
        }
    }
}
