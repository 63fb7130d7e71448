/*
 * Immutable option pairing a display Name with the Value that is submitted, both fixed at
 * construction.
 */
namespace JSON.GTA.Logistics.EKT
{
    /// <summary>
    /// 选项：显示名称和提交的值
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
