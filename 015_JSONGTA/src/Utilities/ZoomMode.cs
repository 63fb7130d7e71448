using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 缩放方式
    /// </summary>
    public enum ZoomMode
    {
        /// <summary>
        /// 按宽度
        /// </summary>
        Width = 0,

        /// <summary>
        /// 按高度
        /// </summary>
        Height = 1,

        /// <summary>
        /// 自动按宽度和高度最小值
        /// </summary>
        WidthAndHeight = 2,

        /// <summary>
        /// 按宽度和高度的最大值
        /// </summary>
        MaxValue = 3,

        /// <summary>
        /// 按比例
        /// </summary>
        Percent = 4
    }
}
