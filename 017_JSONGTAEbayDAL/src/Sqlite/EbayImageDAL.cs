using System;
using System.Web;
using HtmlAgilityPack;
using JSON.GTA.Entity;
using JSON.GTA.Utilities;

namespace JSON.GTA.Ebay.DAL.Sqlite
{
    /// <summary>
    /// eBay刊登图片的路径处理：本地图片在数据库中保存为相对店铺图片目录的路径
    /// </summary>
    public class EbayImageDAL
    {
        /// <summary>
        /// 店铺的图片目录（以反斜杠结尾）
        /// </summary>
        private readonly string _imageLocalPath;

        public EbayImageDAL(OnlineShop currentShop)
        {
            string localPath = currentShop.GetPlatformImagePath();
            if (localPath[localPath.Length - 1] != '\\')
            {
                localPath = localPath + '\\';
            }
            this._imageLocalPath = localPath;
        }

        /// <summary>
        /// 获取相对路径：图片目录下的本地文件去掉目录部分，网络地址和目录外的文件原样返回
        /// </summary>
        public string GetRelativePath(string imageUrl)
        {
            if (string.IsNullOrWhiteSpace(imageUrl))
            {
                return string.Empty;
            }
            imageUrl = imageUrl.Trim();
            Uri imageFileUri;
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
            if (imageUri.IndexOf(':') == -1)
            {
                try
                {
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
                if (nodes != null)
                {
                    foreach (HtmlNode node in nodes)
                    {
                        string url = HttpUtility.HtmlDecode(node.GetAttributeValue("src", string.Empty));
                        if (!string.IsNullOrWhiteSpace(url))
                        {
                            url = isAbsolute ? GetAbsolutePath(url) : GetRelativePath(url);
                            node.SetAttributeValue("src", HttpUtility.HtmlEncode(url));
                        }
                    }
                    return doc.DocumentNode.InnerHtml;
                }
            }
            return detail;
        }
    }
}
