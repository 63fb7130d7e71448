/*
 * Currencies that can be chosen for the ShunYou carrier, each with a Chinese display name in its
 * Display attribute. The members get implicit values counting from 0 in declared order (CNY is 0,
 * MNT is 14). Inserting or reordering members therefore changes any stored numeric values.
 */
using System.ComponentModel.DataAnnotations;

namespace JSON.GTA.Logistics.ShunYouNew
{
    /// <summary>
    /// 货币
    /// THB 泰铢
    /// NTD 新台币
    /// AUD 澳大利亚元
    /// MNT 图格里克
    /// </summary>
    public enum CurrencyCode
    {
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
