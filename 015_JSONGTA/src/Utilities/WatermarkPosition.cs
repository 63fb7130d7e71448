namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 水印位置
    /// </summary>
    public enum WatermarkPosition
    {
        /// <summary>
        /// 由X和Y坐标决定
        /// </summary>
        Absolute = 0,

        /// <summary>
        /// 左上
        /// </summary>
        TopLeft = 1,

        /// <summary>
        /// 右上
        /// </summary>
        TopRight = 2,

        /// <summary>
        /// 上中
        /// </summary>
        TopMiddle = 3,

        /// <summary>
        /// 左下
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// 右下
        /// </summary>
        BottomRight = 5,

        /// <summary>
        /// 下中
        /// </summary>
        BottomMiddle = 6,

        /// <summary>
        /// 左中
        /// </summary>
        MiddleLeft = 7,

        /// <summary>
        /// 右中
        /// </summary>
        MiddleRight = 8,

        /// <summary>
        /// 正中
        /// </summary>
        Center = 9
    }
}
