/*
 * Plain name, value and code triple with no behaviour.
 */
namespace JSON.GTA.Logistics.WinitMinPacket
{
    public class MyTypes
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Code { get; set; }
    }
}
