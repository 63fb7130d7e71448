namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 错误类型
    /// </summary>
    public enum ErrorType
    {
        /// <summary>
        /// 错误
        /// </summary>
        Error
    }
}
