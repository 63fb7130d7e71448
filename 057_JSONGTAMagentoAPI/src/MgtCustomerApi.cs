/*
 * Wraps the Magento customer calls for one shop: reading and updating a customer record, listing
 * customer groups and reading an address. Each method gets a client for the shop identity, passes
 * the shop's access token along with its arguments, and returns the service result unchanged.
 * Every method maps failures the same way, so callers see RequestWebException,
 * UnauthorizedException or ApiException in place of the WCF endpoint and fault exceptions.
 */
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using JSON.GTA.Magento.API.MagentoService;
using JSON.GTA.Security.AutoLogin;

namespace JSON.GTA.Magento.API
{
    /// <summary>
    /// 客户资料模块
    /// </summary>
    [Authorize]
    public class MgtCustomerApi : System.ContextBoundObject
    {
        #region Constructor

        /// <summary>
        /// The only constructor requires a shop, but the setter still allows replacing it later. A
        /// null shop makes each call throw NullReferenceException when it reads the shop's
        /// identity.
        /// </summary>
        public MgtCustomerApi(OnlineShop currentShop)
        {
            CurrentShop = currentShop;
        }

        #endregion

        #region Getter and Setter

        public OnlineShop CurrentShop { get; set; }

        /// <summary>
        /// 获取客户具体资料
        /// </summary>
        /// <param name="customerId">经销商客户编号</param>
        /// <returns></returns>
        [AutoLogin("CurrentShop")]
        public customerCustomerEntity GetInfo(int customerId)
        {
            try
            {
                var client = MgtServerHelper.GetClient(CurrentShop.ShopIdentity);
                return client.customerCustomerInfo(CurrentShop.AccessToken, customerId, null);
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                throw new RequestWebException(null);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // The expired-session check relies on the fault text beginning with "Session
                // expired". A fault worded differently is reported as ApiException, even if the
                // session has ended.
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
        /// 修改客户资料
        /// </summary>
        /// <param name="customerId">客户编号</param>
        /// <param name="customerData">需要修改的内容数据</param>
        /// <returns></returns>
        [AutoLogin("CurrentShop")]
        public bool Update(int customerId, customerCustomerEntityToCreate customerData)
        {
            try
            {
                var client = MgtServerHelper.GetClient(CurrentShop.ShopIdentity);
                // customerId names the record to change and customerData carries the new values;
                // the boolean comes straight from the service.
                return client.customerCustomerUpdate(CurrentShop.AccessToken, customerId, customerData);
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
        /// 获取客户组列表
        /// </summary>
        /// <returns></returns>
        [AutoLogin("CurrentShop")]
        public customerGroupEntity[] GetGroups()
        {
            try
            {
                var client = MgtServerHelper.GetClient(CurrentShop.ShopIdentity);
                // Only the token is sent, and the returned array is handed back without filtering.
                return client.customerGroupList(CurrentShop.AccessToken);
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
        /// 获取地址信息
        /// </summary>
        /// <param name="addressId">地址编号</param>
        /// <returns></returns>
        [AutoLogin("CurrentShop")]
        public customerAddressEntityItem GetAddress(int addressId)
        {
            try
            {
                var client = MgtServerHelper.GetClient(CurrentShop.ShopIdentity);
                // Makes the same service call as MgtCustomerAddressApi.GetInfo, so either class
                // can read an address. The lookup uses only the address id; no customer id is
                // involved.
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

        #endregion
    }
}
