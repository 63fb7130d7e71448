/*
 * Keeps a tree of product categories in two SQLite tables of the shop's common database.
 * ALI_PRODUCT_CATEGORY holds each category's ID, leaf flag and serialized multilingual name.
 * ALI_PRODUCT_CATEGORY_LEVEL links a category to its parent with an order number, and parent 0
 * marks the root level. Single categories are written by AddCategory, UpdateCategory and
 * AddCategoryLevel. Whole trees go through AddAllCategories, which walks the tree and hands each
 * sibling list to EnsureChildCategoryLatest for one transaction. Reads join the two tables and map
 * rows through GetEntity, and GetAllCategories rebuilds the tree in memory from the parent links.
 * CurrentShop must be set before any call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using Newtonsoft.Json.Linq;
using JSON.GTA.Ali.Entity;
using System.Threading;
using Newtonsoft.Json;
using System.Linq;
using JSON.GTA.Entity;
using System.Security.Cryptography;
namespace JSON.GTA.Ali.DAL
{
    public class DALProductCategory
    {
        /// <summary>
        /// Parent IDs whose child lists have already been written during the current
        /// AddAllCategories run. Only the one-argument overload clears it, so overlapping runs on
        /// one instance share it.
        /// </summary>
        List<Int64> recordId = new List<Int64>();
        public DALProductCategory()
        {
        }

        /// <summary>
        /// 根据分类ID获取商品分类实体
        /// </summary>
        /// <param name="categoryId">分类ID</param>
        /// <returns></returns>
        public AliProductCategory GetCategory(long categoryId)
        {
            StringBuilder strSql = new StringBuilder();
            // The left join adds the parent ID and order number that GetEntity reads. A category
            // linked under several parents returns one row per link, and ordering by order_Num
            // desc makes the highest-ordered link the one mapped.
            strSql.Append("SELECT a.*,b.category_parentID,b.order_Num FROM ALI_PRODUCT_CATEGORY a left join ali_product_category_level b on a.category_id=b.CATEGORY_ID ");
            strSql.Append(" WHERE a.CATEGORY_ID=@CATEGORY_ID ");
            strSql.Append(" order by b.order_Num desc");
            SQLiteParameter[] paras = new SQLiteParameter[] {
                new SQLiteParameter("@CATEGORY_ID", DbType.Int64, 4){ Value = categoryId}};


            DataSet ds = SqliteHelper.ExecuteDataSet(this.CurrentShop.CommonDBConnStr, CommandType.Text, strSql.ToString(), paras);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow item = ds.Tables[0].Rows[0];
                return GetEntity(item);
            }
            return null;
        }


        /// <summary>
        /// 获取子类目实体
        /// </summary>
        /// <param name="categoryId">父类目ＩＤ</param>
        /// <returns></returns>
        public IList<AliProductCategory> GetChildCategorys(long categoryId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT a.*,b.category_parentID,b.order_Num FROM ALI_PRODUCT_CATEGORY a left join ali_product_category_level b on a.category_id=b.CATEGORY_ID  ");
            // Filtering on the joined table's column drops categories with no level row, so only
            // categories linked under categoryId come back.
            strSql.Append(" WHERE b.category_parentID=@CATEGORY_ID ");
            strSql.Append(" order by b.order_Num desc");
            SQLiteParameter[] paras = new SQLiteParameter[] {
                new SQLiteParameter("@CATEGORY_ID", DbType.Int64, 4){ Value = categoryId}};


            DataSet ds = SqliteHelper.ExecuteDataSet(this.CurrentShop.CommonDBConnStr, CommandType.Text, strSql.ToString(), paras);
            // A parent with no children gives an empty list, not null, unlike GetChildCategories,
            // which returns null.
            IList<AliProductCategory> categories = new List<AliProductCategory>();
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    AliProductCategory entity = GetEntity(item);
                    categories.Add(entity);
                }
            }
            return categories;
        }

        /// <summary>
        /// 根据DataRow获取实体
        /// </summary>
        /// <param name="dr"></param>
        /// <returns>AliProductCategory</returns>
        private AliProductCategory GetEntity(DataRow dr)
        {
            // Every row passed here must contain category_parentID as well as the category
            // columns, so only the joined queries in this class can feed it. A missing column
            // throws from the DataRow indexer.
            try
            {
                AliProductCategory model = new AliProductCategory();
                if (dr["CATEGORY_ID"] != null && dr["CATEGORY_ID"].ToString() != "")
                {
                    // A non-numeric CATEGORY_ID makes long.Parse throw, and the catch below passes
                    // that exception on unchanged.
                    model.ID = long.Parse(dr["CATEGORY_ID"].ToString());
                }
                if (dr["CATEGORY_ISLEAF"].ToString() != "")
                {
                    // "1" or "true" in any letter case sets true and other text sets false. NULL
                    // becomes an empty string and leaves Isleaf at its default.
                    if ((dr["CATEGORY_ISLEAF"].ToString() == "1") || (dr["CATEGORY_ISLEAF"].ToString().ToLower() == "true"))
                    {
                        model.Isleaf = true;
                    }
                    else
                    {
                        model.Isleaf = false;
                    }
                }

                // A category without a level row joins to NULL here, which leaves ParentCategoryId
                // at its default.
                if (dr["category_parentID"] != null && dr["category_parentID"].ToString() != "")
                {
                    model.ParentCategoryId = long.Parse(dr["category_parentID"].ToString());
                }

                if (dr["NAME"] != null && dr["NAME"].ToString() != "")
                {
                    // NAME holds the text that the write methods produce with
                    // MultiLanguage.ConvertDicToString; an empty or NULL value leaves Names unset.
                    model.Names = MultiLanguage.ConvertStringToDic(dr["NAME"].ToString());
                }

                return model;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 添加商品分类
        /// </summary>
        public bool AddCategory(AliProductCategory category)
        {
			// Each caller waits on the AutoResetEvent returned for the shop's Nickname, and the
			// Set in finally lets the next waiter in. This keeps the existence check and the
			// insert from interleaving with another AddCategory that waits on the same event.
			AutoResetEvent autoReset = CommonDAL.GetCurrentDBLock(CurrentShop.Nickname);
            autoReset.WaitOne();
            try
            {
                // An existing ID returns false without writing anything; the finally block still
                // releases the event.
                if (ExistCategory(category.ID)) return false;
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into ALI_PRODUCT_CATEGORY(");
                strSql.Append("CATEGORY_ID,CATEGORY_ISLEAF,NAME");
                strSql.Append(") values (");
                strSql.Append("@CATEGORY_ID,@CATEGORY_ISLEAF,@NAME");
                strSql.Append("); ");

                #region 分类结构数据维护，以便于作为结构化数据时使用

                // Both inserts go in one command text and share @CATEGORY_ID, so a new category
                // gets its parent link and order number in the same call.
                strSql.Append("INSERT INTO ALI_PRODUCT_CATEGORY_LEVEL ( ");
                strSql.Append(" CATEGORY_ID ,CATEGORY_PARENTID,ORDER_NUM ) ");
                strSql.Append(" VALUES (@CATEGORY_ID,@CATEGORY_PARENTID,@ORDER_NUM)");
                #endregion
            

                SQLiteParameter[] parameters = new SQLiteParameter[]{
					new SQLiteParameter("@CATEGORY_ID", DbType.Int64,8){Value = category.ID },
					new SQLiteParameter("@CATEGORY_ISLEAF", DbType.Boolean,1){Value =category.Isleaf},
					new SQLiteParameter("@NAME", DbType.String,2000){Value = MultiLanguage.ConvertDicToString(category.Names)},
                    new SQLiteParameter("@ORDER_NUM", DbType.Int64){ Value = category.OrderNum },
                    new SQLiteParameter("@CATEGORY_PARENTID", DbType.Int64,8){Value = category.ParentCategoryId }
                    };
                // True when the command reports any affected row.
                return SqliteHelper.ExecuteNonQuery(CurrentShop.CommonDBConnStr, CommandType.Text, strSql.ToString(), parameters) > 0;
            }
            catch
            {
                throw;
            }
			finally{
				autoReset.Set();
			}
        }


        /// <summary>
        /// 更新商品分类对象到数据库
        /// </summary>
        /// <param name="category"></param>
        public bool UpdateCategory(AliProductCategory category)
        {
            // Unlike AddCategory, this takes no shop lock.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update ALI_PRODUCT_CATEGORY set ");
                strSql.Append(" CATEGORY_ID = @CATEGORY_ID, ");
                strSql.Append(" NAME = @NAME, ");
                strSql.Append(" CATEGORY_ISLEAF = @CATEGORY_ISLEAF ");
                strSql.Append(" where CATEGORY_ID=@CATEGORY_ID  ");
                SQLiteParameter[] parameters = new SQLiteParameter[]{
					new SQLiteParameter("@CATEGORY_ID", DbType.Int64,8){Value = category.ID },
					new SQLiteParameter("@NAME", DbType.String,2000){Value = MultiLanguage.ConvertDicToString(category.Names)},
					new SQLiteParameter("@CATEGORY_ISLEAF", DbType.Boolean,1){Value =category.Isleaf}
                    };
                if (SqliteHelper.ExecuteNonQuery(CurrentShop.CommonDBConnStr, CommandType.Text, strSql.ToString(), parameters) > 0)
                {
                    // The parent link is written only when the category has no level row yet. An
                    // existing link keeps its old parent and order even if
                    // category.ParentCategoryId or OrderNum differ.
                    if (!ExistCategoryLevel(category.ID))
                    {
                         // The category's own ID goes first, which AddCategoryLevel stores as
                         // CATEGORY_ID, and the parent goes second, stored as CATEGORY_PARENTID.
                         // The result is not checked.
                         AddCategoryLevel(category.ID, category.ParentCategoryId, category.OrderNum);
                    }
                  
                    return true;
                }

                return false;

            }
            catch
            {
                // Any exception comes back as false instead of being thrown. This includes one
                // from AddCategoryLevel after the update has already been written.
                return false;
            }
        }
        /// <summary>
        /// Supplies CommonDBConnStr for every query and Nickname for the insert lock. It must be
        /// set before any method is called, or the property access throws NullReferenceException.
        /// </summary>
        public OnlineShop CurrentShop
        {
            get;set;
        }

        /// <summary>
        /// 判断指定的商品分类ID是否存在数据库
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public bool ExistCategory(long categoryId)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from ALI_PRODUCT_CATEGORY");
            strSql.Append(" where ");
            strSql.Append(" CATEGORY_ID = @CATEGORY_ID  ");
            SQLiteParameter[] parameters = new SQLiteParameter[]{
					new SQLiteParameter("@CATEGORY_ID", DbType.Int64,8){ Value = categoryId}
				};

            // count(1) always returns one row, so an absent ID converts to 0 and gives false.
            return Convert.ToInt32(SqliteHelper.ExecuteScalar(CurrentShop.CommonDBConnStr, CommandType.Text, strSql.ToString(), parameters)) > 0;

        }

        /// <summary>
        /// 根据商品类名ID 删除商品分类层级关系
        /// </summary>
        /// <param name="CategoryId"></param>
        /// <returns></returns>
        public bool DelCategoryLevel(long CategoryId)
        {
			try
            {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from ALI_PRODUCT_CATEGORY_LEVEL ");
            // Deletes the links whose parent is CategoryId, which detaches its children, not the
            // link that places CategoryId itself. The category rows stay in ALI_PRODUCT_CATEGORY.
            strSql.Append(" where CATEGORY_PARENTID=@CATEGORY_ID ");
            SQLiteParameter[] parameters = new SQLiteParameter[]{
					new SQLiteParameter("@CATEGORY_ID", DbType.Int64,4)
				};
            parameters[0].Value = CategoryId;
            SqliteHelper.ExecuteNonQuery(CurrentShop.CommonDBConnStr, CommandType.Text, strSql.ToString(), parameters);
			
			}
			catch
            {
                throw;
            }
            // Returns true whenever no exception occurred, even if nothing was deleted.
            return true;
        }


        /// <summary>
        ///判断商品分类ID是否存在商品分类层级表
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public bool ExistCategoryLevel(long categoryId)
         {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select count(1) from ALI_PRODUCT_CATEGORY_LEVEL ");
            // Matches on CATEGORY_ID, so it tells whether this category has a parent link, not
            // whether it has children.
            strSql.Append(" where CATEGORY_ID=@CATEGORY_ID ");
            SQLiteParameter[] parameters = new SQLiteParameter[]{
					new SQLiteParameter("@CATEGORY_ID", DbType.Int64,4),
				};
            parameters[0].Value = categoryId;

            return Convert.ToInt32(SqliteHelper.ExecuteScalar(CurrentShop.CommonDBConnStr, CommandType.Text, strSql.ToString(), parameters)) > 0;

        }

        /// <summary>
        /// 根据父类ID修改所有的子类目数据
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="childCategorys"></param>
        /// <returns></returns>
        public bool EnsureChildCategoryLatest(long categoryId, IList<AliProductCategory> childCategorys)
        {
            // Null or empty input returns false and touches neither table.
            if (childCategorys == null || childCategorys.Count == 0) return false;

            StringBuilder sbSql = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            int index = 0;
            foreach (var category in childCategorys)
            {
                // Overwrites each child's OrderNum with its 0-based position in the list. For
                // example, children [A, B, C] under parent 5 become level rows (A,5,0), (B,5,1),
                // (C,5,2).
                category.OrderNum = index;
                // ID, leaf flag and order are numbers formatted straight into the SQL text. Only
                // the name is bound, through a separate parameter per child (@NAME0, @NAME1 and so
                // on) so the statements in the batch do not share one value.
                sbSql.AppendFormat("REPLACE  INTO ALI_PRODUCT_CATEGORY (CATEGORY_ID ,CATEGORY_ISLEAF ,NAME ) VALUES ({0},{1},@NAME{2});\r\n",
                    category.ID, category.Isleaf ? 1 : 0, index);
                parameters.Add(new SQLiteParameter("@NAME" + index, DbType.String) { Value = MultiLanguage.ConvertDicToString(category.Names) });
                // SQLite's REPLACE deletes a row that conflicts on a unique or primary key before
                // inserting. A rerun therefore overwrites links only where such a key exists on
                // this table.
                sbSql.AppendFormat("REPLACE  INTO ALI_PRODUCT_CATEGORY_LEVEL ( CATEGORY_ID ,CATEGORY_PARENTID ,ORDER_NUM ) VALUES ({0},{1},{2});\r\n",
                    category.ID, categoryId, category.OrderNum);
                index++;
            }
            // Uses its own connection and one transaction, so the whole sibling list is written or
            // rolled back together. It does not take the shop lock that AddCategory uses.
            SQLiteConnection conn = new SQLiteConnection(CurrentShop.CommonDBConnStr);
            conn.Open();
            SQLiteTransaction trans = conn.BeginTransaction();
            try
            {
                    SqliteHelper.ExecuteNonQuery(trans, CommandType.Text, sbSql.ToString(), parameters.ToArray());
                trans.Commit();
                return true;

            }
            catch (Exception ex)
            {
                // Any failure rolls back every statement in the batch and is reported as false;
                // finally closes the connection either way.
                trans.Rollback();
                return false;
            }
            finally
            {
                conn.Close();
            }

        }

        /// <summary>
        /// Chooses update or insert by whether the ID already exists; a null category returns
        /// false.
        /// </summary>
        private bool EnsureCategory(AliProductCategory category)
        {
            if (category == null) return false;
            if (ExistCategory(category.ID))
            {
                return UpdateCategory(category);
                
            }
            else
            {
                return AddCategory(category);
               
            }
        }

        /// <summary>
        /// 批量添加结构化多级目录
        /// </summary>
        /// <param name="categories"></param>
        /// <returns></returns>
        public bool AddAllCategories(IList<AliProductCategory> categories)
        {

            // Clears the record of written parents so each run starts fresh. The walk then starts
            // at parent 0, the value GetAllCategories treats as the root level.
            recordId.Clear();
          return  AddAllCategories(0, categories);
        }

        /// <summary>
        /// 批量添加结构化多级目录
        /// </summary>
        /// <param name="categories"></param>
        /// <returns></returns>
        public bool AddAllCategories(Int64 ID,IList<AliProductCategory> categories)
        {
            if (categories !=null && categories.Count >0 )
            {
                foreach (var item in categories)
                {

                    // Each parent's sibling list is written once: the first item writes the whole
                    // list and records ID, and later siblings skip it. For example, with roots [1,
                    // 2] and children [11, 12] under 1, item 1 writes 1 and 2 under 0, then
                    // recurses to write 11 and 12 under 1. Item 2 then finds 0 recorded and only
                    // recurses.
                    if (!(recordId.Contains(ID)))
                    {
                        EnsureChildCategoryLatest(ID, categories);
                        recordId.Add(ID);
                    }

                    // Recursion stops at a null or empty ChildCategories.
                    AddAllCategories(item.ID,item.ChildCategories);
                }
            }
           
         // Always returns true; the results of the writes are not checked.
         return true;
        }

        /// <summary>
        /// 添加分类结构数据
        /// </summary>
        /// <param name="parentCategoryId"></param>
        /// <param name="childCategoryId"></param>
        /// <param name="orderNum"></param>
        /// <returns></returns>
        public bool AddCategoryLevel(long parentCategoryId, long childCategoryId, int orderNum)
        {
            string strSql = "INSERT INTO ALI_PRODUCT_CATEGORY_LEVEL (CATEGORY_ID ,CATEGORY_PARENTID,ORDER_NUM ) VALUES (@CATEGORY_ID,@CATEGORY_PARENTID,@ORDER_NUM)";
            SQLiteParameter[] parameters = new SQLiteParameter[]{
                    new SQLiteParameter("@CATEGORY_ID", DbType.Int64,8),
                    new SQLiteParameter("@ORDER_NUM", DbType.Int64),
                    new SQLiteParameter("@CATEGORY_PARENTID", DbType.Int64,8)
                    };
            // parentCategoryId is stored in CATEGORY_ID and childCategoryId in CATEGORY_PARENTID.
            // UpdateCategory calls this with the category's own ID first and its parent second.
            parameters[0].Value = parentCategoryId;
            parameters[1].Value = orderNum;
            parameters[2].Value = childCategoryId;
            return SqliteHelper.ExecuteNonQuery(CurrentShop.CommonDBConnStr, CommandType.Text, strSql.ToString(), parameters) > 0;
        }


       /// <summary>
        /// 获取所有结构化数据
        /// </summary>
        /// <returns></returns>
        public IList<AliProductCategory> GetAllCategories()
        {
            IList<AliProductCategory> categories = new List<AliProductCategory>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select pc.*,pcl.[CATEGORY_PARENTID],pcl.ORDER_NUM ");
            strSql.Append(" from ali_product_category pc  ");
            strSql.Append(" left join ali_product_category_level  pcl  on pc.[CATEGORY_ID]=pcl.category_ID ");
            strSql.Append(" order by  pcl.order_Num desc");

            // Loads every joined row once; the tree is then built from this table in memory with
            // no further queries.
            DataTable dt = SqliteHelper.ExecuteDataSet(CurrentShop.CommonDBConnStr, CommandType.Text, strSql.ToString()).Tables[0];

            // Roots are rows linked to parent 0, sorted ascending by ORDER_NUM. A category with no
            // level row has a NULL parent and appears nowhere in the tree, and a category linked
            // under several parents appears once per link.
            foreach (var item in dt.Select("CATEGORY_PARENTID=0", "ORDER_NUM"))
            {
                AliProductCategory oneCategory = new AliProductCategory();
                oneCategory = GetEntity(item);
                var childcategory = this.GetChildCategories(oneCategory.ID, dt);
                // A leaf gets ChildCategories set to null rather than an empty array, because
                // GetChildCategories returns null when nothing matches.
                if (childcategory == null)
                {oneCategory.ChildCategories = null;}
                else
                {oneCategory.ChildCategories = childcategory.ToArray(); }
                categories.Add(oneCategory);
            }
            return categories;
        }
        private IList<AliProductCategory> GetChildCategories(Int64 categoryID,DataTable dt)
        {
            IList<AliProductCategory> categories = new List<AliProductCategory>();
            // Filters the in-memory table. categoryID is a number, so concatenation gives an
            // expression such as CATEGORY_PARENTID=42.
            DataRow[] dtTmp = dt.Select("CATEGORY_PARENTID=" + categoryID);

            if (dtTmp.Length == 0)
            {
                return null;
            }

            else
            {
                foreach (var item in dtTmp)
                {
                    AliProductCategory oneCategory = new AliProductCategory();
                    oneCategory = GetEntity(item);
                    // Depth-first: each child's whole subtree is built from the same table before
                    // the next sibling is read.
                    var childcategory = this.GetChildCategories(oneCategory.ID,dt);
                    if (childcategory == null)
                    {
                        oneCategory.ChildCategories = null;
                    }
                    else
                    {
                        oneCategory.ChildCategories = childcategory.ToArray();
                    }

                    categories.Add(oneCategory);
                }
                return categories;
            }
          
        }
		
		
		/// <summary>
        /// 是否存在类目
        /// </summary>
        /// <returns></returns>
        public bool HasCategory()
        {
            // limit 1 stops at the first row, so the check does not read the whole table.
            String strSql = " select 1 from ali_product_category limit 1";
            Object obj = SqliteHelper.ExecuteScalar(CurrentShop.CommonDBConnStr, CommandType.Text, strSql);
            // ExecuteScalar returns null when the query yields no row, so null means the table is
            // empty; otherwise the value is 1 and the method returns true.
            if (obj == null)
            {
                return false;
            }
            if (Convert.ToInt32(obj) > 0)
            {
                return true;
            }
            return false;
        }
    }
}
