/*
 * Stores and pages a shop's image-center records in the AliImage2 table of the shop's product
 * database. Setting CurrentShop also fetches the shop's shared AutoResetEvent from
 * CommonDAL.GetCurrentDBLock. Every write method waits on that event and sets it again in finally,
 * so writes for one shop nickname run one at a time across DAL objects; GetPageItems reads without
 * it. Paging builds a WHERE clause from the group, reference and search filters, counts the
 * matches, then fetches one page in the chosen order and maps the rows through
 * GetImagesByDataTable.
 */
using JSON.GTA.API.Contract.DAL;
using JSON.GTA.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Threading;
using JSON.GTA.Ali.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 图片中心SQLite数据库操作
    /// </summary>
    public class ImageDAL : IImageDAL, IBaseDAL
    {
        /// <summary>
        /// 标记这张表是否被锁定
        /// </summary>
        System.Threading.AutoResetEvent DBLock;

        OnlineShop _currentShop;

        /// <summary>
        /// 当前店铺
        /// </summary>
        public OnlineShop CurrentShop
        {
            get { return _currentShop; }
            set
            {
                _currentShop = value;
                // A null shop leaves the previous lock in place. If no shop was ever set, DBLock
                // stays null and the write methods fail at WaitOne.
                if (value != null)
                {
                    DBLock = CommonDAL.GetCurrentDBLock(value.Nickname);
                }
            }
        }

        #region IImgClassDAL 成员

        /// <summary>
        /// 删除图片数据
        /// </summary>
        public void DeleteImages()
        {
            // Clears every image row in the shop's table, with no filter.
            DBLock.WaitOne();
            try
            {
                //创建sql语句
                string sql = "delete from AliImage2;";
                //执行sql语句
                SqliteHelper.ExecuteNonQuery(CurrentShop.ProductConnectionString, CommandType.Text, sql);
            }
            finally
            {
                DBLock.Set();
            }
        }

        /// <summary>
        /// 根据图片ID删除图片
        /// </summary>
        /// <param name="imageId"></param>
        public bool DeleteImage(long imageId)
        {
            // Ids below 1 are rejected before the lock is taken. The result is true only when a
            // row was actually deleted, so an unknown id gives false.
            if (imageId <= 0)
            {
                throw new ArgumentOutOfRangeException("imageId");
            }
            DBLock.WaitOne();
            try
            {
                //创建sql语句
                string sql = string.Format("delete from AliImage2 where ImageId = {0};", imageId);
                //执行sql语句
                return SqliteHelper.ExecuteNonQuery(CurrentShop.ProductConnectionString, CommandType.Text, sql) > 0;
            }
            finally
            {
                DBLock.Set();
            }
        }

        /// <summary>
        /// 根据分类ID删除图片
        /// </summary>
        /// <param name="groupId"></param>
        public bool DeleteImageByGroupId(long groupId)
        {
            DBLock.WaitOne();
            try
            {
                // The group id is not checked, so zero or negative values are used as given; false
                // means no image had that group.
                string sql = string.Format("delete from AliImage2 where GroupId = {0};", groupId);
                return SqliteHelper.ExecuteNonQuery(CurrentShop.ProductConnectionString, CommandType.Text, sql) > 0;
            }
            finally
            {
                DBLock.Set();
            }
        }

        /// <summary>
        /// 插入多张图片数据
        /// </summary>
        /// <param name="images"></param>
        public void SaveImages(AliImage2[] images, ref long sort)
        {
            // sort is the caller's running counter and is pre-incremented once per image. With
            // sort = 10 and three images, the rows get Sort 11, 12 and 13, and the caller's
            // variable ends at 13.
            DBLock.WaitOne();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(CurrentShop.ProductConnectionString))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            string sql = "insert into AliImage2(ImageId,DisplayName,Url,Height,Width,FileSize,ReferenceCount,GroupId,Sort) values (@ImageId,@DisplayName,@Url,@Height,@Width,@FileSize,@ReferenceCount,@GroupId,@Sort)";
                            foreach (AliImage2 image in images)
                            {
                                //创建search参数数组
                                SQLiteParameter[] parms = new SQLiteParameter[]{                
                                new SQLiteParameter("@ImageId", DbType.Int64){
    						        Value=image.Id
                                },
                                new SQLiteParameter("@DisplayName", DbType.String){
    						        Value=image.DisplayName
                                },
                                new SQLiteParameter("@Url", DbType.String){
    						        Value=image.Url
                                },
                                new SQLiteParameter("@Height", DbType.Int64){
    						        Value=image.Height
                                },
                                new SQLiteParameter("@Width", DbType.Int64){
    						        Value=image.Width
                                },
                                new SQLiteParameter("@FileSize", DbType.Int64){
    						        Value=image.FileSize
                                },
                                new SQLiteParameter("@ReferenceCount", DbType.Int64){
    						        Value=image.ReferenceCount
                                },
                                new SQLiteParameter("@GroupId", DbType.Int64){
    						        Value=image.GroupId
                                },
                                new SQLiteParameter("@Sort", DbType.Int64){
                                    Value=++sort
                                }
                            };
                                //执行sql语句
                                try
                                {
                                    // Each insert has its own catch, so a row that fails is
                                    // skipped and the remaining rows are still committed. The
                                    // skipped row's Sort number has already been used and is not
                                    // reused.
                                    SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, sql, parms);
                                }
                                catch { }
                            }
                            // Commit covers every row that inserted. The outer catch rolls back
                            // only on errors outside the per-row catch, such as a failure in the
                            // commit itself.
                            transaction.Commit();
                        }
                        catch (Exception ex)
                        {
                            transaction.Rollback();
                            throw ex;
                        }
                        finally
                        {
                            conn.Close();
                        }
                    }
                }
            }
            finally
            {
                DBLock.Set();
            }
        }

        /// <summary>
        /// 获取某分组的的分页数量及数据
        /// </summary>
        /// <param name="groupId">图片分类ID</param>
        /// <param name="currentPage">客户视角的当前页号</param>
        /// <param name="pageSize">一页的长度</param>
        /// <param name="totalCount">返回所有数据的条数</param>
        /// <param name="SortingWayName">排序方式</param>
        /// <param name="SerchText">搜索的关键字</param>
        /// <returns>成功，返回图片数组；失败，返回空集合new</returns>
        public AliImage2[] GetPageItems(long? groupId, int currentPage, int pageSize, out int totalCount, string SortingWayName, string SerchText, HasReferenceImage filterReference)
        {
            const string whereMark = " where ";
            const string lastSpaceAnd = " and";

            // With search text, the group filter is dropped so the search spans all groups, while
            // the reference filter still applies.
            bool hasSearchText = !string.IsNullOrWhiteSpace(SerchText);
            bool hasFilterReference = filterReference != HasReferenceImage.None;
            string whereString = string.Empty;

            StringBuilder whereBuilder = new StringBuilder();
            // Every condition except the search ends in " and", and the search, when present,
            // comes last. Example: groupId 5 with NaviReference and no text builds " where
            // groupid = 5 and ReferenceCount = 0 and".
            if ((groupId != null) || hasSearchText || hasFilterReference)
            {
                whereBuilder.Append(whereMark);
                //如果有搜索关键字时，则忽略分组搜索
                if (!hasSearchText)
                {
                    if (groupId != null)
                    {
                        whereBuilder.AppendFormat(" groupid = {0} and", groupId);
                    }
                }
                //过滤是否依赖图片
                if (hasFilterReference)
                {
                    // NaviReference selects images with no references; any other value besides
                    // None selects images referenced at least once.
                    if (filterReference == HasReferenceImage.NaviReference)
                    {
                        whereBuilder.Append(" ReferenceCount = 0 and");
                    }
                    else
                    {
                        whereBuilder.Append(" ReferenceCount > 0 and");
                    }
                }
                if (hasSearchText)
                {
                    // The text is trimmed and its single quotes are doubled before it goes inside
                    // the quoted LIKE pattern, which matches it anywhere in DisplayName.
                    whereBuilder.AppendFormat(" DisplayName like '%{0}%' ", CommonDAL.ReplaceString(SerchText.Trim()));
                }

                whereString = whereBuilder.ToString();
            }
            //去掉后面多余的and
            if (!string.IsNullOrWhiteSpace(whereString) && whereString.Substring(whereString.Length - 4) == lastSpaceAnd)
            {
                // Cuts the last four characters, exactly the trailing " and", so the example above
                // becomes " where  groupid = 5 and ReferenceCount = 0". A clause that ends with
                // the search text fails the check and is kept whole.
                whereString = whereString.Substring(0, whereString.Length - 4);
            }

            //查询图片总数
            string sqlTotalCount = "select count() from aliimage2 " + whereString;
            // The total counts every match, independent of the page requested.
            totalCount = int.Parse(SqliteHelper.ExecuteScalar(CurrentShop.ProductConnectionString
                , CommandType.Text, sqlTotalCount).ToString());

            //跳过等效数
            int skipSize = 0;
            //创建查询的链接字符串
            string sql = null;
            // The default order uses the Sort column that SaveImages fills. For example, page 3
            // with pageSize 20 skips 40 rows.
            if (SortingWayName == "默认排序")
            {
                if (currentPage != 1)
                {
                    skipSize = (currentPage - 1) * pageSize;
                }
                sql = "select * from AliImage2 " + whereString + " order by Sort asc limit " + pageSize + " Offset " + skipSize + " ";
                return GetImagesByDataTable(SqliteHelper.ExecuteDataTable(CurrentShop.ProductConnectionString, CommandType.Text, sql));
            }


            // Other sort names have the form "field - direction": "图片大小 - 升序" gives FileSize asc,
            // and any direction other than 升序 gives desc. A name without " - " has no s[1] and
            // throws IndexOutOfRangeException.
            string[] s = SortingWayName.Split(new string[] { " - " }, StringSplitOptions.None);
            string sort = GetSort(s);

            string order;
            if (s[1] == "升序")
            {
                order = "asc";
            }
            else
            {
                order = "desc";
            }
            // In this branch, page 0 is treated as page 1, giving an offset of 0.
            if (currentPage == 0)
            {
                currentPage = 1;
            }
            if (currentPage != 1)
            {
                skipSize = (currentPage - 1) * pageSize;
            }
            sql = "select * from AliImage2 " + whereString + " order by " + sort + " " + order + " limit " + pageSize + " Offset " + skipSize + " ";
            return GetImagesByDataTable(SqliteHelper.ExecuteDataTable(CurrentShop.ProductConnectionString, CommandType.Text, sql));
        }

        /// <summary>
        /// 获取数据库中排序属性名称
        /// </summary>
        /// <param name="strs"></param>
        /// <returns></returns>
        private static string GetSort(string[] strs)
        {
            string sort;
            // Maps the displayed field label to a column name. Labels not listed, like 序号, sort by
            // ImageId.
            switch (strs[0])
            {
                case "序号":
                    sort = "ImageId";
                    break;
                case "图片名称":
                    sort = "DisplayName";
                    break;
                case "图片大小":
                    sort = "FileSize";
                    break;
                case "引用次数":
                    sort = "ReferenceCount";
                    break;
                default:
                    sort = "ImageId";
                    break;
            }
            return sort;
        }

        /// <summary>
        /// 根据DataTable获取图片集合
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private static AliImage2[] GetImagesByDataTable(DataTable data)
        {
            AliImage2 image = null;
            List<AliImage2> list = new List<AliImage2>();
            if (data.Rows.Count > 0)
            {
                foreach (DataRow dr in data.Rows)
                {
                    // Columns are read by position from select *, so this depends on the table's
                    // column order. The constructor receives columns 0, 1, 2, 7, 4, 3, 6 and 5 in
                    // that order, and the numeric ones must parse or the whole call throws.
                    image = new AliImage2(long.Parse(dr[0].ToString())
                        , dr[1].ToString()
                        , dr[2].ToString()
                        , long.Parse(dr[7].ToString())
                        , int.Parse(dr[4].ToString())
                        , int.Parse(dr[3].ToString())
                        , int.Parse(dr[6].ToString())
                        , long.Parse(dr[5].ToString()));
                    list.Add(image);
                }
            }
            // A result with no rows gives an empty array, never null.
            return list.ToArray();
        }
        #endregion
    }
}
