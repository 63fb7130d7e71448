using System.ComponentModel.DataAnnotations;

namespace JSON.GTA.Entity.Warehouse
{
    /// <summary>
    /// 出库单提交状态
    /// </summary>
    public enum WarehouseSubmitStatus
    {
        /// <summary>
        /// 未提交
        /// </summary>
        [Display(Name = "未提交")]
        NotSubmit = 0,

        /// <summary>
        /// 提交中
        /// </summary>
        [Display(Name = "提交中")]
        Submiting = 1,

        /// <summary>
        /// 提交失败
        /// </summary>
        [Display(Name = "提交失败")]
        SubmitFailure = 2,

        /// <summary>
        /// 已提交
        /// </summary>
        [Display(Name = "已提交")]
        SubmitSuccess = 3
    }
}
