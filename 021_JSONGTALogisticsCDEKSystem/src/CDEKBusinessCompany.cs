/*
 * Lists the CDEK franchisees. On each member, the Display attribute holds the shown name in Name
 * and, in Description, the key that an account's key must equal, so code reading the attribute
 * gets both from the member.
 */
using System.ComponentModel.DataAnnotations;

namespace JSON.GTA.Logistics.CDEKSystem
{
    /// <summary>
    /// CDEK加盟商：名称由插件注册的物流公司名加上加盟商代码组成（CDEKSystem + JXNC...）。
    /// 显示名称为加盟商名称，描述为该加盟商的密钥（与 Helper.CDEKBusinesses 中的 Key 相同），
    /// 账号的密钥须与之相同。
    /// </summary>
    public enum CDEKBusinessCompany
    {
        [Display(Name = "南昌CDEKSystem", Description = "AUTH-KEY-03")]
        CDEKSystemJXNC,
        [Display(Name = "杭州CDEKSystem", Description = "AUTH-KEY-01")]
        CDEKSystemZJHZ,
        [Display(Name = "浙江CDEKSystem", Description = "AUTH-KEY-02")]
        CDEKSystemZJCDEK,
        [Display(Name = "深圳CDEKSystem", Description = "AUTH-KEY-04")]
        CDEKSystemSZCDEK,
    }
}
