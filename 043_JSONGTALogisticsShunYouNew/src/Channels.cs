/*
 * A shipping channel as a code and display name pair.
 */
namespace JSON.GTA.Logistics.ShunYouNew
{
    public class Channels
    {
        public string Code { get; set; }
        public string Name { get; set; }

    }
}
