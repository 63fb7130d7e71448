using System.ComponentModel.DataAnnotations;

namespace JSON.GTA.Logistics.YunTu
{
    /// <summary>
    /// 计量单位
    /// MTR	米
    /// PCE	件
    /// SET	套
    /// </summary>
    public enum UnitCode
    {
        /// <summary>
        /// Here the member name is the label and Display Name holds the unit code.
        /// </summary>
        [Display(Name = "MTR")]
        米,
        [Display(Name = "PCE")]
        件,
        [Display(Name = "SET")]
        套,
    }
}
