/*
 * Internal byte-backed options whose Display names read not registered, registered and signature.
 */
namespace JSON.GTA.Logistics.GaldeTra.Entity
{
    using System.ComponentModel.DataAnnotations;

    enum XPRegType : byte
    {
        [Display(Name = "不挂号")]
        No = 0x00,

        [Display(Name = "挂号")]
        Yes = 0x01,

        [Display(Name = "签名")]
        Signature = 0x02,
    }
}
