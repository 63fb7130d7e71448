/*
 * Gathers the shop's product detail modules by querying the API once per status in a fixed list,
 * appending all results into one list. Each SDK status and type value is mapped to the library's
 * own enums. On ApiException, a successful reauthorization restarts the whole of GetAll and
 * discards any partial results; otherwise the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using JSON.GTA.API;
using JSON.GTA.Entity;
using MS.Sdk;
using System.Linq;
using JSON.GTA.Ali.Entity;

namespace JSON.GTA.Ali.API
{
    public class ProductDetailModule : IProductDetailModule, IMustHaveShopInfo
    {
        /// <summary>
        /// The shop is not null-checked here; a null shop fails on the first API call.
        /// </summary>
        internal ProductDetailModule(OnlineShop currentShop)
        {
            CurrentShop = currentShop;
        }

        public IList<ProductDetailModuleInfo> GetAll()
        {
            try
            {
                // This order sets the order of the returned list, and modules returned under more
                // than one status are not merged.
                var moduleStatus = new[] { ModuleStatusEnum.SYSTEM, ModuleStatusEnum.DELETED, ModuleStatusEnum.DELETE };
                IList<ProductDetailModuleInfo> returnValue = new List<ProductDetailModuleInfo>();
                foreach (var item in moduleStatus)
                {
                    var model = ApiHelper.GetApiUtls(CurrentShop).ProductQueryDetailModule(item);
                    if (model != null && model.Any())
                    {
                        foreach (var modelItem in model)
                        {
                            returnValue.Add(new ProductDetailModuleInfo
                            {
                                Id = ConvertExt.ToInt64(modelItem.Id),
                                ModuleContents = modelItem.ModuleContents,
                                Name = modelItem.Name,
                                Status = moduleInfoStatus(modelItem.Status),
                                Type = moduleInfoType(modelItem.Type)
                            });
                        }
                    }
                }
                return returnValue;
            }
            catch (ApiException ex)
            {
                if (ApiHelper.ShopAgainAuthorize(CurrentShop, ex))
                {
                    return GetAll();
                }
                throw;
            }
        }

        public OnlineShop CurrentShop { get; private set; }

        /// <summary>
        /// Maps each status one-to-one; any other value throws ArgumentOutOfRangeException, which
        /// escapes GetAll because only ApiException is caught there.
        /// </summary>
        private DetailModuleState moduleInfoStatus(ModuleStatusEnum statu)
        {
            switch (statu)
            {
                case ModuleStatusEnum.DELETE:
                    return DetailModuleState.DELETE;
                case ModuleStatusEnum.DELETED:
                    return DetailModuleState.DELETED;
                case ModuleStatusEnum.SYSTEM:
                    return DetailModuleState.SYSTEM;
                default:
                    throw new ArgumentOutOfRangeException(nameof(statu), statu, null);
            }
        }

        /// <summary>
        /// Maps each module type one-to-one and throws ArgumentOutOfRangeException for any unmapped
        /// value.
        /// </summary>
        private ModuleType moduleInfoType(ModuleTypeEnum type)
        {
            switch (type)
            {
                case ModuleTypeEnum.USER_DEFINED:
                    return ModuleType.USER_DEFINED;
                case ModuleTypeEnum.SYSTEM:
                    return ModuleType.SYSTEM;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
