using System.Collections.Generic;
using System.ServiceModel;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 库存服务
    /// </summary>
    [ServiceContract]
    public interface IInventoryService
    {
        /// <summary>
        /// 各货币的汇率
        /// </summary>
        [OperationContract]
        List<ExchangeRate> GetExchangeRate();

        /// <summary>
        /// 库存产品的报关信息
        /// </summary>
        [OperationContract]
        Product2 GetDeclareProduct(string storeCode);
    }
}
