/*
 * Plain data shapes for image storage: totals for the image bank, stored images and image groups,
 * the outcome of an upload, and an enum of image locations. None of these types holds logic or
 * refers to another, so each one is filled and read on its own.
 */
using System.Collections.Generic;

namespace MS.Sdk
{
    public class PhotoBankInfo
    {
        /// <summary>
        /// 图片银行容量
        /// </summary>
        public string Capicity { get; set; }

        /// <summary>
        /// 已用空间
        /// </summary>
        public string Useage { get; set; }
    }

    public enum ImageLocationTypeEnum
    {
        none,
        my_photo_bank,
        shop_product_desc,
        community_photo_bank
    }

    public class ImageInfo
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string Url { get; set; }

        public string GroupId { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public int ReferenceCount { get; set; }

        public long FileSize { get; set; }
    }

    public class ImageGroupInfo
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }

    public class UploadImageInfo
    {
        public string Name { get; set; }

        public string Url { get; set; }

        public string Status { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        /// <summary>
        /// Capicity and Useage are doubles here but strings in PhotoBankInfo, so moving the figures
        /// between the two types needs a parse or a format step.
        /// </summary>
        public double Capicity { get; set; }

        public double Useage { get; set; }
    }
}
