/*
 * An immutable pair of a Name and a Value, used for warehouse entries. Its CompareTo methods order
 * instances by their Value string. A null argument, or one that is not an ExpressType, returns -1
 * and so sorts after this instance.
 */
using System;

namespace JSON.GTA.Logistics.GalnoVan
{
    public class ExpressType
    {
        public ExpressType(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }
        public string Name { get; private set; }
        public string Value { get; private set; }

        public int CompareTo(object obj)
        {
            return this.CompareTo(obj as ExpressType);
        }

        public int CompareTo(ExpressType other)
        {
            if (other == null)
            {
                return -1;
            }
            return this.Value.CompareTo(other.Value);
        }
    }
}
