/*
 * Declares storage for Wish products and their variants, covering single and batch saves, updates
 * and deletes, enabling or disabling each, and the separate product declaration records that are
 * read by SKU.
 */
using JSON.GTA.Wish.Entity;
using System.Collections.Generic;

namespace JSON.GTA.Wish.DAL
{
    public interface IProductDAL
    {
        bool SaveProduct(WishProduct product);

        /// <summary>
        /// isAll defaults to true, so a call with only the shop list passes true.
        /// </summary>
        WishProduct[] GetAllProduct(WishShop[] wishShops, bool isAll = true);

        WishProduct GetOneProduct(WishProduct product);

        bool UpdateProduct(WishProduct product);

        void UpdateProducts(WishProduct[] products);

        void DeleteProduct(WishProduct[] product);

        void DeleteVariants(WishProductVariants variants);

        void ProductEnableOrDisable(WishProduct product, bool isEnable);

        void VariantsEnableOrDisable(WishProductVariants variants, bool isEnable);

        void SaveProducts(WishProduct[] products);

        /// <summary>
        /// The rows to delete and the rows to save arrive in one call.
        /// </summary>
        void BatchDeleteAndSave(WishProduct[] delProducts, WishProduct[] saveProducts);

        List<ProductDeclare> LoadProductDeclare(List<string> listSku);

        void SaveProductDeclare(ProductDeclare[] products);

        ProductDeclare GetProductDeclareBySku(string sku);

        void SaveDeclareOrderInfo(ProductDeclare[] DeclareList);

        int GetMaxProductLocalId();
    }
}
