using System.ComponentModel.DataAnnotations;

namespace JSON.GTA.Logistics.NorvoRix.Entity
{
    /// <summary>
    /// 挂号类型,值兼容原来bit类型
    /// </summary>
    enum JCRegType:byte
    {
        /// <summary>
        /// 不挂号
        /// </summary>
        [Display(Name="不挂号")]
        No = 0,
        /// <summary>
        /// 挂号
        /// </summary>
        [Display(Name="挂号")]
        Yes = 1,
        /// <summary>
        /// 签名
        /// </summary>
        [Display(Name="签名")]
        Signature = 2
         
    }
}
