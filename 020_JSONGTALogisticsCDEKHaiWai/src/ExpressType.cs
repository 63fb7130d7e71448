/*
 * Holds an immutable pair of display name and code, used here as a target warehouse choice, and
 * orders instances by their Value string.
 */
namespace JSON.GTA.Logistics.CDEKHaiWai
{
    /// <summary>
    /// 配送方式
    /// </summary>
    public class ExpressType
    {
        public ExpressType(string name, string value)
        {
            this.Name = name;
            this.Value = value;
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
            return CompareTo(obj as ExpressType);
        }

        /// <summary>
        /// A null other returns -1, so it sorts after this instance. Otherwise the two Value
        /// strings are compared with the current culture's string comparison.
        /// </summary>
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
