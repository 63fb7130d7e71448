/*
 * Looks up localization lists from the Magento service: all countries, and the regions of one
 * country. Both methods build a client from the current shop's identity, send its access token,
 * and return the service arrays unchanged. Endpoint and fault errors are translated into the
 * library's exceptions.
 */
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using JSON.GTA.Magento.API.MagentoService;
using JSON.GTA.Security.AutoLogin;

namespace JSON.GTA.Magento.API
{
    /// <summary>
    /// 本地化信息模块
    /// </summary>
    [Authorize]
    public class MgtDirectoryApi : System.ContextBoundObject
    {
        /// <summary>
        /// No constructor sets this, so callers must assign it first; both calls read it
        /// immediately.
        /// </summary>
        public OnlineShop CurrentShop { get; set; }

        /// <summary>
        /// 取得国家列表
        /// </summary>
        /// <returns></returns>
        [AutoLogin("CurrentShop")]
        public directoryCountryEntity[] GetCountryList()
        {
            try
            {
                var client = MgtServerHelper.GetClient(CurrentShop.ShopIdentity);
                return client.directoryCountryList(CurrentShop.AccessToken);
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                throw new RequestWebException(null);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // Faults whose text begins with "Session expired" become UnauthorizedException;
                // other faults keep their message inside ApiException.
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
        /// 取得地区列表
        /// </summary>
        /// <param name="country">国家简码</param>
        /// <returns></returns>
        [AutoLogin("CurrentShop")]
        public directoryRegionEntity[] GetRegionList(string country)
        {
            try
            {
                var client = MgtServerHelper.GetClient(CurrentShop.ShopIdentity);
                // The country code is passed through as given, with no validation or case change;
                // the service decides what an unknown code returns.
                return client.directoryRegionList(CurrentShop.AccessToken, country);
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
    }
}
