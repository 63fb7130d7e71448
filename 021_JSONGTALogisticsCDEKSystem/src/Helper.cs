/*
 * Static state and utilities shared by the franchise integration. Company, set by
 * CDEKSystemLogistics, selects both the matching entry in CDEKBusinesses and a per-company config
 * file whose lines hold a user id, password and key. ValidationLogin checks those lines and falls
 * back to the login window, which writes them back through Save. The class also supplies the
 * request timestamp format, the MD5 signature used for print requests, and paths to spreadsheets
 * beside the assembly. It has a loader that fills PostAreaDic from the first four sheets of the
 * postal spreadsheet.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using NPOI.HSSF.UserModel;
using JSON.GTA.Logistics.CDEKSystem.Properties;
using NPOI.SS.UserModel;
using System;

namespace JSON.GTA.Logistics.CDEKSystem
{
    public static class Helper
    {
        /// <summary>
        /// CDEKSystem授权码
        /// </summary>
        public static string[] CDEKSystemKeys = new string[]
        {
            "AUTH-KEY-01",
            "AUTH-KEY-02",
            "AUTH-KEY-03",
            "AUTH-KEY-04",
            "AUTH-KEY-05",
            "AUTH-KEY-06",
            "AUTH-KEY-07",
            "AUTH-KEY-08",
            "AUTH-KEY-09",
            "AUTH-KEY-10"
        };
        /// <summary>
        /// 配货与增值换算比率
        /// </summary>
        public static readonly  CDEKBusiness[] CDEKBusinesses=new CDEKBusiness[]{
            new CDEKBusiness(6,"322000","16770",CDEKBusinessCompany.CDEKSystemJXNC,"AUTH-KEY-03"),//南昌CDEKSystem
            new CDEKBusiness(3.5,"311200","12228",CDEKBusinessCompany.CDEKSystemZJHZ,"AUTH-KEY-01"),//杭州CDEKSystem
            new CDEKBusiness(5,"322000","16770",CDEKBusinessCompany.CDEKSystemZJCDEK,"AUTH-KEY-02"),//浙江CDEKSystem
            new CDEKBusiness(5,"322000","16770",CDEKBusinessCompany.CDEKSystemSZCDEK,"AUTH-KEY-04"),//深圳CDEKSystem
        }; 

        /// <summary>
        /// Assigned by each CDEKSystemLogistics constructor and read by every credential and rate
        /// lookup here; until then it holds the enum's default value.
        /// </summary>
        public static CDEKBusinessCompany Company;


        public static CDEKBusiness GetCDEKBusiness()
        {
            // Returns null when Company has no entry in CDEKBusinesses, so callers that
            // dereference the result, such as OrderProduct, need one of the listed franchises.
            return CDEKBusinesses.FirstOrDefault(t => t.CDEKBusinessCompany == Company);
        }

        /// <summary>
        /// 接口对接地址
        /// </summary>
        public static readonly string SubmitUrl = "http://integration.cdek.ru:80/new_orders.php";

        /// <summary>
        /// 打印地址
        /// </summary>
        public static readonly string PrintUrl = "http://www.edostavka.ru/orders_print.php";

        /// <summary>
        /// 获取账号、密码与密钥
        /// </summary>
        public static string[] CusIdAndToken()
        {
            // Returns null when the config file is missing or unreadable; otherwise one element
            // per file line, so the length is not guaranteed to be three.
            return Read(Company);
        }

        public static bool ValidationLogin()
        {
            var datas = CusIdAndToken();
            // Stored data is accepted only as exactly three non-blank lines whose third equals the
            // Company's display description; any other state opens the login window and returns
            // whether the user confirmed it.
            if (datas != null && datas.Length == 3 &&
                !string.IsNullOrWhiteSpace(datas[0]) &&
                !string.IsNullOrWhiteSpace(datas[1]) &&
                 !string.IsNullOrWhiteSpace(datas[2]))
            {
                if (string.Equals(datas[2], DisplayHelper.GetDisplayDescription(Company)))
                    return true;
                else
                    return LoginWindow.ShowWindow();
            }
            else
                return LoginWindow.ShowWindow();
        }

        static string dir = string.Empty;

        public static string GetdataExcel()
        {
            dir = GetDirectoryName();
            return Path.Combine(dir, "City_RUS.xls");
        }

        public static string GetPostAreaExcel()
        {
            dir = GetDirectoryName();
            return Path.Combine(dir, "Post_Area.xls");
        }

        private static string GetDirectoryName()
        {
            // Spreadsheets are looked up beside the executing assembly, not in the config
            // directory used for credentials.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

 

        /// <summary>
        /// 判断Key白名单是否存在
        /// </summary>
        /// <param name="userKey"></param>
        /// <returns></returns>
        public static bool MathCDEKSystem_Key(string userKey)
        {
            // Exact, case-sensitive comparison against every entry; a null or unmatched key yields
            // false.
            bool ret = false;
            CDEKSystemKeys.ToList().ForEach(t =>
            {
                if (t == userKey)
                    ret = true;
            });

            return ret;
        }


        /// <summary>
        /// Maps a numeric postcode to the 1-based number of the sheet it was found on; when a
        /// postcode appears twice, the first occurrence wins.
        /// </summary>
        public static Dictionary<double, int> PostAreaDic = new Dictionary<double, int>();

        private static void GetPostAreaDic()
        {
            // Cleared first so that a reload reflects only the current file; if the file is
            // absent, the dictionary stays empty.
            PostAreaDic.Clear();
            var fileName = GetPostAreaExcel();
            if (File.Exists(fileName))
            {
                //Excel表
                using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    HSSFWorkbook workBook = new HSSFWorkbook(stream);

                    // Only the first four sheets are read, and sheet m is recorded as area m + 1.
                    for (var m = 0; m < 4; m++)
                    {
                        ISheet sheet = workBook.GetSheetAt(m);

                        // Row 0 is skipped as a header, and reading runs through LastRowNum
                        // inclusive.
                        for (var i = 1; i <= sheet.LastRowNum; i++)
                        {
                            try
                            {
                                // Column B is read as a number; a missing row or cell, or a cell
                                // that can't be read as a number, throws, and the catch skips that
                                // row.
                                var postcode = sheet.GetRow(i).GetCell(1).NumericCellValue;
                                // The first postcode below 100000 ends the scan of the whole
                                // sheet, not just that row: 99999 stops reading, while 101000 is
                                // kept.
                                if (postcode < 100000)
                                {
                                    break;
                                }
                                if (postcode > 0 && !PostAreaDic.ContainsKey(postcode))
                                {
                                    PostAreaDic.Add(postcode, m + 1);
                                }
                            }
                            catch { continue; }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any load failure is rethrown as a new Exception that carries only the original message.
        /// </summary>
        public static void GetRusCitiesPostcode()
        {
            try
            {
                GetPostAreaDic();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Produces a 24-hour timestamp with no fractional seconds and no zone designator; callers
        /// pass UtcNow.
        /// </summary>
        public static string DateUtcTostring(DateTime date) {return date.ToString("yyyy-MM-ddTHH:mm:ss");}
        /// <summary>
        /// Returns the lowercase hex digest, two characters per byte, so 32 characters for MD5's 16
        /// bytes; PadLeft restores the leading zero that "x" drops, so byte 0x0A becomes "0a".
        /// </summary>
        public static string GenMD5(string data, Encoding encoding)
        {
            var bData = encoding.GetBytes(data);

            var MD5 = new MD5CryptoServiceProvider();
            var result = MD5.ComputeHash(bData);

            var sb = new StringBuilder();
            for (var i = 0; i < result.Length; i++)
            {
                sb.Append(result[i].ToString("x").PadLeft(2, '0'));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 从指定文件中读取配置。
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        public static string[] Read(CDEKBusinessCompany company)
        {
            try
            {
                // Any exception, including a missing file, becomes null, which ValidationLogin and
                // LoginWindow treat as no stored credentials.
                return File.ReadAllLines(GetConfigFile(company));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取配置文件
        /// </summary>
        /// <param name="company"></param>
        /// <returns></returns>
        private static string GetConfigFile(CDEKBusinessCompany company)
        {
            // One file per franchise, named after its enum member, so each franchise keeps
            // separate credentials.
            return Path.Combine(GetConfigPath(), company.ToString() + ".config");
        }

        /// <summary>
        /// 获取配置目录
        /// </summary>
        /// <returns></returns>
        public static string GetConfigPath()
        {
            // Creates the directory on demand so that Save can write into it on first use.
            var directory = Path.Combine(AppUtility.ExecPath, "Logistics", "Config");
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);
            return directory;
        }

        /// <summary>
        /// 保存参数到本地已连接好的文件
        /// </summary>
        /// <param name="company"></param>
        /// <param name="datas"></param>
        public static void Save(CDEKBusinessCompany company, params string[] datas)
        {
            // Overwrites the whole file; LoginWindow saves id, password and key in that order,
            // which is the order CusIdAndToken callers index.
            File.WriteAllLines(GetConfigFile(company), datas);
        }
    }
}
