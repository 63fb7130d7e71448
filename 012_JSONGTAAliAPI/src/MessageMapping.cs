/*
 * Turns message query responses into result entities bound to a shop. Two overloads map message
 * detail lists, one from the by-buyer query and one from the newer detail query, with the same
 * steps: parse the message type, copy attachment paths and copy an optional product summary. A
 * third maps conversation relation lists and uses ConvertDateTime to turn millisecond timestamps
 * into local DateTime values. Each returns an empty array when the response, its result or its
 * list is null or empty.
 */
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;
using QimenCloud.Api.scene6h9hgk3463.Response;
using System;
using System.Linq;

namespace JSON.GTA.Ali.API
{
    public static class MessageMapping
    {
        /// <summary>
        /// Id and ExternId are passed through as the by-buyer response carries them, while the
        /// channel id comes from the caller.
        /// </summary>
        public static MsgDetailResult[] Mapping(this AliexpressMessageQuerymsgdetaillistbybuyeridResponse response, OnlineShop shop, string channelId)
        {
            if (response?.Result?.MessageDetailList?.Any() == true)
            {
                MsgDetailResult[] items = new MsgDetailResult[response.Result.MessageDetailList.Count()];
                for (int i = 0; i < items.Length; i++)
                {
                    var item = response.Result.MessageDetailList[i];
                    MsgTypes mstp;
                    // The parse ignores case, and a null or unrecognized type string falls back to
                    // Text, so an unknown type never stops the mapping.
                    if (!Enum.TryParse(item.MessageType, true, out mstp))
                    {
                        mstp = MsgTypes.Text;
                    }
                    // files stays null when there are no attachments. In that case files?.Length
                    // is null, the loop condition below is false and the loop is skipped.
                    MsgFilePath2[] files = item.FilePathList?.Any() == true ?
                    new MsgFilePath2[item.FilePathList.Count()] : null;
                    for (int j = 0; j < files?.Length; j++)
                    {
                        var file = item.FilePathList[j];
                        files[j] = new MsgFilePath2(file.SPath, file.MPath,
                            file.LPath);
                    }
                    // The summary is optional and stays null when the response carries none.
                    MsgSummary2 summary = null;
                    if (item.Summary != null)
                    {
                        summary = new MsgSummary2(item.Summary.ProductName,
                            item.Summary.ProductImageUrl, item.Summary.ProductDetailUrl,
                            item.Summary.OrderUrl, item.Summary.SenderName, item.Summary.ReceiverName);
                    }
                    items[i] = new MsgDetailResult(
                        shop, item.Id,
                        item.GmtCreate.ToDateTime(),
                        item.SenderName, mstp, item.Content, item.ExternId, files, summary, channelId);
                }
                return items;
            }
            return new MsgDetailResult[0];
        }
        /// <summary>
        /// Same steps as the by-buyer overload, except that Id and ExternId arrive as strings here
        /// and are converted with ToInt64.
        /// </summary>
        public static MsgDetailResult[] Mapping(this AliexpressMessageQuerymsgdetaillistnewResponse response, OnlineShop shop, string channelId)
        {
            if (response?.Result?.MessageDetailList?.Any() == true)
            {
                MsgDetailResult[] items = new MsgDetailResult[response.Result.MessageDetailList.Count()];
                for (int i = 0; i < items.Length; i++)
                {
                    var item = response.Result.MessageDetailList[i];
                    MsgTypes mstp;
                    if (!Enum.TryParse(item.MessageType, true, out mstp))
                    {
                        mstp = MsgTypes.Text;
                    }
                    MsgFilePath2[] files = item.FilePathList?.Any() == true ?
                    new MsgFilePath2[item.FilePathList.Count()] : null;
                    for (int j = 0; j < files?.Length; j++)
                    {
                        var file = item.FilePathList[j];
                        files[j] = new MsgFilePath2(file.SPath, file.MPath,
                            file.LPath);
                    }
                    MsgSummary2 summary = null;
                    if (item.Summary != null)
                    {
                        summary = new MsgSummary2(item.Summary.ProductName,
                            item.Summary.ProductImageUrl, item.Summary.ProductDetailUrl,
                            item.Summary.OrderUrl, item.Summary.SenderName, item.Summary.ReceiverName);
                    }
                    items[i] = new MsgDetailResult(
                        shop, item.Id.ToInt64(),
                        item.GmtCreate.ToDateTime(),
                        item.SenderName, mstp, item.Content, item.ExternId.ToInt64(), files, summary, channelId);
                }
                return items;
            }
            return new MsgDetailResult[0];
        }
        public static MsgRelationResult[] Mapping(this AliexpressMessageVersiontwoQuerymsgrelationlistResponse response, OnlineShop shop)
        {
            if (response?.Result?.RelationList?.Any() == true)
            {
                MsgRelationResult[] items = new MsgRelationResult[response.Result.RelationList.Count()];
                for (int i = 0; i < items.Length; i++)
                {
                    var item = response.Result?.RelationList[i];
                    // DealStat and ReadStat count as true only when they are exactly "1". Rank is
                    // read as an integer and narrowed to a byte before the MsgRank cast, and every
                    // result is tagged MsgSources.QAApi.
                    items[i] = new MsgRelationResult(
                        shop, MsgSources.QAApi, item.ChannelId, ConvertDateTime(item.MessageTime.ToInt64()),
                        item.ChildId.ToInt64(), item.ChildName, item.OtherLoginId, item.OtherName,
                        (MsgRank)(byte)item.Rank.ToInt32(), item.DealStat == "1", item.ReadStat == "1",
                        item.UnreadCount,
                        item.LastMessageId, item.LastMessageContent, item.LastMessageIsOwn, item.OrderId.ToString());
                }
                return items;
            }
            return new MsgRelationResult[0];
        }

        /// <summary>
        /// Treats time as milliseconds since 1970-01-01. Appending "0000" multiplies it by 10,000,
        /// which gives ticks, because one millisecond is 10,000 ticks.
        /// </summary>
        public static DateTime ConvertDateTime(this long time)
        {

            // The epoch start is shifted into the machine's local time zone, so the result is a
            // local time.
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));     // 定义1970-01-01 00:00:00   
            // For example, 1500 becomes the string "15000000", which is 15,000,000 ticks, or 1.5
            // seconds after the epoch.
            long lTime = long.Parse(time + "0000");

            System.TimeSpan toNow = new System.TimeSpan(lTime);

            return dateTimeStart.Add(toNow);
        }
    }
}
