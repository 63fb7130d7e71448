/*
 * Reads and updates one customer address through the Magento SOAP client. The current shop's
 * identity selects the client, and its access token authorizes each call. Both methods translate
 * service errors the same way: a missing endpoint becomes RequestWebException, a fault starting
 * with "Session expired" becomes UnauthorizedException, and any other fault becomes ApiException
 * wrapping the original.
 */
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using JSON.GTA.Magento.API.MagentoService;
using JSON.GTA.Security.AutoLogin;

namespace JSON.GTA.Magento.API
{
    /// <summary>
    /// 客户地址信息类
    /// </summary>
    [Authorize]
    public class MgtCustomerAddressApi : System.ContextBoundObject
    {
        #region Getter and Setter


        /// <summary>
        /// The class has no constructor that takes a shop, so this must be assigned before either
        /// call. If it is null, reading it throws NullReferenceException, which none of the catch
        /// blocks handle.
        /// </summary>
        public OnlineShop CurrentShop { get; set; }

        /// <summary>
        /// 获取客户地址
        /// </summary>
        /// <param name="addressId">地址编号</param>
        /// <returns></returns>
        [AutoLogin("CurrentShop")]
        public customerAddressEntityItem GetInfo(int addressId)
        {
            try
            {
                var client = MgtServerHelper.GetClient(CurrentShop.ShopIdentity);
                return client.customerAddressInfo(CurrentShop.AccessToken, addressId);
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                throw new RequestWebException(null);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException(null);
                }
                else
                {
                    throw new ApiException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// 修改地址
        /// </summary>
        /// <param name="addressId">地址编号</param>
        /// <param name="data">包含修改信息的对象</param>
        /// <returns></returns>
        [AutoLogin("CurrentShop")]
        public bool Update(int addressId, customerAddressEntityCreate data)
        {
            try
            {
                var client = MgtServerHelper.GetClient(CurrentShop.ShopIdentity);
                // The service's boolean result is returned as is, and the data object is passed
                // through without checks.
                return client.customerAddressUpdate(CurrentShop.AccessToken, addressId, data);
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                throw new RequestWebException(null);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException(null);
                }
                else
                {
                    throw new ApiException(ex.Message, ex);
                }
            }
        }

        #endregion
    }
}
