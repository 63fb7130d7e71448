/*
 * Represents one eBay order inside an invoice, with its statuses, amounts, times, addresses, items
 * and PayPal details. The constructor creates both Address and PaypalAddress, and their private
 * setters keep them from being replaced, so callers fill them in place.
 */
using System;

namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// eBay订单，属于一个发货单
    /// </summary>
    public class EbayOrder
    {
        public EbayOrder()
        {
            Address = new EbayAddress();
            PaypalAddress = new EbayAddress();
        }

        /// <summary>
        /// invoiceSeqID links the order to its invoice by number. It is a long like
        /// EbayInvoice.SeqID, and nothing here checks that the two match.
        /// </summary>
        public long invoiceSeqID { get; set; }

        public string OrderID { get; set; }

        public EbayCompleteStatusCodeType CheckoutStatus { get; set; }

        public EbayPaymentStatusCodeType PaymentStatus { get; set; }

        public EbayOrderStatusCodeType OrderStatus { get; set; }

        public double AmountPaid { get; set; }

        public double Subtotal { get; set; }

        public double Total { get; set; }

        public double RefundAmount { get; set; }

        public EbayPaymentTransactionStatusCodeType RefundStatus { get; set; }

        public string ShippingService { get; set; }

        public double ShippingServiceCost { get; set; }

        public string BuyerCheckoutMessage { get; set; }

        public string EIASToken { get; set; }

        public DateTime CreatedTime { get; set; }

        public DateTime LastTimeModified { get; set; }

        /// <summary>
        /// PaidTime and ShippedTime are nullable and read null when unset, while CreatedTime and
        /// LastTimeModified read DateTime.MinValue.
        /// </summary>
        public DateTime? PaidTime { get; set; }

        public DateTime? ShippedTime { get; set; }

        public int SellingManagerSalesRecordNumber { get; set; }

        public string Remark { get; set; }

        public EbayAddress Address { get; private set; }

        public EbayAddress PaypalAddress { get; private set; }

        public EbayItem[] ItemArray { get; set; }

        public EbayPayPalTransactionDetails[] PayPalDetails { get; set; }
    }
}
