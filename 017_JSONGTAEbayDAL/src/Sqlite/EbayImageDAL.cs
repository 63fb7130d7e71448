/*
 * Stores and looks up eBay listing pictures in the shop's SQLite product database. Local image
 * paths under the shop's image directory are made relative on write and turned back into absolute
 * paths on read. Every query builds parameterized SQL and goes through the private GetPictures,
 * which applies GetAbsolutePath to each row. ProccessDetailImage applies the same two conversions
 * to img src attributes inside description HTML, so stored descriptions and stored pictures follow
 * one path rule.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Web;
using HtmlAgilityPack;
using JSON.GTA.Ebay.Entity;
using JSON.GTA.Entity;
using JSON.GTA.Utilities;

namespace JSON.GTA.Ebay.DAL.Sqlite
{
    /// <summary>
    /// eBay刊登图片（EbayPictures表）及路径处理：本地图片在数据库中保存为相对店铺图片目录的路径
    /// </summary>
    public class EbayImageDAL : IEbayImageDAL
    {
        private readonly OnlineShop _currentShop;

        /// <summary>
        /// 店铺的图片目录（以反斜杠结尾）
        /// </summary>
        private readonly string _imageLocalPath;

        public EbayImageDAL(OnlineShop currentShop)
        {
            string localPath = currentShop.GetPlatformImagePath();
            // The trailing backslash makes the prefix test in GetRelativePath match whole
            // directory names, and it leaves no leading separator on the relative part.
            if (localPath[localPath.Length - 1] != '\\')
            {
                localPath = localPath + '\\';
            }
            this._imageLocalPath = localPath;
            this._currentShop = currentShop;
        }

        #region IEbayImageDAL 成员

        /// <summary>
        /// 保存Ebay刊登图片：插入一行，新的SeqID写回pictures
        /// </summary>
        public bool SaveImage(EbayPictures pictures)
        {
            using (SQLiteConnection connection = Helper.CreateProductConnection(_currentShop))
            {
                connection.Open();
                // Both statements run on one connection, so last_insert_rowid returns the row
                // inserted here.
                using (SQLiteCommand command = new SQLiteCommand("insert into EbayPictures(FullURL) values (@FullURL);select last_insert_rowid();", connection))
                {
                    command.AddParameter(new[] { new SQLiteParameter("@FullURL", DbType.String) { Value = GetRelativePath(pictures.FullURL) } });
                    // The new SeqID is written back into the caller's object before the success
                    // check.
                    pictures.SeqID = Convert.ToInt32(command.ExecuteScalar());
                    return pictures.SeqID > 0;
                }
            }
        }

        /// <summary>
        /// 删除图片
        /// </summary>
        public void DeleteImage(int seqID)
        {
            using (SQLiteConnection connection = Helper.CreateProductConnection(_currentShop))
            {
                connection.Open();
                using (SQLiteCommand command = new SQLiteCommand("delete from EbayPictures where SeqID=@SeqID;", connection))
                {
                    command.AddParameter(new[] { new SQLiteParameter("@SeqID", DbType.Int32) { Value = seqID } });
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 通过图片地址获取eBayPictures，没有时为null
        /// </summary>
        public EbayPictures GetPictures(string imageUrl)
        {
            // The address is made relative first so that it matches the form SaveImage stores.
            // Only the first matching row is returned.
            return GetPictures("FullURL=@FullURL", new[] { new SQLiteParameter("@FullURL", DbType.String) { Value = GetRelativePath(imageUrl) } }).FirstOrDefault();
        }

        /// <summary>
        /// 通过主键获取ebay图片集合，按ids中的顺序；不能转换为数字的项略去
        /// </summary>
        public EbayPictures[] GetImagesByID(string ids)
        {
            int value;
            // Items that fail int.TryParse are dropped. For example, "3,x,1" becomes [3, 1].
            int[] seqIDs = (ids ?? string.Empty).Split(',').Where(id => int.TryParse(id, out value)).Select(int.Parse).ToArray();
            if (seqIDs.Length == 0)
            {
                return new EbayPictures[0];
            }
            // One parameter per id, named @SeqID0, @SeqID1 and so on, keeps the IN list
            // parameterized whatever its length.
            SQLiteParameter[] param = seqIDs.Select((id, i) => new SQLiteParameter("@SeqID" + i, DbType.Int32) { Value = id }).ToArray();
            // The database returns rows in its own order, so they are sorted back by each id's
            // first position in seqIDs. For [3, 1], the row with 3 comes first. A repeated id
            // still yields one row.
            return GetPictures("SeqID in (" + string.Join(",", param.Select(p => p.ParameterName)) + ")", param)
                .OrderBy(p => Array.IndexOf(seqIDs, p.SeqID)).ToArray();
        }

        private EbayPictures[] GetPictures(string where, SQLiteParameter[] param)
        {
            using (SQLiteConnection connection = Helper.CreateProductConnection(_currentShop))
            {
                connection.Open();
                using (SQLiteCommand command = connection.CreateCommand())
                using (DataSet set = Helper.GetDataSet("select SeqID,FullURL from EbayPictures where " + where + ";", command, param, CommandType.Text))
                {
                    // Each stored path is turned back into an absolute one here, so callers
                    // receive local images as absolute paths.
                    return set.Tables[0].Rows.Cast<DataRow>().Select(dr => new EbayPictures
                    {
                        SeqID = Convert.ToInt32(dr["SeqID"]),
                        FullURL = GetAbsolutePath(dr["FullURL"].ToString())
                    }).ToArray();
                }
            }
        }

        #endregion

        /// <summary>
        /// 获取相对路径：图片目录下的本地文件去掉目录部分，网络地址和目录外的文件原样返回
        /// </summary>
        public string GetRelativePath(string imageUrl)
        {
            if (string.IsNullOrWhiteSpace(imageUrl))
            {
                return string.Empty;
            }
            // The value is trimmed before parsing. CompletionUri turns a value that starts with
            // two slashes into an http address, which is not a file URI, so it is kept as it is.
            imageUrl = imageUrl.Trim();
            Uri imageFileUri;
            // Example: with image directory D:\Shop\Img\ and input D:\Shop\Img\a\b.jpg, the
            // case-insensitive prefix matches and a\b.jpg is returned. The directory itself is no
            // longer than the prefix, so it is not shortened.
            if (Uri.TryCreate(StringUtility.CompletionUri(imageUrl), UriKind.Absolute, out imageFileUri) && imageFileUri.IsFile
                && imageFileUri.LocalPath.Length > this._imageLocalPath.Length && string.Compare(this._imageLocalPath, imageFileUri.LocalPath.Substring(0, this._imageLocalPath.Length), true) == 0)
            {
                return imageFileUri.LocalPath.Substring(this._imageLocalPath.Length);
            }
            return imageUrl;
        }

        /// <summary>
        /// 获取绝对路径：没有冒号（盘符或协议）的值视为图片目录下的相对路径
        /// </summary>
        public string GetAbsolutePath(string imageUri)
        {
            if (string.IsNullOrWhiteSpace(imageUri))
            {
                return string.Empty;
            }
            // Relative paths produced by GetRelativePath carry no colon, while drive paths and
            // schemes such as http: do, which is what separates the two cases.
            if (imageUri.IndexOf(':') == -1)
            {
                try
                {
                    // Example: a\b.jpg becomes D:\Shop\Img\a\b.jpg. If Path.Combine throws on
                    // characters that are illegal in paths, the value is returned unchanged.
                    return System.IO.Path.Combine(this._imageLocalPath, imageUri);
                }
                catch
                {
                    return imageUri;
                }
            }
            return imageUri;
        }

        /// <summary>
        /// 产品描述中img的src：isAbsolute为true时转为绝对路径（读取），否则转为相对路径（保存）
        /// </summary>
        public string ProccessDetailImage(string detail, bool isAbsolute)
        {
            if (!string.IsNullOrWhiteSpace(detail))
            {
                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(detail);
                HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes("//img");
                // SelectNodes returns null, not an empty collection, when there are no img
                // elements.
                if (nodes != null)
                {
                    foreach (HtmlNode node in nodes)
                    {
                        // src is HTML-decoded before the conversion so that entities such as &amp;
                        // do not spoil path matching, and it is encoded again when written back.
                        string url = HttpUtility.HtmlDecode(node.GetAttributeValue("src", string.Empty));
                        if (!string.IsNullOrWhiteSpace(url))
                        {
                            url = isAbsolute ? GetAbsolutePath(url) : GetRelativePath(url);
                            node.SetAttributeValue("src", HttpUtility.HtmlEncode(url));
                        }
                    }
                    // The HTML is rebuilt only when img nodes exist. Otherwise the original text
                    // is returned untouched.
                    return doc.DocumentNode.InnerHtml;
                }
            }
            return detail;
        }
    }
}
