/*
 * A free-form name and value pair that serves as one custom attribute of a product.
 */
namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 产品的自定义属性
    /// </summary>
    public class AliProductCustomProperty
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
