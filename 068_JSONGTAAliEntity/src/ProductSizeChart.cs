/*
 * Holds one size chart template: its platform ID, name, model name and whether it is the default.
 */
namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 尺码表模板
    /// </summary>
    public class ProductSizeChart
    {
        public long SizeChartId { get; set; }

        public string Name { get; set; }

        public string ModelName { get; set; }

        /// <summary>
        /// 是否默认模板
        /// </summary>
        public bool Default { get; set; }
    }
}
