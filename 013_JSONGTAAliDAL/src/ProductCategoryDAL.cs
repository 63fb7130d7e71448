/*
 * Reads and writes product category data in a SQLite database reached through the current shop's
 * CommonDBConnStr: the category tree, per-category attribute templates, and per-category SKU text.
 * Each public method opens its own connection, runs its statements and closes it again, so apart
 * from CurrentShop the only shared state is the static category cache. The tree is stored flat in
 * two tables: one row per category, plus one row linking it to its parent with its position among
 * siblings. It is read back as a flat list ordered by parent and position. Templates keep their
 * properties as JSON text, and the element type of that JSON depends on TEMPLATE_TYPE; a fallback
 * reader handles star-separated text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JSON.GTA.Entity;
using JSON.GTA.Ali.Entity;
using System.Data.SQLite;
using System.Data;
using JSON.GTA.Utilities;
using JSON.GTA.Ali.Entity.DisplayIdentity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// Data access for one shop. CurrentShop must be set, which the constructor does, because every
    /// database call builds its connection from CurrentShop.CommonDBConnStr.
    /// </summary>
    public class ProductCategoryDAL : IProductCategoryDAL, IBaseDAL
    {

        /// <summary>
        /// 阿里分类本地缓存
        /// </summary>
        private static List<AliProductCategory> categoryList;

        /// <summary>
        /// Stores the shop whose CommonDBConnStr the methods below connect with; no connection is
        /// opened here.
        /// </summary>
        public ProductCategoryDAL(OnlineShop currentShop)
        {
            this.CurrentShop = currentShop;
        }

        #region IProductCategoryDAL 成员


        /// <summary>
        /// Returns only those of the given IDs that name leaf categories, with ID, leaf flag and
        /// Names filled. ParentCategoryId and OrderNum keep their defaults because this query does
        /// not touch the level table. Non-leaf or unknown IDs are dropped silently, an ID repeated
        /// in the input still yields one row, and rows come in SQLite's order, not input order.
        /// </summary>
        public List<AliProductCategory> GetLeafCategoryListByIds(params long[] categoryIds)
        {
            // Null or empty input returns an empty list without opening a connection.
            if (categoryIds == null || categoryIds.Length == 0)
            {
                return new List<AliProductCategory>();
            }
            // The connection lives only for this call. The list is fully built before the reader
            // and connection are disposed, so the caller gets plain objects with nothing left
            // open.
            using (SQLiteConnection conn = new SQLiteConnection(this.CurrentShop.CommonDBConnStr))
            {
                conn.Open();
                try
                {
                    // The IDs are joined with commas into the IN list. For categoryIds {12, 40}
                    // the condition becomes CATEGORY_ID in (12,40).
                    using (SQLiteCommand cmd = new SQLiteCommand(string.Format("select * from ALI_PRODUCT_CATEGORY where CATEGORY_ISLEAF = 1 and CATEGORY_ID in ({0})", String.Join(",", categoryIds)), conn))
                    {
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            return getLeafCategoryList(reader);
                        }
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Lazy cache: the first call runs GetCategoryList and keeps the result, and later calls
        /// return that same list object. Changes a caller makes to the list are therefore seen by
        /// every later caller in the process.
        /// </summary>
        public List<AliProductCategory> GetCategoryCacheList()
        {
            // Null means not loaded yet. An empty result is kept as an empty list and is not
            // reloaded on the next call.
            if (categoryList == null)
            {
                categoryList = this.GetCategoryList();
            }
            return categoryList;
        }

        /// <summary>
        /// 获取类目列表
        /// </summary>
        /// <returns></returns>
        public List<AliProductCategory> GetCategoryList()
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.CurrentShop.CommonDBConnStr))
            {
                conn.Open();
                try
                {
                    // This is an inner join, so a category with no row in
                    // ALI_PRODUCT_CATEGORY_LEVEL is left out. Ordering by parent, then ORDER_NUM,
                    // groups siblings in the positions SaveCategoryList gave them: parent 0 sorts
                    // before positive parent IDs, so roots come first as 0, 1, 2, and then each
                    // parent's children follow.
                    using (SQLiteCommand cmd = new SQLiteCommand("select C.[CATEGORY_ID],C.[NAME],C.[CATEGORY_ISLEAF],L.[CATEGORY_PARENTID],L.[ORDER_NUM] from ALI_PRODUCT_CATEGORY C,ALI_PRODUCT_CATEGORY_LEVEL L where C.CATEGORY_ID=L.CATEGORY_ID order by L.[CATEGORY_PARENTID],L.[ORDER_NUM]", conn))
                    {
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            return getCategoryList(reader);
                        }
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
        }
        
        /// <summary>
        /// Runs the same query and field mapping as GetCategoryList() but also tags each result
        /// with the given language. It maps the rows inline instead of calling getCategoryList, so
        /// a change to the column mapping has to be made in both places.
        /// </summary>
        public List<AliProductCategory> GetCategoryList(LanguageSwitcher langguage)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.CurrentShop.CommonDBConnStr))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand cmd = new SQLiteCommand("select C.[CATEGORY_ID],C.[NAME],C.[CATEGORY_ISLEAF],L.[CATEGORY_PARENTID],L.[ORDER_NUM] from ALI_PRODUCT_CATEGORY C,ALI_PRODUCT_CATEGORY_LEVEL L where C.CATEGORY_ID=L.CATEGORY_ID order by L.[CATEGORY_PARENTID],L.[ORDER_NUM]", conn))
                    {
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            List<AliProductCategory> categoryList = new List<AliProductCategory>();
                            while (reader.Read())
                            {
                                AliProductCategory category = new AliProductCategory();
                                category.Language = langguage;
                                // Missing or null columns fall back to the defaults passed here:
                                // ID 0, leaf true, parent 0 and order 0.
                                category.ID = (long)SqliteHelper.GetInt64(reader, "CATEGORY_ID", 0);
                                category.Isleaf = (bool)SqliteHelper.GetBoolean(reader, "CATEGORY_ISLEAF", true);
                                // NAME holds all the language names as one string.
                                // ConvertStringToDic turns it back into the dictionary that
                                // SaveCategoryList flattened with ConvertDicToString.
                                category.Names = MultiLanguage.ConvertStringToDic(SqliteHelper.GetString(reader, "NAME"));
                                category.ParentCategoryId = (long)SqliteHelper.GetInt64(reader, "CATEGORY_PARENTID", 0);
                                // ORDER_NUM is read as a 64-bit value and narrowed to int for
                                // OrderNum.
                                category.OrderNum = (int)SqliteHelper.GetInt64(reader, "ORDER_NUM", 0);
                                categoryList.Add(category);
                            }
                            return categoryList;
                        }
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// 保存商品类目列表
        /// </summary>
        /// <param name="categoryList"></param>
        public void SaveCategoryList(AliProductCategory[] categoryList)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.CurrentShop.CommonDBConnStr))
            {
                conn.Open();
                // Both deletes and every insert run in this one transaction, so the tree is
                // replaced as a whole. Either all old rows are gone and the new tree is written,
                // or the rollback leaves the previous rows in place.
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        using (SQLiteCommand command = new SQLiteCommand())
                        {
                            command.Connection = conn;
                            command.Transaction = tran;
                            // The level table is emptied first, then the category table. Every row
                            // in both is removed, so the array passed in must hold the complete
                            // tree, not only the nodes that changed.
                            command.CommandText = "delete from ALI_PRODUCT_CATEGORY_LEVEL";
                            command.ExecuteNonQuery();
                            command.CommandText = "delete from ALI_PRODUCT_CATEGORY";
                            command.ExecuteNonQuery();
                            // Roots are saved with parent ID 0, which is the parent value
                            // GetCategoryList later reports for top-level categories.
                            this.SaveCategoryList(0, categoryList, command);
                        }
                        // Commit happens only after the whole tree, children included, has been
                        // written.
                        tran.Commit();
                    }
                    catch
                    {
                        // The exception is not rethrown. After the rollback the method returns
                        // normally, and the tables hold what they held before the call.
                        tran.Rollback();
                    }
                }
            }
        }

        /// <summary>
        /// 递归保存分类列表
        /// </summary>
        /// <param name="categoryList"></param>
        private void SaveCategoryList(long parentCategoryId, AliProductCategory[] categoryList, SQLiteCommand command)
        {
            // Depth-first walk: each category is written, then its ChildCategories with its own ID
            // as their parent, before the next sibling; a null child array ends that branch.
            // Example: roots A and B, where A has children C and D, give rows A(parent 0, order
            // 0), C(parent A, 0), D(parent A, 1), B(parent 0, 1).
            if (categoryList != null)
            {
                // This counts the position among siblings only and restarts at 0 for each child
                // array. It is also written back into each category's OrderNum, so the objects the
                // caller passed in are changed.
                int orderNum = 0;
                foreach (var category in categoryList)
                {
                    // The Names dictionary is flattened to one string and passed through
                    // CommonDAL.ReplaceString before it goes between single quotes, and the leaf
                    // flag is stored as 1 or 0. REPLACE makes a row that collides on a unique key
                    // overwrite the existing row instead of failing.
                    command.CommandText = string.Format("REPLACE  INTO ALI_PRODUCT_CATEGORY (CATEGORY_ID ,CATEGORY_ISLEAF ,NAME ) VALUES ({0},{1},'{2}');\r\n"
                        , category.ID, category.Isleaf ? 1 : 0,CommonDAL.ReplaceString(MultiLanguage.ConvertDicToString(category.Names)));
                    command.ExecuteNonQuery();

                    category.OrderNum = orderNum;
                    command.CommandText = string.Format("REPLACE INTO ALI_PRODUCT_CATEGORY_LEVEL (CATEGORY_ID ,CATEGORY_PARENTID ,ORDER_NUM ) VALUES ({0},{1},{2});\r\n"
                        , category.ID, parentCategoryId, category.OrderNum);
                    command.ExecuteNonQuery();

                    // The same command and transaction are reused at every depth. CommandText is
                    // overwritten before each execute, so nothing from an earlier statement
                    // carries over.
                    this.SaveCategoryList(category.ID, category.ChildCategories, command);
                    orderNum++;
                }

            }
        }

        #endregion

        #region IBaseDAL 成员

        /// <summary>
        /// Set by the constructor and read for CommonDBConnStr by every call that reaches the
        /// database. A null shop makes such a call throw NullReferenceException before any SQL
        /// runs.
        /// </summary>
        public JSON.GTA.Entity.OnlineShop CurrentShop
        {
            get;
            set;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 从数据读取器获取叶子分类列表
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        private List<AliProductCategory> getLeafCategoryList(SQLiteDataReader dataReader)
        {
            // Maps only ID, leaf flag and Names, the columns the leaf query needs. It reads until
            // the reader is exhausted, so an empty result gives an empty list.
            List<AliProductCategory> categoryList = new List<AliProductCategory>();
            while (dataReader.Read())
            {
                AliProductCategory category = new AliProductCategory();
                category.ID = (long)SqliteHelper.GetInt64(dataReader, "CATEGORY_ID", 0);
                category.Isleaf = (bool)SqliteHelper.GetBoolean(dataReader, "CATEGORY_ISLEAF", true);
                category.Names = MultiLanguage.ConvertStringToDic(SqliteHelper.GetString(dataReader, "NAME"));
                categoryList.Add(category);
            }
            return categoryList;
        }

        /// <summary>
        /// 从数据读取器获取分类列表
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        private List<AliProductCategory> getCategoryList(SQLiteDataReader dataReader)
        {
            // Used by GetCategoryList(). It fills the same fields as the language overload's
            // inline loop, parent and position included, but leaves Language unset.
            List<AliProductCategory> categoryList = new List<AliProductCategory>();
            while (dataReader.Read())
            {
                AliProductCategory category = new AliProductCategory();
                category.ID = (long)SqliteHelper.GetInt64(dataReader, "CATEGORY_ID", 0);
                category.Isleaf = (bool)SqliteHelper.GetBoolean(dataReader, "CATEGORY_ISLEAF", true);
                category.Names = MultiLanguage.ConvertStringToDic(SqliteHelper.GetString(dataReader, "NAME"));
                category.ParentCategoryId= (long)SqliteHelper.GetInt64(dataReader, "CATEGORY_PARENTID", 0);
                category.OrderNum = (int)SqliteHelper.GetInt64(dataReader, "ORDER_NUM", 0);
                categoryList.Add(category);
            }
            return categoryList;
        }

        #endregion

        #region ProductCategoryAttributeTemplate
        /// <summary>
        /// Returns every stored template, across all categories and types, as an array with no
        /// filter; the property text of each row is turned into objects by getAllProAttrTemplate.
        /// </summary>
        public CategoryProAttrTemplate[] GetAllProAttrTemplate()
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.CurrentShop.CommonDBConnStr))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand cmd = new SQLiteCommand("select * from ALI_PRODUCT_CATEGORYATTRIBUTE_TEMPLATE;", conn))
                    {
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            return getAllProAttrTemplate(reader);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// Builds one template per row. In the normal path the CATEGORYATTRIBUTE text is read as a
        /// JSON list of AliProductProperty or of AliProductCustomProperty, depending on
        /// TEMPLATE_TYPE; one of CategoryAttribute and CustomProperties is then set and the other
        /// is null.
        /// </summary>
        private CategoryProAttrTemplate[] getAllProAttrTemplate(SQLiteDataReader reader)
        {
            List<CategoryProAttrTemplate> templateList = new List<CategoryProAttrTemplate>();
            while (reader.Read())
            {

                CategoryProAttrTemplate template = new CategoryProAttrTemplate();
                template.CategoryId = (long)SqliteHelper.GetInt64(reader, "CATEGORYID", 0);
                template.TemplateName = SqliteHelper.GetString(reader, "TEMPLATENAME");
                template.UpdateTime = SqliteHelper.GetDateTime(reader, "UPDATETIME");
                var jsonStr = SqliteHelper.GetString(reader, "CATEGORYATTRIBUTE");
                //兼容 新定义及老版定义
                template.TemplateType = SqliteHelper.GetValue<int>(reader, "TEMPLATE_TYPE", (int)JSON.GTA.Ali.Entity.TemplateType.ProductCategory_AttributeTemplate);
                // The stored int is narrowed to a byte before the enum cast, so only its low eight
                // bits select the template type.
                JSON.GTA.Ali.Entity.TemplateType templateTyep = (JSON.GTA.Ali.Entity.TemplateType)((byte)template.TemplateType);
                try{

                    // Only this enum value selects the AliProductProperty form. Any other value,
                    // named in the enum or not, is read as a list of custom properties.
                    if (templateTyep == TemplateType.ProductCategory_AttributeTemplate)//类目模板
                    {
                        List<AliProductProperty> propList = SerializeHelper.DeserializeString<List<AliProductProperty>>(jsonStr, SerializeType.JSON);
                        template.CategoryAttribute = new System.Collections.ObjectModel.ReadOnlyCollection<AliProductProperty>(propList);
                        template.CustomProperties = null;
                    }
                    else
                    {
                        List<AliProductCustomProperty> customPropList = SerializeHelper.DeserializeString<List<AliProductCustomProperty>>(jsonStr, SerializeType.JSON);
                        template.CustomProperties = new System.Collections.ObjectModel.ReadOnlyCollection<AliProductCustomProperty>(customPropList);
                        template.CategoryAttribute = null;
                    }
                }
                catch {

                    //老版定义
                    List<AliProductProperty> propList = new List<AliProductProperty>();
                    // Fallback when the text is not a JSON list of the expected kind. It also runs
                    // if the deserializer returns null, because ReadOnlyCollection rejects a null
                    // list. The text is split on '*' and each piece is read as one
                    // AliProductProperty, with pieces that fail to parse skipped. For 'P1*P2*junk'
                    // the list holds P1 and P2.
                    foreach (var jonstr in jsonStr.Split('*'))
                    {
                        try {
                            propList.Add(SerializeHelper.DeserializeString<AliProductProperty>(jonstr, SerializeType.JSON));
                        }
                        catch { }
                    }
                    // On this path the result always lands in CategoryAttribute, even for custom
                    // property templates. CustomProperties is not assigned, so it keeps whatever a
                    // new CategoryProAttrTemplate starts with.
                    template.CategoryAttribute = new System.Collections.ObjectModel.ReadOnlyCollection<AliProductProperty>(propList);
                
                }

                templateList.Add(template);
            }
            return templateList.ToArray();
        }

        /// <summary>
        /// Renames the templates of one category: every row with this CATEGORYID and the old name
        /// gets the new name, whatever its type. Null names become empty strings. True is returned
        /// after commit even when no row matched. Errors propagate, and the uncommitted transaction
        /// is discarded when it is disposed.
        /// </summary>
        public bool UpdateTemplateName(long cateGoryId,string oldName,string newName)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.CurrentShop.CommonDBConnStr))
            {
                conn.Open();
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        StringBuilder sqlBuilder = new StringBuilder();
                        sqlBuilder.AppendFormat("update  ALI_PRODUCT_CATEGORYATTRIBUTE_TEMPLATE  set  TEMPLATENAME=@newName where TEMPLATENAME=@oldName and CATEGORYID={0}", cateGoryId);
                        using (SQLiteCommand cmd = new SQLiteCommand(sqlBuilder.ToString(), conn, tran))
                        {
                            cmd.Parameters.AddWithValue("@newName", newName ?? string.Empty);
                            cmd.Parameters.AddWithValue("@oldName", oldName ?? string.Empty);
                            cmd.ExecuteNonQuery();
                        }
                        tran.Commit();

                        return true;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }
        /// <summary>
        /// The same rename, but matched by template type across all categories instead of by one
        /// category ID.
        /// </summary>
        public bool UpdateTemplateName(string oldName, string newName,int templatetype)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.CurrentShop.CommonDBConnStr))
            {
                conn.Open();
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        StringBuilder sqlBuilder = new StringBuilder();
                        sqlBuilder.AppendFormat("update  ALI_PRODUCT_CATEGORYATTRIBUTE_TEMPLATE  set  TEMPLATENAME=@newName where TEMPLATENAME=@oldName and TEMPLATE_TYPE={0}", templatetype);
                        using (SQLiteCommand cmd = new SQLiteCommand(sqlBuilder.ToString(), conn, tran))
                        {
                            cmd.Parameters.AddWithValue("@newName", newName ?? string.Empty);
                            cmd.Parameters.AddWithValue("@oldName", oldName ?? string.Empty);
                            cmd.ExecuteNonQuery();
                        }
                        tran.Commit();

                        return true;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Overwrites the name and property text of every template whose name is oldName and whose
        /// type equals template.TemplateType, across all categories. CATEGORYID and UPDATETIME are
        /// left as stored.
        /// </summary>
        public bool UpdateTemplate(CategoryProAttrTemplate template, string oldName)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.CurrentShop.CommonDBConnStr))
            {
                conn.Open();
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        string jsons = "";
                        // The list to store is chosen the same way in AddProAttrTemplate. A
                        // category attribute template with a non-null CategoryAttribute serializes
                        // that list; anything else serializes CustomProperties, which must then be
                        // non-null because ToList throws on a null source.
                        if (template.CategoryAttribute != null && template.TemplateType == (int)TemplateType.ProductCategory_AttributeTemplate)
                        {
                            jsons = SerializeHelper.Serialize<List<AliProductProperty>>(template.CategoryAttribute.ToList(), SerializeType.JSON);
                        }
                        else
                        {
                            jsons = SerializeHelper.Serialize<List<AliProductCustomProperty>>(template.CustomProperties.ToList(), SerializeType.JSON);
                        }
                        StringBuilder sqlBuilder = new StringBuilder();
                        sqlBuilder.AppendFormat("update  ALI_PRODUCT_CATEGORYATTRIBUTE_TEMPLATE  set  TEMPLATENAME=@TEMPLATENAME,CATEGORYATTRIBUTE= @CATEGORYATTRIBUTE  where TEMPLATENAME=@oldTEMPLATENAME and TEMPLATE_TYPE=@TEMPLATE_TYPE");

                        using (SQLiteCommand cmd = new SQLiteCommand(sqlBuilder.ToString(), conn, tran))
                        {
                            cmd.Parameters.AddWithValue("@TEMPLATENAME", template.TemplateName);
                            cmd.Parameters.AddWithValue("@oldTEMPLATENAME",oldName);
                            cmd.Parameters.AddWithValue("@TEMPLATE_TYPE", template.TemplateType);
                            cmd.Parameters.AddWithValue("@CATEGORYATTRIBUTE", jsons);
                            cmd.ExecuteNonQuery();
                        }
                        tran.Commit();

                        return true;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Deletes the named template of one category. True is returned after commit whether or not
        /// such a row existed.
        /// </summary>
        public bool DeleteProAttrTemplate(long CategoryId, string TemplateName)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.CurrentShop.CommonDBConnStr))
            {
                conn.Open();
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    try
                    {

                        StringBuilder sqlBuilder = new StringBuilder();
                        sqlBuilder.AppendFormat("delete from   ALI_PRODUCT_CATEGORYATTRIBUTE_TEMPLATE where CATEGORYID={0} and TEMPLATENAME=@TEMPLATENAME", CategoryId);
                        using (SQLiteCommand cmd = new SQLiteCommand(sqlBuilder.ToString(), conn, tran))
                        {
                            cmd.Parameters.AddWithValue("@TEMPLATENAME", TemplateName ?? string.Empty);
                            cmd.ExecuteNonQuery();
                        }
                        tran.Commit();

                        return true;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every template with this name and type, across all categories; the enum goes
        /// into the SQL as its integer value.
        /// </summary>
        public bool DeleteProAttrTemplate(string TemplateName,TemplateType templateType)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.CurrentShop.CommonDBConnStr))
            {
                conn.Open();
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    try
                    {

                        StringBuilder sqlBuilder = new StringBuilder();
                        sqlBuilder.AppendFormat("delete from   ALI_PRODUCT_CATEGORYATTRIBUTE_TEMPLATE where TEMPLATE_TYPE={0} and TEMPLATENAME=@TEMPLATENAME", (int)templateType);
                        using (SQLiteCommand cmd = new SQLiteCommand(sqlBuilder.ToString(), conn, tran))
                        {
                            cmd.Parameters.AddWithValue("@TEMPLATENAME", TemplateName ?? string.Empty);
                            cmd.ExecuteNonQuery();
                        }
                        tran.Commit();

                        return true;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a template, or through REPLACE overwrites a row it collides with on a unique
        /// key. On any error the transaction is rolled back and the same exception is thrown on to
        /// the caller.
        /// </summary>
        public bool AddProAttrTemplate(CategoryProAttrTemplate template)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.CurrentShop.CommonDBConnStr))
            {
                conn.Open();
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    try
                    {

                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("REPLACE into ALI_PRODUCT_CATEGORYATTRIBUTE_TEMPLATE(");
                        strSql.Append("CATEGORYID,TEMPLATENAME,CATEGORYATTRIBUTE,UPDATETIME,TEMPLATE_TYPE");
                        strSql.Append(")values(");
                        strSql.Append("@CATEGORYID,@TEMPLATENAME,@CATEGORYATTRIBUTE,@UPDATETIME,@TEMPLATE_TYPE");
                        strSql.Append(")");
                        // The builder only receives the serialized JSON and supplies it as the
                        // CATEGORYATTRIBUTE value; it adds nothing else.
                        var sb = new StringBuilder();
                        string jsons = "";
                        if (template.CategoryAttribute != null && template.TemplateType == (int)TemplateType.ProductCategory_AttributeTemplate)
                        {
                            jsons = SerializeHelper.Serialize<List<AliProductProperty>>(template.CategoryAttribute.ToList(), SerializeType.JSON); ;
                        }
                        else {
                            jsons = SerializeHelper.Serialize<List<AliProductCustomProperty>>(template.CustomProperties.ToList(), SerializeType.JSON);
                        }
                        sb.Append(jsons);
                        // TEMPLATE_TYPE is passed as the decimal text of the int. UPDATETIME is
                        // taken from the template as given and is not set to the current time
                        // here.
                        SQLiteParameter[] parameters ={
											new SQLiteParameter("@CATEGORYID", DbType.Int64){Value = template.CategoryId},
											new SQLiteParameter("@TEMPLATENAME", DbType.String){Value = template.TemplateName},
											new SQLiteParameter("@CATEGORYATTRIBUTE", DbType.String){Value = sb.ToString()},
                                            new SQLiteParameter("@TEMPLATE_TYPE", DbType.Byte){Value=template.TemplateType.ToString()},
											new SQLiteParameter("@UPDATETIME",DbType.DateTime){Value= template.UpdateTime}
										    };

                        using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), conn, tran))
                        {
                            cmd.Parameters.AddRange(parameters);
                            cmd.ExecuteNonQuery();
                        }
                        tran.Commit();
                        return true;
                    }
                    catch
                    {
                        tran.Rollback();
                        throw;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Stores SKU text for a category. REPLACE lets a later call that collides on a unique key
        /// overwrite the earlier row instead of failing. Returns true after commit, and rethrows
        /// after rolling back on error.
        /// </summary>
        public bool AddProSku(Int64 categoryID, string Sku)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.CurrentShop.CommonDBConnStr))
            {
                conn.Open();
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    try
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("REPLACE into ALI_PRODUCT_CATEGORYSKU(");
                        strSql.Append("CATEGORYID,SKU");
                        strSql.Append(")values(");
                        strSql.Append("@CATEGORYID,@SKU");
                        strSql.Append(")");
                        SQLiteParameter[] parameters ={
											new SQLiteParameter("@CATEGORYID", DbType.Int64){Value = categoryID},
											new SQLiteParameter("@SKU", DbType.String){Value = Sku},
										    };

                        using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), conn, tran))
                        {
                            cmd.Parameters.AddRange(parameters);
                            cmd.ExecuteNonQuery();
                        }
                        tran.Commit();
                        return true;
                    }
                    catch
                    {
                        tran.Rollback();
                        throw;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the SKU text of the first row found for the category, or null when there is no
        /// row. A DBNull SKU comes back as an empty string, because that is what DBNull.ToString
        /// returns.
        /// </summary>
        public string GetProSkuByCategoryID(long categoryID)
        {
            using (SQLiteConnection conn = new SQLiteConnection(this.CurrentShop.CommonDBConnStr))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand cmd = new SQLiteCommand(string.Format("select * from ALI_PRODUCT_CATEGORYSKU where CATEGORYID={0};",categoryID), conn))
                    {
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            // The loop returns on its first row. If one category has several rows,
                            // only the first one read is used, and the query does not fix which
                            // row that is.
                            while (reader.Read())
                            {
                                return reader["SKU"].ToString();
                            }
                        }
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }
    }
}
