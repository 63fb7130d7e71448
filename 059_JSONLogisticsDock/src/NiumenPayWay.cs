using System.ComponentModel.DataAnnotations;

namespace JSON.LogisticsDock
{
    /// <summary>
    /// 牛门付款方式枚举
    /// </summary>
    public enum NiumenPayWay
    {
        /// <summary>
        /// 月结
        /// </summary>
        [Display(Name = "月结", Description = "0")]
        PayMouth = 0,
        /// <summary>
        /// 现付
        /// </summary>
        [Display(Name = "现付", Description = "1")]
        PayNow = 1,
        /// <summary>
        /// 到付
        /// </summary>
        [Display(Name = "到付", Description = "2")]
        PayArrive = 2,
        /// <summary>
        /// Balanced, Cash and Arrive name 0, 1 and 2 again. They add no pay way, and ToString may
        /// return either name.
        /// </summary>
        Balanced = PayMouth,
        Cash = PayNow,
        Arrive = PayArrive
    }
}
