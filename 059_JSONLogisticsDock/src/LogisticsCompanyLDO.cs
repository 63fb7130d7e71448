using System.ComponentModel.DataAnnotations;

namespace JSON.LogisticsDock
{
    /// <summary>
    /// 物流商
    /// </summary>
    public enum LogisticsCompanyLDO
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 宝通达
        /// </summary>
        [Display(Name = "宝通达")]
        Btd = 1,
        /// <summary>
        /// 扭门
        /// </summary>
        [Display(Name = "扭门")]
        Ems = 2,
        /// <summary>
        /// 俄速通
        /// </summary>
        [Display(Name = "俄速通")]
        Ruston = 3,
        /// <summary>
        /// 燕文
        /// </summary>
        [Display(Name = "燕文")]
        Yanwen = 4,
        /// <summary>
        /// 华翰
        /// </summary>
        [Display(Name = "华翰")]
        HHExp = 5,
        /// <summary>
        /// 威时
        /// </summary>
        [Display(Name = "威时")]
        Gdwse = 6,
        /// <summary>
        /// e邮宝
        /// </summary>
        [Display(Name = "e邮宝")]
        ePacket = 7,
        /// <summary>
        /// 安迪
        /// </summary>
        [Display(Name = "安迪")]
        Andywl = 8,
        /// <summary>
        /// 中国邮政
        /// </summary>
        [Display(Name = "中国邮政")]
        ChinaPost = 9,
        /// <summary>
        /// 快越达
        /// </summary>
        [Display(Name = "快越达")]
        Amexpress = 10,
        /// <summary>
        /// 八达通
        /// </summary>
        [Display(Name = "八达通")]
        Kuaidi = 11,
        /// <summary>
        /// 4PX
        /// </summary>
        [Display(Name = "4PX")]
        FourPX = 12,
        /// <summary>
        /// 飞特
        /// </summary>
        [Display(Name = "飞特")]
        Flytexpress = 13,
        /// <summary>
        /// 顺风-俄罗斯
        /// </summary>
        [Display(Name = "顺风-俄罗斯")]
        SFexpress = 14,
        /// <summary>
        /// CNE
        /// </summary>
        [Display(Name = "CNE")]
        Cnexps = 15,
        /// <summary>
        /// 趣物流
        /// </summary>
        [Display(Name = "趣物流")]
        Szice = 16,
        /// <summary>
        /// E56
        /// </summary>
        [Display(Name = "E56")]
        E56 = 17,
        /// <summary>
        /// 顺丰
        /// </summary>
        [Display(Name = "顺丰")]
        SFHLExpress = 18,
        /// <summary>
        /// 鑫燕通
        /// </summary>
        [Display(Name = "鑫燕通")]
        XytPost = 19,
        /// <summary>
        /// 6LS
        /// </summary>
        [Display(Name = "6LS")]
        Kingtrans = 20,
        /// <summary>
        /// 云途
        /// </summary>
        [Display(Name = "云途")]
        YunExpress = 21,
        /// <summary>
        /// 皇家物流
        /// </summary>
        [Display(Name = "皇家物流")]
        PFCExpress = 22,
        /// <summary>
        /// 淼信
        /// </summary>
        [Display(Name = "淼信")]
        Mxe56 = 23,
        /// <summary>
        /// 万色
        /// </summary>
        [Display(Name = "万色")]
        Shwise = 24,
        /// <summary>
        /// UBI
        /// </summary>
        [Display(Name = "UBI")]
        SmartParcel = 25,
        /// <summary>
        /// 安俊物流
        /// </summary>
        [Display(Name = "安俊物流")]
        Szanjun = 26,
        /// <summary>
        /// 递五洲国际物流
        /// </summary>
        [Display(Name = "递五洲国际物流")]
        Dwz56 = 27,
        /// <summary>
        /// ESLINK小包
        /// </summary>
        [Display(Name = "ESLINK小包")]
        Toll = 28,
        /// <summary>
        /// 颐龙国际
        /// </summary>
        [Display(Name = "颐龙国际")]
        ylexp = 29,
        /// <summary>
        /// 顺丰重量
        /// </summary>
        [Display(Name = "顺丰重量")]
        SFExpressWeight = 30,
        /// <summary>
        /// 阿里电商物流
        /// </summary>
        [Display(Name = "阿里电商物流")]
        Al8856 = 31,
        /// <summary>
        /// 东莞邮局
        /// </summary>
        [Display(Name = "东莞邮局")]
        Ecshipper = 32,
        /// <summary>
        /// 艾帕奇
        /// </summary>
        [Display(Name = "艾帕奇")]
        Expresssns = 33,
        /// <summary>
        /// ADA
        /// </summary>
        [Display(Name = "ADA")]
        ADA = 34,
        /// <summary>
        /// 新安俊物流
        /// </summary>
        [Display(Name = "新安俊物流")]
        NewSzanjun = 35,
        /// <summary>
        /// 颐龙国际-其它
        /// </summary>
        [Display(Name = "颐龙国际-其它")]
        ylexpEUB = 36,
        /// <summary>
        /// 易德物流
        /// </summary>
        [Display(Name = "易德物流")]
        Qy6 = 37,
        /// <summary>
        /// 华戈国际
        /// </summary>
        [Display(Name = "华戈国际")]
        hjf1220hz = 38,
        /// <summary>
        /// 凯丰物流
        /// </summary>
        [Display(Name = "凯丰物流")]
        kfExpress = 39,
        /// <summary>
        /// 中鹏物流
        /// </summary>
        [Display(Name = "中鹏物流")]
        Globalimporter = 40,
        /// <summary>
        /// 诺誉国际
        /// </summary>
        [Display(Name = "诺誉国际")]
        Nysagawa = 41,
        /// <summary>
        /// 华戈国际-E邮宝
        /// </summary>
        [Display(Name = "华戈国际-E邮宝")]
        hjf1220hzEUB = 42,
        /// <summary>
        /// 均辉速递
        /// </summary>
        [Display(Name = "均辉速递")]
        Hecny = 43,
        /// <summary>
        /// 义乌联捷快递
        /// </summary>
        [Display(Name = "义乌联捷快递")]
        YiWuLianJie = 44,
        /// <summary>
        /// 俄通收
        /// </summary>
        [Display(Name = "俄通收")]
        EtsExpress = 45,
        /// <summary>
        /// 顺友物流
        /// </summary>
        [Display(Name = "顺友物流")]
        Sunyou = 46,
        /// <summary>
        /// 义乌忠进国际
        /// </summary>
        [Display(Name = "义乌忠进国际")]
        ywbb = 47,
        /// <summary>
        /// 诺誉国际-E邮宝
        /// </summary>
        [Display(Name = "诺誉国际-E邮宝")]
        NysagawaEUB = 48,
        /// <summary>
        /// 中环运国际
        /// </summary>
        [Display(Name = "中环运国际")]
        zhy = 49,
        /// <summary>
        /// 中国邮政
        /// </summary>
        [Display(Name = "中国邮政")]
        ChinaPostInformation = 50,
        /// <summary>
        /// 琳龙物流
        /// </summary>
        [Display(Name = "琳龙物流")]
        Llexp = 51,
        /// <summary>
        /// 符音物流
        /// </summary>
        [Display(Name = "符音物流")]
        Fooing = 52,
        /// <summary>
        /// 出口易物流
        /// </summary>
        [Display(Name = "出口易物流")]
        ChuKou1 = 53,
        /// <summary>
        /// 852ex欧亚速运
        /// </summary>
        [Display(Name = "852ex欧亚速运")]
        JH852ex = 54,
        /// <summary>
        /// 百顺达
        /// </summary>
        [Display(Name = "百顺达")]
        BSDexp = 55,
        /// <summary>
        /// Wish邮
        /// </summary>
        [Display(Name = "Wish邮")]
        WishMail = 56,
        /// <summary>
        /// 川和国际
        /// </summary>
        [Display(Name = "川和国际")]
        ZealExpress = 57,
        /// <summary>
        /// 明高MOREGO
        /// </summary>
        [Display(Name = "明高MOREGO")]
        Morego = 58,
        /// <summary>
        /// 澳递尔国际物流
        /// </summary>
        [Display(Name = "澳递尔国际物流")]
        Ohqly = 59,
        /// <summary>
        /// 五和通
        /// </summary>
        [Display(Name = "五和通")]
        Whtexpress = 60,
        /// <summary>
        /// 快系统
        /// </summary>
        [Display(Name = "快系统")]
        Etg56 = 61,
        /// <summary>
        /// 捷买送
        /// </summary>
        [Display(Name = "捷买送")]
        Szyys = 62,
        /// <summary>
        /// 义乌浩远快递
        /// </summary>
        [Display(Name = "义乌浩远快递")]
        HYExpress = 63,
        /// <summary>
        /// ADAEub
        /// </summary>
        [Display(Name = "ADAEub")]
        ADAEub = 64,
        /// <summary>
        /// 欧普斯国际
        /// </summary>
        [Display(Name = "欧普斯国际")]
        Opssz = 65,
        /// <summary>
        /// 三态
        /// </summary>
        [Display(Name = "三态")]
        SFC = 66,
        /// <summary>
        /// 埃森国际
        /// </summary>
        [Display(Name = "埃森国际")]
        CALVERO = 67,
        /// <summary>
        /// 水浒国际
        /// </summary>
        [Display(Name = "水浒国际")]
        ShuiHu = 68,
        /// <summary>
        /// 安德物流
        /// </summary>
        [Display(Name = "安德物流")]
        Ennde = 69,
        /// <summary>
        /// 中国邮政
        /// </summary>
        [Display(Name = "中国邮政")]
        ChinaPostInformation2 = 70,
        /// <summary>
        /// 恒捷国际
        /// </summary>
        [Display(Name = "恒捷国际")]
        HengJie = 71,
        /// <summary>
        /// 亚欧快运
        /// </summary>
        [Display(Name = "亚欧快运")]
        TeaExpress = 72,
        /// <summary>
        /// 一键物流
        /// </summary>
        [Display(Name = "一键物流")]
        Globexist = 88,
        /// <summary>
        /// 万邮通国际
        /// </summary>
        [Display(Name = "万邮通国际")]
        WYT = 89,
        /// <summary>
        /// 恒捷国际-其它
        /// </summary>
        [Display(Name = "恒捷国际-其它")]
        HengJieEUB = 90,
        /// <summary>
        /// 柏华国际
        /// </summary>
        [Display(Name = "柏华国际")]
        Ssill = 91,
        /// <summary>
        /// 航德物流
        /// </summary>
        [Display(Name = "航德物流")]
        HangDe = 92,
        /// <summary>
        /// 广州优兰达
        /// </summary>
        [Display(Name = "广州优兰达")]
        YLD = 93,
        /// <summary>
        /// 捷网俄全通
        /// </summary>
        [Display(Name = "捷网俄全通")]
        CydaTix = 94,
        /// <summary>
        /// 俄快通
        /// </summary>
        [Display(Name = "俄快通")]
        EKT = 95,
        /// <summary>
        /// 联合运通
        /// </summary>
        [Display(Name = "联合运通")]
        LHYT = 96,
        /// <summary>
        /// 洲道国际
        /// </summary>
        [Display(Name = "洲道国际")]
        ZHOUDAO = 97,
        /// <summary>
        /// 全球一键达
        /// </summary>
        [Display(Name = "全球一键达")]
        GtaExpress = 98,
        /// <summary>
        /// 速卖通线上发货
        /// </summary>
        [Display(Name = "速卖通线上发货")]
        SmtOnlineDelivery = 99,
        /// <summary>
        /// 一三九快递
        /// </summary>
        [Display(Name = "一三九快递")]
        Express139 = 100,
        /// <summary>
        /// 义乌腾海物流
        /// </summary>
        [Display(Name = "义乌腾海物流")]
        VelmeTor = 101,
        /// <summary>
        /// 广州乔盛
        /// </summary>
        [Display(Name = "广州乔盛")]
        GuangzhouQiaoSheng = 102,
        /// <summary>
        /// 广州乔盛-其它
        /// </summary>
        [Display(Name = "广州乔盛-其它")]
        GuangzhouQiaoShengOther = 103,
        /// <summary>
        /// 乐递物流
        /// </summary>
        [Display(Name = "乐递物流")]
        Weldetor = 104,
        /// <summary>
        /// 一键达
        /// </summary>
        [Display(Name = "一键达")]
        SoldaLio = 105,
        /// <summary>
        /// 运德物流
        /// </summary>
        [Display(Name = "运德物流")]
        WeDo = 106,
        /// <summary>
        /// WEDO is a second name for 106, not another carrier. It has no Display attribute, so code
        /// that reads DisplayAttribute off the field found by name gets nothing when that name is
        /// WEDO. For value 106, ToString and Enum.GetName may return either WeDo or WEDO, and the
        /// runtime does not say which, so any mapping keyed by name has to accept both. Enum.Parse
        /// is case-sensitive by default, so stored or posted text "WEDO" parses only while this
        /// member exists. The numbers are what must stay fixed: they skip ranges such as 73–87 and
        /// 112–117, and IMLPacket (187) is declared after 226. Neither member count nor declaration
        /// order gives a carrier's value.
        /// </summary>
        WEDO = WeDo,
        /// <summary>
        /// 宁波旭日
        /// </summary>
        [Display(Name = "宁波旭日")]
        SyveDor = 107,
        /// <summary>
        /// 俄罗斯快递CDEK
        /// </summary>
        [Display(Name = "俄罗斯快递CDEK")]
        CDEK = 108,
        /// <summary>
        /// 北北国际
        /// </summary>
        [Display(Name = "北北国际")]
        BeiBei = 109,
        /// <summary>
        /// 佰事达通
        /// </summary>
        [Display(Name = "佰事达通")]
        BaiShiDaTong = 110,
        /// <summary>
        /// 大飞国际CDEK俄罗斯快递
        /// </summary>
        [Display(Name = "大飞国际CDEK俄罗斯快递")]
        DafeiGuoji = 111,
        /// <summary>
        /// 大飞国际CDEK俄罗斯快递
        /// </summary>
        [Display(Name = "大飞国际CDEK俄罗斯快递")]
        CDEKNiuMen = 118,
        /// <summary>
        /// 易起飞
        /// </summary>
        [Display(Name = "易起飞")]
        Yiqifei = 119,
        /// <summary>
        /// 福鑫国际
        /// </summary>
        [Display(Name = "福鑫国际")]
        FuXin = 120,
        /// <summary>
        /// 阿曼斯-COSEX
        /// </summary>
        [Display(Name = "阿曼斯-COSEX")]
        COSEX = 136,
        /// <summary>
        /// 老罗国际物流
        /// </summary>
        [Display(Name = "老罗国际物流")]
        LaoLuo = 140,
        /// <summary>
        /// 浙江雪球
        /// </summary>
        [Display(Name = "浙江雪球")]
        ZJXQ = 163,
        /// <summary>
        /// 浙江百恒国际
        /// </summary>
        [Display(Name = "浙江百恒国际")]
        ZJBH = 171,
        /// <summary>
        /// 畅达五洲(CDEK)
        /// </summary>
        [Display(Name = "畅达五洲(CDEK)")]
        CDWZ = 204,
        /// <summary>
        /// 青石国际
        /// </summary>
        [Display(Name = "青石国际")]
        QShi = 212,
        /// <summary>
        /// 虞杰
        /// </summary>
        [Display(Name = "虞杰")]
        YJie = 213,
        /// <summary>
        /// 上海驰鸣国际速运
        /// </summary>
        [Display(Name = "上海驰鸣国际速运")]
        SHCMGJSY = 226,
        /// <summary>
        /// IML中俄快递
        /// </summary>
        [Display(Name = "IML中俄快递")]
        IMLPacket = 187,
        /// <summary>
        /// 插件（037）注册时的名称，同一物流商
        /// </summary>
        Jax = COSEX,
        /// <summary>
        /// 海艺 names the same carrier as IMLPacket (187), just as Jax above names COSEX (136). C#
        /// accepts the Chinese identifier, and only a string with exactly these characters parses
        /// to it. ToString of 187 may come back as 海艺 instead of IMLPacket, so anything that stores
        /// or compares the name text can see either one. Display names do not identify a carrier
        /// either. 中国邮政 is shown for 9, 50 and 70, and 大飞国际CDEK俄罗斯快递 for 111 and 118. Turning a
        /// display name back into a value is therefore ambiguous. Only the number is unique per
        /// carrier.
        /// </summary>
        海艺 = IMLPacket,
        /// <summary>
        /// 俄罗斯专线 is another name for 212 (QShi). Enum.GetNames lists every alias, so a list built
        /// from names rather than from Display attributes shows carriers 136, 187, 212 and 106
        /// twice. Renaming or deleting any alias changes which strings Enum.Parse accepts. Stored
        /// numeric values are unaffected.
        /// </summary>
        俄罗斯专线 = QShi
    }
}
