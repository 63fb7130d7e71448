using System;
using System.Collections.ObjectModel;
using JSON.GTA.API.Contract;

namespace JSON.GTA.DHGate.Entity
{
    /// <summary>
    /// 国际小包发货单：一个收件人的若干订单及其包裹
    /// </summary>
    public class DHInvoice
    {
        /// <summary>
        /// 构造发货单，收件人、订单和包裹为空
        /// </summary>
        public DHInvoice()
        {
            Receiver = new DHReceiver();
            Marks = new MarkCollection(new MemberMark[0]);
            ContainOrders = new ReadOnlyCollection<DHOrder>(new DHOrder[0]);
            ContainPackages = new ReadOnlyCollection<DHPackage>(new DHPackage[0]);
        }

        /// <summary>
        /// 发货单内码
        /// </summary>
        public int SeqId { get; set; }

        /// <summary>
        /// 本地处理状态
        /// </summary>
        public DHOrderLocalStatus LocalStatus { get; set; }

        /// <summary>
        /// 收件人
        /// </summary>
        public DHReceiver Receiver { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 发货单标记
        /// </summary>
        public MarkCollection Marks { get; set; }

        /// <summary>
        /// 发货单中的订单
        /// </summary>
        public ReadOnlyCollection<DHOrder> ContainOrders { get; set; }

        /// <summary>
        /// 发货单中的包裹
        /// </summary>
        public ReadOnlyCollection<DHPackage> ContainPackages { get; set; }
    }
}
