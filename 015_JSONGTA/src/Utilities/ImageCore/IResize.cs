using System.Drawing;

namespace JSON.GTA.Utilities.ImageCore
{
    /// <summary>
    /// 图片处理接口
    /// </summary>
    public interface IResize
    {
        /// <summary>
        /// 缩小图片
        /// </summary>
        /// <param name="image">源图片</param>
        /// <returns>处理后的结果</returns>
        Bitmap Resize(Image image);

        /// <summary>
        /// 图像高质量缩放模式
        /// </summary>
        ResampleOption ResampleMode { get; set; }
    }
}
