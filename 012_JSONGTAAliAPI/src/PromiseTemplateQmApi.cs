/*
 * Reads an AliExpress shop's promise-service templates through the Qimen API and maps the reply to
 * local template entities. Current returns this Qimen-based class only when AppContext.ApiVersion
 * is NEW_API or NEW_APP; for any other value it returns the base PromiseTemplate.
 * GetPromiseTemplates builds one query request for the shop and sends it. It then logs the request
 * parameters with the reply, passes the reply to ApiHelper.HandleError, and converts it with the
 * Mapping extension below.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using System.Collections.Generic;
using System.Linq;
using JSON.GTA.Ali.Entity;

namespace JSON.GTA.Ali.API
{
    public class PromiseTemplateQmApi : PromiseTemplate, IPromiseTemplateAPI, IMustHaveShopInfo
    {
        private PromiseTemplateQmApi(OnlineShop currentShop)
            : base(currentShop)
        {
            CurrentShop = currentShop;
        }

        public static IPromiseTemplateAPI Current(OnlineShop shop)
        {
            if (AppContext.ApiVersion == ApiVersion.NEW_API || AppContext.ApiVersion == ApiVersion.NEW_APP)
            {
                return new PromiseTemplateQmApi(shop);
            }
            return new PromiseTemplate(shop);
        }

        public OnlineShop CurrentShop { get; }

        /// <summary>
        /// 得到速卖通的承诺服务模板
        /// </summary>
        /// <returns></returns>
        public IList<AliPromiseTemplate> GetPromiseTemplates()
        {
            QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPostproductQuerypromisetemplatebyidRequest request = new QimenCloud.Api.scene6h9hgk3463.Request.AliexpressPostproductQuerypromisetemplatebyidRequest()
            {
                Id = CurrentShop.ShopIdentity,
                TemplateId = -1
            };
            var result = ApiHelper.GetQmApi(CurrentShop).PostproductQuerypromisetemplatebyid(request);
            ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), result);
            ApiHelper.HandleError(result);

            return result.Mapping();
        }
    }

    public static class PromiseMapping
    {
        public static AliPromiseTemplate[] Mapping(this QimenCloud.Api.scene6h9hgk3463.Response.AliexpressPostproductQuerypromisetemplatebyidResponse response)
        {
            // A null response, a null Result or TemplateList, or an empty list all yield an empty
            // array rather than null, so callers can enumerate the result directly.
            if (response != null
                && response.Result?.TemplateList?.Any() == true)
            {
                var templateList = response.Result?.TemplateList;
                // The array gets one slot per template, and templates are copied by index, so
                // entry i of the result matches entry i of TemplateList.
                AliPromiseTemplate[] promises = new AliPromiseTemplate[templateList.Count()];
                for (int i = 0; i < promises.Length; i++)
                {
                    promises[i] = new AliPromiseTemplate()
                    {
                        Name = templateList[i].Name,
                        OnineID = templateList[i].Id.ToInt64()
                    };
                }
                return promises;
            }
            return new AliPromiseTemplate[0];
        }
    }
}
