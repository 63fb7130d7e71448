/*
 * Describes one carrier channel as a name and value pair with optional details. The shorter
 * constructors chain down, defaulting details to null and, with a single argument, using the value
 * as the name too.
 */
namespace JSON.LogisticsDock
{
    /// <summary>
    /// 开通渠道
    /// </summary>
    public class LogisticsChannelLDO
    {
        public string Name { get; private set; }
        public string Value { get; private set; }
        /// <summary>
        /// WHCode and WHName stay publicly settable, while Name, Value and Details are fixed at
        /// construction.
        /// </summary>
        public string WHCode { get; set; }
        public string WHName { get; set; }
        public string Details { get; private set; }

        public LogisticsChannelLDO(string name, string value, string details)
        {
            this.Name = name;
            this.Value = value;
            this.Details = details;
        }
        public LogisticsChannelLDO(string name, string value)
            : this(name, value, null)
        { }
        public LogisticsChannelLDO(string value)
            : this(value, value)
        { }
    }
}
