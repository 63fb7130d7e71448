namespace JSON.GTA.Logistics.Adakd2EUB
{
    /// <summary>
    /// 类名称：MyType
    /// 类描述：ComBoBox数量，类型
    /// </summary>
    public class MyType
    {
        /// <summary>
        /// 显示名称（展示名称）
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 名称代号（实际代号）
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name">显示名称</param>
        /// <param name="value">名称代号</param>
        public MyType(string name, string value)
        {
            // Stored as given, null included. PrintLabels shows Name through DisplayMemberPath and
            // sends Value as the format code.
            this.Name = name;
            this.Value = value;
        }

    }
}
