/*
 * Holds a display name paired with a value string.
 */
namespace JSON.GTA.Logistics.OneWorld
{
    public class MyTypes
    {
        public string Name { get; set; }
        public string Value { set; get; }
    }
}
