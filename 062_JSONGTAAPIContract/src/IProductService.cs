using System.ServiceModel;
using JSON.GTA.Entity;

namespace JSON.GTA.API.Contract
{
    /// <summary>
    /// 产品服务
    /// </summary>
    [ServiceContract]
    public interface IProductService
    {
        /// <summary>
        /// 产品的报关设置（不含来源）
        /// </summary>
        [OperationContract]
        ProductCustom GetCustomWithoutSource(int shopId, long productId);
    }
}
