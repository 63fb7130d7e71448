/*
 * Shapes for buyer–seller conversations: a filter for listing conversations, the conversation and
 * message records that come back, and requests to send a message, set a conversation's handled
 * state or its label, plus a wrapper holding one MessageId. Nesting goes one level deep: MsgDetail
 * holds a list of MsgImage and one MsgSummary. No type holds logic.
 */
using System;
using System.Collections.Generic;

namespace MS.Sdk
{
    public class QueryMsgRelation
    {
        /// <summary>
        /// Every filter here except Lable is nullable and can be left null; Lable is not nullable
        /// and falls back to unKnow.
        /// </summary>
        public bool? IsUnread { get; set; }

        public bool? IsUntreated { get; set; }

        public LableStatusEnum Lable { get; set; }

        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }
    }

    /// <summary>
    /// 会话标签，未知为不按标签筛选
    /// </summary>
    public enum LableStatusEnum
    {
        unKnow,
        rank0,
        rank1,
        rank2,
        rank3,
        rank4,
        rank5
    }

    /// <summary>
    /// 会话
    /// </summary>
    public class MsgRelation
    {
        public string ChannelId { get; set; }

        public DateTime? MessageSendTime { get; set; }

        public string ChildId { get; set; }

        public string ChildName { get; set; }

        public string BuyerLoginId { get; set; }

        public string BuyerName { get; set; }

        /// <summary>
        /// Rank, DisposeState and ReadState are strings here, while the filter uses LableStatusEnum
        /// and bools, so comparing the two sides needs a conversion.
        /// </summary>
        public string Rank { get; set; }

        public string DisposeState { get; set; }

        public string ReadState { get; set; }

        public int UnreadCount { get; set; }

        /// <summary>
        /// A long, matching MsgDetail.Id, whereas MsgChannel holds MessageId as a string.
        /// </summary>
        public long LastMessageId { get; set; }

        public string LastMessageContent { get; set; }

        public bool LastMessageIsOwn { get; set; }

        public string OrderId { get; set; }
    }

    /// <summary>
    /// 会话中的消息
    /// </summary>
    public class MsgDetail
    {
        public long Id { get; set; }

        public DateTime? CreateTime { get; set; }

        public string SendName { get; set; }

        public string MessageType { get; set; }

        public string MessageContent { get; set; }

        public string ExternId { get; set; }

        /// <summary>
        /// Null unless assigned; each entry holds three URL strings.
        /// </summary>
        public List<MsgImage> Image { get; set; }

        public MsgSummary Summary { get; set; }
    }

    public class MsgImage
    {
        public string SUrl { get; set; }

        public string MUrl { get; set; }

        public string LUrl { get; set; }
    }

    public class MsgSummary
    {
        public string ProductName { get; set; }

        public string ProductImageUrl { get; set; }

        public string ProductDetalUrl { get; set; }

        public string OrderUrl { get; set; }

        public string SendName { get; set; }

        public string ReceiveName { get; set; }
    }

    public class AddMessageParam
    {
        public string SellerId { get; set; }

        public string BuyerId { get; set; }

        public string ChannelId { get; set; }

        public string ExternId { get; set; }

        public string MessageType { get; set; }

        public string Content { get; set; }

        public string ImageUrl { get; set; }
    }

    public class UpDateMsgProcessed
    {
        public string ChannelId { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value is false.
        /// </summary>
        public bool IsUntreated { get; set; }
    }

    public class UpDateMsg
    {
        public string ChannelId { get; set; }

        public string Lable { get; set; }
    }

    public class MsgChannel
    {
        public string MessageId { get; set; }
    }
}
