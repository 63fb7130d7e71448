/*
 * Declares issue handling for orders: paged issue listing that reports a total page count, a
 * detail query that takes an issue object and returns nothing, agreeing to or saving solutions,
 * and uploading issue images. Unlike the interfaces that inherit IMustHaveShopInfo, most calls
 * here take the shop as an OnlineShop argument.
 */
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.API
{
    public interface IIssueOrderAPI
    {
        void QueryIssueDetail(AliIssueInfo issue);

        AliIssueInfo[] QueryIssueList(int currentPage, out int totalPage, OnlineShop currentShop, AliIssueStatusEnum issueStatus, long? orderID = null, string buyerLoginId = null);

        bool SellerAgreeIssue(long issueId, string buyerShopIdentity, long? returnAddressId, long solutionId, OnlineShop currentShop);

        bool SolutionSave(OnlineShop currentShop, bool isAdd, string buyerLoginId, long issueId, long? buyerSolutionId, long? modifySellerSolutinId, double refundAmount, string refundCurrency, string solutionContext, AliIssueSolutionType addSolutionType, long? returnGoodAddressId);

        bool UploadIssueImage(long issueId, string buyerLoginId, string imageUrl, OnlineShop currentShop);
    }
}
