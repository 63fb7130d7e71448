/*
 * Stores product attributes and their values in a SQLite database, opening a fresh connection from
 * Helper.CreateProductAttrConnection for each public call. SaveAttribute and UpdateAttribute send
 * the attribute through SaveOrUpdatePrdouctAttr inside one transaction: the attribute row is
 * written first, then each of its values is inserted or rewritten, and everything commits or rolls
 * back together. GetAllAttribute loads both tables in one batch into a DataSet and joins values to
 * their attribute in memory by AttrName. New value rows get their SeqID written back onto the
 * object, and later calls use that SeqID to choose between updating a row and inserting one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using JSON.GTA.Wish.Entity;

namespace JSON.GTA.Wish.DAL.Sqlite
{
    /// <summary>
    /// 商品属性操作SQLite实现
    /// </summary>
    /// <seealso cref="JSON.GTA.Wish.DAL.IProductAttrDAL" />
    public class ProductAttrDAL : IProductAttrDAL
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductAttrDAL"/> class.
        /// </summary>
        /// <param name="currentShop">The current shop.</param>
        public ProductAttrDAL(OnlineShop currentShop)
        {
            this.CurrentShop = currentShop;
        }

        /// <summary>
        /// 当前店铺
        /// </summary>
        /// <value>
        /// The current shop.
        /// </value>
                public OnlineShop CurrentShop { get; private set; }

        /// <summary>
        /// 保存属性
        /// </summary>
        /// <param name="attr"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Sonar", "Microsoft.Reliability", Justification = "使用了 using 语句")]
        public void SaveAttribute(ProductAttribute attr)
        {
            // Each save gets its own connection and transaction, so the attribute row and all of
            // its value rows are committed together or not at all.
            using (SQLiteConnection cnn = new SQLiteConnection(Helper.CreateProductAttrConnection()))
            {
                cnn.Open();
                using (SQLiteTransaction transaction = cnn.BeginTransaction())
                {
                    try
                    {
                        // isDeleteAttrValue is left false here, so existing value rows for this
                        // attribute stay in place and every incoming value goes through
                        // SaveProductAttrValue as a new row, even one that already carries a
                        // SeqID.
                        this.SaveOrUpdatePrdouctAttr(attr, transaction);
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rolling back discards the attribute row and any value rows already
                        // inserted in this transaction before the exception leaves the method.
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 保存、更新属性
        /// </summary>
        /// <param name="attr">The attribute.</param>
        /// <param name="transaction">数据库事务</param>
        /// <param name="isDeleteAttrValue">是否删除属性值</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", Justification = "条数为int类型")]
        private void SaveOrUpdatePrdouctAttr(ProductAttribute attr, SQLiteTransaction transaction, bool isDeleteAttrValue = false)
        {
            StringBuilder attrSql = new StringBuilder();
            // If the new row collides with a unique or primary key of ProductAttribute, SQLite's
            // replace into deletes the old row and inserts this one instead of failing, so the
            // same statement serves both saving and updating.
            attrSql.Append("replace into ProductAttribute(");
            attrSql.Append("AttrName,IsCustom,RegularValidation,HelpDescribe");
            attrSql.Append(") values(");
            attrSql.Append("@AttrName,@IsCustom,@RegularValidation,@HelpDescribe");
            attrSql.Append(");");

            SQLiteParameter[] attrParams = new SQLiteParameter[] {
                    new SQLiteParameter("@AttrName",DbType.String,100){Value=attr.AttrName},
                    new SQLiteParameter("@IsCustom",DbType.Boolean){ Value=attr.IsCustom},
                    new SQLiteParameter("@RegularValidation",DbType.String,200){Value=attr.RegularValidation},
                    new SQLiteParameter("@HelpDescribe",DbType.String,2000){Value=attr.HelpDescribe}
                };

            int result = 0;
            using (SQLiteCommand cmd = new SQLiteCommand(attrSql.ToString(), transaction.Connection, transaction))
            {
                cmd.CommandType = CommandType.Text;
                Helper.AddParameter(cmd, attrParams);
                // ExecuteNonQuery returns the number of rows written; values are only saved below
                // when this count is above zero.
                result = cmd.ExecuteNonQuery();
            }

            // Only values with IsUserIncrease false are deleted before the incoming values are
            // re-inserted; stored user-added values are rewritten in place, so values the user
            // added survive an update while the rest are replaced by attr.AttrValue.
            if (isDeleteAttrValue)
            {
                // The delete runs after the attribute row is written and before the value loop,
                // inside the same transaction, so a later failure also restores the deleted rows.
                this.DeleteAttributeValueByAttrName(attr, transaction);
            }

            //保存属性值
            if (result > 0 && attr.AttrValue != null)
            {
                // Values are written in list order. A null AttrValue skips this step and leaves
                // the stored value rows as they are, apart from any deletion above.
                foreach (ProductAttrValue value in attr.AttrValue)
                {
                    // For example, during an update a value with IsUserIncrease true and SeqID 7
                    // is rewritten in row 7, while a value with IsUserIncrease false, or with
                    // SeqID 0 because it was never saved, is inserted as a new row and receives a
                    // new SeqID.
                    if (isDeleteAttrValue && value.IsUserIncrease && value.SeqID > 0)
                    {
                        this.UpdateProductAttrValue(value, transaction);
                    }
                    else
                    {
                        this.SaveProductAttrValue(value, transaction);
                    }
                }
            }
        }

        /// <summary>
        /// 保存属性值
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="transaction">数据库事务</param>
        private void SaveProductAttrValue(ProductAttrValue value, SQLiteTransaction transaction)
        {
            // Builds an insert followed by a select of last_insert_rowid() in the same command, so
            // both run on one connection and the scalar result is the rowid of the row just
            // inserted.
            StringBuilder valueSql = new StringBuilder();
            valueSql.Append("insert into ProductAttrValue(");
            valueSql.Append("AttrName,Value,IsCommon,IsUserIncrease");
            valueSql.Append(") values(");
            valueSql.Append("@AttrName,@Value,@IsCommon,@IsUserIncrease");
            valueSql.Append(");");
            // The select returns one row per table row, all holding the same last rowid;
            // ExecuteScalar reads only the first, and the table holds at least the row just
            // inserted.
            valueSql.Append("select last_insert_rowid() from ProductAttrValue;");

            SQLiteParameter[] valueParams = new SQLiteParameter[] {
                    new SQLiteParameter("@AttrName",DbType.String,100){Value=value.OwnerAttribute.AttrName},
                    new SQLiteParameter("@Value",DbType.String,100){Value=value.Value },
                    new SQLiteParameter("@IsCommon",DbType.Boolean){Value=value.IsCommon},
                    new SQLiteParameter("@IsUserIncrease",DbType.Boolean){Value=value.IsUserIncrease}
                }; 
            using (SQLiteCommand cmd = new SQLiteCommand(valueSql.ToString(), transaction.Connection, transaction))
            {
                      cmd.CommandType = CommandType.Text;
                Helper.AddParameter(cmd, valueParams);
                // Writing the new SeqID back means that if this object is passed to
                // SaveAttrValeuByAttrName afterwards, its SeqID is above zero and it is rewritten
                // there instead of inserted again.
                value.SeqID = Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// 获取所有属性
        /// </summary>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", Justification = "条数为int类型")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Sonar", "Microsoft.Reliability", Justification = "使用了 using 语句")]
        public ProductAttribute[] GetAllAttribute()
        {
            // Reads every attribute and every value in one round trip and builds the object graph
            // in memory.
            using (SQLiteConnection cnn = new SQLiteConnection(Helper.CreateProductAttrConnection()))
            {
                cnn.Open();
                try
                {
                    using (SQLiteCommand cmd = cnn.CreateCommand())
                    {
                        StringBuilder sql = new StringBuilder();
                        // The two statements yield two result tables in statement order: Tables[0]
                        // holds the attributes and Tables[1] holds all values.
                        sql.Append("select * from ProductAttribute;");
                        sql.Append("select * from ProductAttrValue;");

                        using (DataSet dset = Helper.GetDataSet(sql.ToString(), cmd, null, CommandType.Text))
                        {
                            using (DataTable attrTable = dset.Tables[0])
                            {
                                using (DataTable attrValueTable = dset.Tables[1])
                                {
                                    IList<ProductAttribute> temps = new List<ProductAttribute>();
                                    // Each attribute row becomes one ProductAttribute with its
                                    // matching values attached; an empty ProductAttribute table
                                    // yields an empty array.
                                    foreach (DataRow attrRow in attrTable.Rows)
                                    {
                                        temps.Add(this.GetProductAttribute(attrRow, attrValueTable));
                                    }

                                    return temps.ToArray();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    cnn.Close();
                }
            }
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="attrValueTable"></param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "SA1312:Variable names must begin with lower-case letter", Justification = "原字段名")]
        private ProductAttribute GetProductAttribute(DataRow dr, DataTable attrValueTable)
        {
            // Maps one attribute row to an object. A DBNull text column becomes an empty string
            // through ToString, and a DBNull IsCustom leaves the property at its default.
            ProductAttribute attr = new ProductAttribute();
            if (dr["AttrName"].ToString() != null)
            {
                attr.AttrName = dr["AttrName"].ToString();
            }
            if (dr["IsCustom"] != System.DBNull.Value)
            {
                attr.IsCustom = Convert.ToBoolean(dr["IsCustom"]);
            }
            if (dr["RegularValidation"].ToString() != null)
            {
                attr.RegularValidation = dr["RegularValidation"].ToString();
            }
            if (dr["HelpDescribe"].ToString() != null)
            {
                attr.HelpDescribe = dr["HelpDescribe"].ToString();
            }
            // Value rows are matched by this attribute's name, so values saved under another name
            // are not attached here.
            attr.AttrValue = this.GetProductValues(attrValueTable, attr);    //获取属性值列表

            return attr;
        }

        /// <summary>
        /// 获取所有属性值
        /// </summary>
        /// <param name="attrValueTable">The attr value table.</param>
        /// <param name="attr">The attr.</param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "基础属性")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1307:SpecifyStringComparison", Justification = "性能考虑")]
        private ProductAttrValue[] GetProductValues(DataTable attrValueTable, ProductAttribute attr)
        {
            // Collects the value rows whose AttrName equals the attribute's name, in the order
            // DataTable.Select returns them.
            IList<ProductAttrValue> values = new List<ProductAttrValue>();
            string attrName = attr.AttrName;
            // DataTable.Select filter expressions quote text with single quotes, so each quote in
            // the name is doubled; for example, the name Men's becomes the filter
            // AttrName='Men''s'.
            if (attr.AttrName.IndexOf("'") >= 0)
            {
                attrName = attr.AttrName.Replace("'", "''");
            }
            // Every attribute runs its own filter over the whole value table, so the work grows
            // with attributes times values.
            foreach (DataRow dr in attrValueTable.Select("AttrName='" + attrName + "'"))
            {
                values.Add(this.GetProductAttrValue(dr, attr));
            }

            return values.ToArray();
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="dr">The dr.</param>
        /// <param name="attr">The attr.</param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "SA1312:Variable names must begin with lower-case letter", Justification = "原字段名")]
        private ProductAttrValue GetProductAttrValue(DataRow dr, ProductAttribute attr)
        {
            // The value is created with attr as its owner, which keeps the link back to the
            // attribute that SaveProductAttrValue and UpdateProductAttrValue read for AttrName.
            ProductAttrValue value = new ProductAttrValue(attr);
            if (dr["SeqID"].ToString() != null)
            {
                // The stored SeqID is read as an int, so a value returned here and saved again
                // through SaveAttrValeuByAttrName is updated instead of inserted.
                value.SeqID = Convert.ToInt32(dr["SeqID"]);
            }
            if (dr["Value"].ToString() != null)
            {
                value.Value = dr["Value"].ToString();
            }
            // DBNull boolean columns are skipped, leaving IsCommon and IsUserIncrease at their
            // defaults.
            if (dr["IsCommon"] != System.DBNull.Value)
            {
                value.IsCommon = Convert.ToBoolean(dr["IsCommon"]);
            }
            if (dr["IsUserIncrease"] != System.DBNull.Value)
            {
                value.IsUserIncrease = Convert.ToBoolean(dr["IsUserIncrease"]);
            }

            return value;
        }

        /// <summary>
        /// 删除所有数据
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Sonar", "Microsoft.Reliability", Justification = "使用了 using 语句")]
        public void DeleteAllAttrData()
        {
            // Clears both tables through one command on a fresh connection, without a transaction.
            using (SQLiteConnection cnn = new SQLiteConnection(Helper.CreateProductAttrConnection()))
            {
                cnn.Open();
                try
                {
                    using (SQLiteCommand cmd = cnn.CreateCommand())
                    {
                        StringBuilder sql = new StringBuilder();
                        // Value rows are deleted first, then attribute rows, in a single batch.
                        sql.Append("delete from ProductAttrValue;");
                        sql.Append("delete from ProductAttribute;");
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = sql.ToString();

                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    cnn.Close();
                }
            }
        }

        /// <summary>
        /// 根据序列ID删除属性值
        /// </summary>
        /// <param name="seqID"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", Justification = "条数为int类型")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:ReviewSqlQueriesForSecurityVulnerabilities", Justification = "sql语句拼接需要考虑")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Sonar", "Microsoft.Reliability", Justification = "使用了 using 语句")]
        public void DeleteAttrValue(int seqID)
        {
            using (var cnn = new SQLiteConnection(Helper.CreateProductAttrConnection()))
            {
                cnn.Open();
                try
                {
                    using (SQLiteCommand cmd = cnn.CreateCommand())
                    {
                        // Deletes only the row with this SeqID; a SeqID that matches no row
                        // deletes nothing and raises no error.
                        string sql = string.Format("delete from ProductAttrValue where SeqID={0};", seqID);

                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = sql;

                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    cnn.Close();
                }
            }
        }

        /// <summary>
        /// 删除指定的属性值
        /// </summary>
        /// <param name="attr"></param>
        /// <param name="transaction">数据库事务</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2100:ReviewSqlQueriesForSecurityVulnerabilities", Justification = "sql语句拼接需要考虑")]
        private void DeleteAttributeValueByAttrName(ProductAttribute attr, SQLiteTransaction transaction)
        {
            // Removes this attribute's values that have IsUserIncrease false, so user-added values
            // remain to be rewritten by UpdateProductAttrValue.
            string sql = "delete from productAttrValue where AttrName=@AttrName and IsUserIncrease=@IsUserIncrease";
            SQLiteParameter[] valueParams = new SQLiteParameter[] {
                    new SQLiteParameter("@AttrName",DbType.String,100){Value=attr.AttrName},
                    new SQLiteParameter("@IsUserIncrease",DbType.Boolean){ Value=false}
                };

            using (SQLiteCommand cmd = new SQLiteCommand(sql, transaction.Connection, transaction))
            {
                cmd.CommandType = CommandType.Text;
                Helper.AddParameter(cmd, valueParams);
                cmd.CommandText = sql;

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 更新指定的属性
        /// </summary>
        /// <param name="attr">The attribute.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Sonar", "Microsoft.Reliability", Justification = "使用了 using 语句")]
        public void UpdateAttribute(ProductAttribute attr)
        {
            // Same flow as SaveAttribute, but the delete flag makes SaveOrUpdatePrdouctAttr clear
            // non-user values and rewrite stored user-added ones.
            using (SQLiteConnection cnn = new SQLiteConnection(Helper.CreateProductAttrConnection()))
            {
                cnn.Open();
                using (SQLiteTransaction transaction = cnn.BeginTransaction())
                {
                    try
                    {
                        // Passing true turns on both the deletion of non-user values and the
                        // update path for user-added values with a SeqID.
                        this.SaveOrUpdatePrdouctAttr(attr, transaction, true);
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 设置某属性下的属性值
        /// </summary>
        /// <param name="values">The values.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Sonar", "Microsoft.Reliability", Justification = "使用了 using 语句")]
        public void SaveAttrValeuByAttrName(ProductAttrValue[] values)
        {
             // Saves a batch of values in one transaction, choosing per value by SeqID: above zero
             // rewrites the stored row, zero or below inserts a new one and assigns its SeqID. An
             // empty array commits without changes; a null array fails inside the try and is
             // rolled back.
             using (SQLiteConnection cnn = new SQLiteConnection(Helper.CreateProductAttrConnection()))
            {
            
                cnn.Open();
                using (SQLiteTransaction transaction = cnn.BeginTransaction())
                {
                    try
                    {
                        foreach (ProductAttrValue value in values)
                        {
                            // The SeqID test relies on unsaved values having SeqID 0 and saved
                            // ones carrying the rowid set by SaveProductAttrValue or read by
                            // GetProductAttrValue.
                            if (value.SeqID > 0){
                                this.UpdateProductAttrValue(value, transaction);
                            }else{
                                this.SaveProductAttrValue(value, transaction);
                            }
                        }

                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 更新属性值
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="transaction">数据库事务</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", Justification = "条数为int类型")]
        private void UpdateProductAttrValue(ProductAttrValue value, SQLiteTransaction transaction)
        {
            StringBuilder valueSql = new StringBuilder();
            // Because the statement supplies SeqID, a row already holding that SeqID under a
            // unique or primary key is replaced with these column values; if there is none, a new
            // row is inserted with that SeqID.
            valueSql.Append("replace into ProductAttrValue(");
            valueSql.Append("SeqID,AttrName,Value,IsCommon,IsUserIncrease");
            valueSql.Append(") values(");
            valueSql.Append("@SeqID,@AttrName,@Value,@IsCommon,@IsUserIncrease");
            valueSql.Append(");");

            SQLiteParameter[] valueParams = new SQLiteParameter[] {
                     new SQLiteParameter("@SeqID",DbType.Int32){Value=value.SeqID},
                    new SQLiteParameter("@AttrName",DbType.String,100){Value=value.OwnerAttribute.AttrName},
                    new SQLiteParameter("@Value",DbType.String,100){Value=value.Value },
                    new SQLiteParameter("@IsCommon",DbType.Boolean){Value=value.IsCommon},
                    new SQLiteParameter("@IsUserIncrease",DbType.Boolean){Value=value.IsUserIncrease}
                };

            using (SQLiteCommand cmd = new SQLiteCommand(valueSql.ToString(), transaction.Connection, transaction))
            {
                cmd.CommandType = CommandType.Text;
                Helper.AddParameter(cmd, valueParams);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
