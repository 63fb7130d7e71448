/*
 * Declares buyer messaging for a shop: adding messages, paged detail and relation queries, mapping
 * buyer ids to channel ids, and marking channels read, processed or ranked. Every call takes the
 * shop as an OnlineShop argument, and the relation query accepts nullable filter values for read
 * state, handling state, rank and time range.
 */
using System;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.API
{
    public interface IMessage2Api
    {
        bool AddMessage(OnlineShop currentShop, MsgTypes msgType, string externId, string channelId, string buyerId, string content, string imageUrl);

        MsgDetailResult[] QuerymsgDetail(OnlineShop currentShop, int currentPage, int pageSize, string channelId, string externId);

        string[] QueryChannelIdByBuyerId(OnlineShop currentShop, params string[] buyerIds);

        MsgRelationResult[] QueryMsgRelationList(OnlineShop currentShop, int currentPage, bool? isUnReader, bool? isUnDeale, MsgRank? rank, DateTime? startTime, DateTime? endTime);

        bool SetMsgProcessed(OnlineShop currentShop, string channelId, bool dealStat);

        bool SetMsgRank(OnlineShop currentShop, string channelId, MsgRank rank);

        bool[] SetMsgRead(OnlineShop currentShop, params string[] channelId);

        MsgDetailResult[] QueryMsgDetailByBuyerId(OnlineShop currentShop, string buyerLoginId, int currentPage, int pageSize);
    }
}
