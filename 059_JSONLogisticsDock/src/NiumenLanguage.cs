using System.ComponentModel.DataAnnotations;

namespace JSON.LogisticsDock
{
    /// <summary>
    /// 牛门地域
    /// </summary>
    public enum NiumenLanguage
    {
        /// <summary>
        /// 中国大陆
        /// </summary>
        [Display(Name = "中国大陆", Description = "0")]
        ChineseMainland = 0,
        /// <summary>
        /// 华语
        /// </summary>
        [Display(Name = "华语", Description = "1")]
        ChineseOther = 1,
        /// <summary>
        /// 其它地域
        /// </summary>
        [Display(Name = "其它地域", Description = "2")]
        Other = 2,
        /// <summary>
        /// EN is another name for 2 (Other). Parsing "EN" or "Other" gives the same value, and
        /// ToString may return either name.
        /// </summary>
        EN = Other
    }
}
