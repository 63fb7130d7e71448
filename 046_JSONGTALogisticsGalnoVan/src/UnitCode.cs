/*
 * Two enums whose Display attributes carry a second label: unit members map to unit codes, and
 * currency codes map to display names. No member has an explicit value, so each number is its
 * position: 米 is 0 and 箱 is 7, CNY is 0 and MNT is 14.
 */
using System.ComponentModel.DataAnnotations;

namespace JSON.GTA.Logistics.GalnoVan
{
    /// <summary>
    /// 单位码
    /// </summary>
    public enum UnitCode
    {
        [Display(Name = "MTR")]
        米,//MTR  
        [Display(Name = "DZN")]
        打,//DZN
        [Display(Name = " KG")]
        公斤,// KG
        [Display(Name = "PCE")]
        件,//PCE
        [Display(Name = "SET")]
        套,//SET
        [Display(Name = "PR")]
        双,//PR
        [Display(Name = "EA")]
        单个,//EA
        [Display(Name = "BOX")]
        箱//BOX
    }

    /// <summary>
    /// 币种代码
    /// </summary>
    public enum CurrencyCode
    {
        /// <summary>
        /// Inserting or reordering members shifts every later number wherever these enums are
        /// stored as integers.
        /// </summary>
        [Display(Name = "人民币")]
        CNY,
        [Display(Name = "港币")]
        HKD,
        [Display(Name = "美元")]
        USD,
        [Display(Name = "新台币")]
        NTD,
        [Display(Name = "卢布")]
        RUB,
        [Display(Name = "欧元")]
        EUR,
        [Display(Name = "澳门元")]
        MOP,
        [Display(Name = "新元")]
        SGD,
        [Display(Name = "日元")]
        JPY,
        [Display(Name = "韩元")]
        KRW,
        [Display(Name = "马币")]
        MYR,
        [Display(Name = "越南盾")]
        VND,
        [Display(Name = "泰铢")]
        THB,
        [Display(Name = "澳大利亚元")]
        AUD,
        [Display(Name = "图格里克")]
        MNT
    }

}
