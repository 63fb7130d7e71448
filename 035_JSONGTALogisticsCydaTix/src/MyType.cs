/*
 * Holds a name string and a value string, both set by the constructor and writable afterwards.
 */
namespace JSON.GTA.Logistics.CydaTix
{
    public class MyType
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public MyType(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
