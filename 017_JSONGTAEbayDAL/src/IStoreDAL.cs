/*
 * Contract for saving a store's details, reading them back, and looking up one custom category by
 * ID.
 */
using System;
using JSON.GTA.Entity;
using JSON.GTA.Ebay.Entity;

namespace JSON.GTA.Ebay.DAL
{
    public interface IStoreDAL
    {
        void SaveStoreDetails(EbayStoreDetails store);
        EbayStoreDetails GetStoreDetails();
        CustomCategory GetCustomCategory(Int64 categoryID);
    }
}
