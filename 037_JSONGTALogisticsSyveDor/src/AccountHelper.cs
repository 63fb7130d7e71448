/*
 * Reads the stored account pair for a logistics company and keeps the last valid pair in the
 * shared static Account. ValidationLogin opens the AccountView dialog when no valid pair is
 * stored. It also loads a postcode-to-zone map from the workbook next to the executing assembly,
 * filling PostAreaDic the first time an ESNYF lookup finds it empty. GetPostArea then turns a
 * postcode into a zone label.
 */
using JSON.GTA.Logistics;
using JSON.GTA.Logistics.SyveDor;
using JSON.LogisticsDock;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace JSON.GTA.Logistics.SyveDor
{
    public static class AccountHelper
    {
        /// <summary>
        /// Overwritten on every GetPostAreaExcel call, so it always holds the folder of the most
        /// recent lookup.
        /// </summary>
        static string dir = string.Empty;
        /// <summary>
        /// Shared by all callers and updated only when GetClientAccount reads a valid pair, so a
        /// failed read leaves the previous values in place.
        /// </summary>
        public static LogisticsAccountLDO Account = new LogisticsAccountLDO();

        /// <summary>
        /// Returns the raw array only when it has exactly two non-blank entries, and otherwise
        /// null, so callers may index [0] and [1] on any non-null result.
        /// </summary>
        internal static string[] GetClientAccount(LogisticsCompany company)
        {
            var array = LogisticsClientHelper.Read(company);

            if (array != null && array.Length == 2 && !string.IsNullOrWhiteSpace(array[0]) && !string.IsNullOrWhiteSpace(array[1]))
            {
                Account.Id = array[0];
                Account.SecretKey = array[1];
                return array;
            }
            else
            {
                return null;
            }
        }
        #region AccountLDO
        /// <summary>
        /// Uses the same validity check as GetClientAccount but fills a fresh object and leaves
        /// Account untouched; on bad data it returns an object with default Id and SecretKey, never
        /// null.
        /// </summary>
        internal static LogisticsAccountLDO GetAccountLDO(LogisticsCompany company)
        {
            LogisticsAccountLDO ldo = new LogisticsAccountLDO();
            var array = LogisticsClientHelper.Read(company);

            if (array != null && array.Length == 2 && !string.IsNullOrWhiteSpace(array[0]) && !string.IsNullOrWhiteSpace(array[1]))
            {
                ldo.Id = array[0];
                ldo.SecretKey = array[1];
            }
            return ldo;
        }
        #endregion

        /// <summary>
        /// Any non-null result from GetClientAccount already has two entries, so a valid stored
        /// pair means true at once; otherwise the result is whether the user confirmed the dialog.
        /// </summary>
        internal static bool ValidationLogin(LogisticsCompany company)
        {
            var array = GetClientAccount(company);
            if (array != null && array.Length == 2)
            {
                return true;
            }
            else
            {
                var ok = AccountView.ShowWindow(company);
                return ok;
            }
        }
        /// <summary>
        /// 获取excel路径信息
        /// </summary>
        /// <returns></returns>
        public static string GetPostAreaExcel()
        {
            dir = GetDirectoryName();
            return Path.Combine(dir, "Post_Area.xls");
        }
        /// <summary>
        /// 获取dll的程序路径
        /// </summary>
        /// <returns></returns>
        private static string GetDirectoryName()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
        /// <summary>
        /// Keys are numeric postcodes and values are sheet index plus one, so each zone is 1 to 4.
        /// </summary>
        public static Dictionary<double, int> PostAreaDic = new Dictionary<double, int>();
        /// <summary>
        /// 得到邮编与分区的一一对应字典
        /// </summary>
        public static void GetPostAreaDic(LogisticsCompany company)
        {
            // Other companies never fill the map, and if the file is missing it stays empty and
            // the load is retried on the next call.
            if (PostAreaDic.Count < 1 && company == LogisticsCompany.ESNYF)
            {
                string postAreaName = GetPostAreaExcel();
                if (File.Exists(postAreaName))
                {
                    using (Stream sr = new FileStream(postAreaName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        NPOI.HSSF.UserModel.HSSFWorkbook hssfWorkbook = new NPOI.HSSF.UserModel.HSSFWorkbook(sr);
                        // Reads only the first four sheets; sheet i supplies zone i + 1.
                        for (int i = 0; i < 4; i++)
                        {
                            NPOI.SS.UserModel.ISheet sheet = hssfWorkbook.GetSheetAt(i);
                            // Row 0 is skipped as the header.
                            for (int j = 1; j <= sheet.LastRowNum; j++)//Row  =1,
                            {

                                NPOI.SS.UserModel.IRow rows = sheet.GetRow(j);

                                // Any exception while reading a row, such as a missing row, a
                                // missing cell or a non-numeric cell, skips only that row through
                                // the empty catch.
                                try
                                {
                                    double postcode = rows.GetCell(1).NumericCellValue;
                                    // The first postcode below 100000 ends the current sheet, e.g.
                                    // 99999 stops sheet 2 and reading moves on to sheet 3.
                                    if (postcode < 100000)
                                    {
                                        break;
                                    }
                                    // The first sheet wins for a duplicate postcode, e.g. a code
                                    // in sheets 1 and 3 maps to 1.
                                    if (postcode > 0 && !PostAreaDic.ContainsKey(postcode))
                                    {
                                        PostAreaDic.Add(postcode, i + 1);
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// "610000" parses to 610000; if that key came from sheet 2 the result is "2区". Unparsable
        /// or unknown codes, and every non-ESNYF company, give "无分区".
        /// </summary>
        public static string GetPostArea(string postcode, LogisticsCompany company)
        {
            GetPostAreaDic(company);
            if (company == LogisticsCompany.ESNYF)
            {
                double postcodes = 0;
                if (double.TryParse(postcode, out postcodes))
                {
                    if (PostAreaDic.ContainsKey(postcodes))
                    {
                        return string.Format("{0}区", PostAreaDic[postcodes]);//直接得到值
                    }
                }
            }

            return "无分区";
        }
    }
}
