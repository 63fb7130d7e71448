/*
 * Stores one eBay store's name, URL and description and its tree of custom categories in the
 * shop's SQLite product database, and reads them back. Saving runs in one transaction: it clears
 * every custom category, replaces the store row, then writes each category and its descendants
 * depth-first, all tagged with the store URL. Reading loads both tables in one batch and rebuilds
 * the store with a flat category array, where children point to parents through ParentCategory. A
 * single category can also be fetched by ID under a per-shop lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JSON.GTA.Entity;
using JSON.GTA.Ebay.Entity;
using System.Data.SQLite;
using System.Data;
using System.Data.Common;

namespace JSON.GTA.Ebay.DAL.Sqlite
{
    /// <summary>
    /// Ebay SrotDAL  用于保存商店的基本信息
    /// </summary>
    public class StoreDAL : IStoreDAL
    {
        /// <summary>
        /// The shop decides which database every method opens through
        /// Helper.CreateProductConnection, and its Nickname keys the lock taken in
        /// GetCustomCategory.
        /// </summary>
        public StoreDAL(OnlineShop currentShop)
        {
            CurrentShop = currentShop;
        }

        public OnlineShop CurrentShop { get; private set; }

        #region 店铺保存接口实现

        /// <summary>
        /// 保存店铺对象
        /// </summary>
        /// <param name="store"></param>
        public void SaveStoreDetails(EbayStoreDetails store)
        {
            using (SQLiteConnection connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                // The delete, the store replace and every category write share this transaction,
                // so a failure at any step also undoes the delete of the old categories.
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        int result = 0;
                        StringBuilder sbsql = new StringBuilder();
                        // Every existing custom category is removed, not only those for this URL,
                        // so the table afterwards holds just the categories of the store being
                        // saved.
                        sbsql.Append("delete from EbayCustomCategory;");
                        sbsql.Append("Replace into EbayStoreDetails(");
                        sbsql.Append("Name,URL,Description");
                        sbsql.Append(") values(");
                        sbsql.Append("@Name,@URL,@Description");
                        sbsql.Append(");");
                        SQLiteParameter[] parameters ={ 
                                                  new SQLiteParameter("@Name",System.Data.DbType.String,35){ Value=store.Name},
                                                  new SQLiteParameter("@URL",System.Data.DbType.String,225){ Value=store.URL}, 
                                                  new SQLiteParameter("@Description",System.Data.DbType.String,300){ Value=store.Description}
		                                      };
                        using (SQLiteCommand command = new SQLiteCommand(sbsql.ToString(), transaction.Connection, transaction))
                        {
                            command.CommandType = System.Data.CommandType.Text;
                            Helper.AddParameter(command, parameters);

                            // result is the row count reported for the whole delete-and-replace
                            // batch; categories are written only when it is above zero.
                            result = command.ExecuteNonQuery();
                        }
                        // Top-level categories are saved here; GetChildCategory then walks each
                        // one's descendants.
                        foreach (var category in store.CustomCategorys)
                        {
                            if (result > 0)
                            {
                                SaveCustomCategory(category, transaction, store.URL);
                                GetChildCategory(category, transaction, store.URL);
                            }
                        }
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rolling back restores the deleted categories and the previous store row
                        // before the exception is passed on.
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Recursive depth-first save: each child is written before its own children. Example: A
        /// with child B with child C gives the order B, C when called for A, since A itself was
        /// saved by the caller.
        /// </summary>
        private void GetChildCategory(CustomCategory category, SQLiteTransaction transaction, string url)
        {
            if (category.ChildCategory != null && category.ChildCategory.Count() > 0)
            {
                foreach (CustomCategory c in category.ChildCategory)
                {
                    SaveCustomCategory(c, transaction, url);
                    GetChildCategory(c, transaction, url);
                }
            }
        }

        /// <summary>
        /// Writes one category row tagged with the store URL; it runs on the caller's transaction
        /// and neither commits nor opens a connection.
        /// </summary>
        public void SaveCustomCategory(CustomCategory category, SQLiteTransaction transaction, string url)
        {
            StringBuilder sbsql = new StringBuilder();
            // REPLACE lets a row whose key already exists be overwritten instead of failing the
            // insert.
            sbsql.Append("replace into [EbayCustomCategory](");
            sbsql.Append("CategoryID,URL,CategoryName,CategoryOrder,ParentCategoryID");
            sbsql.Append(") values(");
            sbsql.Append("@CategoryID,@URL,@CategoryName,@CategoryOrder,@ParentCategoryID");
            sbsql.Append(");");
            // ParentCategory is stored as ParentCategoryID, which is how GetCategorys' flat result
            // can later be turned back into a tree.
            SQLiteParameter[] parameters ={ 
                                                  new SQLiteParameter("@CategoryID",System.Data.DbType.Int64){ Value=category.CategoryID},
                                                  new SQLiteParameter("@URL",System.Data.DbType.String,225){ Value= url}, 
                                                  new SQLiteParameter("@CategoryName",System.Data.DbType.String,100){ Value=category.CategoryName},
                                                  new SQLiteParameter("@CategoryOrder",System.Data.DbType.Int32){ Value=category.CategoryOrder},
                                                  new SQLiteParameter("@ParentCategoryID",System.Data.DbType.Int64){ Value=category.ParentCategory}
		                                      };
            using (SQLiteCommand command = new SQLiteCommand(sbsql.ToString(), transaction.Connection, transaction))
            {
                command.CommandType = System.Data.CommandType.Text;
                Helper.AddParameter(command, parameters);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 获得店铺详细信息
        /// </summary>
        /// <returns></returns>
        public EbayStoreDetails GetStoreDetails()
        {
            using (SQLiteConnection connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                try
                {
                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        // Both SELECTs run in one batch, so the DataSet holds the store rows in
                        // table 0 and every category in table 1.
                        StringBuilder sbsql = new StringBuilder();
                        sbsql.Append("select * from EbayStoreDetails;");//storeDetails
                        sbsql.Append("select * from EbayCustomCategory;");//categorys
                        using (DataSet ds = Helper.GetDataSet(sbsql.ToString(), command, null, CommandType.Text))
                        {
                            using (var storeDt = ds.Tables[0])
                            {
                                using (var storeCateGoryDt = ds.Tables[1])
                                {
                                    // Only the first store row is used; the return inside the loop
                                    // ends it after one pass.
                                    foreach (DataRow storeDr in storeDt.Rows)
                                    {
                                        return GetStore(storeDr, storeCateGoryDt);
                                    }
                                    // No store row yet means no store has been saved, and the
                                    // caller receives null.
                                    return null;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Builds a store from one row, with categories taken from the already loaded table instead
        /// of a new query.
        /// </summary>
        public EbayStoreDetails GetStore(DataRow dr, DataTable categoryTable)
        {
            EbayStoreDetails store = new EbayStoreDetails();
            if (dr["Name"].ToString() != null)
            {
                store.Name = dr["Name"].ToString();
            }
            if (dr["URL"].ToString() != null)
            {
                store.URL = dr["URL"].ToString();
            }
            if (dr["Description"].ToString() != null)
            {
                store.Description = dr["Description"].ToString();
            }
            // Categories are looked up by URL, so a store with an empty or null URL gets none and
            // CustomCategorys stays unset.
            if (store.URL != null && store.URL != "")
            {
                store.CustomCategorys = GetCategorys(store.URL, categoryTable);
            }
            return store;
        }

        /// <summary>
        /// Filters the in-memory table by URL and returns every match as one flat array, parents
        /// and children alike.
        /// </summary>
        private CustomCategory[] GetCategorys(string url, DataTable categoryTable)
        {
            IList<CustomCategory> categoryList = new List<CustomCategory>();
            // Single quotes are doubled for the DataTable filter syntax, e.g. a URL containing
            // Bob's becomes the literal 'Bob''s'.
            DataRow[] array = categoryTable.Select("URL='" + url.Replace("'", "''") + "'");//查询url下的所有分类
            foreach (DataRow dr in array)
            {
                categoryList.Add(GetCategory(dr));
            }
            return categoryList.ToArray();
        }

        /// <summary>
        /// Maps one EbayCustomCategory row to a CustomCategory; the URL column is not copied.
        /// </summary>
        public CustomCategory GetCategory(DataRow dr)
        {
            CustomCategory category = new CustomCategory();
            if (dr["CategoryID"].ToString() != null)
            {
                category.CategoryID = Convert.ToInt64(dr["CategoryID"]);
            }
            if (dr["CategoryName"].ToString() != null)
            {
                category.CategoryName = dr["CategoryName"].ToString();
            }
            if (dr["CategoryOrder"].ToString() != null)
            {
                category.CategoryOrder = Convert.ToInt32(dr["CategoryOrder"]);
            }
            if (dr["ParentCategoryID"].ToString() != null)
            {
                category.ParentCategory = Convert.ToInt64(dr["ParentCategoryID"]);
            }
            return category;
        }

        /// <summary>
        /// Unlike the other reads, this one holds the shop's database lock for the whole query.
        /// </summary>
        public CustomCategory GetCustomCategory(long categoryID)
        {
            // WaitOne blocks until the AutoResetEvent is signalled; the finally block signals it
            // again so the next waiter can continue even after an exception.
            System.Threading.AutoResetEvent resetEvent = Helper.GetCurrentDBLock(CurrentShop.Nickname);
            resetEvent.WaitOne();
            try
            {

            using (SQLiteConnection connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                try
                {
                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        // categoryID is a long, so formatting it into the SQL produces a bare
                        // number with no quoting.
                        string sqlText = string.Format("select * from EbayCustomCategory where CategoryID={0}", categoryID);
                        command.CommandType = CommandType.Text;
                        command.CommandText = sqlText;
                        using (SQLiteDataReader reads = command.ExecuteReader())
                        {
                            // Only the first matching row is used, and only its CategoryName is
                            // filled in; the ID, order and parent keep their defaults.
                            while (reads.Read())
                            {
                                var category = new CustomCategory();
                                if (reads["CategoryName"].ToString() != null)
                                {
                                    category.CategoryName = reads["CategoryName"].ToString();
                                }
                                return category;
                            }
                            reads.Close();
                        }
                        // Reached when no row has the given ID.
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }
            }
            finally
            {
                resetEvent.Set();
            }
        }

        #endregion
    }
}
