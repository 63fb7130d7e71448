/*
 * Plain data holder for a freight template's id, its name and whether it is the default.
 */
namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 运费模板
    /// </summary>
    public class AliFreightTemplate
    {
        public long ID { get; set; }

        public string Name { get; set; }

        public bool IsDefault { get; set; }
    }
}
