namespace JSON.GTA.Logistics.LorleLia
{
    /// <summary>
    /// 区段代码
    /// </summary>
    public enum PartitionType
    {
        /// <summary>
        /// 普通
        /// </summary>
        E = 0,
        /// <summary>
        /// 包裹
        /// </summary>
        I = 1
    }
    
}
