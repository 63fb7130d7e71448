namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 店铺所在的平台。同一平台的两种写法是同一个值的别名。
    /// </summary>
    public enum ShopType
    {
        /// <summary>
        /// 速卖通
        /// </summary>
        Ali = 1,
        AliExpress = Ali,
        Aliexpress = Ali,

        /// <summary>
        /// 淘宝
        /// </summary>
        TaoBao = 2,

        /// <summary>
        /// 天猫
        /// </summary>
        Tmall = 3,

        /// <summary>
        /// 敦煌网
        /// </summary>
        DhGate = 4,
        Dhgate = DhGate,

        /// <summary>
        /// eBay
        /// </summary>
        Ebay = 5,
        eBay = Ebay,

        /// <summary>
        /// 亚马逊
        /// </summary>
        Amazon = 6,

        /// <summary>
        /// Wish（店铺数据库按此值 7 识别 Wish 订单表）
        /// </summary>
        Wish = 7,

        /// <summary>
        /// 1688
        /// </summary>
        CNAlibaba = 8,

        Magento = 9,

        ShopNC = 10,

        CDiscount = 11,

        ManoMano = 12
    }
}
