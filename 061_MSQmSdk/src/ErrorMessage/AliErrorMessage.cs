/*
 * Extension methods that inspect QimenCloud SDK responses and either pass them back as they are or
 * fill in their error fields from XML error catalogues. The two GetErrorMessage overloads that
 * read a catalogue share the same steps. First they return early when the body is the
 * empty-response JSON or the call reported success. Otherwise they work out an error code and
 * message, load a catalogue file from the shared base location, and rewrite SubCode and SubMessage
 * on the first matching entry. Retrieve switches on the runtime type name to run a per-type
 * success test. The private GetXml helpers run the same lookup against a location the caller
 * passes in, and return text instead of changing a response.
 */
using QimenCloud.Api;
using scene6h9hgk3463 = QimenCloud.Api.scene6h9hgk3463;
using QimenCloud.Api.sceneqimen.Response;
using System.IO;
using System.Xml;

namespace MS.Qm.Sdk.ErrorMessage
{
    /// <summary>
    /// 速卖通错误信息包装
    /// </summary>
    public static class AliErrorMessage
    {
        /// <summary>
        /// Base location of the XML catalogues. Path.Combine appends a file name to it, and because
        /// the value already ends in a slash no extra separator is added, so the result is the base
        /// followed directly by the file name, for example the base plus OnlineDelivery.xml.
        /// </summary>
        static string _uri = "http://errormessages.example/ErrorMessage/";

        /// <summary>
        /// JSON body of a response whose payload object is empty. Every public check compares Body
        /// to this exact string first and returns the response untouched on a match, so no
        /// catalogue is loaded for such bodies.
        /// </summary>
        private const string UnknownResult = "{\"response\":{}}";

        #region 新框架

        /// <summary>
        /// 获取速卖通在线发货错误信息
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static AliexpressLogisticsCreatewarehouseorderResponse GetErrorMessage(this AliexpressLogisticsCreatewarehouseorderResponse response)
        {
            // The comparison is an exact string match, so the same empty payload with extra
            // whitespace does not take this branch.
            if (response.Body == UnknownResult)
            {
                return response;
            }
            else if (response.ResultSuccess)
            {
                return response;
            }
            else
            {
                // SubCode is preferred. When it is null or blank, the numeric Result.ErrorCode is
                // used as text: SubCode "" with ErrorCode 5 gives "5". If Result is null, code
                // stays null.
                string code =
                    string.IsNullOrWhiteSpace(response.SubCode) ? response.Result?.ErrorCode.ToString() : response.SubCode;
                // The message follows the same fallback order: SubMessage first, then
                // Result.ErrorDesc, then null when Result is missing.
                string subMessage =
                    string.IsNullOrWhiteSpace(response.SubMessage) ? response.Result?.ErrorDesc : response.SubMessage;
                XmlDocument xdoc = new XmlDocument();
                // With no XmlResolver set, resources referenced from inside the XML are not
                // fetched while it is parsed.
                xdoc.XmlResolver = null;
                xdoc.Load(Path.Combine(_uri, "OnlineDelivery.xml"));
                // Only the first Errors element is used, and its children are the per-code
                // entries. If the file has no Errors element, the indexer yields null and reading
                // ChildNodes throws.
                XmlNodeList NodeList = xdoc.GetElementsByTagName("Errors")[0].ChildNodes;
                // Each entry's first attribute holds the code it stands for. Nodes that have no
                // attributes, such as comments, compare as null here.
                foreach (XmlNode NodeInfo in NodeList)
                {
                    //返回SubCode一样
                    if (NodeInfo.Attributes?[0].Value == code)
                    {
                        //获取二级节点&查找SubMessage
                        XmlNodeList ChildNodeList = NodeInfo.ChildNodes;
                        foreach (XmlNode ChildNodeInfo in ChildNodeList)
                        {
                            // The message has '&' and '"' removed before it is compared, so a
                            // catalogue key is stored without them. For example, Invalid "x" & y
                            // is matched as Invalid x  y. The match must be exact.
                            if (ChildNodeInfo.Attributes?[0].Value == subMessage?.Replace("&", "").Replace("\"", ""))
                            {
                                // An optional fourth attribute carries a replacement code. With
                                // only three attributes, SubCode keeps its original value, which
                                // may be blank even though the lookup used the fallback code.
                                if (ChildNodeInfo.Attributes.Count == 4)
                                {
                                    response.SubCode = ChildNodeInfo.Attributes?[3].Value;
                                }
                                // The original message is kept, and the third attribute is added
                                // in parentheses: message abc with attribute def becomes abc(def).
                                // The unstripped message is used here, not the stripped form.
                                response.SubMessage = subMessage + "(" + ChildNodeInfo.Attributes?[2].Value + ")";
                                // Stops at the first match in document order, so the order of
                                // entries in the catalogue decides which text wins.
                                return response;
                            }
                        }
                    }
                }
                // No entry matched, so the response comes back with its fields unchanged.
                return response;
            }
        }

