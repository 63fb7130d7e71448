/*
 * One node of the product category tree, nesting its sub-nodes recursively in the Children array.
 */
namespace JSON.GTA.Magento.Entity
{
    /// <summary>
    /// 产品分类树的节点
    /// </summary>
    public class MgtCategory
    {
        public int CategoryId { get; set; }

        public string Name { get; set; }

        public bool IsActive { get; set; }

        public int Level { get; set; }

        public int Postion { get; set; }

        public MgtCategory[] Children { get; set; }
    }
}
