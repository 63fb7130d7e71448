/*
 * Declares storage for product attributes and their values: save, list all, update, delete one
 * value or clear everything.
 */
using JSON.GTA.Wish.Entity;

namespace JSON.GTA.Wish.DAL
{
    public interface IProductAttrDAL
    {
        void SaveAttribute(ProductAttribute attr);

        ProductAttribute[] GetAllAttribute();

        void DeleteAttrValue(int seqID);

        void DeleteAllAttrData();

        void UpdateAttribute(ProductAttribute attr);

        void SaveAttrValeuByAttrName(ProductAttrValue[] values);
    }

}
