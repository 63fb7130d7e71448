/*
 * Lists the registration options as byte values 0, 1 and 2, each with a Chinese display name.
 */
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;

namespace JSON.GTA.Logistics.DranoRo.Entity
{
    internal enum BRegType : byte
    {
        [Display(Name = "不挂号")]
        No = 0,
        [Display(Name = "挂号")]
        Yes
        ,
        [Display(Name = "签名")]
        Signature
    };
}
