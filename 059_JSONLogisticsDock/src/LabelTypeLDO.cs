namespace JSON.LogisticsDock
{
    /// <summary>
    /// 标签打印类型
    /// </summary>
    public class LabelTypeLDO
    {

        /// <summary>
        /// 类型描述
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 类型值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 初始化标签打印类
        /// </summary>
        /// <param name="name">类型名称</param>
        /// <param name="value">类型值</param>
        public LabelTypeLDO(string name, string value)
        {
            // Remark is not set by the constructor and stays null unless assigned.
            this.Name = name;
            this.Value = value;
        }
    }
}
