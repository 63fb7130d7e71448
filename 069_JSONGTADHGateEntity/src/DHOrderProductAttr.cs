namespace JSON.GTA.DHGate.Entity
{
    /// <summary>
    /// 订单产品属性（英文名、中文名、英文值、中文值）
    /// </summary>
    public class DHOrderProductAttr
    {
        /// <summary>
        /// 属性名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 属性中文名
        /// </summary>
        public string NameCN { get; set; }

        /// <summary>
        /// 属性值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 属性中文值
        /// </summary>
        public string ValueCN { get; set; }
    }
}
