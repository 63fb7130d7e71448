/*
 * Holds types for image uploads and the image bank: the upload outcome with image size and bank
 * capacity, where an image is located, and image bank groups. Each class takes all its values
 * through its constructor and has private setters.
 */
namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 图片上传结果的状态（平台的名称）
    /// </summary>
    public enum UploadImageStatus
    {
        AlibabaImageUrl
    }

    /// <summary>
    /// 图片上传结果和图片银行的容量
    /// </summary>
    public class UploadImageResult
    {
        public UploadImageResult(string name, string url, UploadImageStatus status, int width, int height, double capicity, double useage)
        {
            this.Name = name;
            this.Url = url;
            this.Status = status;
            this.Width = width;
            this.Height = height;
            // Capicity and Useage are stored exactly as passed; nothing checks that usage stays
            // within capacity.
            this.Capicity = capicity;
            this.Useage = useage;
        }

        public string Name { get; private set; }

        public string Url { get; private set; }

        public UploadImageStatus Status { get; private set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        /// <summary>
        /// 图片银行总容量
        /// </summary>
        public double Capicity { get; private set; }

        /// <summary>
        /// 图片银行已用容量
        /// </summary>
        public double Useage { get; private set; }
    }

    /// <summary>
    /// 图片所在的位置
    /// </summary>
    public enum ImageLocationType
    {
        /// <summary>
        /// None has the value 0, so an unset ImageLocationType field reads as None.
        /// </summary>
        None,
        AtMyPhotoBank,
        AtShopProductDescription,
        AtCommunityPhotoBank
    }

    /// <summary>
    /// 图片银行的分组
    /// </summary>
    public class AliImageGroup2
    {
        /// <summary>
        /// Id and Name are fixed here and cannot be changed later.
        /// </summary>
        public AliImageGroup2(long id, string name)
        {
            this.Id = id;
            this.Name = name;
        }

        public long Id { get; private set; }

        public string Name { get; private set; }
    }
}
