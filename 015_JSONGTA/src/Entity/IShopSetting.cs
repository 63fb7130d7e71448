namespace JSON.GTA.Entity
{
    /// <summary>
    /// 店铺的不同系统公用的设置接口
    /// </summary>
    public interface IShopSetting
    {
        /// <summary>
        /// 把相关的设置信息以特定的格式序列化为字符串
        /// </summary>
        string Serialization();

        /// <summary>
        /// 把一段序列化的字符串中解析并恢复相对对象
        /// </summary>
        /// <param name="settingstring">原始的待序列化字符串</param>
        /// <returns></returns>
        IShopSetting DeSerialization(string settingstring);
    }
}
