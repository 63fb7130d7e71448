namespace JSON.GTA.Entity
{
    /// <summary>
    /// 表示带有Quantity属性的对象
    /// </summary>
    public interface IQuantity
    {
        /// <summary>
        /// 表示数量属性
        /// </summary>
        int Quantity { set; get; }
    }
}
