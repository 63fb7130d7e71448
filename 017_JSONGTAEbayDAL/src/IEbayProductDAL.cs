using System.Data;

using JSON.GTA.Entity;
using JSON.GTA.Ebay.Entity;

namespace JSON.GTA.Ebay.DAL
{
    /// <summary>
    /// 产品数据接口
    /// </summary>
    public interface IEbayProductDAL
    {
        /// <summary>
        /// 保存物品到本地
        /// </summary>
        /// <param name="item"></param>        
        void SaveEbayProduct(EbayItemBusinessProduct item);

        /// <summary>
        /// 保存物品到本地
        /// </summary>
        /// <param name="item"></param>
        void SaveEbayProducts(EbayItemBusinessProduct[] item);
       
        /// <summary>
        /// 获取本地所有产品
        /// </summary>
        /// <returns></returns>
        EbayProductBasicInfo[] GetEbayAllProduct();

        /// <summary>
        /// 修改本地对象信息（大部分状态信息）
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        EbayItemBusinessProduct UpdateEbayProduct(EbayItemBusinessProduct item);

        /// <summary>
        /// Array form of UpdateEbayProduct; unlike the single form, it returns nothing.
        /// </summary>
        void UpdateEbayProducts(EbayItemBusinessProduct[] product);

        /// <summary>
        /// 修改本地对象信息（基本信息，GTA不存在的）
        /// </summary>
        /// <param name="item"></param>
        void UpdateEbayOnlyProduct(EbayProductBasicInfo item);

        /// <summary>
        /// 删除本地产品
        /// </summary>
        /// <param name="item"></param>
        void DeleteEbayProduct(EbayProductBasicInfo[] item);
        /// <summary>
        /// Single-product overload of the array delete above.
        /// </summary>
        void DeleteEbayProduct(EbayItemBusinessProduct item);

        /// <summary>
        /// 保存运输信息
        /// </summary>
        /// <param name="shipping"></param>
        void SaveShipping(EbayItemShippingDetails shipping);

        /// <summary>
        /// 保存物流模板
        /// </summary>
        /// <param name="shipping"></param>
        void SaveShippingTemplate(ShipPingTemplate shipping);

        /// <summary>
        /// Removes a shipping template.
        /// </summary>
        void DeleteServiceTemplate(ShipPingTemplate item);

        ShipPingTemplate[] GetShipPingTemplateAll();

        /// <summary>
        /// Looks up one template by its sequence ID.
        /// </summary>
        ShipPingTemplate GetShipPingTemplate(int templateSeqID);

        /// <summary>
        /// 保存退货策略
        /// </summary>
        /// <param name="returnPolicy"></param>
        void SaveReturnPolicy(EbayItemReturnPolicyDetails returnPolicy);

        /// <summary>
        /// 获取运输方式集合
        /// </summary>
        /// <returns></returns>
        EbayItemShippingDetails[] GetShippingDetails();

        /// <summary>
        /// 获取退货策略集合
        /// </summary>
        /// <returns></returns>
        EbayItemReturnPolicyDetails[] GetReturnPolicyDetails();

        EbayItemBusinessProduct GetOneItem(int seqID);

        /// <summary>
        /// Loads full product details for each given sequence ID.
        /// </summary>
        EbayItemBusinessProduct[] GetDetailProductList(int[] proSeqID);

        /// <summary>
        /// A null status argument can mean that status is left unchanged.
        /// </summary>
        void UpdateStatus(EbayProductBasicInfo[] item, ProductLocalStatus? localStatus, ProductOnLineStatus? onLineStatus);

        /// <summary>
        /// 获取最大产品编号
        /// </summary>
        /// <returns></returns>
        int GetMaxProductLocalID();
    }
}
