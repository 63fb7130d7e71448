/*
 * Retrieves a shop's freight templates through the Qimen client when the application runs under
 * one of two Qimen API versions, and falls back to the base FreightTemplate otherwise. The
 * constructor is private, so Current is the only way to build the Qimen variant. GetAll sends the
 * shop identity, logs the call, passes the response to ApiHelper.HandleError and maps it.
 */
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using QimenCloud.Api.scene6h9hgk3463.Request;
using System;
using System.Collections.Generic;

namespace JSON.GTA.Ali.API
{
    public class FreightTemplateQmApi : FreightTemplate, IFreightTemplateAPI, IMustHaveShopInfo
    {
        private FreightTemplateQmApi(OnlineShop currentShop)
            : base(currentShop)
        {
            CurrentShop = currentShop;
        }
        public OnlineShop CurrentShop { get; private set; }
        /// <summary>
        /// 根据授权类型实例化对象（金牌与非金牌）
        /// </summary>
        /// <returns></returns>
        public static IFreightTemplateAPI Current(OnlineShop shop)
        {
            return AppContext.ApiVersion == ApiVersion.QMJP || AppContext.ApiVersion == ApiVersion.QMSETT
                ? new FreightTemplateQmApi(shop)
                : new FreightTemplate(shop) as IFreightTemplateAPI;
        }




        public IList<AliFreightTemplate> GetAll()
        {
            var request = new AliexpressFreightListfreighttemplateRequest
            {
                Id = CurrentShop.ShopIdentity
            };

            var response = ApiHelper.GetQmApi(CurrentShop).FreightListfreighttemplate(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
            ApiHelper.HandleError(response);
            // Gives null when the response carries no templates.
            return FreightMapping.Mapping(response);
        }
    }
}
