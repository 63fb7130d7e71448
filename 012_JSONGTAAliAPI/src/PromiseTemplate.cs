/*
 * Reads the shop's service templates through ApiHelper.GetApiUtls and turns each one into an
 * AliPromiseTemplate holding its name and numeric id. When the API throws ApiException and the
 * shop is re-authorized, the query runs again.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using JSON.GTA.Entity;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Exceptions;
using MS.Sdk;
using ApiException = MS.Sdk.ApiException;

namespace JSON.GTA.Ali.API
{
    public class PromiseTemplate : IPromiseTemplateAPI, IMustHaveShopInfo
    {
        internal PromiseTemplate(OnlineShop currentShop)
        {
            CurrentShop = currentShop;
        }

        public IList<AliPromiseTemplate> GetPromiseTemplates()
        {
            try
            {
                var returnValue = ApiHelper.GetApiUtls(CurrentShop).ProductQueryServiceTemplate();
                if (returnValue != null)
                {
                    // The template at index i becomes entry i, with its Id converted by
                    // ConvertExt.ToInt64.
                    var templateArray = new AliPromiseTemplate[returnValue.Count()];
                    for (int i = 0; i < templateArray.Length; i++)
                    {
                        templateArray[i] = new AliPromiseTemplate
                        {
                            Name = returnValue[i].Name,
                            OnineID = ConvertExt.ToInt64(returnValue[i].Id)
                        };
                    }
                    return templateArray;
                }
                // A null reply from the API gives null, not an empty list.
                return null;
            }
            catch (ApiException ex)
            {
                // Retries recursively for as long as ShopAgainAuthorize returns true; otherwise
                // the original exception is rethrown.
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, ex))
                {
                    return GetPromiseTemplates();
                }
                throw;
            }
        }

        public OnlineShop CurrentShop { get; private set; }
    }
}