        /// <summary>
        /// 获取速卖通订单发货错误信息
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static AliexpressLogisticsSellershipmentfortopResponse GetErrorMessage(this AliexpressLogisticsSellershipmentfortopResponse response)
        {
            if (response.Body == UnknownResult)
            {
                return response;
            }
            else if (response.ResultSuccess)
            {
                return response;
            }
            else
            {
                // Same fallback as the online variant, but the fallback fields are flat string
                // properties instead of members of a nested Result object.
                string code =
                    string.IsNullOrWhiteSpace(response.SubCode) ? response?.ResultErrorCode : response.SubCode;
                //保存返回内容
                string subMessage =
                    string.IsNullOrWhiteSpace(response.SubMessage) ? response?.ResultErrorDesc : response.SubMessage;
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.Load(Path.Combine(_uri, "OrderDelivery.xml"));
                XmlNodeList NodeList = xdoc.GetElementsByTagName("Errors")[0].ChildNodes;
                foreach (XmlNode NodeInfo in NodeList)
                {
                    // Entries are looked up by code exactly as in the other overload, but against
                    // the OrderDelivery catalogue.
                    if (NodeInfo.Attributes?[0].Value == code)
                    {
                        foreach (XmlNode ChildNodeInfo in NodeInfo.ChildNodes)
                        {
                            // Matches either when the stripped message equals the key exactly or
                            // when it contains the key. For example, key order not found matches
                            // Error: order not found here. A short key can therefore capture
                            // longer messages, and the first match in document order wins.
                            if (ChildNodeInfo.Attributes?[0].Value == subMessage?.Replace("&", "").Replace("\"", "") || subMessage?.Replace("&", "").Replace("\"", "").Contains(ChildNodeInfo.Attributes?[0].Value) == true)
                            {
                                // SubCode is set to the resolved code, so a code taken from
                                // ResultErrorCode is copied into SubCode.
                                response.SubCode = code;
                                // Unlike the online variant, the message is replaced outright by
                                // the third attribute instead of having it appended.
                                response.SubMessage = ChildNodeInfo.Attributes?[2].Value;
                                return response;
                            }
                        }
                    }
                }
                return response;
            }
        }

