using System.Xml.Serialization;

namespace JSON.GTA.Logistics.EKT
{
    /// <summary>
    /// 渠道
    /// </summary>
    public class ETKChannel
    {
        /// <summary>
        /// All values are fixed at construction; the private setters keep instances unchanged
        /// afterwards.
        /// </summary>
        public ETKChannel(string nameCn, string nameEn, string code, string wareCode)
        {
            this.NameCn = nameCn;
            this.NameEn = nameEn;
            this.Code = code;
            this.WareCode = wareCode;
        }
        /// <summary>
        /// 中文名称
        /// </summary>
        public string NameCn { get; private set; }
        /// <summary>
        /// 英文名称
        /// </summary>
        public string NameEn { get; private set; }
        /// <summary>
        /// 渠道代码
        /// </summary>
        public string Code { get; private set; }
        /// <summary>
        /// 库位代码
        /// </summary>
        public string WareCode { get; private set; }
    }

    /// <summary>
    /// 仓库
    /// </summary>
    public class ETKWarehouse
    {
        /// <summary>
        /// All values are fixed at construction; the private setters keep instances unchanged
        /// afterwards.
        /// </summary>
        public ETKWarehouse(string name, string code, string countryCode)
        {
            this.Name = name;
            this.Code = code;
            this.CountryCode = countryCode;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// 代码
        /// </summary>
        public string Code { get; private set; }
        /// <summary>
        /// 国家
        /// </summary>
        public string CountryCode { get; private set; }
    }
}
