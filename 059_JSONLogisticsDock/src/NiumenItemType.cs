using System.ComponentModel.DataAnnotations;

namespace JSON.LogisticsDock
{
    /// <summary>
    /// 牛门物品类型
    /// </summary>
    public enum NiumenItemType
    {
        /// <summary>
        /// 文件
        /// </summary>
        [Display(Name = "文件", Description = "0")]
        File = 0,
        /// <summary>
        /// 包裹
        /// </summary>
        [Display(Name = "包裹", Description = "1")]
        Pack = 1,
        /// <summary>
        /// 防水袋
        /// </summary>
        [Display(Name = "防水袋", Description = "2")]
        Bag = 2,
        /// <summary>
        /// General and PostalParcel are extra names for 0 and 1. They add no item type and carry no
        /// Display attribute.
        /// </summary>
        General = File,
        PostalParcel = Pack
    }
}
