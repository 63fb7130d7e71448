/*
 * Lists the shop's freight templates through the client returned by ApiHelper.GetApiUtls and maps
 * each one to an AliFreightTemplate with id, default flag and name.
 */
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using MS.Sdk;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// 运费模板
    /// </summary>
    public class FreightTemplate : IFreightTemplateAPI, IMustHaveShopInfo
    {
        internal FreightTemplate(OnlineShop currentShop)
        {
            this.CurrentShop = currentShop;
        }

        /// <summary>
        /// 获取全部的运费模板
        /// </summary>
        /// <returns></returns>
        public IList<AliFreightTemplate> GetAll()
        {
            try
            {
                var pair = ApiHelper.GetApiUtls(CurrentShop).ProductGetFreightTemplateInfoList();
                var adapter = new List<AliFreightTemplate>();
                foreach (var item in pair)
                {
                    adapter.Add(new AliFreightTemplate()
                    {
                        ID = ((object)item.Id).ToInt64(0L),
                        IsDefault = ((object)item.IsDefault).ToBoolean(false),
                        Name = item.Name
                    });
                }

                return adapter;
            }
            catch (ApiException ex)
            {
                // On an ApiException, ShopAgainAuthorize decides whether to retry: the whole
                // listing is repeated recursively while it returns true, otherwise the original
                // exception is rethrown.
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, ex))
                {
                    return GetAll();
                }
                throw;
            }
        }

        public OnlineShop CurrentShop { get; private set; }
    }
}
