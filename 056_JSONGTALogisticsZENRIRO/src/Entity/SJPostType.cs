/*
 * Holds a name and value, plus an id when the three-argument constructor is used; all are set only
 * by the constructors, and instances sort by Value.
 */
namespace JSON.GTA.Logistics.ZENRIRO.Entity
{
    using System;

    public class SJPostType : IComparable, IComparable<SJPostType>
    {
        public SJPostType(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        public SJPostType(string name, string value, string id)
        {
            this.Name = name;
            this.Value = value;
            this.Id = id;
        }

        public string Id
        {
            get;
            private set;
        }

        public string Name
        {
            get;
            private set;
        }

        public string Value
        {
            get;
            private set;
        }

        public int CompareTo(object obj)
        {
            // An object that is not an SJPostType becomes null here, so it is handled as null.
            return this.CompareTo(obj as SJPostType);
        }

        public int CompareTo(SJPostType other)
        {
            if (other == null)
            {
                // A null other sorts after this instance.
                return -1;
            }

            // Culture-sensitive string comparison; a null Value on this instance throws.
            return this.Value.CompareTo(other.Value);
        }
    }
}
