/*
 * Exposes remote shipment operations for one shop's orders: listing shipments, adding comments,
 * adding and removing tracking entries, and creating shipments. Every method looks up a client by
 * CurrentShop.ShopIdentity through MgtServerHelper.GetClient and sends CurrentShop.AccessToken as
 * the session value, so the shop must be assigned before the first call. The flag encoding differs
 * per call. AddComment sends "1"/"0" strings, while Create sends integers 1/0, matching the
 * parameter types of each client method.
 */
using System;
using System.ServiceModel;
using JSON.GTA.Exceptions;
using JSON.GTA.Magento.API.MagentoService;
using JSON.GTA.Security.AutoLogin;
using JSON.GTA.Entity;

namespace JSON.GTA.Magento.API
{
    /// <summary>
    /// Like the invoice helper, this needs CurrentShop set first and maps service faults the same
    /// way: a fault message starting "Session expired" becomes UnauthorizedException, any other
    /// fault becomes ApiException, and EndpointNotFoundException becomes RequestWebException.
    /// </summary>
    [Authorize]
    public class MgtOrderShipmentApi : ContextBoundObject
    {
        /// <summary>
        /// Read afresh on every call, so reassigning it between calls switches shop and token
        /// without a new instance. A null value causes NullReferenceException, which falls outside
        /// the mapped exceptions.
        /// </summary>
        public OnlineShop CurrentShop { get; set; }

        [AutoLogin("CurrentShop")]
        public salesOrderShipmentEntity[] GetList()
        {
            try
            {
                // The null filter asks for no narrowing, and the array is returned exactly as the
                // client gives it.
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderShipmentList(CurrentShop.AccessToken, null);
            }
            catch (EndpointNotFoundException)
            {
                throw new RequestWebException(null);
            }
            catch (FaultException se)
            {
                if (se.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException(null);
                }
                else
                {
                    throw new ApiException(se.Message, se);
                }
            }
        }


        [AutoLogin("CurrentShop")]
        public bool AddComment(string shipmentIncrementId, string comment, bool email, bool includeInEmail)
        {
            try
            {
                bool result;
                // Unlike the other calls, this client method hands back its success flag through
                // an out parameter, which is then returned. If the call throws, result is never
                // read.
                MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderShipmentAddComment(out result, CurrentShop.AccessToken, shipmentIncrementId,
                                                                                                 comment, email ? "1":"0", includeInEmail? "1":"0");
                return result;
            }
            catch (EndpointNotFoundException)
            {
                throw new RequestWebException(null);
            }
            catch (FaultException se)
            {
                if (se.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException(null);
                }
                else
                {
                    throw new ApiException(se.Message, se);
                }
            }
        }

        [AutoLogin("CurrentShop")]
        public int AddTrack(string shipmentIncrementId, string carrier, string title, string trackNumber)
        {
            try
            {
                // The int result is passed back unchanged. RemoveTrack takes its track id as a
                // string, so callers pairing the two must convert it themselves.
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderShipmentAddTrack(CurrentShop.AccessToken, shipmentIncrementId, carrier, title, trackNumber);
            }
            catch (EndpointNotFoundException)
            {
                throw new RequestWebException(null);
            }
            catch (FaultException se)
            {
                if (se.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException(null);
                }
                else
                {
                    throw new ApiException(se.Message, se);
                }
            }
        }

        [AutoLogin("CurrentShop")]
        public string Create(string orderIncrementId, orderItemIdQty[] itemsQty, string comment, bool email, bool includeComment)
        {
            try
            {
                // Here the flags go out as ints 1 and 0 rather than the strings used by
                // AddComment, because that is the parameter type this client method takes.
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderShipmentCreate(CurrentShop.AccessToken, 
                    orderIncrementId, itemsQty, comment, email? 1 : 0, includeComment? 1 : 0);
            }
            catch (EndpointNotFoundException)
            {
                // Other communication errors, such as timeouts, are not caught here and reach
                // callers as they are.
                throw new RequestWebException(null);
            }
            catch (FaultException se)
            {
                // The prefix check is case-sensitive, so only a message beginning exactly "Session
                // expired" is treated as an expired session.
                if (se.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException(null);
                }
                else
                {
                    throw new ApiException(se.Message, se);
                }
            }
        }

        [AutoLogin("CurrentShop")]
        public bool RemoveTrack(string shipmentIncrementId, string trackId)
        {
            try
            {
                // Both ids are forwarded unchanged. Success is reported by the service's bool, and
                // a rejection arrives as a fault mapped like the others.
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderShipmentRemoveTrack(CurrentShop.AccessToken, shipmentIncrementId, trackId);
            }
            catch (EndpointNotFoundException)
            {
                throw new RequestWebException(null);
            }
            catch (FaultException se)
            {
                if (se.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException(null);
                }
                else
                {
                    throw new ApiException(se.Message, se);
                }
            }
        }
    }
}
