/*
 * Static helpers that start and then confirm shop authorization through MemberTool. Both key their
 * calls on the current account id plus a fixed offset.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Exceptions;
using MS.Qm.Sdk;
using MS.Qm.SDK;
using System;
using System.Collections.Generic;

namespace JSON.GTA.Ali.API
{
    public class SdkAliLogin
    {
        private const int IdPuls = 100000000;
        public static Dictionary<string,string> GetShopAuthrize()
        {
            // Returns a dictionary with one entry, mapping the authorization code to its URL.
            var authrizeInfo = new MemberTool(string.Empty, false ).GetAliAuthrize(AppContext.AccountId+ IdPuls);
            return new Dictionary<string, string>(){
                {authrizeInfo?.Data?.AuthrizeCode,authrizeInfo?.Data?.AuthrizeUrl }
            };
        }
        public static ThirdPartyAccount QueryAuthrizeStatus(string code)
        {
            EnterpriseShopInfo result = new MemberTool(string.Empty, false).QueryAliAuthrizeStatus(AppContext.AccountId + IdPuls, code);
            // Only a reply with Status true and Data.Authrized true yields an account; anything
            // else throws AliApiException.
            if (result.Status&&result!=null&&result.Data?.Authrized==true)
            {
                return new ThirdPartyAccount(result?.Data?.AuthrizeAccount, String.Empty, String.Empty);
            }
            throw new AliApiException("", "授权失败，未能获取到授权信息，请确认是否登陆授权页面，并同意授权！");
        }
    }
}
