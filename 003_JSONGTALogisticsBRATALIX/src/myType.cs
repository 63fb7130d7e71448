/*
 * Pairs a display name with a value string; both stay settable after construction.
 */
namespace JSON.GTA.Logistics.BRATALIX
{
    public class MyType
    {
        public MyType(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }
    }
}
