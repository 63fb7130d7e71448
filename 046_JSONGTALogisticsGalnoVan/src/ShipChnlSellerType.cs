/*
 * Holds a shipping channel's name and value. The constructor fixes both, because their setters are
 * private.
 */
namespace JSON.GTA.Logistics.GalnoVan
{
    /// <summary>
    /// 发货方式：名称和物流商代码
    /// </summary>
    public class ShipChnlSellerType
    {
        public ShipChnlSellerType(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }
    }
}
