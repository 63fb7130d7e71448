namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 文件格式
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// 未知
        /// </summary>
        None = 0,

        /// <summary>
        /// JPG
        /// </summary>
        JPG = 255216,

        Jpeg = JPG,

        /// <summary>
        /// GIF
        /// </summary>
        GIF = 7173,

        Gif = GIF,

        /// <summary>
        /// PNG
        /// </summary>
        PNG = 13780,

        Png = PNG,

        /// <summary>
        /// SWF
        /// </summary>
        SWF = 6787,

        /// <summary>
        /// RAR
        /// </summary>
        RAR = 8297,

        /// <summary>
        /// ZIP
        /// </summary>
        ZIP = 8075,

        /// <summary>
        /// 7Z
        /// </summary>
        _7Z = 55122,

        /// <summary>
        /// XLS
        /// </summary>
        XLS = 208207,

        /// <summary>
        /// XLSX
        /// </summary>
        XLSX = 8075,
        /// <summary>
        /// A new member needs a value not used above. ZIP and XLSX share 8075, so they compare
        /// equal, and converting 8075 back to a name yields only one of them.
        /// </summary>
        bmp = 6677
    }
}
