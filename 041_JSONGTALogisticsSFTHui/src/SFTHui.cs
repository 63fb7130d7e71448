/*
 * Defines the enumerations that describe a shipment: destination country, business type, payer,
 * currency and unit of measure. CountryOptions, CurrencyCode and UnitCode take their integer
 * values from declaration order. Each of their members also carries a Display name, which is read
 * through reflection on the enum field. ExpressType and PayMethod instead pin explicit integers.
 * CountryOptions has no access modifier, so it is internal to the assembly, while the other four
 * enums are public.
 */
namespace JSON.GTA.Logistics.SFTHui
{
    /// <summary>
    /// 国家代码
    /// </summary>
    enum CountryOptions
    {
        /// <summary>
        /// The first ten members carry a three-letter Display name that differs from the two-letter
        /// member name. For example, RU.ToString() yields "RU" while its Display name is "MOW", so
        /// code needing the second form must read the attribute.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "MOW")]
        RU,   //莫斯科 俄罗斯	
        [System.ComponentModel.DataAnnotations.Display(Name = "VNO")]
        LT, //维尔纽斯  立陶宛
        [System.ComponentModel.DataAnnotations.Display(Name = "RIX")]
        LV, //里加 拉脱维亚
        [System.ComponentModel.DataAnnotations.Display(Name = "TLL")]
        EE,  //塔林 爱沙尼亚
        [System.ComponentModel.DataAnnotations.Display(Name = "ARN")]
        SE, //斯德哥尔摩 瑞典
        [System.ComponentModel.DataAnnotations.Display(Name = "OSL")]
        NO, //奥斯陆 挪威
        [System.ComponentModel.DataAnnotations.Display(Name = "HEL")]
        FI, //赫尔辛基 芬兰
        [System.ComponentModel.DataAnnotations.Display(Name = "MSQ")]
        BY, //明斯克 白俄罗斯
        [System.ComponentModel.DataAnnotations.Display(Name = "KBP")]
        UA, //基辅 乌克兰
        [System.ComponentModel.DataAnnotations.Display(Name = "WAW")]
        PL, //华沙 波兰
        /// <summary>
        /// From IE onward the Display name repeats the member name, so ToString and the Display
        /// name agree for these members.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "IE")]
        IE, //爱尔兰
        [System.ComponentModel.DataAnnotations.Display(Name = "AT")]
        AT,  //奥地利
        [System.ComponentModel.DataAnnotations.Display(Name = "AU")]
        AU, //澳大利亚
        [System.ComponentModel.DataAnnotations.Display(Name = "BR")]
        BR,//巴西
        [System.ComponentModel.DataAnnotations.Display(Name = "BE")]
        BE, //比利时
        [System.ComponentModel.DataAnnotations.Display(Name = "DE")]
        DE, //德国
        [System.ComponentModel.DataAnnotations.Display(Name = "FR")]
        FR, //法国
        [System.ComponentModel.DataAnnotations.Display(Name = "KR")]
        KR, //韩国
        [System.ComponentModel.DataAnnotations.Display(Name = "NL")]
        NL, //荷兰
        [System.ComponentModel.DataAnnotations.Display(Name = "CA")]
        CA,  //加拿大
        [System.ComponentModel.DataAnnotations.Display(Name = "CZ")]
        CZ,  //捷克
        [System.ComponentModel.DataAnnotations.Display(Name = "MY")]
        MY,  //马来
        [System.ComponentModel.DataAnnotations.Display(Name = "US")]
        US,  //美国
        [System.ComponentModel.DataAnnotations.Display(Name = "JP")]
        JP,  //日本
        [System.ComponentModel.DataAnnotations.Display(Name = "PT")]
        PT,  //葡萄牙
        [System.ComponentModel.DataAnnotations.Display(Name = "CH")]
        CH,  //瑞士
        [System.ComponentModel.DataAnnotations.Display(Name = "TR")]
        TR,  //土耳其
        [System.ComponentModel.DataAnnotations.Display(Name = "TH")]
        TH,  //泰国
        [System.ComponentModel.DataAnnotations.Display(Name = "ES")]
        ES,   //西班牙
        [System.ComponentModel.DataAnnotations.Display(Name = "GR")]
        GR, //希腊
        [System.ComponentModel.DataAnnotations.Display(Name = "SG")]
        SG,//新加坡
        [System.ComponentModel.DataAnnotations.Display(Name = "NZ")]
        NZ, //新西兰
        [System.ComponentModel.DataAnnotations.Display(Name = "HU")]
        HU, //匈牙利
        [System.ComponentModel.DataAnnotations.Display(Name = "IL")]
        IL, //以色列
        [System.ComponentModel.DataAnnotations.Display(Name = "IT")]
        IT, //意大利
        [System.ComponentModel.DataAnnotations.Display(Name = "IN")]
        IN, //印度
        [System.ComponentModel.DataAnnotations.Display(Name = "ID")]
        ID,    //印度尼西亚
        /// <summary>
        /// Values are implicit and follow declaration order, from RU as 0 to GB as 37. Inserting or
        /// reordering members changes the integer stored or sent for every later member.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "GB")]
        GB    //英国
    }

