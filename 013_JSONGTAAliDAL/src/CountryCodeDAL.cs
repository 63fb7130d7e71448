/*
 * Reads every row of the CountryCode table in the logistics database into CountryCode entities;
 * instances come only from CreateInstance, because the constructor is private.
 */
using System.Collections.Generic;
using System.Data;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.DAL
{
    /// <summary>
    /// 国家代码表（物流数据库的 CountryCode 表）
    /// </summary>
    public class CountryCodeDAL
    {
        private CountryCodeDAL()
        {
        }

        public static CountryCodeDAL CreateInstance()
        {
            return new CountryCodeDAL();
        }

        /// <summary>
        /// 全部国家代码及中英文名称
        /// </summary>
        public IList<CountryCode> GetCountryCodes()
        {
            List<CountryCode> countryCodes = new List<CountryCode>();
            // Only the first table of the returned DataSet is read; the DataSet is disposed once
            // the rows are copied into the list.
            using (DataSet dataSet = SqliteHelper.ExecuteDataSet(DatabaseInfo.LogisticsDB.ConnectionString, CommandType.Text, "select Code,EnName,CnName from CountryCode"))
            {
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {
                    // Each column goes through ToString, so a database NULL becomes an empty
                    // string rather than null.
                    countryCodes.Add(new CountryCode
                    {
                        Code = row["Code"].ToString(),
                        EnName = row["EnName"].ToString(),
                        CnName = row["CnName"].ToString()
                    });
                }
            }
            return countryCodes;
        }
    }
}
