using Newtonsoft.Json;

namespace JSON.GTA.Utilities
{
    /// <summary>
    /// 调整方式
    /// </summary>
    public enum AdjustWay
    {
        /// <summary>
        /// 增加
        /// </summary>
        Add,

        /// <summary>
        /// 减少
        /// </summary>
        Subtract,

        /// <summary>
        /// 乘以
        /// </summary>
        Multiply,

        /// <summary>
        /// 除以
        /// </summary>
        Divide,

        /// <summary>
        /// 替换
        /// </summary>
        Replace
    }
}
