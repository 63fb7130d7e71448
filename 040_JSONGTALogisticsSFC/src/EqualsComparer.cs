namespace JSON.GTA.Logistics.SFC
{
    /// <summary>
    /// 判断两个对象是否相等
    /// </summary>
    public delegate bool EqualsComparer<T>(T x, T y);
}
