/*
 * A mutable pair of a display Name and a string Value.
 */
namespace JSON.GTA.Logistics.GalnoVan
{
   public class MyTypes
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
