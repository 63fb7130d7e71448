/*
 * Name/value option set once through the constructor. ToString is not overridden, so displaying
 * Name needs an explicit binding to it.
 */
namespace JSON.GTA.Logistics.TELBEDEX
{
    /// <summary>
    /// 选项：显示名称和提交的值（投递方式）
    /// </summary>
    public class Map
    {
        public Map(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }
}
