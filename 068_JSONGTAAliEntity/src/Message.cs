/*
 * Message centre types. Three enums give the conversation rank, the message type and the message
 * source. Three classes hold attachment paths, a product or order summary, and one message in a
 * conversation. A fourth class holds a whole conversation with one buyer. Each class takes all its
 * values through its constructor and exposes them through private setters. MsgDetailResult and
 * MsgRelationResult both record the shop they belong to and a ChannelId string.
 */
using System;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.Entity
{
    /// <summary>
    /// 留言会话的星级标记（以数字传给平台）
    /// </summary>
    public enum MsgRank : byte
    {
        /// <summary>
        /// The enum is based on byte, and rank0 to rank5 have the values 0 to 5. Casting rank3
        /// therefore gives 3, the number passed to the platform.
        /// </summary>
        rank0,
        rank1,
        rank2,
        rank3,
        rank4,
        rank5
    }

    /// <summary>
    /// 留言的类型（平台的类型名，两种写法为同一成员）
    /// </summary>
    public enum MsgTypes
    {
        text,
        image,
        file,
        order,
        product,
        /// <summary>
        /// Text, TXT and Order are aliases with the same values as text and order. Enum.Parse of
        /// any of these spellings gives the same member, but ToString on those values may return
        /// either name.
        /// </summary>
        Text = text,
        TXT = text,
        Order = order
    }

    /// <summary>
    /// 留言来自的接口
    /// </summary>
    public enum MsgSources
    {
        /// <summary>
        /// Ali has the default value 0, so an unset MsgSources reads as Ali.
        /// </summary>
        Ali,
        QAApi
    }

    /// <summary>
    /// 留言附件的小、中、大图地址
    /// </summary>
    public class MsgFilePath2
    {
        /// <summary>
        /// The small, middle and large paths are stored as given, with no check that any is
        /// present.
        /// </summary>
        public MsgFilePath2(string smallPath, string middlePath, string largePath)
        {
            this.SmallPath = smallPath;
            this.MiddlePath = middlePath;
            this.LargePath = largePath;
        }

        public string SmallPath { get; private set; }

        public string MiddlePath { get; private set; }

        public string LargePath { get; private set; }
    }

    /// <summary>
    /// 留言所关联的产品或订单摘要
    /// </summary>
    public class MsgSummary2
    {
        /// <summary>
        /// All six values are stored as given. Fields that do not apply to a message, such as the
        /// order address for a product message, hold whatever the caller passes.
        /// </summary>
        public MsgSummary2(string productName, string productImageUrl, string productDetailUrl, string orderUrl, string senderName, string receiverName)
        {
            this.ProductName = productName;
            this.ProductImageUrl = productImageUrl;
            this.ProductDetailUrl = productDetailUrl;
            this.OrderUrl = orderUrl;
            this.SenderName = senderName;
            this.ReceiverName = receiverName;
        }

        public string ProductName { get; private set; }

        public string ProductImageUrl { get; private set; }

        public string ProductDetailUrl { get; private set; }

        public string OrderUrl { get; private set; }

        public string SenderName { get; private set; }

        public string ReceiverName { get; private set; }
    }

    /// <summary>
    /// 会话中的一条留言
    /// </summary>
    public class MsgDetailResult
    {
        /// <summary>
        /// All ten values are stored without validation, so Files and Summary can be null. TypeId
        /// is a long, while MsgRelationResult keeps OrderId as a string.
        /// </summary>
        public MsgDetailResult(OnlineShop currentShop, long id, DateTime? createTime, string senderName, MsgTypes messageType, string content, long typeId, MsgFilePath2[] files, MsgSummary2 summary, string channelId)
        {
            this.CurrentShop = currentShop;
            this.Id = id;
            this.CreateTime = createTime;
            this.SenderName = senderName;
            this.MessageType = messageType;
            this.Content = content;
            this.TypeId = typeId;
            this.Files = files;
            this.Summary = summary;
            this.ChannelId = channelId;
        }

        public OnlineShop CurrentShop { get; private set; }

        public long Id { get; private set; }

        public DateTime? CreateTime { get; private set; }

        public string SenderName { get; private set; }

        public MsgTypes MessageType { get; private set; }

        public string Content { get; private set; }

        /// <summary>
        /// 留言关联的对象ID（订单留言时为订单号）
        /// </summary>
        public long TypeId { get; private set; }

        public MsgFilePath2[] Files { get; private set; }

        public MsgSummary2 Summary { get; private set; }

        public string ChannelId { get; private set; }
    }

    /// <summary>
    /// 与一位买家的留言会话
    /// </summary>
    public class MsgRelationResult
    {
        /// <summary>
        /// The dealt and read parameters map to IsDealt and IsRead; every other parameter maps to
        /// the property of the same name.
        /// </summary>
        public MsgRelationResult(OnlineShop currentShop, MsgSources source, string channelId, DateTime messageTime, long childId, string childName, string otherLoginId, string otherName, MsgRank rank, bool dealt, bool read, long unreadCount, long lastMessageId, string lastMessageContent, bool lastMessageIsOwn, string orderId)
        {
            this.CurrentShop = currentShop;
            this.Source = source;
            this.ChannelId = channelId;
            this.MessageTime = messageTime;
            this.ChildId = childId;
            this.ChildName = childName;
            this.OtherLoginId = otherLoginId;
            this.OtherName = otherName;
            this.Rank = rank;
            this.IsDealt = dealt;
            this.IsRead = read;
            this.UnreadCount = unreadCount;
            this.LastMessageId = lastMessageId;
            this.LastMessageContent = lastMessageContent;
            this.LastMessageIsOwn = lastMessageIsOwn;
            this.OrderId = orderId;
        }

        public OnlineShop CurrentShop { get; private set; }

        public MsgSources Source { get; private set; }

        public string ChannelId { get; private set; }

        /// <summary>
        /// MessageTime is not nullable, unlike CreateTime on a single message, so a conversation
        /// always has a time.
        /// </summary>
        public DateTime MessageTime { get; private set; }

        public long ChildId { get; private set; }

        public string ChildName { get; private set; }

        public string OtherLoginId { get; private set; }

        public string OtherName { get; private set; }

        public MsgRank Rank { get; private set; }

        public bool IsDealt { get; private set; }

        public bool IsRead { get; private set; }

        /// <summary>
        /// UnreadCount is stored separately from IsRead, and nothing here keeps them consistent:
        /// IsRead true with UnreadCount 2 is accepted.
        /// </summary>
        public long UnreadCount { get; private set; }

        public long LastMessageId { get; private set; }

        public string LastMessageContent { get; private set; }

        public bool LastMessageIsOwn { get; private set; }

        public string OrderId { get; private set; }
    }
}
