/*
 * Converts product image paths between absolute file locations and paths relative to the shop's
 * local platform image folder. The constructor fixes that folder with a trailing backslash.
 * GetRelativePath strips the folder prefix from file URIs under it, and GetAbsolutePath joins
 * colon-free paths back onto it. ProccessDetailImage applies one of the two to every img src in a
 * detail HTML fragment.
 */
using System;
using HtmlAgilityPack;
using JSON.GTA.Entity;
using JSON.GTA.Utilities;
using System.Web;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 处理图片路径的
    /// </summary>
    internal class ImageHelper
    {
        /// <summary>
        /// 阿里巴巴本地店铺的图片路径
        /// </summary>
        private readonly string _imageLocalPath;

        /// <summary>
        /// 用给定的店铺初始化一个阿里巴巴的产品图片处理辅助类
        /// </summary>
        /// <param name="currentShop"></param>
        public ImageHelper(OnlineShop currentShop)
        {
            // The folder path must be non-empty, because its last character is read next. For
            // example, "D:\img" is stored as "D:\img\".
            string localPath = currentShop.GetPlatformImagePath();

            if (localPath[localPath.Length - 1] != '\\')
            {
                localPath = localPath + '\\';
            }

            this._imageLocalPath = localPath;
        }


        /// <summary>
        /// 获取相对路径
        /// </summary>
        /// <param name="imageUrl">要获取相对路径的图片URL为空返回空字符串</param>
        public string GetRelativePath(string imageUrl)
        {
            if (string.IsNullOrWhiteSpace(imageUrl))
            {
                return string.Empty;
            }

            imageUrl = imageUrl.Trim();

            Uri imageFileUri;

            // Strips the folder only for absolute file URIs whose local path starts with it,
            // compared case-insensitively, and is strictly longer, so the folder itself never
            // becomes an empty path. For example, with folder "D:\img\", a URI with local path
            // "D:\img\a\b.jpg" gives "a\b.jpg".
            if (Uri.TryCreate(StringUtility.CompletionUri(imageUrl), UriKind.Absolute, out imageFileUri) && imageFileUri.IsFile
                && imageFileUri.LocalPath.Length > this._imageLocalPath.Length && string.Compare(this._imageLocalPath, imageFileUri.LocalPath.Substring(0, this._imageLocalPath.Length), true)==0)
            {
                return imageFileUri.LocalPath.Substring(this._imageLocalPath.Length);
            }


            // Web URLs, files outside the folder and unparsable values come back trimmed but
            // otherwise unchanged.
            return imageUrl;
        }

        /// <summary>
        /// 获取绝对路径
        /// </summary>
        /// <param name="imageUri">要获取绝对路径的图片URL参数为空返回空字符串</param>
        public string GetAbsolutePath(string imageUri)
        {
            if (string.IsNullOrWhiteSpace(imageUri))
            {
                return string.Empty;
            }
            // A value with no colon has neither a URI scheme nor a drive letter, so it is treated
            // as relative to the image folder. For example, "a\b.jpg" becomes "D:\img\a\b.jpg".
            if (imageUri.IndexOf(':') == -1)
            {
                string absolutePath;
                try
                {
                    absolutePath = System.IO.Path.Combine(this._imageLocalPath, imageUri);
                }
                catch {
                    // If Path.Combine rejects the value, for example for invalid path characters,
                    // the input is returned unchanged.
                    absolutePath = imageUri;
                }

                return absolutePath;
            }
            else
            {
                return imageUri;
            }
        }


        /// <summary>
        /// 产品详细中的图片路径操作
        /// </summary>
        public string ProccessDetailImage(string detail, bool IsAbsolute)
        {
            if (!string.IsNullOrWhiteSpace(detail))
            {
                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(detail);
                const string ImageSelector = "//img";
                // HtmlAgilityPack returns null rather than an empty collection when nothing
                // matches.
                HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes(ImageSelector);
                if (nodes != null)
                {
                    foreach (HtmlNode node in nodes)
                    {
                        string url = node.GetAttributeValue("src", string.Empty);
                        // The src is decoded first and encoded again when written back, so
                        // entities such as &amp; are not encoded twice.
                        url = HttpUtility.HtmlDecode(url);
                        // An empty or whitespace src is left as it was.
                        if (!string.IsNullOrWhiteSpace(url))
                        {
                            if (IsAbsolute)
                            {

                                url = GetAbsolutePath(url);
                            }
                            else
                            {
                                url = GetRelativePath(url);
                            }

                            node.SetAttributeValue("src", HttpUtility.HtmlEncode(url));
                        }
                    }
                    // The HTML is re-serialized only when at least one img exists. Otherwise the
                    // original string is returned unchanged.
                    return doc.DocumentNode.InnerHtml;
                }
            }
            return detail;
        }
    }
}
