/*
 * Resolves files under a Logistics folder beside the executable, reads and writes line-based
 * config files there, checks for a stored login token, and supplies the service endpoint address.
 * Config files live in Logistics/Config, which is created the first time a path is resolved.
 * ValidationLogin opens the login window only when the stored data is not exactly one non-empty
 * line.
 */
using System.IO;

namespace JSON.GTA.Logistics.CDEKHaiWai
{

    public static class Helper
    {

        /// <summary>
        /// 读取密码
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string[] Read(string name)
        {
            // Any failure, such as a missing file, is swallowed and reported as null instead of
            // being thrown.
            try
            {
                return System.IO.File.ReadAllLines(GetConfigFile(name));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="name"></param>
        /// <param name="datas"></param>
        public static void Save(string name, params string[] datas)
        {
            // Each element of datas becomes one line, and any existing file is replaced. Unlike
            // Read, errors here reach the caller.
            File.WriteAllLines(GetConfigFile(name), datas);
        }

        /// <summary>
        /// 获取配置文件
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetConfigFile(string name)
        {
            // For example, name "x" resolves to <exe dir>/Logistics/Config/x.config, and the
            // directory is created first if it does not exist.
            return Path.Combine(GetConfigPath(), name.ToString() + ".config");
        }

        public static string GetTxtFile(string name)
        {
            return Path.Combine(AppUtility.ExecPath, "Logistics", name + ".txt");
        }

        private static string GetConfigPath()
        {
            string executablePath = Path.Combine(AppUtility.ExecPath, "Logistics", "Config");
            if (!Directory.Exists(executablePath))
            {
                Directory.CreateDirectory(executablePath);
            }
            return executablePath;
        }



        /// <summary>
        /// 验证登陆
        /// </summary>
        /// <returns></returns>
        public static bool ValidationLogin()
        {
            // Exactly one non-empty line counts as a stored token. Anything else shows the login
            // dialog and returns its outcome.
            var users = LogisticsClientHelper.Read(LogisticsCompany.CDEK_HaiWai);
            if (users != null)
            {
                if (users.Length == 1)
                {
                    if (!string.IsNullOrEmpty(users[0]))
                    {
                        return true;
                    }
                }
            }
            return LoginWindow.ShowWindow();
        }


        public static string Create()
        {
            return "http://ws.ecpperp.com/ois_server.php";
        }
    }
}
