/*
 * Holds a pair of strings: a Name and its Value.
 */
namespace JSON.GTA.Logistics.HY_express
{
    public class MyType
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
