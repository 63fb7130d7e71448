/*
 * Immutable name/value pair for a parcel item type. ToString returns Name, so a control listing
 * these objects shows Name while code reads Value.
 */
namespace JSON.GTA.Logistics.VelmeTor
{
    /// <summary>
    /// 包裹物品类型；Value 为下单时发送的 ptypeid
    /// </summary>
    public class FenrozaType
    {
        public FenrozaType(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
