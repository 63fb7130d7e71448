/*
 * Immutable partition template: the constructor copies id, code, both names, sort order and status
 * into read-only properties.
 */
namespace JSON.GTA.Logistics.LorleLia
{
    /// <summary>
    /// 模块区域（分区模板）
    /// </summary>
    public class PartitionTemplate
    {
        /// <summary>
        /// Arguments are stored as given, without checks, so null strings and negative Sort values
        /// are kept.
        /// </summary>
        public PartitionTemplate(string id, string code, string cnName, string enName, int sort, string status)
        {
            Id = id;
            Code = code;
            CnName = cnName;
            EnName = enName;
            Sort = sort;
            Status = status;
        }

        public string Id { get; private set; }

        public string Code { get; private set; }

        public string CnName { get; private set; }

        public string EnName { get; private set; }

        public int Sort { get; private set; }

        public string Status { get; private set; }

        public PartitionType PartitionType { get; private set; }
    }
}
