/*
 * Holds one logistics channel as a code paired with its display name.
 */
namespace JSON.GTA.Logistics.YunTu
{
    public class Channels
    {
        public string Code { set; get; }
        public string Name { set; get; }
    }
}
