/*
 * Pairs a display name with a value string. Unlike ShipChnlSellerType, both properties stay
 * settable after construction.
 */
namespace JSON.GTA.Logistics.GalnoVan
{
    /// <summary>
    /// 名称和值（币种、是否退回等选项）
    /// </summary>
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
