/*
 * Pairs a display name with a code value, as used for unit and package choices.
 */
namespace JSON.GTA.Logistics.DBang
{
    public class MyTypes
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
