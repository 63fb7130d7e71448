namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 国家代码与名称
    /// </summary>
    public class CountryCode
    {
        /// <summary>
        /// 两位国家代码
        /// </summary>
        public string Code { get; set; }

        public string EnName { get; set; }

        public string CnName { get; set; }
    }
}
