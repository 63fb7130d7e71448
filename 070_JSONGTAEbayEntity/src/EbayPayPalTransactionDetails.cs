/*
 * Holds one PayPal transaction recorded against an eBay order, with its external ID, status, time,
 * amounts, reference code, refund type and payee. The owning order is set once in the constructor,
 * while the other fields are freely settable.
 */
using System;

namespace JSON.GTA.Ebay.Entity
{
    /// <summary>
    /// 订单的PayPal交易
    /// </summary>
    public class EbayPayPalTransactionDetails
    {
        public EbayPayPalTransactionDetails(EbayOrder ownerOrder)
        {
            OwnerOrder = ownerOrder;
        }

        /// <summary>
        /// Private setter, so a transaction cannot be moved to another order after construction.
        /// </summary>
        public EbayOrder OwnerOrder { get; private set; }

        public string ExternalTransactionID { get; set; }

        public EbayPaymentTransactionStatusCodeType ExternalTransactionStatus { get; set; }

        public DateTime ExternalTransactionTime { get; set; }

        public double FeeOrCreditAmount { get; set; }

        public double PaymentOrRefundAmount { get; set; }

        public TransactionReferenceCode TransactionReferenceCodeType { get; set; }

        public RefundSourceTypeCode RefundType { get; set; }

        public string Payee { get; set; }
    }
}
