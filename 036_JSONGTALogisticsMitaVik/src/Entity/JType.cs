/*
 * Holds a display name and a value as two strings; both are set only by the constructor and cannot
 * be changed from outside the class.
 */
namespace JSON.GTA.Logistics.MitaVik.Entity
{
    /// <summary>
    /// 名称和值：仓库（名称、仓库代码）、运输渠道（渠道名称）、产品类型
    /// </summary>
    public class JType
    {
        public JType(string name, string value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; private set; }
    }
}
