/*
 * Declares data access for the shop's listed products. It covers saving a product and updating its
 * brand, category and properties, deleting by local id, and switching online state. It reads
 * product lists filtered by local ids, product id, online state and marks. It also reads and
 * writes a product's sources, reference, SKU prices, daily business info, diagnosis and national
 * quote configuration. A product is addressed either by an int local id or by a long product id.
 * Only SetMark takes a shop argument; for the others the shop member is CurrentShop.
 */
using System.Collections.Generic;
using System.Data;
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 速卖通产品数据访问
    /// </summary>
    public interface IProductDAL
    {
        OnlineShop CurrentShop { get; set; }

        double GetGrossWeight(long productId);

        bool Save(AliProduct product);

        void UpdateBrandName(AliProduct product);

        void UpdateCategoryAndProperty(AliProduct product);

        bool Exist(int localId);

        bool DeleteProductList(int[] productIDList, bool shiftDelete);

        bool SetProductForOnlineOrOffline(AliProductItem product);

        void SetProductForOnlineStatus(long[] productIds, ProductOnlineState onlineStatus);

        List<string> GetCustomPropertyNameListByLocalIds(int[] localIds);

        List<long> GetUsedCategoryList(int[] localIds);

        /// <summary>
        /// Same result type as the overload above, without the local id filter.
        /// </summary>
        List<long> GetUsedCategoryList();

        List<string> GetUsedDetailList(int[] localIds);

        AliProductSource[] GetProdcutSourceByProductId(long productId);

        AliProductRefrence GetProductRefrenceByProductId(long productId);

        void SaveProductRefrence(long productId, AliProductSource[] sources, AliProductRefrence productRefrence);

        bool SaveProductRefrence(long productId, AliProductRefrence productRefrence);

        DataTable GetDataForFiled(int id, Field[] fields);

        int GetMaxProductLocalId();

        List<AliProductItem> GetProductList(MemberMark[] marks);

        List<AliProduct> GetProductList(bool isSummary, int[] localIds, long? productId, MemberMark[] marks);

        List<AliProduct> GetProductList(bool isSummary, ProductOnlineState state, MemberMark[] marks);

        void GetProductSkuPrice(AliProduct product, Field field);

        bool SaveProductBusinessInfo(AliProductItem product, AliProEverydayBusinessInfo[] model);

        void SaveProductDiagnosis(AliProductItem product);

        bool SetMark(OnlineShop currentShop, Dictionary<long, IList<MemberMark>> dict);

        bool SaveNationalQuoteConfiguration(int localId, NationalQuoteConfiguration data);
    }
}
