/*
 * Stores and looks up mappings in a SQLite database from source category names to target category
 * ids, and from source attribute names and values within a category to a target attribute id and a
 * list of target properties. Each method opens and disposes its own connection from
 * DatabaseInfo.AliMappingDB, so the methods share no state and need no call order. Keys are
 * trimmed before both saving and reading, so the two sides match. Reads return 0 or null when
 * nothing matches. Saves use "replace into", so a save that conflicts with an existing row's
 * unique key overwrites that row instead of failing.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using JSON.GTA.Entity;
using JSON.GTA.Utilities;
using JSON.GTA.Ali.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// Has no fields; every method validates its arguments first and throws before touching the
    /// database.
    /// </summary>
    public class MappingDAL : IMappingDAL
    {
        /// <summary>
        /// 读取类目映射关系
        /// </summary>
        public long ReadCategory(string sourceCateName)
        {
            // Whitespace-only names are rejected as well as null, because the name is trimmed and
            // would otherwise become an empty key.
            if(string.IsNullOrWhiteSpace(sourceCateName))
            {
                throw new ArgumentNullException("sourceCateName");
            }
            using(SQLiteConnection conn = new SQLiteConnection(DatabaseInfo.AliMappingDB.ConnectionString))
            {
                conn.Open();
                // With "limit 1", at most one row is read; if several rows share the name, SQLite
                // decides which one is returned.
                using(SQLiteCommand cmd = new SQLiteCommand("select TargetCateId from AliCategoryMapping where SourceCateName = @SourceCateName limit 1",conn))
                {
                    // Trimming must match SaveCategory, so a name saved as " Shoes " is found
                    // again by "Shoes".
                    cmd.Parameters.AddWithValue("@SourceCateName", sourceCateName.Trim());
                    using(SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        if(reader.Read())
                        {
                            return (long)SqliteHelper.GetInt64(reader, "TargetCateId");
                        }
                    }
                }

            }
            // 0 means no mapping; SaveCategory rejects ids of 0 or below, so this class never
            // stores a 0 category id.
            return 0;
        }

        /// <summary>
        /// 保存类目映射关系
        /// </summary>
        public void SaveCategory(string sourceCateName, long cateId)
        {
            if(string.IsNullOrWhiteSpace(sourceCateName))
            {
                throw new ArgumentNullException("sourceCateName");
            }
            if(cateId<=0)
            {
                throw new ArgumentOutOfRangeException("cateId");
            }
            using(SQLiteConnection conn= new SQLiteConnection(DatabaseInfo.AliMappingDB.ConnectionString))
            {
                conn.Open();
                // On a unique-key conflict, "replace into" deletes the old row and inserts the new
                // one, so the latest save wins.
                using (SQLiteCommand cmd = new SQLiteCommand("replace into AliCategoryMapping (SourceCateName,TargetCateId) values (@SourceCateName,@TargetCateId)", conn))
                {
                    cmd.Parameters.AddWithValue("@SourceCateName", sourceCateName.Trim());
                    cmd.Parameters.AddWithValue("@TargetCateId",cateId);
                    cmd.ExecuteNonQuery();
                }

            }
        }


        /// <summary>
        /// 读取属性名映射关系
        /// </summary>
        public long ReadAttributeName(long cateId, string sourceAttrName)
        {
            if (cateId <= 0)
            {
                throw new ArgumentOutOfRangeException("cateId");
            }
            if(string.IsNullOrWhiteSpace(sourceAttrName))
            {
                throw new ArgumentNullException("sourceAttrName");
            }
            using (SQLiteConnection conn = new SQLiteConnection(DatabaseInfo.AliMappingDB.ConnectionString))
            {
                conn.Open();
                // Only CateId and SourceAttrName are matched, and the value is ignored; if several
                // rows exist for different values of one name, the TargetAttrId comes from
                // whichever row SQLite returns first.
                using (SQLiteCommand cmd = new SQLiteCommand("select TargetAttrId from AliAttributeMapping where CateId = @CateId and SourceAttrName =@SourceAttrName limit 1", conn))
                {
                    cmd.Parameters.AddWithValue("@CateId", cateId);
                    cmd.Parameters.AddWithValue("@SourceAttrName",sourceAttrName.Trim());
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return (long)SqliteHelper.GetInt64(reader, "TargetAttrId");
                        }
                    }
                }

            }
            // Returns 0 when no row matches the category and name.
            return 0;
        }

        /// <summary>
        /// 读取属性值映射关系
        /// </summary>
        public List<AliProductProperty> ReadAttributeValue(long cateId, string sourceAttrName, string sourceAttrValue)
        {
            if (cateId <= 0)
            {
                throw new ArgumentOutOfRangeException("cateId");
            }
            if (string.IsNullOrWhiteSpace(sourceAttrName))
            {
                throw new ArgumentNullException("sourceAttrName");
            }
            if (string.IsNullOrWhiteSpace(sourceAttrValue))
            {
                throw new ArgumentNullException("sourceAttrValue");
            }
            using (SQLiteConnection conn = new SQLiteConnection(DatabaseInfo.AliMappingDB.ConnectionString))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("select TargetAttrValue from AliAttributeMapping where CateId = @CateId and SourceAttrName =@SourceAttrName and SourceAttrValue =@SourceAttrValue limit 1", conn))
                {
                    cmd.Parameters.AddWithValue("@CateId", cateId);
                    cmd.Parameters.AddWithValue("@SourceAttrName", sourceAttrName.Trim());
                    cmd.Parameters.AddWithValue("@SourceAttrValue", sourceAttrValue.Trim());
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The column holds Base64 text of a binary-serialized list, as written
                            // by SaveAttribute.
                            string valueStr = SqliteHelper.GetString(reader, "TargetAttrValue");
                            // An empty string is what SaveAttribute stores for a null or empty
                            // list, so it reads back as null, not as an empty list.
                            if(!string.IsNullOrWhiteSpace(valueStr))
                            {
                                try
                                {
                                    // Decoding and deserializing happen inside the try, so bad
                                    // Base64 and unreadable bytes both end in the catch.
                                    using(MemoryStream stream= new MemoryStream(Convert.FromBase64String(valueStr)))
                                    {
                                        return SerializeHelper.Deserialize<List<AliProductProperty>>(stream, SerializeType.Binary);
                                    }
                                }
                                catch
                                {
                                    // Any failure is reported as null; callers cannot tell corrupt
                                    // data from a missing row.
                                    return null;
                                }
                            }
                            return null;
                        }
                    }
                }

            }
            // No matching row also gives null, which is the same result as an empty stored list.
            return null;
        }

        /// <summary>
        /// 保存属性映射关系
        /// </summary>
        public void SaveAttribute(long cateId, string sourceAttrName, string sourceAttrValue, long targetAttrId, List<AliProductProperty> targetAttrValue)
        {
            if (cateId <= 0)
            {
                throw new ArgumentOutOfRangeException("cateId");
            }
            if (string.IsNullOrWhiteSpace(sourceAttrName))
            {
                throw new ArgumentNullException("sourceAttrName");
            }
            if (string.IsNullOrWhiteSpace(sourceAttrValue))
            {
                throw new ArgumentNullException("sourceAttrValue");
            }
            using (SQLiteConnection conn = new SQLiteConnection(DatabaseInfo.AliMappingDB.ConnectionString))
            {
                conn.Open();
                // The row carries both the attribute id and the value list, so one save serves
                // both ReadAttributeName and ReadAttributeValue.
                using (SQLiteCommand cmd = new SQLiteCommand("replace into AliAttributeMapping (CateId,SourceAttrName,SourceAttrValue,TargetAttrId,TargetAttrValue) values (@CateId,@SourceAttrName,@SourceAttrValue,@TargetAttrId,@TargetAttrValue)", conn))
                {
                    cmd.Parameters.AddWithValue("@CateId", cateId);
                    cmd.Parameters.AddWithValue("@SourceAttrName", sourceAttrName.Trim());
                    cmd.Parameters.AddWithValue("@SourceAttrValue", sourceAttrValue.Trim());
                    // targetAttrId is stored as given, with no range check, unlike cateId.
                    cmd.Parameters.AddWithValue("@TargetAttrId", targetAttrId);
                    // Null and empty lists are both stored as an empty string, not serialized; for
                    // example, saving an empty list and reading it back yields null.
                    if(targetAttrValue!=null&&targetAttrValue.Count>0)
                    {
                        using(MemoryStream stream= new MemoryStream())
                        {
                            // Serializes the list into the stream in binary form; the same
                            // SerializeType must be used when reading in ReadAttributeValue.
                            SerializeHelper.Serialize<List<AliProductProperty>>(targetAttrValue, stream, SerializeType.Binary);
                            // ToArray copies every byte written, whatever the stream's position,
                            // and the Base64 text fits the string column.
                            cmd.Parameters.AddWithValue("@TargetAttrValue",Convert.ToBase64String(stream.ToArray()));
                        }
                    }
                    else
                    {
                        cmd.Parameters.AddWithValue("@TargetAttrValue", string.Empty);
                    }
                    cmd.ExecuteNonQuery();
                }

            }
        }
    }
}
