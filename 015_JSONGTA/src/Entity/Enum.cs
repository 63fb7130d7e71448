using System;
using System.ComponentModel.DataAnnotations;

namespace JSON.GTA.Entity
{
    /// <summary>
    /// 表示消息的来源
    /// </summary>
    public enum MessageSources
    {
        /// <summary>
        /// 消息中心的消息
        /// </summary>
        [Display(Name = "站内信")]
        MsgCenter = 0x1,

        /// <summary>
        /// 订单留言的消息
        /// </summary>
        [Display(Name = "订单留言")]
        OrderMsg = 0x2,
    }

    /// <summary>
    /// 消息类型
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// 产品消息
        /// </summary>
        Product = 0,

        /// <summary>
        /// 订单消息
        /// </summary>
        Order = 1,

        /// <summary>
        /// 会员消息
        /// </summary>
        Member = 2,

        /// <summary>
        /// 店铺消息
        /// </summary>
        Store = 3
    }

    /// <summary>
    /// 速卖通订单状态
    /// </summary>
    public enum MsOrderStatus : byte
    {
        /// <summary>
        /// 所有订单
        /// </summary>
        [Display(Name = "所有订单")]
        All = 0x0,

        /// <summary>
        /// 正常提交订单
        /// </summary>
        [Display(Name = "等待付款")]
        PLACE_ORDER_SUCCESS = 0x3,

        /// <summary>
        /// 风控审核中
        /// </summary>
        [Display(Name = "资金未到账")]
        RISK_CONTROL = 0x6,

        /// <summary>
        /// 取消中
        /// </summary>
        [Display(Name = "买家申请取消")]
        IN_CANCEL = 0x9,

        /// <summary>
        /// 未发货
        /// </summary>
        [Display(Name = "等待发货")]
        WAIT_SELLER_SEND_GOODS = 12,

        /// <summary>
        /// 部分发货
        /// </summary>
        [Display(Name = "部分发货")]
        SELLER_PART_SEND_GOODS = 15,

        /// <summary>
        /// 已发货
        /// </summary>
        [Display(Name = "等待买家收货")]
        WAIT_BUYER_ACCEPT_GOODS = 18,

        /// <summary>
        /// 已完成
        /// </summary>
        [Display(Name = "订单结束")]
        FINISH = 21,

        /// <summary>
        /// 纠纷中
        /// </summary>
        [Display(Name = "纠纷订单")]
        IN_ISSUE = 24,

        /// <summary>
        /// 冻结中
        /// </summary>
        [Display(Name = "冻结订单")]
        IN_FROZEN = 27,

        /// <summary>
        /// 确认金额中
        /// </summary>
        [Display(Name = "等待确认金额")]
        WAIT_SELLER_EXAMINE_MONEY = 30,

        /// <summary>
        /// 资金处理中
        /// </summary>
        [Display(Name = "资金处理中")]
        FUND_PROCESSING = 33
    }

    /// <summary>
    /// 状态
    /// </summary>
    public enum MsOrderLocalState : byte
    {
        /// <summary>
        /// 获取系统中所有的其它订单
        /// </summary>
        [Display(Name = "其它订单")]
        None = 0x0,

        /// <summary>
        /// 等待发货
        /// </summary>
        [Display(Name = "等待发货")]
        WaitSend = 0x1,

        /// <summary>
        /// 已经发货
        /// </summary>
        [Display(Name = "已发货")]
        SendOff = 0x3
    }

    /// <summary>
    /// 表示合作伙伴平台类型
    /// </summary>
    public enum PlatformType
    {
        /// <summary>
        /// 速卖通
        /// </summary>
        Aliexpress = 1
    }

    /// <summary>
    /// 选择标题图片最框的窗口的打开类型
    /// </summary>
    public enum SelectImageType
    {
        /// <summary>
        /// 选择本地图片
        /// </summary>
        Local = 0,

        /// <summary>
        /// 选择一张网络图片
        /// </summary>
        Online = 1,

        /// <summary>
        /// 选择一张网络图片，这张网络图片出自图片银行
        /// </summary>
        OnlineBank = 2,

        /// <summary>
        /// 选择一张网络图片，这张网络图片出自图片银行，且图片地址是无水印图片地址
        /// </summary>
        OnlineBankNoPoroductImage = 3
    }

    /// <summary>
    /// 产品最近异步的状态
    /// </summary>
    public enum LoadStatus
    {
        /// <summary>
        /// 没有任何异步时就会显示此状态
        /// </summary>
        NoLoad = 0,

        /// <summary>
        /// 表示正在异步中
        /// </summary>
        Loading = 1,

        /// <summary>
        /// 表示异步已完成
        /// </summary>
        Complete = 2,

        /// <summary>
        /// 表示异步过程中出了错
        /// </summary>
        Error = 3
    }

    /// <summary>
    /// 用来验证整数的类型
    /// </summary>
    public enum IntegerTypes
    {
        /// <summary>
        /// 零，即0
        /// </summary>
        Zero = 0,

        /// <summary>
        /// 正数，即大于0的数
        /// </summary>
        Positive = 1,

        /// <summary>
        /// 负数，即小于0的数
        /// </summary>
        Negative = 2
    }

    /// <summary>
    /// 产品批量操作的方式
    /// </summary>
    public enum OverrideOperation
    {
        /// <summary>
        /// 覆盖原始数据
        /// </summary>
        Override,

        /// <summary>
        /// 跳过不需要更新的控件
        /// </summary>
        Skip
    }

    /// <summary>
    /// 订单物流状态枚举
    /// </summary>
    public enum LogisticsTrackingStatus
    {
        /// <summary>
        /// 运输中
        /// </summary>
        [Display(Name = "运输中")]
        Transport = 0,

        /// <summary>
        /// 已达到
        /// </summary>
        [Display(Name = "已到达")]
        Delivery = 1
    }

    /// <summary>
    /// 订单物流状态枚举(平台的物流状态查询)
    /// </summary>
    [Flags]
    public enum LogisticsQueryStatus
    {
        /// <summary>
        /// 没有查到
        /// </summary>
        [Display(Name = "没有查到")]
        NotQuery = 0x0001,

        /// <summary>
        /// 运输途中
        /// </summary>
        [Display(Name = "运输途中")]
        Transit = 0x0002,

        /// <summary>
        /// 到达待取
        /// </summary>
        [Display(Name = "到达待取")]
        ArrivalWaiting = 0x0004,

        /// <summary>
        /// 已签收
        /// </summary>
        [Display(Name = "已签收")]
        Delivered = 0x0008,

        /// <summary>
        /// 等待查询
        /// </summary>
        [Display(Name = "等待查询")]
        WaitQuery = 0x0010,

        /// <summary>
        /// 查询中
        /// </summary>
        [Display(Name = "查询中")]
        Querying = 0x0020,

        /// <summary>
        /// 查询出错
        /// </summary>
        [Display(Name = "查询出错")]
        Error = 0x0040,

        /// <summary>
        /// Flag bit 0x0080. It is part of All, so any new bit added here must also be OR-ed into
        /// All, or filtering by All will silently drop it. No member has the value 0: NotQuery is
        /// 0x0001, so a zero or default value matches no named state and shows no display name.
        /// </summary>
        [Display(Name = "可能异常")]
        Returned = 0x0080,

        /// <summary>
        /// 全部
        /// </summary>
        [Display(Name = "全部")]
        All = Transit | ArrivalWaiting | Delivered | WaitQuery | Querying | Error | NotQuery | Returned
    }


    /// <summary>
    /// 商品基础数据
    /// </summary>
    public enum MsBasicDataType : byte
    {
        /// <summary>
        /// 订单状态
        /// </summary>
        [Display(Name = "订单状态")]
        OrderStatus = 1,

        /// <summary>
        /// 货币单位
        /// </summary>
        [Display(Name = "货币单位")]
        Currency,

        /// <summary>
        /// 支付状态
        /// </summary>
        [Display(Name = "支付状态")]
        FundStatus,

        /// <summary>
        /// 纠纷状态
        /// </summary>
        [Display(Name = "纠纷状态")]
        IssueStatus,

        /// <summary>
        /// 冻结状态
        /// </summary>
        [Display(Name = "冻结状态")]
        FrozenStatus,

        /// <summary>
        /// 运输状态
        /// </summary>
        [Display(Name = "运输状态")]
        ReceiveStatus,

        /// <summary>
        /// 物流方式
        /// </summary>
        [Display(Name = "物流方式")]
        LogisticsType,

        /// <summary>
        /// 支付方式
        /// </summary>
        [Display(Name = "支付方式")]
        PaymentType,

        /// <summary>
        /// 商品单位
        /// </summary>
        [Display(Name = "产品单位")]
        ProductUnit
    }

    /// <summary>
    /// 速卖通物流方式的模式
    /// </summary>
    public enum MsPackageExtendEnum
    {
        /// <summary>
        /// 线下发货
        /// </summary>
        PostAccount,

        /// <summary>
        /// 线上发货
        /// </summary>
        OnlineLogistics
    }

    /// <summary>
    /// 包裹类型枚举
    /// </summary>
    public enum PdfGenerationType
    {
        /// <summary>
        /// 默认包裹标签
        /// </summary>
        Default,

        /// <summary>
        /// 产品分拣包裹标签
        /// </summary>
        Sort,

        /// <summary>
        /// SKU分拣包裹标签
        /// </summary>
        Sku,

        /// <summary>
        /// 包裹发票
        /// </summary>
        Invoice
    }

    /// <summary>
    /// 发送状态
    /// </summary>
    public enum SendStatus
    {
        /// <summary>
        /// 等待发送
        /// </summary>
        Wait,

        /// <summary>
        /// 正在发送
        /// </summary>
        Sending,

        /// <summary>
        /// 发送完成
        /// </summary>
        Complete,

        /// <summary>
        /// 发送过程出现了错误
        /// </summary>
        Error
    }

    /// <summary>
    /// Where a feature or setting applies. All takes the value 0, so a default or uninitialised
    /// field resolves to All rather than to a specific place.
    /// </summary>
    public enum LocationFlag
    {
        /// <summary>
        /// The value 0, which is also the default for any field of this type.
        /// </summary>
        All = 0,

        /// <summary>
        /// The only specific location so far. A new location should get a new non-zero value so
        /// that stored numbers keep their meaning.
        /// </summary>
        OrderManage = 1
    }

    /// <summary>
    /// Backed by byte, so values must stay within 0..255. Order is 1, so a default or zeroed value
    /// (0) matches no named mark type.
    /// </summary>
    public enum MarkType : byte
    {
        /// <summary>
        /// Numbered from 1, not 0, so an unset byte can be told apart from an actual Order mark.
        /// </summary>
        Order = 1,

        /// <summary>
        /// 异常（订单有此类标记时记为异常订单）
        /// </summary>
        UNNORMAL = 2
    }

    /// <summary>
    /// Normal is the implicit value 0 and so is also the default. New modes added after it take 1,
    /// 2, … in declaration order, so reordering would change any stored numbers.
    /// </summary>
    public enum FilterMode
    {
        /// <summary>
        /// Implicitly 0. A field of this type that is never assigned reads as Normal.
        /// </summary>
        Normal
    }
}
