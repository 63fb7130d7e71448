/*
 * Declares the data-access contract for Wish invoices: saving them, reading them for a set of
 * shops and member marks from a start date, updating one or many invoices, and deleting, splitting
 * or merging them.
 */
using System;
using System.Collections.Generic;
using JSON.GTA.API.Contract;
using JSON.GTA.Wish.Entity;

namespace JSON.GTA.Wish.DAL
{
    public interface IOrderDAL
    {
        void SaveInvoice(WishInvoice invoice);

        WishInvoice[] GetAllInvoice(WishShop[] wishShops, MemberMark[] marks, DateTime startDate);

        WishInvoice[] GetSendOffOrFinish(WishShop[] wishShops, MemberMark[] marks, DateTime startDate);

        /// <summary>
        /// Several single-invoice updates return a DateTime, while the array forms return nothing.
        /// </summary>
        DateTime UpdateLocalTime(long invoiceSeqID);

        DateTime UpdateOrder(long invoiceSeqID, WishOrder order);

        DateTime UpdateMarks(long invoiceSeqID, MarkCollection marks);

        void UpdateLocalState(WishInvoice[] invoice, WishOrderLocalStatus localState);

        void UpdateLocalState(WishInvoice invoice, WishOrderLocalStatus localState);

        /// <summary>
        /// isUpdateOrder defaults to false, so callers that leave it out pass false; UpdateInvoices
        /// below takes the same flag with the same default.
        /// </summary>
        DateTime UpdateInvoice(WishInvoice invoice, bool isUpdateOrder = false);

        DateTime UpdatePackage(long seqID, AddressIsConsistentEunm ShippingIsConsistent, string ShippingProvider, string TrackingNumber,
            string ShipNote, double Weight, string ShippingError, string PostAccountId, string PostAccountName,
            string PostAccountAddress, string ReturnPostOffice, string LogisticsCompany);

        /// <summary>
        /// The old and new invoice sets are passed together, so one split or merge is one call.
        /// </summary>
        void SplitAndMergeOrder(WishInvoice[] oldInvoice, WishInvoice[] newInvoice);

        void DeleteInvoice(WishInvoice[] invoices);

        void UpdateInvoices(WishInvoice[] invoices, bool isUpdateOrder = false);

        void UpdatePackageWeight(long InvoiceSeqID, double packageWeight);

        void UpdatePackageCode(long InvoiceSeqID, string packageCode, Dictionary<string, long> orderReferencenNos);

        /// <summary>
        /// Unlike the other updates, this one returns a bool.
        /// </summary>
        bool UpdateDeliveryCount(long invoiceSeqID, int deliveryCount, string message);
    }
}
