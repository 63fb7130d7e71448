/*
 * A plain name/value pair of two strings with no behaviour.
 */
namespace JSON.GTA.Logistics.SFC
{
    // 自定义数据类型 
    public class MyTypes
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
