/*
 * Wraps a per-shop message API client behind IMessage2Api, listing conversations, reading their
 * messages, sending messages, and setting a conversation's processed state, label and read state.
 * Each public method gets a client for the shop from ApiHelper.GetApiUtls, builds a request and
 * maps the reply into result types. When a call fails, ApiHelper.ShopAgainAuthorize is asked about
 * the shop and the error. If it returns true, the method calls itself again with the same
 * arguments; otherwise the exception is rethrown. QueryMsgDetailByBuyerId chains two of these
 * calls: a channel lookup, then a detail query.
 */
using System;
using System.Linq;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using MS.Sdk;
using ApiException = MS.Sdk.ApiException;

namespace JSON.GTA.Ali.API
{
    public class Message2Api : IMessage2Api
    {
        /// <summary>
        /// One shared instance is created at type load. The class has no instance state, so every
        /// caller through Current uses the same object.
        /// </summary>
        static readonly Message2Api _current = new Message2Api();
        /// <summary>
        /// Internal, so code outside the assembly reaches the class only through Current.
        /// </summary>
        internal Message2Api() { }
        public static Message2Api Current { get { return _current; } }

        #region IMessage2API 成员

        /// <summary>
        /// Returns one page of conversations, or null when the page has no rows. The unread and
        /// untreated filters are passed through as given, including null. A null start or end time
        /// leaves that field unset.
        /// </summary>
        public MsgRelationResult[] QueryMsgRelationList(OnlineShop currentShop, int currentPage, bool? isUnReader, bool? isUnDeale, MsgRank? rank, DateTime? startTime, DateTime? endTime)
        {
            try
            {
                ApiUtls api = ApiHelper.GetApiUtls(currentShop);
                var param = new QueryMsgRelation { IsUnread = isUnReader, IsUntreated = isUnDeale };
                if (rank.HasValue)
                {
                    // The label is matched by name: the rank's name is parsed as a LableStatusEnum
                    // member. A name absent from LableStatusEnum makes Enum.Parse throw
                    // ArgumentException, which the catch below does not handle.
                    param.Lable = (LableStatusEnum)Enum.Parse(typeof(LableStatusEnum), rank.ToString());
                }
                else
                {
                    param.Lable = LableStatusEnum.unKnow;
                }
                if (startTime != null)
                {
                    param.StartTime = startTime.Value;
                }
                if (endTime != null)
                {
                    param.EndTime = endTime.Value;
                }
                // The page size is fixed at 100 here. Only currentPage comes from the caller.
                var data = api.MessageQueryRelation(param, currentPage, 100);
                if (data.Rows == null || !data.Rows.Any())
                {
                    return null;
                }
                var relations = new MsgRelationResult[data.Rows.Count()];
                for (var i = 0; i < relations.Length; i++)
                {
                    var model = data.Rows[i];
                    // Dispose and read states count as true only when they convert to 1, so 0 or 2
                    // both give false. Rank is cast numerically to MsgRank, unlike the name-based
                    // mapping used for the request. MessageSendTime.Value throws if a row has no
                    // send time.
                    relations[i] = new MsgRelationResult(currentShop, MsgSources.Ali, model.ChannelId, model.MessageSendTime.Value, model.ChildId.ToInt64(), model.ChildName, model.BuyerLoginId, model.BuyerName, (MsgRank)(model.Rank.ToInt32()), model.DisposeState.ToInt32() == 1, model.ReadState.ToInt32() == 1, model.UnreadCount, model.LastMessageId, model.LastMessageContent, model.LastMessageIsOwn, model.OrderId);
                }
                return relations;
            }
            catch (ApiException exce)
            {
                // On true, the whole query reruns with identical arguments. That rerun can itself
                // land here again, so retries continue for as long as re-authorization reports
                // true.
                if (ApiHelper.ShopAgainAuthorize(currentShop, exce))
                {
                    return this.QueryMsgRelationList(currentShop, currentPage, isUnReader, isUnDeale, rank, startTime, endTime);
                }

                throw;
            }
        }

