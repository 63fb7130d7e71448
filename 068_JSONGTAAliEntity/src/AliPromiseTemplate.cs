namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 服务承诺模板
    /// </summary>
    public class AliPromiseTemplate
    {
        /// <summary>
        /// 平台模板ID
        /// </summary>
        public long OnineID { get; set; }

        public string Name { get; set; }
    }
}
