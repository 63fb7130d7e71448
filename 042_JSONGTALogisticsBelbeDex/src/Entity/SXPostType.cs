/*
 * Sorts post types by their Value string, using the Id-less or Id-bearing constructor to fix all
 * three properties once. A null comparand, or an object that is not an SXPostType, returns -1, so
 * such entries sort after real ones.
 */
namespace JSON.GTA.Logistics.BelbeDex.Entity
{
    using System;

    public class SXPostType : IComparable, IComparable<SXPostType>
    {
        public SXPostType(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        public SXPostType(string name, string value, string id)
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
            return this.CompareTo(obj as SXPostType);
        }

        public int CompareTo(SXPostType other)
        {
            if (other == null)
            {
                return -1;
            }

            // Uses string.CompareTo, which is culture-sensitive. For example, "A1" orders before
            // "B1".
            return this.Value.CompareTo(other.Value);
        }
    }
}