    /// <summary>
    /// 业务类型
    /// </summary>
    public enum ExpressType
    {
        /// <summary>
        /// Values are explicit and not contiguous, and default(ExpressType) is 0, which matches no
        /// member. A cast from an arbitrary int such as 150 still compiles and yields an unnamed
        /// value, so Enum.IsDefined is needed to reject external input.
        /// </summary>
        国际特惠_商家代理 = 27,
        国际标快_文件 = 100,
        国际标快_包裹 = 101,
        /// <summary>
        /// A member inserted here without an explicit value would get 121, duplicating 标快_国际_D类包裹.
        /// The compiler allows that, and the two names would become indistinguishable.
        /// </summary>
        标快_国际_文件 = 120,
        标快_国际_D类包裹 = 121,
        标快_国际_B类包裹 = 122,
        国际特惠_试点 = 200,
        国际特惠_文件 = 201,
        国际特惠_包裹 = 202,
        直运 = 207,

        /// <summary>
        /// The FBA pair opens a separate 300 range after 直运 at 207.
        /// </summary>
        国际标快FBA = 301,
        国际特惠FBA = 302
    }

    /// <summary>
    /// 付款方式
    /// </summary>
    public enum PayMethod
    {
        /// <summary>
        /// Values start at 1, so default(PayMethod) is 0 and matches no named member.
        /// </summary>
        寄方付 = 1,
        收方付 = 2,
        第三方付 = 3
    }

    /// <summary>
    /// 货币代码
    /// </summary>
    public enum CurrencyCode
    {
        /// <summary>
        /// Implicit values run from CNY as 0 to MNT as 14. The Display name is a Chinese label
        /// rather than the code, so ToString gives the code and the attribute gives the label.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "人民币")]
        CNY, // 人民币
        [System.ComponentModel.DataAnnotations.Display(Name = "港币")]
        HKD, // 香港币	
        [System.ComponentModel.DataAnnotations.Display(Name = "美元")]
        USD, // 美元
        [System.ComponentModel.DataAnnotations.Display(Name = "新台币")]
        NTD,  // 新台币
        [System.ComponentModel.DataAnnotations.Display(Name = "卢布")]
        RUB, // 卢布	
        [System.ComponentModel.DataAnnotations.Display(Name = "欧元")]
        EUR, // 欧元
        [System.ComponentModel.DataAnnotations.Display(Name = "澳门元")]
        MOP, // 澳门元
        [System.ComponentModel.DataAnnotations.Display(Name = "新元")]
        SGD, // 新加玻元
        [System.ComponentModel.DataAnnotations.Display(Name = "日元")]
        JPY, // 日元
        [System.ComponentModel.DataAnnotations.Display(Name = "韩元")]
        KRW, // 韩元
        [System.ComponentModel.DataAnnotations.Display(Name = "马币")]
        MYR, // 马币
        [System.ComponentModel.DataAnnotations.Display(Name = "越南盾")]
        VND, // 越南盾
        [System.ComponentModel.DataAnnotations.Display(Name = "泰铢")]
        THB,// 泰铢
        [System.ComponentModel.DataAnnotations.Display(Name = "澳大利亚元")]
        AUD,   //澳大利亚元
        [System.ComponentModel.DataAnnotations.Display(Name = "图格里克")]
        MNT  //图格里克
    }

    /// <summary>
    /// 计量单位代码
    /// </summary>
    public enum UnitCode
    {
        /// <summary>
        /// Member names are themselves Chinese and equal their Display names, so ToString and the
        /// attribute give the same text. Values run from 0 for 米 to 7 for 箱, so reordering changes
        /// the stored integers.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "米")]
        米, // 米
        [System.ComponentModel.DataAnnotations.Display(Name = "打")]
        打, // 打
        [System.ComponentModel.DataAnnotations.Display(Name = "公斤")]
        公斤, // 公斤	
        [System.ComponentModel.DataAnnotations.Display(Name = "件")]
        件, // 件
        [System.ComponentModel.DataAnnotations.Display(Name = "套")]
        套, // 套
        [System.ComponentModel.DataAnnotations.Display(Name = "双")]
        双, // 双
        [System.ComponentModel.DataAnnotations.Display(Name = "单个")]
        单个, // 单个
        [System.ComponentModel.DataAnnotations.Display(Name = "箱")]
        箱 // 箱
    }
}
