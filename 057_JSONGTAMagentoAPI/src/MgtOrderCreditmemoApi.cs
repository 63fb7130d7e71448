/*
 * Exposes the remote service's credit memo operations for a shop: listing memos, creating one for
 * an order, cancelling one and adding a comment. Each method gets a client from
 * CurrentShop.ShopIdentity, passes CurrentShop.AccessToken, and returns the service result without
 * converting it to local entity types. No constructor sets CurrentShop, so it must be assigned
 * before any call, because every method reads it first.
 */
using System;
using System.ServiceModel;
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using JSON.GTA.Magento.API.MagentoService;
using JSON.GTA.Magento.Entity;
using JSON.GTA.Security.AutoLogin;
using System.ServiceModel.Description;

namespace JSON.GTA.Magento.API
{
    [JSON.GTA.Security.AutoLogin.Authorize]
    public class MgtOrderCreditmemoApi : ContextBoundObject
    {

        /// <summary>
        /// Passes null as the filter and returns the service's entity array directly, so callers
        /// work with the raw string-typed fields.
        /// </summary>
        [AutoLogin("CurrentShop")]
        public salesOrderCreditmemoEntity[] GetList()
        {
            try
            {
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderCreditmemoList(CurrentShop.AccessToken, null);
            }
            catch (EndpointNotFoundException)
            {
                throw new RequestWebException();
            }
            catch (FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException();
                }
                throw new ApiException(ex.Message, ex, null);
            }
        }

        /// <summary>
        /// The caller supplies the full credit memo payload. The two flags become 1 or 0, and
        /// refundToStoreCreditAmount is forwarded as given, whereas the order API's refund path
        /// always sends null there.
        /// </summary>
        [JSON.GTA.Security.AutoLogin.AutoLogin("CurrentShop")]
        public string Create(string orderIncrementId, salesOrderCreditmemoData creditmemoData, string comment, bool notifyCustomer, bool includeComment, string refundToStoreCreditAmount)
        {
            try
            {
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderCreditmemoCreate(
                    CurrentShop.AccessToken,
                    orderIncrementId,
                    creditmemoData,
                    comment, notifyCustomer ? 1 : 0, includeComment ? 1 : 0, refundToStoreCreditAmount);
            }
            catch (EndpointNotFoundException)
            {
                throw new JSON.GTA.Exceptions.RequestWebException();
            }
            catch (FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new JSON.GTA.Exceptions.UnauthorizedException();
                }
                throw new JSON.GTA.Exceptions.ApiException(ex.Message, ex, null);
            }
        }
        /// <summary>
        /// Errors are mapped as in the order API: an unreachable endpoint becomes
        /// RequestWebException, a "Session expired" fault becomes UnauthorizedException, and any
        /// other fault becomes ApiException.
        /// </summary>
        [JSON.GTA.Security.AutoLogin.AutoLogin("CurrentShop")]
        public bool Cancel(string creditmemoIncrementId)
        {
            try
            {
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderCreditmemoCancel(CurrentShop.AccessToken, creditmemoIncrementId);
            }
            catch (EndpointNotFoundException)
            {
                throw new JSON.GTA.Exceptions.RequestWebException();
            }
            catch (FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new JSON.GTA.Exceptions.UnauthorizedException();
                }
                throw new JSON.GTA.Exceptions.ApiException(ex.Message, ex, null);
            }
        }
        /// <summary>
        /// Comments on an existing credit memo identified by its increment id, sending both flags
        /// as 1 or 0, and returns the service's boolean.
        /// </summary>
        [JSON.GTA.Security.AutoLogin.AutoLogin("CurrentShop")]
        public bool AddComment(string creditmemoIncrementId, string comment, bool notifyCustomer, bool includeComment)
        {
            try
            {
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderCreditmemoAddComment(
                    CurrentShop.AccessToken,
                    creditmemoIncrementId,
                    comment, notifyCustomer ? 1 : 0, includeComment ? 1 : 0);
            }
            catch (EndpointNotFoundException)
            {
                throw new JSON.GTA.Exceptions.RequestWebException();
            }
            catch (FaultException ex)
            {
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new JSON.GTA.Exceptions.UnauthorizedException();
                }
                throw new JSON.GTA.Exceptions.ApiException(ex.Message, ex, null);
            }
        }


        /// <summary>
        /// Supplies the client identity and the session token for every call, and is read again
        /// each time.
        /// </summary>
        public OnlineShop CurrentShop { get; set; }
    }
}
