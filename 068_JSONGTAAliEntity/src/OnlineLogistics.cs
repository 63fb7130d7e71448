/*
 * Types for online shipping: the status of a logistics order, a package's receive status, and the
 * logistics order record with its tracking number, channel, fee and optional presorting details.
 * LogisticsTrackingResult and FreightDetail declare no members.
 */
using System;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 线上发货物流订单的状态（平台的状态名）
    /// </summary>
    public enum LogisticsInfoStatus
    {
        /// <summary>
        /// The names mix upper-case and capitalized forms, so parsing platform text by name needs
        /// the exact spelling: "Closed" parses, but "CLOSED" does not.
        /// </summary>
        WAITAPPLY,
        SEND_FAIL,
        Closed,
        CANCELSUCCESS,
        CANCELSUCCESS_CLOSED
    }

    /// <summary>
    /// 包裹的收货状态（平台的状态名，小写）
    /// </summary>
    public enum ReceiveStatus
    {
        /// <summary>
        /// The lowercase names with underscores match the platform text exactly, so a
        /// case-sensitive Enum.Parse of "not_received" works without a mapping table.
        /// </summary>
        not_received,
        received
    }

    /// <summary>
    /// 线上发货创建的物流订单
    /// </summary>
    public class LogisticsInfo
    {
        /// <summary>
        /// Leaves the presorting properties at false and null; the longer overload sets them.
        /// </summary>
        public LogisticsInfo(long id, long tradeOrderId, LogisticsInfoStatus status, string logisticsType, string trackingNumber, string outOrderCode, string channelCode, double? logisticsFee, long? orderId)
        {
            this.Id = id;
            this.TradeOrderId = tradeOrderId;
            this.Status = status;
            this.LogisticsType = logisticsType;
            this.TrackingNumber = trackingNumber;
            this.OutOrderCode = outOrderCode;
            this.ChannelCode = channelCode;
            this.LogisticsFee = logisticsFee;
            this.OrderId = orderId;
        }

        /// <summary>
        /// Chains to the nine-argument constructor first, so the core fields are assigned before
        /// the presorting values.
        /// </summary>
        public LogisticsInfo(long id, long tradeOrderId, LogisticsInfoStatus status, string logisticsType, string trackingNumber, string outOrderCode, string channelCode, double? logisticsFee, long? orderId, bool printPresorting, string presortingCode, string zoningCode)
            : this(id, tradeOrderId, status, logisticsType, trackingNumber, outOrderCode, channelCode, logisticsFee, orderId)
        {
            this.PrintPresorting = printPresorting;
            this.PresortingCode = presortingCode;
            this.ZoningCode = zoningCode;
        }

        public long Id { get; private set; }

        public long TradeOrderId { get; private set; }

        public LogisticsInfoStatus Status { get; private set; }

        public string LogisticsType { get; private set; }

        public string TrackingNumber { get; private set; }

        public string OutOrderCode { get; private set; }

        public string ChannelCode { get; private set; }

        /// <summary>
        /// LogisticsFee and OrderId are nullable, so a logistics order can exist without a fee or a
        /// linked order id.
        /// </summary>
        public double? LogisticsFee { get; private set; }

        public long? OrderId { get; private set; }

        /// <summary>
        /// The presorting properties have public setters, unlike the rest of the class, so they can
        /// be changed after construction.
        /// </summary>
        public bool PrintPresorting { get; set; }

        public string PresortingCode { get; set; }

        public string ZoningCode { get; set; }
    }

    /// <summary>
    /// 物流跟踪查询结果
    /// </summary>
    public class LogisticsTrackingResult
    {
    }

    /// <summary>
    /// 运费试算明细
    /// </summary>
    public class FreightDetail
    {
    }
}
