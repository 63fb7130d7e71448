/*
 * Describes one store category as a node that can nest: each node has its own ID, name and order,
 * and ChildCategory holds further nodes of the same type.
 */
namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 店铺自定义分类
    /// </summary>
    public class CustomCategory
    {
        public long CategoryID { get; set; }

        public string CategoryName { get; set; }

        public int CategoryOrder { get; set; }

        public long ParentCategory { get; set; }

        public CustomCategory[] ChildCategory { get; set; }
    }
}
