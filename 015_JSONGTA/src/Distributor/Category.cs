namespace JSON.GTA.Distributor
{
    /// <summary>
    /// 产品类目
    /// </summary>
    public class Category
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 英文名称
        /// </summary>
        public string EName { get; set; }
        /// <summary>
        /// CODE
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 平台编号
        /// </summary>
        public string PlatformId { get; set; }

        /// <summary>
        /// 是否叶子节点
        /// </summary>
        public bool IsLeaf { get; set; }
        /// <summary>
        /// 是否激活
        /// </summary>
        public bool Active { get; set; }
        /// <summary>
        /// 类目数据
        /// </summary>
        public Category[] ChildCategories { get; set; }
    }
}
