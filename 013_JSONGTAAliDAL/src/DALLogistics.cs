/*
 * Reads and deletes logistics-way rows in the ALI_LOGISTICS table of a SQLite database. Every call
 * goes through SqliteHelper using the ConnectionString property, which callers must set first.
 * Both readers turn rows into MemberAliLogisticsWay objects through GetEntity, so any column
 * GetEntity reads must be present in GetAllLogistics's explicit select list. GetLogistics gets
 * those columns through select *. Deletion either removes all rows flagged as downloaded from the
 * server or removes one row by ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JSON.GTA.API.Contract;
using System.Data;
using System.Data.SQLite;
namespace JSON.GTA.Ali.DAL
{
    public class DALLogistics : ILogisticsDAL
    {
      
        /// <summary>
        /// 获取物流方式数据
        /// </summary>
        /// <returns></returns>
        public IEnumerable<MemberAliLogisticsWay> GetAllLogistics()
        {
            
            // Because the method yields, the query runs only when the result is first enumerated,
            // and again on each new enumeration. ConnectionString must therefore be set by
            // enumeration time, not just by the time of the call.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ID,IS_DEFAULT, LOGISTICS_COMPANY, DISPLAY_NAME, SERVICE_NAME, MIN_PROCESSDAY, MAX_PROCESSDAY, TRACKINGNO_REGEX, RECOMMEND_ORDER, IS_SERVER, REMARK,TRACKING_WEBSITE  ");
            strSql.Append("  from ALI_LOGISTICS order by DISPLAY_NAME");

            DataSet ds = SqliteHelper.ExecuteDataSet(this.ConnectionString, CommandType.Text, strSql.ToString());
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    yield return GetEntity(item);
                }
            }
        }
        /// <summary>
        /// 实体转换
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        MemberAliLogisticsWay GetEntity(DataRow item)
        {
            // A null row gives null instead of an entity.
            if (item == null)
            {
                return null;
            }
            MemberAliLogisticsWay model = new MemberAliLogisticsWay();
            model.SeqId = ConvertExt.ToInt32(item["ID"], 0);
            // A NULL IS_DEFAULT counts as false; any other value goes through SQLite's boolean
            // conversion.
            model.IsDefault = item["IS_DEFAULT"] != DBNull.Value && SQLiteConvert.ToBoolean(item["IS_DEFAULT"]);
            model.DisplayName = item["DISPLAY_NAME"].ToString();
            model.ServiceName = item["SERVICE_NAME"].ToString();
            model.TrackingWebSite = item["TRACKING_WEBSITE"].ToString();
            model.TrackingNoRegex = item["TRACKINGNO_REGEX"].ToString();
            // DBNull becomes an empty string here, so a NULL IS_SERVER leaves IsSystem at its
            // default. Otherwise "1" or "true" in any letter case gives true, and any other text,
            // such as "0" or "yes", gives false.
            if (item["IS_SERVER"].ToString() != "")
            {
                if (item["IS_SERVER"].ToString() == "1" || item["IS_SERVER"].ToString().ToLower() == "true")
                {
                    model.IsSystem = true;
                }
                else
                {
                    model.IsSystem = false;
                }
            }
            model.Remark = item["REMARK"].ToString();
            return model;
        }

        /// <summary>
        /// 清理由服务器下载的物流方式数据
        /// </summary>
        public void DelServerLogisticses()
        {
			try
            {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from ALI_LOGISTICS ");
            strSql.Append(" where IS_SERVER=@IS_SERVER");
            SQLiteParameter[] parameters = new SQLiteParameter[]{
					new SQLiteParameter("@IS_SERVER", DbType.Boolean)};
            // Removes only rows whose IS_SERVER equals true; rows with false or NULL stay.
            parameters[0].Value = true;
            SqliteHelper.ExecuteNonQuery(this.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
			
			}
			catch
            {
                // The catch rethrows the original exception unchanged, so callers see
                // SqliteHelper's error as it was raised.
                throw;
            }
        }
        /// <summary>
        /// 根据ID 删除指定的物流方式
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool DeleteLogistics(Int32 ID)
        {
			try
            {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from ALI_LOGISTICS ");
            strSql.Append(" where ID=@ID");
            SQLiteParameter[] parameters = new SQLiteParameter[]{
					new SQLiteParameter("@ID", DbType.Int64)
				};
            parameters[0].Value = ID;
            SqliteHelper.ExecuteNonQuery(this.ConnectionString, CommandType.Text, strSql.ToString(), parameters);
            // Returns true whenever the statement runs without an exception, even if no row had
            // that ID, because the affected-row count is discarded.
            return true;
			
			}
			catch
            {
                throw;
            }
        }

        /// <summary>
        /// 根据DISPLAY_NAME和SERVICE_NAME 获取物流对象
        /// </summary>
        /// <param name="display_name"></param>
        /// <param name="service_name"></param>
        /// <returns></returns>
		public MemberAliLogisticsWay GetLogistics(string display_name, string service_name)
        {
            // select * supplies every column GetEntity reads. Only the first matching row is
            // mapped, so duplicate name pairs resolve to whichever row SQLite returns first.
            string sql = "select * from  ali_logistics where DISPLAY_NAME=@DISPLAY_NAME and SERVICE_NAME=@SERVICE_NAME";
            SQLiteParameter[] parameters = new SQLiteParameter[]{
                    new SQLiteParameter("@DISPLAY_NAME", DbType.String){ Value = display_name },
                    new SQLiteParameter("@SERVICE_NAME", DbType.String){ Value = service_name }
                };
            DataTable dt = SqliteHelper.ExecuteDataSet(this.ConnectionString,CommandType.Text, sql, parameters).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                return GetEntity(dt.Rows[0]);
            }
            return null;
        }
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string ConnectionString
        {
            // Must be set before any query runs; every method passes it straight to SqliteHelper.
            get;set;
        }
    }
}
