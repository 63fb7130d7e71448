/*
 * Declares a paged announcement query that returns one page and the total count.
 */
using System.Collections.Generic;
using JSON.GTA.Ali.Entity;

namespace JSON.GTA.Ali.API
{
    public interface ICommonAPI : IMustHaveShopInfo
    {
        List<AliAeAnouncement> QueryAeAnouncement(int page, int pageSize, out int total);
    }
}
