/*
 * Pairs a display name with a code value and an optional Id, and orders instances by that code.
 */
using System;

namespace JSON.GTA.Logistics.DranoRo.Entity
{
    /// <summary>
    /// 邮件类型
    /// </summary>
    public class BPostType : System.IComparable, IComparable<BPostType>
    {
        /// <summary>
        /// 邮件类型
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="value">值</param>
        public BPostType(string name, string value)
        {
            // This constructor leaves Id null; only the three-argument constructor sets it.
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// 邮件类型
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="value">值</param>
        public BPostType(string name, string value, string id)
        {
            this.Name = name;
            this.Value = value;
            this.Id = id;
        }

        public string Id { get; private set; }

        /// <summary>
        /// 邮件类型名称
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; private set; }



        public int CompareTo(object obj)
        {
            // The as cast turns null, or any argument that is not a BPostType, into null, which
            // then compares as -1.
            return CompareTo(obj as BPostType);
        }

        public int CompareTo(BPostType other)
        {
            // A null other sorts after this instance.
            if (other == null)
                return -1;

            // Ordering uses the string CompareTo on Value, so this instance's Value must not be
            // null.
            return this.Value.CompareTo(other.Value);
        }
    }
}