        /// <summary>
        /// Reads one page of messages in a conversation, with caller-chosen page and size. Returns
        /// null when the page is empty.
        /// </summary>
        public MsgDetailResult[] QuerymsgDetail(OnlineShop currentShop, int currentPage, int pageSize, string channelId, string externId)
        {
            try
            {
                ApiUtls api = ApiHelper.GetApiUtls(currentShop);
                var data = api.MessageQueryDtl(channelId, externId, currentPage, pageSize);
                if (data.Rows != null && data.Rows.Any())
                {
                    var details = new MsgDetailResult[data.Rows.Count()];
                    for (var i = 0; i < details.Length; i++)
                    {
                        var detail = data.Rows[i];
                        MsgTypes msgType;
                        // A message type string that does not parse as a MsgTypes member falls
                        // back to TXT rather than failing the page.
                        if (!Enum.TryParse(detail.MessageType, out msgType))
                        {
                            msgType = MsgTypes.TXT;
                        }

                        // A message with no images gets a null array, not an empty one.
                        var images = detail.Image == null || !detail.Image.Any()
                            ? null
                            : new MsgFilePath2[detail.Image.Count()];
                        if (images != null)
                        {
                            for (var j = 0; j < images.Length; j++)
                            {
                                var file = detail.Image.ElementAt(j);
                                // Each image keeps its three URLs in small, medium, large order.
                                images[j] = new MsgFilePath2(file.SUrl, file.MUrl, file.LUrl);
                            }
                        }
                        MsgSummary2 summary = null;
                        if (detail.Summary != null)
                        {
                            summary = new MsgSummary2(detail.Summary.ProductName, detail.Summary.ProductImageUrl, detail.Summary.ProductDetalUrl, detail.Summary.OrderUrl, detail.Summary.SendName, detail.Summary.ReceiveName);
                        }
                        // The channelId argument is copied onto every detail, so each result
                        // carries its conversation.
                        details[i] = new MsgDetailResult(currentShop, detail.Id, detail.CreateTime.Value, detail.SendName,
                            msgType, detail.MessageContent, detail.ExternId.ToInt64(), images, summary,channelId);
                    }
                    return details;
                }
                return null;
            }
            catch (ApiException exce)
            {

                // Same retry rule as the conversation query: on true, the identical page is
                // requested again.
                if (ApiHelper.ShopAgainAuthorize(currentShop, exce))
                {
                    return this.QuerymsgDetail(currentShop, currentPage, pageSize, channelId, externId);
                }

                throw;
            }
        }

        /// <summary>
        /// Sends one message as the shop. The type goes out as its lowercase enum name, e.g.
        /// MsgTypes.TXT becomes "txt", and SellerId is the shop's identity.
        /// </summary>
        public bool AddMessage(OnlineShop currentShop, MsgTypes msgType, string externId, string channelId, string buyerId, string content, string imageUrl)
        {
            var param = new AddMessageParam()
            {
                ImageUrl = imageUrl,
                BuyerId = buyerId,
                ChannelId = channelId,
                Content = content,
                MessageType = msgType.ToString().ToLower(),
                ExternId = externId,
                SellerId = currentShop.ShopIdentity
            };
            try
            {
                var data = ApiHelper.GetApiUtls(currentShop).MessageAddMessage(param);

                // A false Data flag is turned into an AliApiException, so API-level refusals go
                // through the same re-authorization check as thrown errors.
                if (!data.Data)
                {
                    throw new AliApiException("MessageAddMessage", data.ErrorCode, data.Remark, data.ErrorMsg);
                }
                // Reached only when Data is true, so a normal return is always true.
                return data.Data;
            }
            catch (AliApiException exce)
            {

                // Only AliApiException is caught here, and the decision uses its ErrorCode rather
                // than the exception object. Other exceptions propagate unchanged.
                if (ApiHelper.ShopAgainAuthorize(currentShop, exce.ErrorCode))
                {
                    return this.AddMessage(currentShop, msgType, externId, channelId, buyerId, content, imageUrl);
                }

                throw;
            }
        }

