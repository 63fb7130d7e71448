/*
 * Wraps one image address, either a local file or a web address. Instances can only be built
 * through the Create factories, which reject blank addresses.
 */
using System.Linq;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 产品图片（本地文件或网络地址）
    /// </summary>
    public class AliProductImage
    {
        private AliProductImage(string imageUri)
        {
            this.ImageUri = imageUri;
        }

        public string ImageUri { get; private set; }

        /// <summary>
        /// 地址为空时返回 null
        /// </summary>
        public static AliProductImage Create(string imageUri)
        {
            // A null, empty or whitespace-only address yields null rather than an image.
            return string.IsNullOrWhiteSpace(imageUri) ? null : new AliProductImage(imageUri);
        }

        /// <summary>
        /// 跳过空地址
        /// </summary>
        public static AliProductImage[] Create(string[] imageUris)
        {
            // Blank entries are dropped, so the result can be shorter than the input: ["a.jpg", "
            // ", "b.jpg"] gives two images. A null array throws from Where.
            return imageUris.Where(u => !string.IsNullOrWhiteSpace(u)).Select(u => new AliProductImage(u)).ToArray();
        }
    }
}
