using System.ComponentModel.DataAnnotations;

namespace JSON.GTA.Logistics.DBang
{
    /// <summary>
    /// 物品行邮属性
    /// </summary>
    public enum PackageTypes
    {
        /// <summary>
        /// 礼品
        /// </summary>
        [Display(Name = "礼品")]
        Gif,
        /// <summary>
        /// 商品货样
        /// </summary>
        [Display(Name = "商品货样")]
        CommercialSample,
        /// <summary>
        /// 文件
        /// </summary>
        [Display(Name = "文件")]
        Document,
        /// <summary>
        /// 其他
        /// </summary>
        [Display(Name = "其他")]
        Other
    }
}
