namespace JSON.GTA.Utilities.ImageCore
{
    /// <summary>
    /// Specifies the interpolation mode.
    /// </summary>
    public enum ResampleOption
    {
        /// <summary>
        /// Specifies the default mode.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Specifies the low quality mode.
        /// </summary>
        Low = 1,

        /// <summary>
        /// Specifies the nearest-neighbor interpolation algorithm.
        /// </summary>
        NearestNeighbor = 5,

        /// <summary>
        /// Specifies the bilinear interpolation algorithm.
        /// </summary>
        Bilinear = 6,

        /// <summary>
        /// Specifies the bicubic interpolation algorithm.
        /// </summary>
        Bicubic = 7
    }
}
