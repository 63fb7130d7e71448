/*
 * Reads and writes the custom product-detail modules kept in the ALI_PRODUCT_MODULEINFO table.
 * Every call goes through SqliteHelper using the PlatformProduct database connection from
 * CurrentShop.Databases, so CurrentShop must be set first. GetAllModules maps each returned row
 * through GetEntity. Add inserts a row, Update writes a row with SQLite REPLACE, and Del removes a
 * row by MODULE_ID. Add and Update report success when at least one row was affected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JSON.GTA.Ali.Entity;
using System.Data.SQLite;
using System.Data;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.DAL
{

    /// <summary>
    /// 产品详情扩展信息
    /// </summary>
    public  class DALProductDetailModule : IProductDetailModuleDAL
    {

        /// <summary>
        ///   取得所有的自定义模块
        /// </summary>
        /// <returns>自定义模块集合</returns>
        public IEnumerable<ProductDetailModuleInfo> GetAllModules()
        {
            IList<ProductDetailModuleInfo> modulelist = new List<ProductDetailModuleInfo>();
            string strQsql = "select MODULE_ID,MODULE_NAME,MODULE_TYPE,MODULE_STATUS,MODULE_CONTENTS,DISPLAY_CONTENT,MODIFIED_DATE,CREATEDDATE from ALI_PRODUCT_MODULEINFO";
            // Only the first table of the returned DataSet is read, because the query has a single
            // SELECT.
            DataTable dt = SqliteHelper.ExecuteDataSet(CurrentShop.Databases[DatabaseType.PlatformProduct].ConnectionString, CommandType.Text, strQsql).Tables[0];
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // GetEntity returns null only for a null row, and rows from DataTable.Rows are
                    // never null, so every added entry is a module.
                    modulelist.Add(this.GetEntity(dr));
                }
            }
            return modulelist;
        }

        /// <summary>
        /// 删除自定义模块
        /// </summary>
        public bool Del(ProductDetailModuleInfo delModule)
        {
            // The catch only rethrows, so database errors reach the caller unchanged.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from ALI_PRODUCT_MODULEINFO ");
                strSql.Append(" where MODULE_ID=@MODULE_ID");
                SQLiteParameter[] parameters = {
                    new SQLiteParameter("@MODULE_ID", DbType.Int64,4){Value=delModule.Id},
			};
                // The affected-row count is ignored, so this returns true even when no module had
                // that id.
                SqliteHelper.ExecuteNonQuery(CurrentShop.Databases[DatabaseType.PlatformProduct].ConnectionString, CommandType.Text, strSql.ToString(), parameters);
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 当前店铺对象
        /// </summary>
        public OnlineShop CurrentShop { get; set; }

        /// <summary>
        /// 新增自定义模块
        /// </summary>
        public bool Add(ProductDetailModuleInfo newModule)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ALI_PRODUCT_MODULEINFO(");
                strSql.Append("MODULE_ID,MODULE_NAME,MODULE_TYPE,MODULE_STATUS,MODULE_CONTENTS,DISPLAY_CONTENT,MODIFIED_DATE,CREATEDDATE");
                strSql.Append(") values (");
                strSql.Append("@MODULE_ID,@MODULE_NAME,@MODULE_TYPE,@MODULE_STATUS,@MODULE_CONTENTS,@DISPLAY_CONTENT,@MODIFIED_DATE,@CREATEDDATE");
                strSql.Append("); ");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@MODULE_ID", DbType.Int64,8){Value=newModule.Id},
					new SQLiteParameter("@MODULE_NAME", DbType.String,100){Value=newModule.Name},
					new SQLiteParameter("@MODULE_TYPE", DbType.Int64){Value=(byte)newModule.Type},
					new SQLiteParameter("@MODULE_STATUS", DbType.Int64){Value=(byte)newModule.Status},
					new SQLiteParameter("@MODULE_CONTENTS",DbType.String){Value=newModule.ModuleContents},
					new SQLiteParameter("@DISPLAY_CONTENT",DbType.String,1000){Value=newModule.DisplayContent},
					new SQLiteParameter("@MODIFIED_DATE", DbType.Date){Value=newModule.ModifiedDate},
					new SQLiteParameter("@CREATEDDATE", DbType.Date){Value=newModule.CreatedDate}
			};

                // True when the insert affected a row. A failed insert throws rather than
                // returning false.
                return SqliteHelper.ExecuteNonQuery(CurrentShop.Databases[DatabaseType.PlatformProduct].ConnectionString, CommandType.Text, strSql.ToString(), parameters) > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 更新自定义模块
        /// </summary>
        public bool Update(ProductDetailModuleInfo newModule)
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // SQLite REPLACE deletes any existing row that conflicts on a unique key and then
                // inserts the new row. If there is no conflict it just inserts, so Update can also
                // create a module.
                strSql.Append("REPLACE into ALI_PRODUCT_MODULEINFO(");
                strSql.Append("MODULE_ID,MODULE_NAME,MODULE_TYPE,MODULE_STATUS,MODULE_CONTENTS,DISPLAY_CONTENT,MODIFIED_DATE,CREATEDDATE");
                strSql.Append(") values (");
                strSql.Append("@MODULE_ID,@MODULE_NAME,@MODULE_TYPE,@MODULE_STATUS,@MODULE_CONTENTS,@DISPLAY_CONTENT,@MODIFIED_DATE,@CREATEDDATE");
                strSql.Append(") ");
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@MODULE_ID", DbType.Int64,8){Value=newModule.Id},
					new SQLiteParameter("@MODULE_NAME", DbType.String,100){Value=newModule.Name},
					new SQLiteParameter("@MODULE_TYPE", DbType.Int64){Value=(byte)newModule.Type},
					new SQLiteParameter("@MODULE_STATUS", DbType.Int64){Value=(byte)newModule.Status},
					new SQLiteParameter("@MODULE_CONTENTS",DbType.String){Value=newModule.ModuleContents},
					new SQLiteParameter("@DISPLAY_CONTENT",DbType.String,1000){Value=newModule.DisplayContent},
					new SQLiteParameter("@MODIFIED_DATE", DbType.Date){Value=newModule.ModifiedDate},
					new SQLiteParameter("@CREATEDDATE", DbType.Date){Value=newModule.CreatedDate}
			};

                // REPLACE reports at least one affected row whenever it writes, so true means the
                // row now holds these values.
                return  SqliteHelper.ExecuteNonQuery(CurrentShop.Databases[DatabaseType.PlatformProduct].ConnectionString, CommandType.Text, strSql.ToString(), parameters) > 0;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// DataRow转模块实体
        /// </summary>
        private ProductDetailModuleInfo GetEntity(DataRow dr)
        {
            // Maps one row to a module. A column holding DBNull turns into an empty string through
            // ToString, so the empty checks leave the model's default value for missing numbers
            // and dates.
            ProductDetailModuleInfo model = new ProductDetailModuleInfo();
            if (dr!= null)
            {

                if (dr["MODULE_ID"].ToString() != "")
                {
                    model.Id = long.Parse(dr["MODULE_ID"].ToString());
                }
                model.Name = dr["MODULE_NAME"].ToString();
                if (dr["MODULE_TYPE"].ToString() != "")
                {
                    // Stored integers are turned back into enums. For example, a MODULE_TYPE of 2
                    // parses to 2L and becomes (ModuleType)2.
                    model.Type = (ModuleType)(long.Parse(dr["MODULE_TYPE"].ToString()));
                }
                if (dr["MODULE_STATUS"].ToString() != "")
                {
                    model.Status = (DetailModuleState)(long.Parse(dr["MODULE_STATUS"].ToString()));
                }
                model.ModuleContents = dr["MODULE_CONTENTS"].ToString();
                model.DisplayContent = dr["DISPLAY_CONTENT"].ToString();
                if (dr["MODIFIED_DATE"].ToString() != "")
                {
                    // Dates are cast directly, so a non-null date column must come back from the
                    // provider as a DateTime, or an InvalidCastException is thrown.
                    model.ModifiedDate = (DateTime)dr["MODIFIED_DATE"];
                }
                if (dr["CREATEDDATE"].ToString() != "")
                {
                    model.CreatedDate = (DateTime)dr["CREATEDDATE"];
                }
 
        
                return model;
            }
            // Reached only for a null row. Callers in this class never pass one.
            return null;
        }
    }
}
