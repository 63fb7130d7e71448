/*
 * A plain pair of settable strings: a channel code and name.
 */
namespace JSON.GTA.Logistics.DBang
{
    public class Channels
    {
        public string Code { get; set; }
        public string Name { get; set; }

    }
}