        /// <summary>
        /// 返回错误判断
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="response"></param>
        /// <returns></returns>
        public static QimenCloudResponse Retrieve<T>(this T response) where T : QimenCloudResponse
        {
            // Same empty-payload short-circuit as the GetErrorMessage overloads.
            if (response.Body == UnknownResult)
            {
                return response;
            }
            // The switch keys on the short runtime type name. A same-named type from another
            // namespace enters a case, the as-cast then gives null, and null is returned.
            string className = response.GetType().Name;
            switch (className)
            {
                case nameof(scene6h9hgk3463.Response.AliexpressPostproductPostaeproductResponse):
                    var AliexpressPostproductPostaeproductResponse = response as scene6h9hgk3463.Response.AliexpressPostproductPostaeproductResponse;
                    // Success here means that Result is present and its IsSuccess is true. Both
                    // branches return the same instance, typed as QimenCloudResponse.
                    if (AliexpressPostproductPostaeproductResponse?.Result != null && AliexpressPostproductPostaeproductResponse.Result.IsSuccess == true)
                    {
                        return response as QimenCloudResponse;
                    }
                    return AliexpressPostproductPostaeproductResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressOfferProductPostResponse):
                    var AliexpressOfferProductPostResponse = response as scene6h9hgk3463.Response.AliexpressOfferProductPostResponse;
                    // Success is taken as a positive ProductId. A ProductId of 0 or below falls
                    // through to the second return.
                    if (AliexpressOfferProductPostResponse?.Result != null && AliexpressOfferProductPostResponse.Result.ProductId > 0)
                    {
                        return response as QimenCloudResponse;
                    }
                    return AliexpressOfferProductPostResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressPostproductEditaeproductResponse):
                    var AliexpressPostproductEditaeproductResponse = response as scene6h9hgk3463.Response.AliexpressPostproductEditaeproductResponse;
                    if (AliexpressPostproductEditaeproductResponse?.Result != null)
                    {
                        // Both fields are strings compared with case-sensitive equality, so "True"
                        // or a ModifyCount of "2" do not count as success.
                        if (AliexpressPostproductEditaeproductResponse.Result.IsSuccess == "true" || AliexpressPostproductEditaeproductResponse.Result.ModifyCount == "1")
                        {
                            return response;
                        }
                        return AliexpressPostproductEditaeproductResponse;
                    }
                    return AliexpressPostproductEditaeproductResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressOfferProductEditResponse):
                    var AliexpressOfferProductEditResponse = response as scene6h9hgk3463.Response.AliexpressOfferProductEditResponse;
                    if (AliexpressOfferProductEditResponse?.Result != null && AliexpressOfferProductEditResponse.Result.ProductId > 0)
                    {
                        return response;
                    }
                    return AliexpressOfferProductEditResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressPostproductSetgroupsResponse):
                    var AliexpressPostproductSetgroupsResponse = response as scene6h9hgk3463.Response.AliexpressPostproductSetgroupsResponse;
                    // This type has no success test and is always returned as it came.
                    return AliexpressPostproductSetgroupsResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressPostproductEditproductcategoryattributResponse):
                    var AliexpressPostproductEditproductcategoryattributResponse = response as scene6h9hgk3463.Response.AliexpressPostproductEditproductcategoryattributResponse;
                    if (AliexpressPostproductEditproductcategoryattributResponse?.Result != null && AliexpressPostproductEditproductcategoryattributResponse.Result.Success)
                    {
                        return response;
                    }
                    return AliexpressPostproductEditproductcategoryattributResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressPostproductEditproductcidattidskuResponse):
                    var AliexpressPostproductEditproductcidattidskuResponse = response as scene6h9hgk3463.Response.AliexpressPostproductEditproductcidattidskuResponse;
                    if (AliexpressPostproductEditproductcidattidskuResponse?.Result != null && AliexpressPostproductEditproductcidattidskuResponse.Result.Success)
                    {
                        return response;
                    }
                    return AliexpressPostproductEditproductcidattidskuResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressPostproductEditsimpleproductfiledResponse):
                    var AliexpressPostproductEditsimpleproductfiledResponse = response as scene6h9hgk3463.Response.AliexpressPostproductEditsimpleproductfiledResponse;
                    if (AliexpressPostproductEditsimpleproductfiledResponse?.Result != null && AliexpressPostproductEditsimpleproductfiledResponse.Result.Success)
                    {
                        return response;
                    }
                    return AliexpressPostproductEditsimpleproductfiledResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressPostproductSetsizechartResponse):
                    var AliexpressPostproductSetsizechartResponse = response as scene6h9hgk3463.Response.AliexpressPostproductSetsizechartResponse;
                    if (AliexpressPostproductSetsizechartResponse?.Result != null && AliexpressPostproductSetsizechartResponse.Result.IsSuccess)
                    {
                        return response;
                    }
                    return AliexpressPostproductSetsizechartResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressMarketingAdjustlimiteddiscountpromendtResponse):
                    var AliexpressMarketingAdjustlimiteddiscountpromendtResponse = response as scene6h9hgk3463.Response.AliexpressMarketingAdjustlimiteddiscountpromendtResponse;
                    if (AliexpressMarketingAdjustlimiteddiscountpromendtResponse?.PromotionResult != null && AliexpressMarketingAdjustlimiteddiscountpromendtResponse.PromotionResult.Result)
                    {
                        return response;
                    }
                    return AliexpressMarketingAdjustlimiteddiscountpromendtResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressMarketingBatchlimiteddiscountpromstockResponse):
                    var AliexpressMarketingBatchlimiteddiscountpromstockResponse = response as scene6h9hgk3463.Response.AliexpressMarketingBatchlimiteddiscountpromstockResponse;
                    if (AliexpressMarketingBatchlimiteddiscountpromstockResponse?.Result != null && AliexpressMarketingBatchlimiteddiscountpromstockResponse.Result.Result)
                    {
                        return response;
                    }
                    return AliexpressMarketingBatchlimiteddiscountpromstockResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressMarketingDiscountpromotioneditResponse):
                    var AliexpressMarketingDiscountpromotioneditResponse = response as scene6h9hgk3463.Response.AliexpressMarketingDiscountpromotioneditResponse;
                    // Any non-null Target counts as success, whatever its content.
                    if (AliexpressMarketingDiscountpromotioneditResponse?.Target != null)
                    {
                        return response;
                    }
                    return AliexpressMarketingDiscountpromotioneditResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressMarketingLimitdiscountpromotionCreateResponse):
                    var AliexpressMarketingLimitdiscountpromotionCreateResponse = response as scene6h9hgk3463.Response.AliexpressMarketingLimitdiscountpromotionCreateResponse;
                    // Target is compared numerically, and any value above 0 counts as success.
                    if (AliexpressMarketingLimitdiscountpromotionCreateResponse != null && AliexpressMarketingLimitdiscountpromotionCreateResponse.Target > 0)
                    {
                        return response;
                    }
                    return AliexpressMarketingLimitdiscountpromotionCreateResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressMarketingLimitdiscountpromotiondelResponse):
                    var AliexpressMarketingLimitdiscountpromotiondelResponse = response as scene6h9hgk3463.Response.AliexpressMarketingLimitdiscountpromotiondelResponse;
                    if (AliexpressMarketingLimitdiscountpromotiondelResponse?.Result != null && AliexpressMarketingLimitdiscountpromotiondelResponse.Result.Success)
                    {
                        return response;
                    }
                    return AliexpressMarketingLimitdiscountpromotiondelResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressMarketingLimitdiscountpromotioneditResponse):
                    var AliexpressMarketingLimitdiscountpromotioneditResponse = response as scene6h9hgk3463.Response.AliexpressMarketingLimitdiscountpromotioneditResponse;
                    // IsSuccess sits on the response itself rather than on a nested result object.
                    if (AliexpressMarketingLimitdiscountpromotioneditResponse != null && AliexpressMarketingLimitdiscountpromotioneditResponse.IsSuccess)
                    {
                        return response;
                    }
                    return AliexpressMarketingLimitdiscountpromotioneditResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressMarketingLimiteddiscountpromotionResponse):
                    var AliexpressMarketingLimiteddiscountpromotionResponse = response as scene6h9hgk3463.Response.AliexpressMarketingLimiteddiscountpromotionResponse;
                    if (AliexpressMarketingLimiteddiscountpromotionResponse != null && AliexpressMarketingLimiteddiscountpromotionResponse.IsSuccess)
                    {
                        return response;
                    }
                    return AliexpressMarketingLimiteddiscountpromotionResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressMarketingResetplatformpromotionstockResponse):
                    var AliexpressMarketingResetplatformpromotionstockResponse = response as scene6h9hgk3463.Response.AliexpressMarketingResetplatformpromotionstockResponse;
                    if (AliexpressMarketingResetplatformpromotionstockResponse?.Result != null && AliexpressMarketingResetplatformpromotionstockResponse.Result.IsSuccess)
                    {
                        return response;
                    }
                    return AliexpressMarketingResetplatformpromotionstockResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressMarketingRestocklimiteddiscountproductResponse):
                    var AliexpressMarketingRestocklimiteddiscountproductResponse = response as scene6h9hgk3463.Response.AliexpressMarketingRestocklimiteddiscountproductResponse;
                    if (AliexpressMarketingRestocklimiteddiscountproductResponse?.PromotionResult != null && AliexpressMarketingRestocklimiteddiscountproductResponse.PromotionResult.Result)
                    {
                        return response;
                    }
                    return AliexpressMarketingRestocklimiteddiscountproductResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressMarketingUpdatelimiteddiscoResponse):
                    var AliexpressMarketingUpdatelimiteddiscoResponse = response as scene6h9hgk3463.Response.AliexpressMarketingUpdatelimiteddiscoResponse;
                    if (AliexpressMarketingUpdatelimiteddiscoResponse?.Result != null && AliexpressMarketingUpdatelimiteddiscoResponse.Result.Result)
                    {
                        return response;
                    }
                    return AliexpressMarketingUpdatelimiteddiscoResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressIssueSolutionAgreeResponse):
                    var AliexpressIssueSolutionAgreeResponse = response as scene6h9hgk3463.Response.AliexpressIssueSolutionAgreeResponse;
                    // ResultObject is a boolean on the response, and true counts as success.
                    if (AliexpressIssueSolutionAgreeResponse != null && AliexpressIssueSolutionAgreeResponse.ResultObject)
                    {
                        return response;
                    }
                    return AliexpressIssueSolutionAgreeResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressIssueSolutionSaveResponse):
                    var AliexpressIssueSolutionSaveResponse = response as scene6h9hgk3463.Response.AliexpressIssueSolutionSaveResponse;
                    if (AliexpressIssueSolutionSaveResponse != null && AliexpressIssueSolutionSaveResponse.ResultObject)
                    {
                        return response;
                    }
                    return AliexpressIssueSolutionSaveResponse;
                case nameof(scene6h9hgk3463.Response.AliexpressMessageVersiontwoAddmsgResponse):
                    var AliexpressMessageVersiontwoAddmsgResponse = response as scene6h9hgk3463.Response.AliexpressMessageVersiontwoAddmsgResponse;
                    if (AliexpressMessageVersiontwoAddmsgResponse != null && AliexpressMessageVersiontwoAddmsgResponse.IsSuccess)
                    {
                        return response;
                    }
                    return AliexpressMessageVersiontwoAddmsgResponse;
                // Types without a case are returned unchanged, with no success check.
                default:
                    return response;
            }
        }

        /// <summary>
        /// TOP接口：aliexpress.postproduct.setgroups (自定义分组) 错误信息判断
        /// </summary>
        /// <param name="response">response</param>
        /// <returns></returns>
        [System.Obsolete]
        public static scene6h9hgk3463.Response.AliexpressPostproductSetgroupsResponse GetErrorMessage(this scene6h9hgk3463.Response.AliexpressPostproductSetgroupsResponse response)
        {
            // Marked obsolete, and it only passes the response through with no catalogue lookup.
            return response;
        }

        /// <summary>
        /// Returns the second attribute of the first entry whose first attribute equals code, or an
        /// empty string when nothing matches.
        /// </summary>
        private static string GetXml(string url, string code)
        {
            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.Load(url);
                XmlNodeList NodeList = xdoc.GetElementsByTagName("Errors")[0].ChildNodes;
                foreach (XmlNode NodeInfo in NodeList)
                {
                    // Only top-level entries are searched, and child nodes are ignored in this
                    // overload.
                    if (NodeInfo.Attributes?[0].Value == code)
                    {
                        return NodeInfo.Attributes?[1].Value;
                    }
                }
                return string.Empty;
            }
            catch (System.Exception ex)
            {
                // The exception is rethrown as a plain Exception that carries only the message,
                // without the original type, inner exception or stack trace.
                throw new System.Exception(ex.Message);
            }
        }
        /// <summary>
        /// Builds the same "message(detail)" text as the online delivery overload, but returns it
        /// instead of writing it into a response.
        /// </summary>
        private static string GetXml(string url, string code, string subMessage)
        {
            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.XmlResolver = null;
                xdoc.Load(url);
                XmlNodeList NodeList = xdoc.GetElementsByTagName("Errors")[0].ChildNodes;
                // An empty Errors element skips the loop and goes straight to returning the
                // message unchanged.
                if (NodeList.Count > 0)
                {
                    foreach (XmlNode NodeInfo in NodeList)
                    {
                        if (NodeInfo.Attributes?[0].Value == code)
                        {
                            //获取二级节点&查找SubMessage
                            XmlNodeList ChildNodeList = NodeInfo.ChildNodes;
                            foreach (XmlNode ChildNodeInfo in ChildNodeList)
                            {
                                // Only '&' is removed here, not '"', so keys that contain quotes
                                // match in this helper but not in the online delivery overload. A
                                // null subMessage throws at Replace and is rethrown by the catch
                                // below.
                                if (ChildNodeInfo.Attributes?[0].Value == subMessage.Replace("&", ""))
                                {
                                    return subMessage + "(" + ChildNodeInfo.Attributes?[2].Value + ")";
                                }
                            }
                        }
                    }
                }
                // When no entry matches, the caller receives the message unchanged.
                return subMessage;
            }
            catch (System.Exception ex)
            {
                // Rethrows with the message only, as in the single-code overload.
                throw new System.Exception(ex.Message);
            }
        }
        #endregion
    }
}
