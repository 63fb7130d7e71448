/*
 * Holds a channel's identifier and display name; ToString returns the name, so bound lists and
 * plain text show it.
 */
namespace JSON.GTA.Logistics.VelmeTor
{
    public class FenrozaChannel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
