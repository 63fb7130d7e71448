/*
 * Holds a privately set name and value, plus an Id that only the three-argument constructor sets,
 * and orders instances by Value through culture-sensitive string comparison.
 */
namespace JSON.GTA.Logistics.GaldeTra.Entity
{
    using System;

    public class XPPostType : IComparable, IComparable<XPPostType>
    {
        public XPPostType(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        public XPPostType(string name, string value, string id)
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
            return this.CompareTo(obj as XPPostType);
        }

        /// <summary>
        /// A null other, or any non-XPPostType passed to the object overload, yields -1 so this
        /// instance sorts first; this instance's Value must be non-null or the comparison throws
        /// NullReferenceException.
        /// </summary>
        public int CompareTo(XPPostType other)
        {
            if (other == null)
            {
                return -1;
            }

            return this.Value.CompareTo(other.Value);
        }
    }
}
