using System;

namespace JSON.GTA.Entity.CaiNiao
{
    /// <summary>
    /// 菜鸟授权账户：以授权码换得的 AccessToken 及其接口、授权人和到期时间
    /// </summary>
    public class CaiNiaoAccount
    {
        public string AccessToken { get; set; }

        public string ApiId { get; set; }

        /// <summary>
        /// 授权人
        /// </summary>
        public string GrantBy { get; set; }

        /// <summary>
        /// 到期时间
        /// </summary>
        public DateTime ExpireDate { get; set; }
    }

    /// <summary>
    /// 菜鸟交接包裹（查询结果）
    /// </summary>
    public class CaiNiaoPackageOrder
    {
        /// <summary>
        /// 揽收状态
        /// </summary>
        public string ConsignStatus { get; set; }

        /// <summary>
        /// 揽收状态描述
        /// </summary>
        public string ConsignStatusDesc { get; set; }

        /// <summary>
        /// 菜鸟订单号
        /// </summary>
        public string TradeOrderId { get; set; }

        /// <summary>
        /// 菜鸟物流号
        /// </summary>
        public string OrderCode { get; set; }

        /// <summary>
        /// 运单号
        /// </summary>
        public string MailNo { get; set; }

        /// <summary>
        /// 发货时间
        /// </summary>
        public DateTime? DeclareDeliveryTime { get; set; }
    }

    /// <summary>
    /// 一个物流订单的云打印数据
    /// </summary>
    public class CaiNiaoPrintData
    {
        public CaiNiaoPrintData(string orderCode, PrintTemplate[] templates)
        {
            this.OrderCode = orderCode;
            this.Templates = templates;
        }

        /// <summary>
        /// 菜鸟物流号
        /// </summary>
        public string OrderCode { get; private set; }

        /// <summary>
        /// 面单模版与打印数据
        /// </summary>
        public PrintTemplate[] Templates { get; private set; }
    }

    /// <summary>
    /// 云打印模版URL与打印数据
    /// </summary>
    public class PrintTemplate
    {
        public string PrintData { get; set; }

        public string TemplateUrl { get; set; }
    }

    /// <summary>
    /// 需要登录的菜鸟账户
    /// </summary>
    public class CaiNiaoLogin
    {
    }
}
