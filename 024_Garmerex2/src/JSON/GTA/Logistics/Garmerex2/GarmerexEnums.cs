/*
 * Option sets for the numbered fields of an order sent to the carrier system. Each member's
 * explicit value 0, 1 or 2 is the code for that field, and its Display name holds the Chinese
 * label for the option. The submit dialog's view model lists every member of each set through
 * Enum.GetValues.
 */
using System.ComponentModel.DataAnnotations;

namespace JSON.GTA.Logistics.Garmerex2
{
    /// <summary>
    /// 申报类别（nItemType）
    /// </summary>
    public enum GarmerexItemType
    {
        [Display(Name = "文件")]
        Document = 0,
        [Display(Name = "包裹")]
        Package = 1,
        [Display(Name = "防水袋")]
        WaterproofBag = 2,
    }

    /// <summary>
    /// 品名语言转换（nLanguage）
    /// </summary>
    public enum GarmerexLanguage
    {
        [Display(Name = "有中文不转换")]
        None = 0,
        [Display(Name = "英文转换中文")]
        EnglishToChinese = 1,
        [Display(Name = "中文转换英文")]
        ChineseToEnglish = 2,
    }

    /// <summary>
    /// 付款方式（nPayWay）
    /// </summary>
    public enum GarmerexPayWay
    {
        [Display(Name = "月结")]
        Monthly = 0,
        [Display(Name = "现付")]
        Cash = 1,
        [Display(Name = "到付")]
        Collect = 2,
    }

    /// <summary>
    /// 提交接口（iSP_Type）：普通订单或 ISP（EUB、澳邮等）
    /// </summary>
    public enum GarmerexISPType
    {
        [Display(Name = "普通")]
        None = 0,
        [Display(Name = "ISP")]
        ISP = 1,
    }
}