        /// <summary>
        /// 设置会话处理状态
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="channelId">会话ID</param>
        /// <param name="dealStat">true表示已处理  false表示未处理 </param>
        /// <returns></returns>
        public bool SetMsgProcessed(OnlineShop currentShop, string channelId, bool dealStat)
        {

            try
            {
                var updateParam = new UpDateMsgProcessed
                {
                    ChannelId = channelId,
                    IsUntreated = !dealStat,
                };
                // IsUntreated is the inverse of dealStat.
                var data = ApiHelper.GetApiUtls(currentShop).MessageUpDateMsgProcessed(updateParam);

                // A false reply becomes an exception, so success is reported only as true and
                // failure only by throwing.
                if (!data.Data)
                {
                    throw new AliApiException("MessageUpDateMsgProcessed", data.ErrorCode, data.Remark, data.ErrorMsg);
                }
                return data.Data;
            }
            catch (AliApiException exce)
            {

                // On true, the same state change is sent again with the same dealStat.
                if (ApiHelper.ShopAgainAuthorize(currentShop, exce.ErrorCode))
                {
                    return this.SetMsgProcessed(currentShop, channelId, dealStat);
                }

                throw;
            }
        }

        /// <summary>
        /// 设置会话标签
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="channelId"></param>
        /// <param name="rank"></param>
        public bool SetMsgRank(OnlineShop currentShop, string channelId, MsgRank rank)
        {
            try
            {
                var updateParam = new UpDateMsg
                {
                    ChannelId = channelId,
                    Lable = rank.ToString()
                };
                var data = ApiHelper.GetApiUtls(currentShop).MessageUpDateMsgRank(updateParam);

                // As with the other setters, a false Data flag is raised as an AliApiException
                // carrying the reply's error fields.
                if (!data.Data)
                {
                    throw new AliApiException("MessageUpDateMsgRank", data.ErrorCode, data.Remark, data.ErrorMsg);
                }
                return data.Data;
            }
            catch (AliApiException exce)
            {

                // On true, the same label update is repeated.
                if (ApiHelper.ShopAgainAuthorize(currentShop, exce.ErrorCode))
                {
                    return this.SetMsgRank(currentShop, channelId, rank);
                }

                throw;
            }
        }

        /// <summary>
        /// 设置会话已读
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="channelId"></param>
        public bool[] SetMsgRead(OnlineShop currentShop, params string[] channelId)
        {
            try
            {
                // All channel ids go in one request, so a single failure or re-authorization
                // covers the whole batch.
                var data = ApiHelper.GetApiUtls(currentShop).MessageUpDateMsgRead(channelId);
                if (data != null)
                {
                    // Each reply entry is reduced to its Data flag, in the order the client
                    // returns them.
                    return data.Select(s => s.Data).ToArray();
                }
                throw new AliApiException("MessageUpDateMsgRead", string.Join(",", data.Select(s => s?.ErrorCode)), string.Join(",", data.Select(s => s?.Remark)));
            }
            catch (AliApiException exce)
            {

                if (ApiHelper.ShopAgainAuthorize(currentShop, exce.ErrorCode))
                {
                    // The retry resends the full channelId array, including ids that may already
                    // have succeeded.
                    return this.SetMsgRead(currentShop, channelId);
                }

                throw;
            }
        }

        /// <summary>
        /// Looks up conversations for the given buyer ids. Returns each result's MessageId as the
        /// channel id, or null when the client returns null.
        /// </summary>
        public string[] QueryChannelIdByBuyerId(OnlineShop currentShop, params string[] buyerIds)
        {
            try
            {
                var data = ApiHelper.GetApiUtls(currentShop).MessageQueryChannelIdByBuyerIds(buyerIds);
                if (data == null)
                {
                    return null;
                }
                return data.Select(s => s.MessageId).ToArray();
            }
            catch (ApiException exce)
            {

                // Uses the ApiException overload of ShopAgainAuthorize, like the two query methods
                // above.
                if (ApiHelper.ShopAgainAuthorize(currentShop, exce))
                {
                    return this.QueryChannelIdByBuyerId(currentShop, buyerIds);
                }

                throw;
            }
        }
        /// <summary>
        /// 按买家查询消息：先取与该买家的会话，再读会话中的消息
        /// </summary>
        public MsgDetailResult[] QueryMsgDetailByBuyerId(OnlineShop currentShop, string buyerLoginId, int currentPage, int pageSize)
        {
            // Only the first channel found is used. A null lookup result, an empty array or an
            // empty id all lead to null before any detail query.
            var channelId = QueryChannelIdByBuyerId(currentShop, buyerLoginId)?.FirstOrDefault();
            if (string.IsNullOrEmpty(channelId))
            {
                return null;
            }

            // No externId is passed, so only the channel selects the messages.
            return QuerymsgDetail(currentShop, currentPage, pageSize, channelId, null);
        }
        #endregion
    }
}
