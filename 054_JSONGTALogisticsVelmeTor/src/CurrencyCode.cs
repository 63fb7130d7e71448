using JSON.GTA.ControlLibrary;

namespace JSON.GTA.Logistics.VelmeTor
{
    /// <summary>
    /// 币种
    /// </summary>
    public enum CurrencyCode
    {
        /// <summary>
        /// 人民币
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "人民币")]
        CNY,
        /// <summary>
        /// 港币
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "港币")]
        HKD,
        /// <summary>
        /// 美元
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "美元")]
        USD,
        /// <summary>
        /// 新台币
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "新台币")]
        NTD,
        /// <summary>
        /// 卢布
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "卢布")]
        RUB,
        /// <summary>
        /// 欧元
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "欧元")]
        EUR,
        /// <summary>
        /// 澳门元
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "澳门元")]
        MOP,
        /// <summary>
        /// 新元
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "新元")]
        SGD,
        /// <summary>
        /// 日元
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "日元")]
        JPY,
        /// <summary>
        /// 韩元
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "韩元")]
        KRW,
        /// <summary>
        /// 马币
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "马币")]
        MYR,
        /// <summary>
        /// 越南盾
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "越南盾")]
        VND,
        /// <summary>
        /// 泰铢
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "泰铢")]
        THB,
        /// <summary>
        /// 澳大利亚元
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "澳大利亚元")]
        AUD,
        /// <summary>
        /// 图格里克
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "图格里克")]
        MNT,
    }
}
