using System;
using System.CodeDom.Compiler;
using System.ServiceModel;

namespace JSON.GTA.Logistics.SFTHui.ServiceReference
{
    /// <summary>
    /// 发送/取消订单接口
    /// </summary>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "http://impl.server.order.services.wbs.osms.sf.com/", ConfigurationName = "ServiceReference.OrderWebService")]
    public interface OrderWebService
    {
        /// <summary>
        /// 订单发送和订单取消接口
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Action = "", ReplyAction = "*")]
        sfexpressServiceResponse sfexpressService(sfexpressService request);

        /// <summary>
        /// 订单取消接口(旧)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [OperationContract(Action = "", ReplyAction = "*")]
        expressServiceResponse expressService(expressService request);
    }
}
