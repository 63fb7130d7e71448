/*
 * Lists promise templates, taking no arguments beyond the shop exposed by the inherited
 * CurrentShop.
 */
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.API
{
    /// <summary>
    /// 消费者保障服务
    /// </summary>
    public interface IPromiseTemplateAPI : IMustHaveShopInfo
    {
        IList<AliPromiseTemplate> GetPromiseTemplates();
    }
}
