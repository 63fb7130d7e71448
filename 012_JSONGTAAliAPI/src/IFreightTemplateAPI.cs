/*
 * Declares one call that fetches all freight templates as a list.
 */
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;

namespace JSON.GTA.Ali.API
{
    public interface IFreightTemplateAPI : IMustHaveShopInfo
    {
        IList<AliFreightTemplate> GetAll();
    }
}
