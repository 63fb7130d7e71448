/*
 * Holds one image from the image bank: id, display name, URL, group, pixel size, how many products
 * reference it, and file size. Every value arrives through the constructor, and the private
 * setters keep it fixed afterwards, so a changed image needs a new instance.
 */
namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 图片银行中的图片
    /// </summary>
    public class AliImage2
    {
        /// <summary>
        /// Takes the values in the same order as the properties below and stores each one as given,
        /// with no checks on sizes or counts.
        /// </summary>
        public AliImage2(long id, string displayName, string url, long groupId, int width, int height, int referenceCount, long fileSize)
        {
            this.Id = id;
            this.DisplayName = displayName;
            this.Url = url;
            this.GroupId = groupId;
            this.Width = width;
            this.Height = height;
            this.ReferenceCount = referenceCount;
            this.FileSize = fileSize;
        }

        public long Id { get; private set; }

        public string DisplayName { get; private set; }

        public string Url { get; private set; }

        public long GroupId { get; private set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        /// <summary>
        /// 被产品引用的次数
        /// </summary>
        public int ReferenceCount { get; private set; }

        public long FileSize { get; private set; }
    }
}
