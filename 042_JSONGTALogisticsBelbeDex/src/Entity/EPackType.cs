/*
 * Pairs a display name for a declaration unit with its code value; each instance is one entry in
 * the unit choice list.
 */
namespace JSON.GTA.Logistics.BelbeDex.Entity
{
    public class EPackType
    {
        public EPackType(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name
        {
            get;
            set;
        }

        public string Value
        {
            get;
            set;
        }
    }
}
