/*
 * Exposes remote sales-order invoice operations for one shop: listing, commenting, cancelling,
 * capturing and creating invoices. Every method gets a client from MgtServerHelper.GetClient using
 * CurrentShop.ShopIdentity and passes CurrentShop.AccessToken as the session argument, so
 * CurrentShop must be set before any call. Each method translates failures the same way. A missing
 * endpoint becomes RequestWebException, a fault whose message starts with "Session expired"
 * becomes UnauthorizedException, and any other fault becomes ApiException carrying the fault
 * message and the original exception.
 */
using System;
using System.ServiceModel;
using JSON.GTA.Exceptions;
using JSON.GTA.Magento.API.MagentoService;
using JSON.GTA.Security.AutoLogin;
using JSON.GTA.Entity;

namespace JSON.GTA.Magento.API
{
    [Authorize]
    public class MgtOrderInvoiceApi : ContextBoundObject
    {
        /// <summary>
        /// Supplies both the client lookup key and the access token. If it is null, each method
        /// fails with NullReferenceException, which none of the catch blocks maps.
        /// </summary>
        public OnlineShop CurrentShop { get; set; }

        /// <summary>
        /// The attribute names this property by string, so renaming CurrentShop without updating
        /// the attribute argument breaks that link.
        /// </summary>
        [AutoLogin("CurrentShop")]
        public salesOrderInvoiceEntity[] GetList()
        {
            try
            {
                // Passing null as the second argument sends no filter, so the list comes back as
                // the service returns it, possibly empty.
                salesOrderInvoiceEntity[] retval = MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderInvoiceList(CurrentShop.AccessToken, null);
                return retval;
            }
            catch (EndpointNotFoundException)
            {
                // Only EndpointNotFoundException and FaultException are translated. Other
                // communication errors, such as timeouts, propagate unchanged.
                throw new RequestWebException(null);
            }
            catch (FaultException se)
            {
                // The prefix test is case-sensitive, so a fault reading "session expired" in other
                // casing falls through to ApiException.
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
        public bool AddComment(string invoiceIncrementId, string comment, bool email, bool includeComment)
        {
            try
            {
                // The client takes the email and include-comment flags as strings, so true is sent
                // as "1" and false as "0". The returned bool is passed straight through.
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderInvoiceAddComment(CurrentShop.AccessToken, invoiceIncrementId, comment, email ? "1" : "0", includeComment ? "1" : "0");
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
        public bool Cancel(string invoiceIncrementId)
        {
            try
            {
                // No validation happens here. Any rejection by the service arrives as a
                // FaultException and is mapped like the others.
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderInvoiceCancel(CurrentShop.AccessToken, invoiceIncrementId);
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
        public bool Capture(string invoiceIncrementId)
        {
            try
            {
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderInvoiceCapture(CurrentShop.AccessToken, invoiceIncrementId);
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
                // itemsQty is forwarded as is, and whatever string the service returns for the new
                // invoice goes straight back to the caller.
                return MgtServerHelper.GetClient(CurrentShop.ShopIdentity).salesOrderInvoiceCreate(CurrentShop.AccessToken, orderIncrementId, itemsQty, comment, email ? "1" : "0",
                     includeComment ? "1" : "0");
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
