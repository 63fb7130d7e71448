/*
 * Wraps the Qimen AliExpress dispute ("issue") endpoints for one online shop: listing disputes
 * page by page, loading a dispute's details and its proposed solutions, agreeing to a solution,
 * uploading evidence images and adding or modifying a seller solution. Each public method follows
 * the same sequence. It gets a client for the shop from ApiHelper.GetQmApi and builds a request
 * with one of the private Get…Para builders. It sends the request, logs the request and response
 * through ApiHelper.LoggerInfo, and then passes the response to ApiHelper.HandleError before
 * reading any result field. Dispute entities carry their OnlineShop, so later calls such as
 * QueryIssueDetail can find the shop again from an AliIssueInfo returned by QueryIssueList.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using System;
using QimenCloud.Api.scene6h9hgk3463.Request;
using JSON.GTA.Ali.Entity;
using QimenCloud.Api.scene6h9hgk3463.Response;
using JSON.GTA.Exceptions;
using System.Linq;
using System.Collections.Generic;


namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// Holds no instance state: every call builds its own client and request from the shop passed
    /// in, so an instance can be shared between callers.
    /// </summary>
    public class IssueOrderAPI : IIssueOrderAPI
    {
        #region Contract


        /// <summary>
        /// Fixed page size sent with every list query; QueryIssueList also uses it to turn the
        /// total item count into a page count, so both must stay in step.
        /// </summary>
        public const int DefaultPageSize = 50;

        /// <summary>
        /// Extension declared for every uploaded evidence image, whatever the format of the source
        /// picture at imageUrl.
        /// </summary>
        private const string DefaultImageExtensionName = "jpg";

        /// <summary>
        /// Builds a one-page list query; the status filter is sent as the enum member's name, and
        /// orderID and buyerLoginId pass through as given, including null.
        /// </summary>
        private AliexpressIssueIssuelistGetRequest GetQueryPara(int currentPage, string shopId, AliIssueStatusEnum issueStatus,
            long? orderID = null, string buyerLoginId = null)
        {
            return new AliexpressIssueIssuelistGetRequest()
            {
                Id = shopId,
                QueryDto_ = new AliexpressIssueIssuelistGetRequest.IssueApiListQueryDtoDomain()
                {
                    CurrentPage = currentPage,
                    PageSize = DefaultPageSize,
                    BuyerLoginId = buyerLoginId,
                    OrderNo = orderID,
                    IssueStatus = issueStatus.ToString()
                }
            };
        }
        private AliexpressIssueDetailGetRequest GetDetailPara(string shopIdentity, string buyerId, long issueId)
        {
            return new AliexpressIssueDetailGetRequest()
            {
                Id = shopIdentity,
                IssueId = issueId,
                BuyerLoginId = buyerId
            };
        }

        /// <summary>
        /// Maps the arguments onto the agree request; note that buyerShopIdentity is what fills
        /// BuyerLoginId, while the shop's own identity goes into Id.
        /// </summary>
        private AliexpressIssueSolutionAgreeRequest GetAgreePara(long issueId, string buyerShopIdentity, long? returnAddressId, long solutionId, string shopIdentity)
        {
            return new AliexpressIssueSolutionAgreeRequest()
            {
                Id = shopIdentity,
                BuyerLoginId = buyerShopIdentity,
                IssueId = issueId,
                SolutionId = solutionId,
                ReturnAddressId = returnAddressId
            };
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="issueId"></param>
        /// <param name="buyerLoginId"></param>
        /// <param name="extension"></param>
        /// <param name="ossFileKey"></param>
        /// <param name="shopIdentity"></param>
        /// <returns></returns>
        private AliexpressIssueImageUploadRequest GetUploadPara(long issueId, string buyerLoginId, string extension, string ossFileKey, string shopIdentity)
        {
            // ImageFile receives the OSS file key, not image bytes, so the image must already be
            // stored under that key; the issue id is sent as a decimal string.
            return new AliexpressIssueImageUploadRequest()
            {
                BuyerLoginId = buyerLoginId,
                Extension = extension,
                Id = shopIdentity,
                IssueId = issueId.ToString(),
                ImageFile = ossFileKey,
            };
        }

        private AliexpressIssueSolutionSaveRequest GetSavePara(string shopIdentity, bool isAdd, string buyerLoginId, long issueId, long? buyerSolutionId, long? modifySellerSolutinId,
            double refundAmount, string refundCurrency, string solutionContext, string addSolutionType, long? returnGoodAddressId)
        {
            // Carries both the add and the modify case in one DTO: isAdd selects which, and the
            // unused solution id can stay null.
            return new AliexpressIssueSolutionSaveRequest()
            {
                Id = shopIdentity,
                ParamDto_ = new AliexpressIssueSolutionSaveRequest.SellerAddOrModifySolutionDtoDomain()
                {
                    AddSellerSolution = isAdd,
                    AddSolutionType = addSolutionType,
                    BuyerLoginId = buyerLoginId,
                    BuyerSolutionId = buyerSolutionId,
                    IssueId = issueId,
                    ModifySellerSolutionId = modifySellerSolutinId,
                    RefundAmount = refundAmount.ToString("0.00"),
                    RefundAmountCurrency = refundCurrency,
                    SolutionContext = solutionContext,
                    ReturnGoodAddressId = returnGoodAddressId
                }
            };
        }

        /// <summary>
        /// 查询纠纷列表
        /// </summary>
        /// <param name="currentPage"></param>
        /// <param name="totalPage"></param>
        /// <param name="currentShop"></param>
        /// <param name="issueStatus"></param>
        /// <param name="orderID"></param>
        /// <param name="buyerLoginId"></param>
        /// <returns></returns>
        public AliIssueInfo[] QueryIssueList(int currentPage, out int totalPage, OnlineShop currentShop, AliIssueStatusEnum issueStatus, long? orderID = null, string buyerLoginId = null)
        {
            // Fetches one page of disputes and reports the page count through totalPage, which is
            // assigned before the empty-list return so callers get it in every case that returns.
            var api = ApiHelper.GetQmApi(currentShop);
            var request = GetQueryPara(currentPage, currentShop.ShopIdentity, issueStatus, orderID, buyerLoginId) ;
            var response = api.IssueIssuelistGet(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            // The response is logged before HandleError inspects it, so a failing call still
            // leaves a log entry.
            ApiHelper.HandleError(response);

            // Ceiling division: 101 items gives (101 + 49) / 50 = 3 pages, 100 gives 2, and 0
            // gives 0.
            totalPage = ((int)response.TotalItem + DefaultPageSize - 1) / DefaultPageSize;

            // A null or empty DataList yields an empty array rather than null, so callers can
            // enumerate the result directly.
            if (response.DataList == null || !response.DataList.Any())
            {
                return new AliIssueInfo[] { };
            }


            // Each entity is bound to currentShop; ParentOrderId becomes OrderID and the API's
            // OrderId becomes ChildOrderID.
            return response.DataList.Select(item => new AliIssueInfo(currentShop)
            {
                BuyerID = item.BuyerLoginId,
                IssueID = item.IssueId,
                GmtCreate = item.GmtCreate.ToDateTime(DateTime.Now),
                GmtModified = item.GmtModified.ToDateTime(DateTime.Now),
                IssueStatus = IssueStatusConverter(item.IssueStatus),
                OrderID = item.ParentOrderId,
                ChildOrderID = item.OrderId,
                ReasonChinese = item.ReasonChinese,
                ReasonEnglish = item.ReasonEnglish

            }).ToArray();
        }

        /// <summary>
        /// Compares case-insensitively by upper-casing first. "ARBITRATION" maps to ACCEPTISSUE and
        /// "ACCEPTISSUE" maps to ACCEPTITEM; any other value must match an enum member name after
        /// upper-casing, or Enum.Parse throws. A null status throws at ToUpper.
        /// </summary>
        private AliIssueStatusEnum IssueStatusConverter(string issueStatus)
        {
            if (issueStatus.ToUpper() == "ARBITRATION")
            {
                return AliIssueStatusEnum.ACCEPTISSUE;
            }
            else if (issueStatus.ToUpper() == "ACCEPTISSUE")
            {
                return AliIssueStatusEnum.ACCEPTITEM;
            }
            return (AliIssueStatusEnum)Enum.Parse(typeof(AliIssueStatusEnum), issueStatus.ToUpper());
        }

        /// <summary>
        /// 查看纠纷详细
        /// </summary>
        /// <param name="issue"></param>
        public void QueryIssueDetail(AliIssueInfo issue)
        {
            // Fills the given issue in place instead of returning a new object; it needs
            // CurrentShop, BuyerID and IssueID to be set already, as QueryIssueList sets them.
            var api = ApiHelper.GetQmApi(issue.CurrentShop);
            var request = GetDetailPara(issue.CurrentShop.ShopIdentity, issue.BuyerID, issue.IssueID);
            var response = api.IssueDetailGet(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);

            // ResultObject is read without its own null check, so the detail fields assume the
            // call succeeded.
            if (response != null)
            {
                var result = response.ResultObject;
                //issue info
                issue.IssueStatus = IssueStatusConverter(result.IssueStatus);
                issue.GmtCreate = result.GmtCreate.ToDateTime(DateTime.Now);
                issue.ProductName = result.ProductName;
                issue.ProductAmount = result.ProductPrice.ToDouble();
                issue.AfterSaleWarranty = result.AfterSaleWarranty;
                issue.BuyerReturnLogisticsCompany = result.BuyerReturnLogisticsCompany;
                issue.BuyerReturnLogisticsLpNo = result.BuyerReturnNo;

                // Stores the refund ceiling in both the order currency and the local currency,
                // with the currency code kept separately.
                issue.LimitRefundAmount = result.RefundMoneyMax.ToDouble();
                issue.LimitRefundLocalAmount = result.RefundMoneyMaxLocal.ToDouble();
                issue.LimitRefundAmountCurrencyCode = result.RefundMoneyMaxCurrency;
                //solution
                issue.BuyerSolutionList = GetSolutionList(result.BuyerSolutionList, issue, MenberType.BUYER);
                issue.SellerSolutionList = GetSolutionList(result.SellerSolutionList, issue, MenberType.SELLER);
                issue.PlatformSolutionList = GetSolutionList(result.PlatformSolutionList, issue, MenberType.SYSTEM);
            }

        }

        /// <summary>
        /// Converts the API solution DTOs into AliIssueProcessDTO objects linked back to the issue
        /// and tagged with memberType as SolutionOwner. A null or empty input gives an empty array,
        /// because the list is created before the check and is never null.
        /// </summary>
        private AliIssueProcessDTO[] GetSolutionList(List<AliexpressIssueDetailGetResponse.SolutionApiDtoDomain> solutions, AliIssueInfo issue, MenberType memberType)
        {
            List<AliIssueProcessDTO> list = new List<AliIssueProcessDTO>();
            if (solutions != null && solutions.Count() != 0)
            {
                foreach (var item in solutions)
                {
                    AliIssueProcessDTO solution = new AliIssueProcessDTO(issue);

                    solution.Id = item.Id;
                    solution.GmtCreate = item.GmtCreate.ToDateTime(DateTime.Now);
                    solution.GmtModified = item.GmtModified.ToDateTime(DateTime.Now);
                    // Version is narrowed to int by a plain cast.
                    solution.Version = (int)item.Version;

                    solution.OrderId = item.OrderId;
                    solution.IssueID = item.IssueId;
                    // Each amount is paired with its own currency code, so the refund and the
                    // post-refund figure may differ in currency.
                    solution.RefundMoney = new AliIssueMoney(item.RefundMoney.ToDouble(), item.RefundMoneyCurrency);
                    solution.RefundMoneyPost = new AliIssueMoney(item.RefundMoneyPost.ToDouble(), item.RefundMoneyPostCurrency);


                    solution.IsDefault = item.IsDefault;
                    solution.SolutionOwner = memberType;
                    solution.Content = item.Content;
                    MenberType bearRole;
                    // Parsed case-insensitively; an unrecognised or empty role leaves
                    // LogisticsFeeBearRole at whatever value the new DTO already holds.
                    if (Enum.TryParse(item.LogisticsFeeBearRole, true, out bearRole))
                    {
                        solution.LogisticsFeeBearRole = bearRole;
                    }

                    solution.SolutionType = item.SolutionType;
                    // Timestamps are converted only when present, so a solution not yet reached or
                    // accepted keeps its default time values.
                    if (!string.IsNullOrEmpty(item.ReachedTime))
                    {
                        solution.ReachedTime = item.ReachedTime.ToDateTime();
                    }
                    solution.Status = item.Status;
                    solution.ReachedType = item.ReachedType;

                    if (!string.IsNullOrEmpty(item.BuyerAcceptTime))
                    {
                        solution.BuyerAcceptTime = item.BuyerAcceptTime.ToDateTime();
                    }
                    if (!string.IsNullOrEmpty(item.SellerAcceptTime))
                    {
                        solution.SellerAcceptTime = item.SellerAcceptTime.ToDateTime();
                    }
                    solution.LogisticsFeeAmount = item.LogisticsFeeAmount;
                    solution.LogisticsFeeAmountCurrency = item.LogisticsFeeAmountCurrency;

                    list.Add(solution);
                }
            }
            return list?.ToArray();
        }

        /// <summary>
        /// 同意纠纷
        /// </summary>
        /// <param name="issueId"></param>
        /// <param name="buyerShopIdentity"></param>
        /// <param name="returnAddressId"></param>
        /// <param name="solutionId"></param>
        /// <param name="currentShop"></param>
        /// <returns></returns>
        public bool SellerAgreeIssue(long issueId, string buyerShopIdentity, long? returnAddressId, long solutionId, OnlineShop currentShop)
        {
            // Returns the API's boolean result. A Qimen system exception is rethrown as an
            // AliApiException labelled "IssueSolutionAgree" with the same code and message; other
            // exceptions propagate.
            var api = ApiHelper.GetQmApi(currentShop);
            try
            {
                var request = GetAgreePara(issueId, buyerShopIdentity, returnAddressId, solutionId, currentShop.ShopIdentity);

                var response = api.IssueSolutionAgree(request);
                ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
                ApiHelper.HandleError(response);

                return response.ResultObject;
            }
            catch (MS.Qm.Sdk.QimenSysException ex)
            {
                throw new AliApiException("IssueSolutionAgree", ex.Code, ex.Message);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 纠纷买家补充凭证
        /// 
        /// </summary>
        /// <param name="issueId"></param>
        /// <param name="buyerLoginId"></param>
        /// <param name="imageUrl">用菜鸟图片库路径存储的</param>
        /// <param name="currentShop"></param>
        /// <returns></returns>
        public bool UploadIssueImage(long issueId, string buyerLoginId, string imageUrl, OnlineShop currentShop)
        {
            // Copies the image at imageUrl to OSS first, then registers the OSS key with the
            // dispute.
            var api = ApiHelper.GetQmApi(currentShop);
            try
            {
                // Key is the shop identity, a hyphen and a fresh GUID, so repeated uploads for the
                // same issue never reuse a key.
                var fileKey = string.Format("{0}-{1}", currentShop.ShopIdentity, Guid.NewGuid().ToString());

                // If the OSS copy reports failure, the dispute API is never called and false is
                // returned.
                if (ApiHelper.UploadImageToOss(fileKey,imageUrl))
                {
                    var request = GetUploadPara(issueId, buyerLoginId, DefaultImageExtensionName, fileKey, currentShop.ShopIdentity);
                    var response = api.IssueImageUpload(request);

                    ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
                    ApiHelper.HandleError(response);

                    return response.ResultObject;
                }
                return false;
            }
            catch (MS.Qm.Sdk.QimenSysException ex)
            {
                throw new AliApiException("IssueImageUpload", ex.Code, ex.Message);
            }
        }



        /// <summary>
        /// 保存或仲裁方案
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="isAdd"></param>
        /// <param name="buyerLoginId"></param>
        /// <param name="issueId"></param>
        /// <param name="buyerSolutionId"></param>
        /// <param name="modifySellerSolutinId"></param>
        /// <param name="refundAmount"></param>
        /// <param name="refundCurrency"></param>
        /// <param name="solutionContext"></param>
        /// <param name="addSolutionType"></param>
        /// <param name="returnGoodAddressId"></param>
        /// <returns></returns>
        public bool SolutionSave(OnlineShop currentShop, bool isAdd, string buyerLoginId, long issueId, long? buyerSolutionId,
            long? modifySellerSolutinId, double refundAmount, string refundCurrency, string solutionContext, AliIssueSolutionType addSolutionType, long? returnGoodAddressId)
        {
            // Adds a seller solution when isAdd is true, or modifies the one named by
            // modifySellerSolutinId; the API's boolean result is returned.
            var api = ApiHelper.GetQmApi(currentShop);
            try
            {
                // NONE is sent as an empty string instead of its member name; any other type is
                // sent by its enum name.
                var addType = string.Empty;
                if (addSolutionType != AliIssueSolutionType.NONE)
                {
                    addType = addSolutionType.ToString();
                }

                var request = GetSavePara(currentShop.ShopIdentity, isAdd, buyerLoginId, issueId, buyerSolutionId, modifySellerSolutinId, refundAmount, refundCurrency, solutionContext, addType, returnGoodAddressId);
                var response = api.IssueSolutionSave(request);

                ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
                ApiHelper.HandleError(response);

                return response.ResultObject;
            }
            catch (MS.Qm.Sdk.QimenSysException ex)
            {
                throw new AliApiException("IssueImageUpload", ex.Code, ex.Message);
            }

        }


        #endregion
    }
}
