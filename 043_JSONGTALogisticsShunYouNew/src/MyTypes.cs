/*
 * Display name and code pair for choices such as units.
 */
namespace JSON.GTA.Logistics.ShunYouNew
{
    public class MyTypes
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
