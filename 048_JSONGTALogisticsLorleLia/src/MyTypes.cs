/*
 * Immutable name/value pair: the constructor stores both strings, and the properties expose them
 * read-only afterwards.
 */
namespace JSON.GTA.Logistics.LorleLia
{
    /// <summary>
    /// 名称和提交的代码
    /// </summary>
    public class MyTypes
    {
        public MyTypes(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }
}
