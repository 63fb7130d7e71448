/*
 * Implements the message API for shops through the QimenCloud client, and is selected through
 * Current when the application runs one of the two Qimen API versions. Most operations follow the
 * same sequence. They build a request keyed by the shop's ShopIdentity, send it through the client
 * from ApiHelper.GetQmApi, log the request name, parameters and response, and pass the response to
 * ApiHelper.HandleError. They then return IsSuccess or hand the response to MessageMapping.
 * Operations that take several buyer or channel ids issue one request per id and return results in
 * input order.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Ali.Entity;
using JSON.GTA.BLL;
using JSON.GTA.Entity;
using Newtonsoft.Json;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JSON.GTA.Ali.API
{
    public class MessageQmApi : Message2Api, IMessage2Api
    {
        /// <summary>
        /// Hides the base Current. It returns this class's singleton only when
        /// AppContext.ApiVersion is WEN_QM or WEN_QM2, and otherwise whatever Message2Api.Current
        /// returns, so the implementation is chosen on each access.
        /// </summary>
        public static new IMessage2Api Current
        {
            get
            {
                return AppContext.ApiVersion == ApiVersion.WEN_QM ||
                AppContext.ApiVersion == ApiVersion.WEN_QM2 ?
                _current : Message2Api.Current;
            }
        }
        /// <summary>
        /// The single shared instance handed out by Current.
        /// </summary>
        private static readonly MessageQmApi _current = new MessageQmApi();

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="msgType">消息类型 无附件：text；图片：image；文件：file</param>
        /// <param name="externId">对应的会话id(grouth由建立响应返回)</param>
        /// <param name="channelId">消息渠道ID(建立会话返回得的会话id)</param>
        /// <param name="buyerId">sellerId为空则传入（sellerID，buyerID为loginId）</param>
        /// <param name="content">消息内容</param>
        /// <param name="imageUrl">当消息类型是image的时候，传入图片url，当消息类型是file的时候 传入文件url</param>
        /// <returns></returns>
        public bool AddMessage(OnlineShop currentShop, MsgTypes msgType, string externId, string channelId, string buyerId, string content, string imageUrl)
        {
            // The shop's identity is sent both as the request Id and as SellerId. The message type
            // is sent as the lowercased enum name, so MsgTypes.Text becomes "text", and externId
            // is converted with ToInt64.
            AliexpressMessageVersiontwoAddmsgRequest req = new AliexpressMessageVersiontwoAddmsgRequest()
            {
                Id = currentShop.ShopIdentity,
                CreateParam_ = new AliexpressMessageVersiontwoAddmsgRequest.CreateDtoDomain()
                {
                    BuyerId = buyerId,
                    Content = content,
                    ExternId = externId.ToInt64(),
                    ImgPath = imageUrl,
                    MessageType = msgType.ToString().ToLower(),
                    SellerId = currentShop.ShopIdentity
                }
            };
            AliexpressMessageVersiontwoAddmsgResponse resp = ApiHelper.GetQmApi(currentShop).MessageVersiontwoAddmsg(req);
            ApiHelper.LoggerInfo(req.GetApiName(), req.GetParameters(), resp);
            ApiHelper.HandleError(resp);
            // The result is the response's IsSuccess flag, read after HandleError has inspected
            // the response.
            return resp.IsSuccess;
        }

        /// <summary>
        /// Queries one page of a conversation by channel and extern id through the newer detail
        /// endpoint. channelId is copied onto every mapped result.
        /// </summary>
        public MsgDetailResult[] QuerymsgDetail(OnlineShop currentShop, int currentPage, int pageSize, string channelId, string externId)
        {
            AliexpressMessageQuerymsgdetaillistnewRequest req = new AliexpressMessageQuerymsgdetaillistnewRequest()
            {
                ChannelId = channelId,
                CurrentPage = currentPage,
                ExternId = externId,
                Id = currentShop.ShopIdentity,
                PageSize = pageSize,
            };
            AliexpressMessageQuerymsgdetaillistnewResponse resp = ApiHelper.GetQmApi(currentShop).MessageQuerymsgdetaillistnew(req);
            ApiHelper.LoggerInfo(req.GetApiName(), req.GetParameters(), resp);
            ApiHelper.HandleError(resp);
            return MessageMapping.Mapping(resp, currentShop, channelId);
        }

        public string[] QueryChannelIdByBuyerId(OnlineShop currentShop, params string[] buyerIds)
        {
            List<string> arry = new List<string>();
            // Sends one request per buyer id. An empty buyerIds array yields an empty array
            // without any call, and channel ids come back in the same order as the buyer ids.
            foreach (var buyerId in buyerIds)
            {
                AliexpressMessageQuerymsgchannelidbybuyeridRequest req = new AliexpressMessageQuerymsgchannelidbybuyeridRequest()
                {
                    Id = currentShop.ShopIdentity,
                    BuyerId = buyerId
                };
                AliexpressMessageQuerymsgchannelidbybuyeridResponse resp = ApiHelper.GetQmApi(currentShop).MessageQuerymsgchannelidbybuyerid(req);
                ApiHelper.LoggerInfo(req.GetApiName(), req.GetParameters(), resp);
                ApiHelper.HandleError(resp);
                arry.Add(resp.ChannelId);
            }
            return arry.ToArray();
        }

        public MsgRelationResult[] QueryMsgRelationList(OnlineShop currentShop, int currentPage,
            bool? isUnReader, bool? isUnDeale, MsgRank? rank, DateTime? startTime, DateTime? endTime)
        {
            // Rank is sent as its numeric byte value in string form, so a rank with underlying
            // value 2 becomes "2". A null rank keeps apiRank null.
            string apiRank = null;
            if (rank != null)
            {
                apiRank = ((byte)rank).ToString();
            }
            // The page size is fixed at 100 per call, so callers page through conversations with
            // currentPage alone. isUnReader and isUnDeale are passed through as nullable values.
            AliexpressMessageVersiontwoQuerymsgrelationlistRequest req = new AliexpressMessageVersiontwoQuerymsgrelationlistRequest()
            {
                Id = currentShop.ShopIdentity,
                Query_ = new AliexpressMessageVersiontwoQuerymsgrelationlistRequest.RelationQueryDtoDomain()
                {
                    CurrentPage = currentPage,
                    OnlyUnDealed = isUnDeale,
                    OnlyUnReaded = isUnReader,
                    PageSize = 100,
                    Rank = apiRank
                }
            };
            AliexpressMessageVersiontwoQuerymsgrelationlistResponse resp = ApiHelper.GetQmApi(currentShop).MessageVersiontwoQuerymsgrelationlist(req);
            ApiHelper.LoggerInfo(req.GetApiName(), req.GetParameters(), resp);
            ApiHelper.HandleError(resp);
            // Mapping is called only for a non-empty relation list; otherwise an empty array is
            // returned.
            if (resp?.Result?.RelationList?.Any() == true)
            {
                return MessageMapping.Mapping(resp, currentShop);
            }
            return new MsgRelationResult[0];
        }

        /// <summary>
        /// The processed flag is sent as "1" for true and "0" for false, which matches how
        /// MessageMapping reads DealStat back.
        /// </summary>
        public bool SetMsgProcessed(OnlineShop currentShop, string channelId, bool dealStat)
        {
            AliexpressMessageVersiontwoUpdatemsgprocessedRequest req = new AliexpressMessageVersiontwoUpdatemsgprocessedRequest()
            {
                Id = currentShop.ShopIdentity,
                ChannelId = channelId,
                DealStat = dealStat ? "1" : "0"
            };
            AliexpressMessageVersiontwoUpdatemsgprocessedResponse resp = ApiHelper.GetQmApi(currentShop).MessageVersiontwoUpdatemsgprocessed(req);
            ApiHelper.LoggerInfo(req.GetApiName(), req.GetParameters(), resp);
            ApiHelper.HandleError(resp);
            return resp.IsSuccess;
        }

        public bool SetMsgRank(OnlineShop currentShop, string channelId, MsgRank rank)
        {
            // Rank is sent the same way as in QueryMsgRelationList, as the byte value in string
            // form.
            AliexpressMessageVersiontwoUpdatemsgrankRequest req = new AliexpressMessageVersiontwoUpdatemsgrankRequest()
            {
                Id = currentShop.ShopIdentity,
                ChannelId = channelId,
                Rank = ((byte)rank).ToString()
            };
            AliexpressMessageVersiontwoUpdatemsgrankResponse resp = ApiHelper.GetQmApi(currentShop).MessageVersiontwoUpdatemsgrank(req);
            ApiHelper.LoggerInfo(req.GetApiName(), req.GetParameters(), resp);
            ApiHelper.HandleError(resp);
            return resp.IsSuccess;
        }

        /// <summary>
        /// Marks each channel read with a separate request. The returned flags line up by index
        /// with the channel ids passed in.
        /// </summary>
        public bool[] SetMsgRead(OnlineShop currentShop, params string[] channelId)
        {
            List<bool> list = new List<bool>();
            foreach (var id in channelId)
            {
                AliexpressMessageVersiontwoUpdatemsgreadRequest req = new AliexpressMessageVersiontwoUpdatemsgreadRequest()
                {
                    Id = currentShop.ShopIdentity,
                    ChannelId = id
                };
                AliexpressMessageVersiontwoUpdatemsgreadResponse resp = ApiHelper.GetQmApi(currentShop).MessageVersiontwoUpdatemsgread(req);
                ApiHelper.LoggerInfo(req.GetApiName(), req.GetParameters(), resp);
                ApiHelper.HandleError(resp);
                list.Add(resp.IsSuccess);
            }
            return list.ToArray();
        }
        /// <summary>
        /// Fetches one page of a buyer's messages by login id through the by-buyer endpoint. No
        /// channel id is known here, so each mapped result gets string.Empty as its channel.
        /// </summary>
        public MsgDetailResult[] QueryMsgDetailByBuyerId(OnlineShop currentShop, string buyerId, int currentPage, int pageSize)
        {
            AliexpressMessageQuerymsgdetaillistbybuyeridRequest req = new AliexpressMessageQuerymsgdetaillistbybuyeridRequest()
            {
                Id = currentShop.ShopIdentity,
                BuyerLoginId = buyerId,
                CurrentPage = currentPage,
                PageSize = pageSize
            };
            AliexpressMessageQuerymsgdetaillistbybuyeridResponse resp = ApiHelper.GetQmApi(currentShop).MessageQuerymsgdetaillistbybuyerid(req);
            ApiHelper.HandleError(resp);
            return MessageMapping.Mapping(resp, currentShop, string.Empty);
        }

    }
}
