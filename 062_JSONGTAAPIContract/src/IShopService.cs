using System.ServiceModel;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 店铺服务
    /// </summary>
    [ServiceContract]
    public interface IShopService
    {
        /// <summary>
        /// 店铺是否已购买
        /// </summary>
        [OperationContract]
        bool GetPurchase(string shopIdentity);
    }
}
