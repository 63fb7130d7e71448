namespace JSON.GTA.Utilities
{
    /// <summary>
    /// xml数据类型
    /// </summary>
    public enum XmlDataType
    {
        /// <summary>
        /// 广告按钮
        /// </summary>
        ADButton
    }
}
