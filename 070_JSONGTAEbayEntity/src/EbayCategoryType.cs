namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// eBay站点的主分类
    /// </summary>
    public class EbayCategoryType
    {
    }
}
