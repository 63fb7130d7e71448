/*
 * Plain data holder pairing a string Code with a Name.
 */
namespace JSON.GTA.Logistics.Weldetor
{
    public class Channels
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
