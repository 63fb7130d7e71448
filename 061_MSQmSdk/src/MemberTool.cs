using Newtonsoft.Json;
using MS.Qm.SDK;

namespace MS.Qm.Sdk
{
    /// <summary>
    /// Shop authorisation through the member service, reached by the OtherUrl format with the
    /// action name in {0}.
    /// </summary>
    public class MemberTool : QimenToolsBase
    {
        public MemberTool(string ShopIdentity, bool forTest = false) : base(ShopIdentity, null, forTest)
        {
        }

        /// <summary>
        /// Starts an authorisation for the account: the reply carries the code and the URL the
        /// user opens to grant it.
        /// </summary>
        public AuthrizeInfo GetAliAuthrize(int accountId)
        {
            var url = string.Format(OtherUrl, "GetAliAuthrize");
            var json = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(new { AccountId = accountId }), null, 3);
            return JsonConvert.DeserializeObject<AuthrizeInfo>(json);
        }

        /// <summary>
        /// Asks whether the authorisation started under code has been granted.
        /// </summary>
        public EnterpriseShopInfo QueryAliAuthrizeStatus(int accountId, string code)
        {
            var url = string.Format(OtherUrl, "QueryAliAuthrizeStatus");
            var json = HttpHelper.HttpPost(_userInfo, url, JsonConvert.SerializeObject(new { AccountId = accountId, AuthrizeCode = code }), null, 3);
            return JsonConvert.DeserializeObject<EnterpriseShopInfo>(json);
        }
    }
}
