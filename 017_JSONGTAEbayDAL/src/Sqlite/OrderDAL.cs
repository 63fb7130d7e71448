/*
 * Stores one shop's sales data in a SQLite database and reads it back. An EbayInvoice row owns
 * EbayOrder rows, and each order owns EbayProduct item rows and EbayPayPalTransactionDetails rows.
 * The invoice also owns EbayPackage rows, and EbayPackageProduct rows link each package to order
 * lines. Every write opens a connection for CurrentShop, starts a transaction and passes it
 * through private helpers, then commits, or rolls back and rethrows when any step fails. Reads
 * fetch whole tables in one batch and rebuild the objects in memory, loading orders before
 * packages because package items are looked up among the loaded order items. The same class also
 * keeps shipping-service settings and stored PayPal account rows.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Ebay.Entity;
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;

namespace JSON.GTA.Ebay.DAL.Sqlite
{
    /// <summary>
    /// 提供eBay销售订单的数据访问操作
    /// </summary>
    public class OrderDAL:IEbayOrderDAL
    {
        /// <summary>
        /// The constructor only stores the shop and touches no database. Problems with the shop's
        /// connection settings first show up when a data method calls Helper.CreateConnection.
        /// </summary>
        public OrderDAL(OnlineShop currentShop)
        {
            this.CurrentShop = currentShop;
        }

        /// <summary>
        /// Every connection-opening method reads this property. The constructor is the only code
        /// that assigns it, so one instance always works against the same shop database.
        /// </summary>
        public OnlineShop CurrentShop { get; private set; }


        /// <summary>
        /// Writes a brand-new invoice as one unit: the invoice row, its orders with their items and
        /// PayPal rows, and its packages with their package items. When this returns, item.SeqID
        /// holds the row id SQLite assigned to the new invoice. If any step throws, nothing is kept
        /// in the database and the exception reaches the caller.
        /// </summary>
        public void Insert(EbayInvoice item)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                // All child rows share this transaction: InsertInvoice and the helpers it calls
                // each take it and bind their commands to it.
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        //插入发货单(包括订单和包裹)
                        InsertInvoice(item, trans);
                        //提交
                        trans.Commit();
                    }
                    catch (Exception)
                    {
                        // The rollback runs before the rethrow. Without it, a failure part-way
                        // through could leave the database with an invoice row that has no
                        // packages, or with orders pointing at an invoice id that is not there.
                        trans.Rollback();
                        // The bare throw rethrows the caught exception with its original stack
                        // trace.
                        throw;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 插入发货单
        /// </summary>
        /// <param name="invoice"></param>
        private void InsertInvoice(EbayInvoice invoice, SQLiteTransaction transaction)
        {
            // InsertOneInvoice must run first because it writes the new row id into invoice.SeqID.
            // The order rows and package rows written next use that id as their InvoiceSeqID. If
            // the steps ran in another order, the children would be stored under whatever SeqID
            // the object held before.
            InsertOneInvoice(invoice, transaction);
            //插入订单
            ReplaceOrUpdateOrders(invoice.ContainOrders, invoice.SeqID, transaction);
            //插入包裹(包括包裹物品）
            ReplacePackages(invoice.ContainPackage, invoice.SeqID, transaction);
        }

        /// <summary>
        /// Inserts only the invoice row, taking the delivery-address columns from invoice.Address
        /// and the time from invoice.UpdateTime, then stores the new row id in invoice.SeqID. The
        /// LocalRemark column is not part of this insert; UpdateLocalRemark writes it separately.
        /// </summary>
        private static void InsertOneInvoice(EbayInvoice invoice, SQLiteTransaction transaction)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("insert into EbayInvoice(");
            sql.Append("AddressOwner,BuyerUserID,PostalCode,AddressID,CityName,Country,CountryName,ExternalAddressID,Name,Phone,StateOrProvince,Street,Street1,Street2,LocalStatus,Marks,BuyerEmail,FirstName,Currency,LastName,UpdateTime");
            sql.Append(") values(");
            sql.Append("@AddressOwner,@BuyerUserID,@PostalCode,@AddressID,@CityName,@Country,@CountryName,@ExternalAddressID,@Name,@Phone,@StateOrProvince,@Street,@Street1,@Street2,@LocalStatus,@Marks,@BuyerEmail,@FirstName,@Currency,@LastName,@UpdateTime");
            sql.Append(");");
            // This select runs in the same command as the insert. last_insert_rowid() returns the
            // id of the last row inserted on this connection, which is the invoice just written.
            // Selecting it from EbayInvoice returns one identical row per table row, and
            // ExecuteScalar keeps the first. The table cannot be empty here because the insert has
            // just added a row.
            sql.Append("select last_insert_rowid() from EbayInvoice;");

            // AddressOwner is stored by enum name through ToString, and LocalStatus as its byte
            // value; GetInvoice reverses them with Enum.Parse and byte.Parse. Marks becomes the
            // single string ContractHelper.marksJion builds from the mark array. A null Marks
            // collection is passed to marksJion as a null array, not as an empty one.
            SQLiteParameter[] ps = new SQLiteParameter[] { 
                //地址信息
                new SQLiteParameter("@AddressOwner",DbType.String,20){Value=invoice.Address.AddressOwner.ToString()},
                 new SQLiteParameter("@BuyerUserID",DbType.String,200){Value=invoice.Address.BuyerUserID},
                 new SQLiteParameter("@PostalCode",DbType.String,32){Value=invoice.Address.PostalCode},
                 new SQLiteParameter("@AddressID",DbType.String,20){Value=invoice.Address.AddressID},
                 new SQLiteParameter("@CityName",DbType.String,100){Value=invoice.Address.CityName},
                 new SQLiteParameter("@Country",DbType.Int32){Value=invoice.Address.Country},
                 new SQLiteParameter("@CountryName",DbType.String,100){Value=invoice.Address.CountryName},
                 new SQLiteParameter("@ExternalAddressID",DbType.String,100){Value=invoice.Address.ExternalAddressID},
                 new SQLiteParameter("@Name",DbType.String,100){Value=invoice.Address.Name},
                 new SQLiteParameter("@Phone",DbType.String,100){Value=invoice.Address.Phone},
                 new SQLiteParameter("@StateOrProvince",DbType.String,100){Value=invoice.Address.StateOrProvince},
                 new SQLiteParameter("@Street",DbType.String,100){Value=invoice.Address.Street},
                 new SQLiteParameter("@Street1",DbType.String,100){Value=invoice.Address.Street1},
                 new SQLiteParameter("@Street2",DbType.String,100){Value=invoice.Address.Street2},
                 new SQLiteParameter("@LocalStatus",DbType.Byte){Value=(byte)invoice.LocalStatus},
                 new SQLiteParameter("@Marks",DbType.String,1000){Value=ContractHelper.marksJion( invoice.Marks==null?null:invoice.Marks.ToArray())},
                new SQLiteParameter("@BuyerEmail",DbType.String,255){Value=invoice.Address.Email},
                new SQLiteParameter("@FirstName",DbType.String,255){Value=invoice.Address.FirstName},
                new SQLiteParameter("@LastName",DbType.String,255){Value=invoice.Address.LastName},
                new SQLiteParameter("@Currency",DbType.String,8){Value=invoice.Address.Currency},
                 new SQLiteParameter("@UpdateTime",DbType.DateTime){ Value=invoice.UpdateTime}
            };
            // Giving the command transaction.Connection and the transaction itself ties the insert
            // to the caller's open transaction. The invoice row then commits or rolls back
            // together with the order and package rows written after it.
            using (SQLiteCommand command = new SQLiteCommand(sql.ToString(), transaction.Connection, transaction))
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql.ToString();
                Helper.AddParameter(command, ps);
                // ExecuteScalar returns the row id as a boxed integer. Convert.ToInt64 turns it
                // into the key that every order and package of this invoice will reference, and
                // storing it on the object is how InsertInvoice's later steps learn it.
                invoice.SeqID = Convert.ToInt64(command.ExecuteScalar());
            }
        }



        /// <summary>
        /// 插入订单
        /// </summary>
        /// <param name="orders"></param>
        private void ReplaceOrUpdateOrders(EbayOrder[] orders, long invoiceSeqID, SQLiteTransaction transaction)
        {
            // Each order is written under the same invoice id, one at a time. The array is
            // iterated without a null check, so a null array throws NullReferenceException; an
            // empty array writes nothing.
            foreach (EbayOrder order in orders)
            {
                ReplaceOrUpdateOrder(order, invoiceSeqID, transaction);
            }
        }

        /// <summary>
        /// Writes each package row, then that package's item rows, keyed by the package's
        /// PackageId. A package whose PackageProduct is null gets no item rows, and any item rows
        /// already stored for it are neither removed nor changed. A null package array throws
        /// inside the caller's transaction.
        /// </summary>
        private void ReplacePackages(EbayPackage[] package, long invoiceSeqID, SQLiteTransaction transaction)
        {
            foreach (EbayPackage p in package)
            {
                ReplacePackage(p, invoiceSeqID, transaction);
                //保存包裹物品
                if (p.PackageProduct != null)
                {
                    foreach (EbayPackageProduct i in p.PackageProduct)
                    {
                        // Each item row stores the linked order line's OrderLineItemID as
                        // EbayProductID and the package id as PackageCode. When loading,
                        // GetPackagePro finds the EbayItem again by matching EbayProductID against
                        // the OrderLineItemID of every loaded order item. A row whose line id
                        // belongs to none of the invoice's orders makes the whole load fail.
                        ReplacePackageProduct(i.EbayItem.OrderLineItemID, i.Quantity, i.ShippingStatus, i.Message, p.PackageId, transaction);
                    }
                }
            }
        }
        /// <summary>
        /// 替换或更新订单
        /// </summary>
        /// <param name="order"></param>
        private void ReplaceOrUpdateOrder(EbayOrder order, long invoiceSeqID, SQLiteTransaction transaction)
        {
            // The order row is written before its items and PayPal rows. Those child rows are
            // keyed by order.OrderID, not by the invoice id, so they stay attached to the order
            // whichever invoice it belongs to. A null ItemArray or PayPalDetails leaves the stored
            // children of that kind as they were.
            ReplaceOneOrder(order, invoiceSeqID, transaction);
            if (order.ItemArray != null)
            {
                //更新（或替换）物品数据
                ReplaceItems(order.ItemArray, order.OrderID, transaction);
            }
            if (order.PayPalDetails != null)
            {
                //更新（或替换）支付数据
                ReplaceOrUpdatePaypal(order.PayPalDetails, order.OrderID, transaction);
            }

        }

        /// <summary>
        /// Writes each PayPal transaction of the order in array order under the given order id. If
        /// the table defines a unique key that two entries share, replace into leaves only the
        /// later entry.
        /// </summary>
        private void ReplaceOrUpdatePaypal(EbayPayPalTransactionDetails[] paypal, string orderId, SQLiteTransaction transaction)
        {
            foreach (EbayPayPalTransactionDetails pay in paypal)
            {
                ReplacePayPal(pay, orderId, transaction);
            }
        }

        /// <summary>
        /// 将数据保存到PayPal交易表
        /// </summary>
        /// <param name="paypal"></param>
        /// <param name="orderID"></param>
        /// <param name="transaction"></param>
        private static void ReplacePayPal(EbayPayPalTransactionDetails paypal, string orderID, SQLiteTransaction transaction)
        {
            // Replace into lets an order be saved again without a duplicate-key error. If the
            // table has a unique key matching an existing row, SQLite deletes that row and inserts
            // this one. ExternalTransactionStatus, TransactionReferenceCodeType and RefundType are
            // stored by enum name through ToString. GetPayPal reads them back with Enum.Parse, so
            // renaming an enum member would stop existing rows from loading.
            StringBuilder sql = new StringBuilder();
            sql.Append("replace into EbayPayPalTransactionDetails(");
            sql.Append("ExternalTransactionID,OrderID,ExternalTransactionStatus,ExternalTransactionTime,FeeOrCreditAmount,PaymentOrRefundAmount,TransactionReferenceCodeType,Payee,RefundType");
            sql.Append(") values(");
            sql.Append("@ExternalTransactionID,@OrderID,@ExternalTransactionStatus,@ExternalTransactionTime,@FeeOrCreditAmount,@PaymentOrRefundAmount,@TransactionReferenceCodeType,@Payee,@RefundType");
            sql.Append(");");
            SQLiteParameter[] ps = new SQLiteParameter[] { 
                    new SQLiteParameter("@ExternalTransactionID",DbType.String,300){Value=paypal.ExternalTransactionID},
                    new SQLiteParameter("@OrderID",DbType.String,50){Value=orderID},
                    new SQLiteParameter("@ExternalTransactionStatus",DbType.String,15){Value=paypal.ExternalTransactionStatus.ToString()},
                    new SQLiteParameter("@ExternalTransactionTime",DbType.DateTime){Value=paypal.ExternalTransactionTime},
                    new SQLiteParameter("@FeeOrCreditAmount",DbType.Double){Value=paypal.FeeOrCreditAmount},
                    new SQLiteParameter("@PaymentOrRefundAmount",DbType.Double){Value=paypal.PaymentOrRefundAmount},
                    new SQLiteParameter("@TransactionReferenceCodeType",DbType.String,30){Value=paypal.TransactionReferenceCodeType.ToString()},
                     new SQLiteParameter("@RefundType",DbType.String,20){Value=paypal.RefundType.ToString()},
                    new SQLiteParameter("@Payee",DbType.String,100){Value=paypal.Payee}
                 
            };
            using (SQLiteCommand command = new SQLiteCommand(sql.ToString(), transaction.Connection, transaction))
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql.ToString();
                Helper.AddParameter(command, ps);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes one order row under invoiceSeqID and copies its address columns from
        /// order.Address. The ten Paypal* columns are not taken from the order object. Each is a
        /// subquery that reads the value already stored for the same OrderID, so replacing the
        /// order keeps the PayPal address that SavePaypalAddress wrote earlier.
        /// </summary>
        private static void ReplaceOneOrder(EbayOrder order, long invoiceSeqID, SQLiteTransaction transaction)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("replace into EbayOrder(");
            sql.Append("InvoiceSeqID,OrderID,CheckoutStatus,PaymentStatus,AmountPaid,BuyerCheckoutMessage,BuyerUserID,LastTimeModified,CreatedTime,EIASToken,OrderStatus,PaidTime,RefundAmount,RefundStatus,ShippedTime,Subtotal,Total,Currency,ShippingServiceCost,ShippingService,AddressID,AddressOwner,CityName,Country,CountryName,ExternalAddressID,Name,Phone,StateOrProvince,Street,Street1,Street2,PostalCode,FirstName,LastName,BuyerEmail,Remark,SellingManagerSalesRecordNumber");
            sql.Append(",PaypalName,PaypalCityName,PaypalCountry,PaypalPostalCode,PaypalCountryName,PaypalPhone,PaypalProvince,PaypalStreet1,PaypalStreet2,PaypalEmail");
            sql.Append(") values(");
            sql.Append("@InvoiceSeqID,@OrderID,@CheckoutStatus,@PaymentStatus,@AmountPaid,@BuyerCheckoutMessage,@BuyerUserID,@LastTimeModified,@CreatedTime,@EIASToken,@OrderStatus,@PaidTime,@RefundAmount,@RefundStatus,@ShippedTime,@Subtotal,@Total,@Currency,@ShippingServiceCost,@ShippingService,@AddressID,@AddressOwner,@CityName,@Country,@CountryName,@ExternalAddressID,@Name,@Phone,@StateOrProvince,@Street,@Street1,@Street2,@PostalCode,@FirstName,@LastName,@BuyerEmail,@Remark,@SellingManagerSalesRecordNumber");
            // The values in this list, subqueries included, are computed before the new row is
            // inserted, and replace into removes the conflicting row only at insertion time. The
            // subqueries therefore still see the old row. For an order not yet in the table, each
            // subquery finds no row and the column gets NULL. GetEbayOrder handles that case for
            // PaypalCountry and PaypalCountryName with DBNull checks.
            sql.Append(",(select PaypalName from EbayOrder where OrderID=@OrderID),(select PaypalCityName from EbayOrder where OrderID=@OrderID),(select PaypalCountry from EbayOrder where OrderID=@OrderID),(select PaypalPostalCode from EbayOrder where OrderID=@OrderID),(select PaypalCountryName from EbayOrder where OrderID=@OrderID)");
            sql.Append(",(select PaypalPhone from EbayOrder where OrderID=@OrderID),(select PaypalProvince from EbayOrder where OrderID=@OrderID),(select PaypalStreet1 from EbayOrder where OrderID=@OrderID),(select PaypalStreet2 from EbayOrder where OrderID=@OrderID),(select PaypalEmail from EbayOrder where OrderID=@OrderID)");
            sql.Append(");");

            // CheckoutStatus, PaymentStatus, RefundStatus and Address.Country are cast to int
            // here, and GetEbayOrder parses them back with int.Parse. Changing the numeric values
            // of those enums would change how rows already stored are read. AddressOwner is stored
            // by name, like the invoice's.
            SQLiteParameter[] ps = new SQLiteParameter[] { 
                new SQLiteParameter("@InvoiceSeqID",DbType.Int32)             {Value=invoiceSeqID},
                new SQLiteParameter("@OrderID",DbType.String,50){Value=order.OrderID},
                new SQLiteParameter("@CheckoutStatus",DbType.Int32){Value=(int)order.CheckoutStatus},
                new SQLiteParameter("@PaymentStatus",DbType.Int32){Value=(int)order.PaymentStatus},
                new SQLiteParameter("@AmountPaid",DbType.Double){Value=order.AmountPaid},
                new SQLiteParameter("@BuyerCheckoutMessage",DbType.String,1000){Value=order.BuyerCheckoutMessage},
                new SQLiteParameter("@BuyerUserID",DbType.String,200){Value=order.Address.BuyerUserID},
                new SQLiteParameter("@LastTimeModified",DbType.DateTime){Value=order.LastTimeModified},
                new SQLiteParameter("@CreatedTime",DbType.DateTime){Value=order.CreatedTime},
                new SQLiteParameter("@EIASToken",DbType.String,200){Value=order.EIASToken},
                new SQLiteParameter("@OrderStatus",DbType.Int32){Value=order.OrderStatus},
                new SQLiteParameter("@PaidTime",DbType.DateTime){Value=order.PaidTime},
                new SQLiteParameter("@RefundAmount",DbType.Double){Value=order.RefundAmount},
                new SQLiteParameter("@RefundStatus",DbType.Int32){Value=(int)order.RefundStatus},
                new SQLiteParameter("@ShippedTime",DbType.DateTime){Value=order.ShippedTime},
                new SQLiteParameter("@Subtotal",DbType.Double){Value=order.Subtotal},
                new SQLiteParameter("@Total",DbType.Double){Value=order.Total},
                new SQLiteParameter("@Currency",DbType.String,10){Value=order.Address.Currency},
                new SQLiteParameter("@ShippingServiceCost",DbType.Double){Value=order.ShippingServiceCost},
                new SQLiteParameter("@ShippingService",DbType.String,100){Value=order.ShippingService},

                new SQLiteParameter("@AddressID",DbType.String){Value=order.Address.AddressID},
                new SQLiteParameter("@AddressOwner",DbType.String,20){Value=order.Address.AddressOwner.ToString()},
                 new SQLiteParameter("@CityName",DbType.String,100){Value=order.Address.CityName},
                 new SQLiteParameter("@Country",DbType.Int32){Value=(int)order.Address.Country},
                 new SQLiteParameter("@CountryName",DbType.String,100){Value=order.Address.CountryName},
                 new SQLiteParameter("@ExternalAddressID",DbType.String,100){Value=order.Address.ExternalAddressID},
                 new SQLiteParameter("@Name",DbType.String,100){Value=order.Address.Name},
                 new SQLiteParameter("@Phone",DbType.String,100){Value=order.Address.Phone},
                 new SQLiteParameter("@StateOrProvince",DbType.String,100){Value=order.Address.StateOrProvince},
                 new SQLiteParameter("@Street",DbType.String,100){Value=order.Address.Street},
                 new SQLiteParameter("@Street1",DbType.String,100){Value=order.Address.Street1},
                 new SQLiteParameter("@Street2",DbType.String,100){Value=order.Address.Street2},
                new SQLiteParameter("@FirstName",DbType.String,255){Value=order.Address.FirstName},
                new SQLiteParameter("@LastName",DbType.String,255){Value=order.Address.LastName},
                new SQLiteParameter("@PostalCode",DbType.String,32){Value=order.Address.PostalCode},
                new SQLiteParameter("@BuyerEmail",DbType.String,255){Value=order.Address.Email},

                new SQLiteParameter("@Remark",DbType.String,1000){Value=order.Remark},
                new SQLiteParameter("@SellingManagerSalesRecordNumber",DbType.Int32){Value=order.SellingManagerSalesRecordNumber}
                 
            };
            using (SQLiteCommand command = new SQLiteCommand(sql.ToString(), transaction.Connection, transaction))
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql.ToString();
                Helper.AddParameter(command, ps);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 保存包裹
        /// </summary>
        /// <param name="package"></param>
        /// <param name="invoiceSeqID"></param>
        /// <param name="transaction"></param>
        public void ReplacePackage(EbayPackage package, long invoiceSeqID, SQLiteTransaction transaction)
        {

            //1：已经上传；2：不上传
            int isAlreadyUpload = 2;
            // The upload flag is stored as 1 for true and 2 for false, never as 0. GetPackage maps
            // 1 and 2 back to the flag, and UpdateShippingBasicInfo writes the same encoding.
            if (package.IsAlreadyUpload)
            {
                isAlreadyUpload = 1;
            }
            // This writer is public and works on a transaction supplied by the caller, so a single
            // package row can be added inside a larger unit of work. It writes only the package
            // row; package items are written by ReplacePackageProduct, which ReplacePackages calls
            // next.
            StringBuilder sql = new StringBuilder();
            sql.Append("Replace into EbayPackage(");
            sql.Append("InvoiceSeqID,PackageID,TrackingNumber,ShippingType,ShippingCarrierUsed,ShippingRemark,LocalShippingRemark,GrossWeight,ShippingServiceCost,IsAlreadyUpload,UploadErrorMessage,TradePrice,TradeName,TradeNameCN,LogisticsCompany,PostAccountId,PostAccountName,PostAccountAddress,ReturnPostOffice");
            sql.Append(") values(");
            sql.Append("@InvoiceSeqID,@PackageID,@TrackingNumber,@ShippingType,@ShippingCarrierUsed,@ShippingRemark,@LocalShippingRemark,@GrossWeight,@ShippingServiceCost,@IsAlreadyUpload,@UploadErrorMessage,@TradePrice,@TradeName,@TradeNameCN,@LogisticsCompany,@PostAccountId,@PostAccountName,@PostAccountAddress,@ReturnPostOffice");
            sql.Append(");");

            // The PostAccount* columns are filled from the package's AccountID, AccountName and
            // AccountAddress properties. GetPackage maps the same columns back to those
            // properties.
            SQLiteParameter[] ps = new SQLiteParameter[] { 
                    new SQLiteParameter("@InvoiceSeqID",DbType.Int32){Value=invoiceSeqID},
                        new SQLiteParameter("@PackageID",DbType.String,50){Value=package.PackageId},
                        new SQLiteParameter("@TrackingNumber",DbType.String,500){Value=package.TrackingNumber},
                        new SQLiteParameter("@ShippingType",DbType.String,64){Value=package.ShippingType},
                        new SQLiteParameter("@ShippingCarrierUsed",DbType.String,255){Value=package.ShippingCarrierUsed},
                        new SQLiteParameter("@ShippingRemark",DbType.String,500){Value=package.ShippingRemark},
                        new SQLiteParameter("@LocalShippingRemark",DbType.String,500){Value=package.LocalShippingRemark},
                        new SQLiteParameter("@GrossWeight",DbType.Double){Value=package.GrossWeight},
                        new SQLiteParameter("@ShippingServiceCost",DbType.Double){Value=package.ShippingServiceCost},                        
                        new SQLiteParameter("@UploadErrorMessage",DbType.String,500){Value=package.UploadErrorMessage},
                        new SQLiteParameter("@IsAlreadyUpload",DbType.Int32){Value=isAlreadyUpload},
                        new SQLiteParameter("@TradePrice",DbType.Double){Value=package.TradePrice},
                        new SQLiteParameter("@TradeName",DbType.String){Value=package.TradeName},
                        new SQLiteParameter("@TradeNameCN",DbType.String){Value=package.TradeNameCN},
                        new SQLiteParameter("@LogisticsCompany",DbType.String,50){Value=package.LogisticsCompany},
                        new SQLiteParameter("@PostAccountId",DbType.String,50){Value=package.AccountID},
                        new SQLiteParameter("@PostAccountName",DbType.String,200){Value=package.AccountName},
                        new SQLiteParameter("@PostAccountAddress",DbType.String,500){Value=package.AccountAddress},
                        new SQLiteParameter("@ReturnPostOffice",DbType.String,200){Value=package.ReturnPostOffice}
            };

            using (SQLiteCommand command = new SQLiteCommand(sql.ToString(), transaction.Connection, transaction))
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql.ToString();
                Helper.AddParameter(command, ps);
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// 包裹物品表
        /// </summary>
        /// <param name="packageID"></param>
        /// <param name="transaction"></param>
        private void ReplacePackageProduct(string orderLineItemID, int quantity, EbayPackageUploadStatus shippingStatus, string message, string packageID, SQLiteTransaction transaction)
        {
            // Stores one item of a package: PackageCode is the package id, EbayProductID the order
            // line id. ShippingStatus is stored as the byte value of EbayPackageUploadStatus and
            // read back in GetPackagePro through ToByte. The only callers are ReplacePackages and
            // UpdatePackageProduct, which both pass their open transaction.
            StringBuilder sql = new StringBuilder();
            sql.Append("replace into EbayPackageProduct(");
            sql.Append("PackageCode,EbayProductID,Quantity,ShippingStatus,Message");
            sql.Append(") values(");
            sql.Append("@PackageCode,@EbayProductID,@Quantity,@ShippingStatus,@Message");
            sql.Append(");");

            // Quantity is stored as given; nothing here compares it with the item's
            // QuantityPurchased. UpdateItem is the method that keeps package quantities in line
            // with the order line.
            SQLiteParameter[] ps = new SQLiteParameter[] { 
                      new SQLiteParameter("@PackageCode",DbType.String,50){Value=packageID},
                        new SQLiteParameter("@EbayProductID",DbType.String,50){Value=orderLineItemID},
                        new SQLiteParameter("@Quantity",DbType.Int32){Value=quantity},                        
                        new SQLiteParameter("@ShippingStatus",DbType.Byte){Value=(byte)shippingStatus},
                        new SQLiteParameter("@Message",DbType.String,500){Value=message}
            };

            using (SQLiteCommand command = new SQLiteCommand(sql.ToString(), transaction.Connection, transaction))
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql.ToString();
                Helper.AddParameter(command, ps);
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Items are stored under the order id passed in, not under item.OrderID, so each item is
        /// written under the order it is being saved with.
        /// </summary>
        private void ReplaceItems(EbayItem[] products, string orderID, SQLiteTransaction transaction)
        {
            foreach (EbayItem p in products)
            {
                ReplaceItem(p, orderID, transaction);
            }
        }
        /// <summary>
        /// 将数据保存到eBay物品表
        /// </summary>
        /// <param name="item"></param>
        /// <param name="orderID"></param>
        /// <param name="transaction"></param>
        private void ReplaceItem(EbayItem item, string orderID, SQLiteTransaction transaction)
        {
            // Writes one order line into EbayProduct. Three values need converting before they can
            // be stored: AutoPay becomes 0 or 1, Variation becomes a single string through
            // DecryptAttr, and the declaration data becomes text through item.GetDeclareJson().
            // GetItem performs the reverse conversions when the row is read.
            StringBuilder build = new StringBuilder();

            int autoPay = 0;

            // AutoPay is stored as 1 for true and 0 for false. When reading, GetItem treats any
            // non-zero stored value as true.
            if (item.AutoPay == false) { autoPay = 0; } else { autoPay = 1; }

            build.Append("replace into [EbayProduct](");
            build.Append("OrderID,BuyerGuaranteePrice,TransactionID,PaymentMethodUsed,CampaignDisplayName,ItemDiscountAmount,ChippingDiscountAmount,BuyerEmail,BuyerPaidStatus,FinalValueFee,InvoiceSentTime,OrderLineItemID,PayPalEmailAddress,QuantityPurchased,RefundAmount,RefundStatus,SellerPaidStatus,ShippingServiceSelected,Taxes,TotalPrice,TransactionPrice,PaidTime,Platform,TransactionSiteID,ItemID,Title,ISBN,PictureURL,CurrentPrice,BuyItNowPrice,StartPrice,AutoPay,Currency,AvailableQuantity,Variation,SKU,ShippingServiceCost,Weight,WeightUnit,Specification,SellingManagerSalesRecordNumber,Site,LotSize,CategoryName,CategoryNameCN,ViewItemURL,DeclaredJson");
            build.Append(") values(");
            build.Append("@OrderID,@BuyerGuaranteePrice,@TransactionID,@PaymentMethodUsed,@CampaignDisplayName,@ItemDiscountAmount,@ChippingDiscountAmount,@BuyerEmail,@BuyerPaidStatus,@FinalValueFee,@InvoiceSentTime,@OrderLineItemID,@PayPalEmailAddress,@QuantityPurchased,@RefundAmount,@RefundStatus,@SellerPaidStatus,@ShippingServiceSelected,@Taxes,@TotalPrice,@TransactionPrice,@PaidTime,@Platform,@TransactionSiteID,@ItemID,@Title,@ISBN,@PictureURL,@CurrentPrice,@BuyItNowPrice,@StartPrice,@AutoPay,@Currency,@AvailableQuantity,@Variation,@SKU,@ShippingServiceCost,@Weight,@WeightUnit,@Specification,@SellingManagerSalesRecordNumber,@Site,@LotSize,@CategoryName,@CategoryNameCN,@ViewItemURL,@DeclaredJson");
            build.Append(");");
            SQLiteParameter[] ps = new SQLiteParameter[] { 
                new SQLiteParameter("@OrderID",DbType.String,50){Value=orderID},
                new SQLiteParameter("@BuyerGuaranteePrice",DbType.Double){Value=item.BuyerGuaranteePrice},
                new SQLiteParameter("@TransactionID",DbType.String,38){Value=item.TransactionID},
                new SQLiteParameter("@PaymentMethodUsed",DbType.Int32){Value=(int)item.PaymentMethodUsed},
                new SQLiteParameter("@CampaignDisplayName",DbType.String,255){Value=item.CampaignDisplayName},
                new SQLiteParameter("@ItemDiscountAmount",DbType.Double){Value=item.ItemDiscountAmount},
                new SQLiteParameter("@ChippingDiscountAmount",DbType.Double){Value=item.ChippingDiscountAmount},
                new SQLiteParameter("@BuyerEmail",DbType.String,255){Value=item.BuyerEmail},
                new SQLiteParameter("@BuyerPaidStatus",DbType.Int32){Value=(int)item.BuyerPaidStatus},
                new SQLiteParameter("@FinalValueFee",DbType.Double){Value=item.FinalValueFee},
                new SQLiteParameter("@InvoiceSentTime",DbType.DateTime){Value=item.InvoiceSentTime},
                new SQLiteParameter("@OrderLineItemID",DbType.String,50){Value=item.OrderLineItemID},
                new SQLiteParameter("@PayPalEmailAddress",DbType.String,255){Value=item.PayPalEmailAddress},
                new SQLiteParameter("@QuantityPurchased",DbType.Int32){Value=item.QuantityPurchased},
                new SQLiteParameter("@RefundAmount",DbType.Double){Value=item.RefundAmount},
                new SQLiteParameter("@RefundStatus",DbType.Int32){Value=(int)item.RefundStatus},
                new SQLiteParameter("@SellerPaidStatus",DbType.Int32){Value=(int)item.SellerPaidStatus},
                new SQLiteParameter("@ShippingServiceSelected",DbType.String,100){Value=item.ShippingServiceSelected},
                new SQLiteParameter("@Taxes",DbType.Double){Value=item.Taxes},
                new SQLiteParameter("@TotalPrice",DbType.Double){Value=item.TotalPrice},
                new SQLiteParameter("@TransactionPrice",DbType.Double){Value=item.TransactionPrice},
                new SQLiteParameter("@PaidTime",DbType.DateTime){Value=item.PaidTime},
                new SQLiteParameter("@Platform",DbType.Int32){Value=(int)item.Platform},
                new SQLiteParameter("@TransactionSiteID",DbType.Int32){Value=(int)item.TransactionSiteID},
                new SQLiteParameter("@ItemID",DbType.String,38){Value=item.ItemID},
                new SQLiteParameter("@Title",DbType.String,255){Value=item.Title},
                new SQLiteParameter("@ISBN",DbType.String,13){Value=item.ISBN},
                new SQLiteParameter("@PictureURL",DbType.String,255){Value=item.PictureURL},
                new SQLiteParameter("@CurrentPrice",DbType.Double){Value=item.CurrentPrice},
                new SQLiteParameter("@BuyItNowPrice",DbType.Double){Value=item.BuyItNowPrice},  
                new SQLiteParameter("@StartPrice",DbType.Double){Value=item.StartPrice},
                new SQLiteParameter("@AutoPay",DbType.Int32){Value=autoPay},
                new SQLiteParameter("@Currency",DbType.Int32){Value=(int)item.Currency},
                new SQLiteParameter("@AvailableQuantity",DbType.Int32){Value=item.AvailableQuantity},
                new SQLiteParameter("@Variation",DbType.String,2000){Value=this.DecryptAttr(item.Variation)},
                new SQLiteParameter("@SKU",DbType.String,50){Value=item.SKU},
                new SQLiteParameter("@ShippingServiceCost",DbType.Double){Value=item.ShippingServiceCost},
                new SQLiteParameter("@Weight",DbType.Decimal){Value=Convert.ToDecimal(item.Weight)},
                new SQLiteParameter("@WeightUnit",DbType.String,10){Value=item.WeightUnit},
                new SQLiteParameter("@Specification",DbType.String,500){Value=item.Specification},
                new SQLiteParameter("@SellingManagerSalesRecordNumber",DbType.Int32){Value=item.SellingManagerSalesRecordNumber},
                new SQLiteParameter("@Site",DbType.Int32){Value=(int)item.Site},
                new SQLiteParameter("@LotSize",DbType.Int32){Value=item.LotSize},
                new SQLiteParameter("@CategoryName",DbType.String,50){Value=item.CategoryName},
                new SQLiteParameter("@CategoryNameCN",DbType.String,50){Value=item.CategoryNameCN},
                new SQLiteParameter("@ViewItemURL",DbType.String,200){Value=item.ViewItemURL},
                new SQLiteParameter("@DeclaredJson",DbType.String){Value=item.GetDeclareJson()}
            };
            using (SQLiteCommand command = new SQLiteCommand(build.ToString(), transaction.Connection, transaction))
            {
                command.CommandType = CommandType.Text;
                command.CommandText = build.ToString();
                Helper.AddParameter(command, ps);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 将属性加密为字符串
        /// </summary>
        /// <param name="datas"></param>
        /// <returns></returns>
        private string DecryptAttr(EbayItemAttr[] datas)
        {
            // A null or empty attribute array returns null, so the Variation column stays NULL.
            // GetItem then skips decoding and leaves item.Variation unset.
            if (datas == null || datas.Length == 0)
            {
                return null;
            }
            else
            {
                IList<EbayItemAttr> list = new List<EbayItemAttr>();
                foreach (EbayItemAttr item in datas)
                {
                    // Attributes whose Value array is null are left out of the stored string.
                    if (item.Value != null)
                    {
                        list.Add(item);
                    }
                }
                // If every attribute had a null Value, the result is null, the same as for an
                // empty input.
                if (list != null && list.Count > 0)
                {
                    // Each remaining attribute becomes a two-element pair of its Name and its
                    // first value; any further values are not stored. Example: Color with [Red,
                    // Blue] and Size with null become the single pair [Color, Red]. Reading it
                    // back through EncryptAttr gives one attribute, Color, with Value [Red].
                    return Helper.Encrypt(list.Select(r => new string[] { r.Name, r.Value[0] }).ToArray());

                }
                else
                {
                    return null;
                }

            }
        }

        /// <summary>
        /// 将字符串解密为属性
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private EbayItemAttr[] EncryptAttr(string source)
        {
            // Reverses DecryptAttr. Helper.Decrypt turns the stored text back into string arrays,
            // and each array of exactly two strings becomes an attribute with that name and a
            // one-element Value array.
            string[][] tmp = Helper.Decrypt(source);

            // If Decrypt returns null or an empty array, the method returns null rather than an
            // empty attribute array, matching what DecryptAttr stores for no attributes.
            if (tmp == null || tmp.Length == 0)
            {
                return null;
            }
            else
            {
                EbayItemAttr[] list = new EbayItemAttr[tmp.Length];
                for (int i = 0; i < tmp.Length; i++)
                {
                    list[i] = new EbayItemAttr();
                    // An entry that does not hold exactly two strings still gets an EbayItemAttr
                    // slot, left as its constructor made it. The result therefore has one element
                    // per stored entry; for example, three entries give three attributes even if
                    // one is malformed.
                    if (tmp[i].Length == 2)
                    {
                        list[i].Name = tmp[i][0];
                        list[i].Value = new string[] { tmp[i][1] };
                    }
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// 读取所有eBay发货单
        /// </summary>
        /// <returns></returns>
        public EbayInvoice[] GetEbayInvoce(MemberMark[] marks)
        {
            // Loads every invoice in the shop database; there is no filter and no paging. marks is
            // the full list of member marks and is used to turn each invoice's stored Marks string
            // back into a MarkCollection. Passing null leaves Marks unset on every invoice.
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand command = conn.CreateCommand())
                    {
                        StringBuilder sql = new StringBuilder();
                        // Six selects run as one batch, and the code below takes the result tables
                        // by index in this same order. Adding, removing or reordering a select
                        // means changing every ds.Tables index that follows it.
                        sql.Append("select * from EbayInvoice;");
                        sql.Append("select * from EbayOrder;");
                        sql.Append("select * from EbayPackage;");
                        sql.Append("select * from EbayProduct;");
                        sql.Append("select * from EbayPackageProduct;");
                        sql.Append("select * from EbayPayPalTransactionDetails");
                        using (DataSet ds = Helper.GetDataSet(sql.ToString(), command, null, CommandType.Text))
                        {
                            // All rows of all six tables are held in memory at once and matched to
                            // their parents with DataTable.Select. The cost of a load grows with
                            // the total size of the tables, not with the number of invoices
                            // returned.
                            using (DataTable dtInvoices = ds.Tables[0])
                            using (DataTable dtOrders = ds.Tables[1])
                            using (DataTable dtPackables = ds.Tables[2])
                            using (DataTable dtOrderItems = ds.Tables[3])
                            using (DataTable dtPackageItems = ds.Tables[4])
                            using (DataTable dtPayPals = ds.Tables[5])
                            {
                                IList<EbayInvoice> list = new List<EbayInvoice>();
                                // Each invoice row is rebuilt with its orders and packages. An
                                // invoice whose SeqID ends up 0 is returned without children.
                                foreach (DataRow dr in dtInvoices.Rows)
                                {
                                    list.Add(GetInvoice(dr, dtOrders, dtPackables, dtOrderItems, dtPackageItems, dtPayPals, marks));
                                }
                                return list.ToArray();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {

                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Copies one EbayInvoice row into a new EbayInvoice, then attaches its orders and
        /// packages. Orders must be loaded before packages because GetPackagePro looks each package
        /// item up among the items of invoice.ContainOrders. Without the orders, every package that
        /// has items would fail to load.
        /// </summary>
        private EbayInvoice GetInvoice(DataRow dr, DataTable orderTable, DataTable packageTable, DataTable itemTable, DataTable packageProTable, DataTable payPalTable, MemberMark[] allMark)
        {
            EbayInvoice invoice = new EbayInvoice();

            //生成地址信息
            if (dr["InvoiceSeqID"].ToString() != null)
            {
                invoice.SeqID = Convert.ToInt64(dr["InvoiceSeqID"]);
            }
            if (dr["BuyerUserID"].ToString() != null)
            {
                invoice.Address.BuyerUserID = dr["BuyerUserID"].ToString();
            }
            if (dr["AddressID"].ToString() != null)
            {
                invoice.Address.AddressID = dr["AddressID"].ToString();
            }
            if (dr["PostalCode"].ToString() != null)
            {
                invoice.Address.PostalCode = dr["PostalCode"].ToString();
            }
            // AddressOwner was stored by name, so Enum.Parse with the enum type restores it. A
            // NULL or blank column is skipped and the address keeps its default owner.
            if (dr["AddressOwner"] != DBNull.Value && !string.IsNullOrWhiteSpace(dr["AddressOwner"].ToString()))
            {
                invoice.Address.AddressOwner = (AddressOwnerCode)Enum.Parse(typeof(AddressOwnerCode), dr["AddressOwner"].ToString());
            }
            if (dr["CityName"].ToString() != null)
            {
                invoice.Address.CityName = dr["CityName"].ToString();
            }
            if (dr["Country"].ToString() != null)
            {
                // Country was stored as an integer and is cast back to EbayCountryCodeType. If
                // int.Parse fails, for example on a NULL column, which ToString turns into an
                // empty string, the exception ends the whole GetEbayInvoce call.
                invoice.Address.Country = (EbayCountryCodeType)int.Parse(dr["Country"].ToString());
            }
            if (dr["CountryName"].ToString() != null)
            {
                invoice.Address.CountryName = dr["CountryName"].ToString();
            }
            if (dr["ExternalAddressID"].ToString() != null)
            {
                invoice.Address.ExternalAddressID = dr["ExternalAddressID"].ToString();
            }
            if (dr["Name"].ToString() != null)
            {
                invoice.Address.Name = dr["Name"].ToString();
            }
            if (dr["Phone"].ToString() != null)
            {
                invoice.Address.Phone = dr["Phone"].ToString();
            }
            if (dr["StateOrProvince"].ToString() != null)
            {
                invoice.Address.StateOrProvince = dr["StateOrProvince"].ToString();
            }
            if (dr["Street"].ToString() != null)
            {
                invoice.Address.Street = dr["Street"].ToString();
            }
            if (dr["Street1"].ToString() != null)
            {
                invoice.Address.Street1 = dr["Street1"].ToString();
            }
            if (dr["Street2"].ToString() != null)
            {
                invoice.Address.Street2 = dr["Street2"].ToString();
            }
            if (dr["BuyerEmail"].ToString() != null)
            {
                invoice.Address.Email = dr["BuyerEmail"].ToString();
            }
            if (dr["LocalStatus"].ToString() != null)
            {
                // LocalStatus was written as a byte by InsertOneInvoice and UpdateLocalStatus, so
                // byte.Parse restores the same EbayOrderLoaclStatusCode value.
                invoice.LocalStatus = (EbayOrderLoaclStatusCode)byte.Parse(dr["LocalStatus"].ToString());
            }

            if (dr["FirstName"].ToString() != null)
            {
                invoice.Address.FirstName = dr["FirstName"].ToString();
            }
            if (dr["LastName"].ToString() != null)
            {
                invoice.Address.LastName = dr["LastName"].ToString();
            }
            if (dr["Currency"].ToString() != null)
            {
                invoice.Currency = dr["Currency"].ToString();
            }
            if (dr["UpdateTime"].ToString() != null)
            {
                invoice.UpdateTime = Convert.ToDateTime(dr["UpdateTime"]);
            }
            // Marks are resolved only when the column holds text and the caller passed a mark
            // list. ContractHelper.GetMarks matches the stored string against allMark and returns
            // the marks it finds.
            if (dr["Marks"].ToString() != null && dr["Marks"].ToString() != "" && allMark != null)
            {
                invoice.Marks = new MarkCollection(ContractHelper.GetMarks(dr["Marks"].ToString(), allMark));
            }
            // LocalRemark is written only by UpdateLocalRemark. For an invoice that never had one,
            // the NULL column becomes an empty string through ToString.
            if (dr["LocalRemark"].ToString() != null)
            {
                invoice.LocalRemark = dr["LocalRemark"].ToString();
            }

            // When SeqID is 0, the order and package lookups are skipped, and ContainOrders and
            // ContainPackage stay as the EbayInvoice constructor left them.
            if (invoice.SeqID != 0)
            {
                //订单
                GetEbayOrders(orderTable, itemTable, payPalTable, invoice);

                //包裹
                GetPackages(packageTable, packageProTable, invoice);
            }
            return invoice;
        }

        private void GetEbayOrders(DataTable orderTable, DataTable itemTable, DataTable payPalTable, EbayInvoice invoice)
        {
            IList<EbayOrder> list = new List<EbayOrder>();
            // Select filters the in-memory order table. The numeric SeqID is written directly into
            // the filter text, for example InvoiceSeqID=42, so only orders of this invoice are
            // built.
            foreach (DataRow dr in orderTable.Select("InvoiceSeqID=" + invoice.SeqID, "InvoiceSeqID"))
            {
                list.Add(GetEbayOrder(dr, itemTable, payPalTable));
            }
            // ContainOrders is always replaced with a new array, which is empty when no order row
            // matches.
            invoice.ContainOrders = list.ToArray();
        }

        private void GetItems(DataTable itemTable, EbayOrder order)
        {
            IList<EbayItem> list = new List<EbayItem>();
            // Item rows are matched by OrderID written in quotes into the DataTable filter, for
            // example OrderID='123'. Each item is created with the order as its owner.
            foreach (DataRow dr in itemTable.Select("OrderID='" + order.OrderID + "'", "OrderID"))
            {
                list.Add(GetItem(dr, order));
            }
            order.ItemArray = list.ToArray();
        }

        private void GetPayPals(DataTable payPalTable, EbayOrder order)
        {
            IList<EbayPayPalTransactionDetails> list = new List<EbayPayPalTransactionDetails>();
            foreach (DataRow dr in payPalTable.Select("OrderID='" + order.OrderID + "'", "OrderID"))
            {
                list.Add(GetPayPal(dr, order));
            }
            // PayPalDetails is always assigned, and it is an empty array, not null, when the order
            // has no PayPal rows.
            order.PayPalDetails = list.ToArray();
        }


        private void GetPackages(DataTable packageTable, DataTable packageProTable, EbayInvoice invoice)
        {
            IList<EbayPackage> list = new List<EbayPackage>();
            // Packages are matched to the invoice by the same numeric filter used for orders. Each
            // package receives the invoice's already-loaded orders so that its items can be
            // resolved.
            foreach (DataRow dr in packageTable.Select("InvoiceSeqID=" + invoice.SeqID, "InvoiceSeqID"))
            {
                list.Add(GetPackage(dr, packageProTable, invoice.ContainOrders, invoice));
            }
            invoice.ContainPackage = list.ToArray();
            // These two calls run only after ContainPackage holds every package of the invoice, so
            // the state they derive reflects the complete set of packages.
            invoice.RefreshShippingStatus();
            invoice.HandLogisticsState();
        }

        private void GetPackagePros(DataTable packageProTable, EbayOrder[] orders, EbayPackage package)
        {
            IList<EbayPackageProduct> list = new List<EbayPackageProduct>();
            // Package item rows are matched by PackageCode equal to this package's id. The list is
            // wrapped in a ReadOnlyCollection before the package refreshes its shipping status.
            foreach (DataRow dr in packageProTable.Select("PackageCode='" + package.PackageId + "'", "PackageCode"))
            {
                list.Add(GetPackagePro(dr, orders, package));
            }
            package.PackageProduct = new System.Collections.ObjectModel.ReadOnlyCollection<EbayPackageProduct>(list.ToArray());
            package.RefreshShippingStatus();
        }

        /// <summary>
        /// Builds one EbayOrder from its row: the order fields, the buyer address in order.Address,
        /// the stored PayPal address in order.PaypalAddress, and then its items and PayPal
        /// transactions from the other two tables.
        /// </summary>
        private EbayOrder GetEbayOrder(DataRow dr, DataTable itemTable, DataTable payPalTable)
        {
            EbayOrder order = new EbayOrder();

            //地址
            if (dr["InvoiceSeqID"].ToString() != null)
            {
                order.invoiceSeqID = Convert.ToInt64(dr["InvoiceSeqID"]);
            }
            if (dr["OrderID"].ToString() != null)
            {
                order.OrderID = dr["OrderID"].ToString();
            }
            if (dr["BuyerCheckoutMessage"].ToString() != null)
            {
                order.BuyerCheckoutMessage = dr["BuyerCheckoutMessage"].ToString();
            }
            if (dr["BuyerUserID"].ToString() != null)
            {
                order.Address.BuyerUserID = dr["BuyerUserID"].ToString();
            }
            if (dr["CheckoutStatus"].ToString() != null)
            {
               
                order.CheckoutStatus = (EbayCompleteStatusCodeType)int.Parse(dr["CheckoutStatus"].ToString());
            }
            if (dr["PaymentStatus"].ToString() != null)
            {
                order.PaymentStatus = (EbayPaymentStatusCodeType)int.Parse(dr["PaymentStatus"].ToString());
            }
            // AmountPaid, PaidTime, ShippedTime and SellingManagerSalesRecordNumber are read only
            // when their text is non-empty. A NULL column turns into an empty string through
            // ToString, so such a column keeps the order's default instead of reaching Convert
            // with DBNull.
            if (dr["AmountPaid"].ToString() != null && dr["AmountPaid"].ToString() != "")
            {
                order.AmountPaid = Convert.ToDouble(dr["AmountPaid"]);
            }
            if (dr["CreatedTime"].ToString() != null)
            {
                order.CreatedTime = Convert.ToDateTime(dr["CreatedTime"].ToString());
            }
            if (dr["Currency"].ToString() != null)
            {
                order.Address.Currency = dr["Currency"].ToString();
            }
            if (dr["EIASToken"].ToString() != null)
            {
                order.EIASToken = dr["EIASToken"].ToString();
            }
            if (dr["LastTimeModified"] != null)
            {
                order.LastTimeModified = Convert.ToDateTime(dr["LastTimeModified"]);
            }
            if (dr["OrderStatus"].ToString() != null)
            {
                order.OrderStatus = (EbayOrderStatusCodeType)int.Parse(dr["OrderStatus"].ToString());
            }
            if (dr["PaidTime"].ToString() != null && dr["PaidTime"].ToString() != "")
            {
                order.PaidTime = Convert.ToDateTime(dr["PaidTime"]);
            }
            if (dr["RefundAmount"].ToString() != null)
            {
                order.RefundAmount = Convert.ToDouble(dr["RefundAmount"]);
            }
            if (dr["RefundStatus"].ToString() != null)
            {
                order.RefundStatus = (EbayPaymentTransactionStatusCodeType)int.Parse(dr["RefundStatus"].ToString());
            }
            if (dr["ShippedTime"].ToString() != null && dr["ShippedTime"].ToString() != "")
            {
                order.ShippedTime = Convert.ToDateTime(dr["ShippedTime"]);
            }
            if (dr["ShippingService"].ToString() != null)
            {
                order.ShippingService = dr["ShippingService"].ToString();
            }
            if (dr["ShippingServiceCost"].ToString() != null)
            {
                order.ShippingServiceCost = Convert.ToDouble(dr["ShippingServiceCost"]);
            }
            if (dr["Subtotal"].ToString() != null)
            {
                order.Subtotal = Convert.ToDouble(dr["Subtotal"]);
            }
            if (dr["Total"].ToString() != null)
            {
                order.Total = Convert.ToDouble(dr["Total"]);
            }

            if (dr["AddressID"].ToString() != null)
            {
                order.Address.AddressID = dr["AddressID"].ToString();
            }
            if (dr["AddressOwner"].ToString() != null)
            {
                // ReplaceOneOrder stored AddressOwner by name, so Enum.Parse with the enum type
                // reverses it.
                order.Address.AddressOwner = (AddressOwnerCode)Enum.Parse(typeof(AddressOwnerCode), dr["AddressOwner"].ToString());
            }
            if (dr["CityName"].ToString() != null)
            {
                order.Address.CityName = dr["CityName"].ToString();
            }
            if (dr["Country"].ToString() != null)
            {
                order.Address.Country = (EbayCountryCodeType)int.Parse(dr["Country"].ToString());
            }
            if (dr["CountryName"].ToString() != null)
            {
                order.Address.CountryName = dr["CountryName"].ToString();
            }
            if (dr["ExternalAddressID"].ToString() != null)
            {
                order.Address.ExternalAddressID = dr["ExternalAddressID"].ToString();
            }
            if (dr["Name"].ToString() != null)
            {
                order.Address.Name = dr["Name"].ToString();
            }
            if (dr["Phone"].ToString() != null)
            {
                order.Address.Phone = dr["Phone"].ToString();
            }
            if (dr["StateOrProvince"].ToString() != null)
            {
                order.Address.StateOrProvince = dr["StateOrProvince"].ToString();
            }
            if (dr["Street"].ToString() != null)
            {
                order.Address.Street = dr["Street"].ToString();
            }
            if (dr["Street1"].ToString() != null)
            {
                order.Address.Street1 = dr["Street1"].ToString();
            }
            if (dr["Street2"].ToString() != null)
            {
                order.Address.Street2 = dr["Street2"].ToString();
            }
            if (dr["Remark"].ToString() != null)
            {
                order.Remark = dr["Remark"].ToString();
            }
            if (dr["PostalCode"].ToString() != null)
            {
                order.Address.PostalCode = dr["PostalCode"].ToString();
            }

            if (dr["FirstName"].ToString() != null)
            {
                order.Address.FirstName = dr["FirstName"].ToString();
            }
            if (dr["LastName"].ToString() != null)
            {
                order.Address.LastName = dr["LastName"].ToString();
            }
            if (dr["BuyerEmail"].ToString() != null)
            {
                order.Address.Email = dr["BuyerEmail"].ToString();
            }
            if (dr["SellingManagerSalesRecordNumber"].ToString() != null && dr["SellingManagerSalesRecordNumber"].ToString() != "")
            {
                order.SellingManagerSalesRecordNumber = Convert.ToInt32(dr["SellingManagerSalesRecordNumber"].ToString());
            }

            //生成PaypalAddress
            if (dr["PaypalCityName"].ToString() != null)
            {
                // The Paypal* columns hold the address written by SavePaypalAddress.
                // ReplaceOneOrder keeps that address when it replaces the order row, and leaves
                // the columns NULL for an order whose PayPal address was never saved.
                order.PaypalAddress.CityName = dr["PaypalCityName"].ToString();
            }
            if (dr["PaypalProvince"].ToString() != null)
            {
                order.PaypalAddress.StateOrProvince = dr["PaypalProvince"].ToString();
            }
            if (dr["PaypalStreet1"].ToString() != null)
            {
                order.PaypalAddress.Street1 = dr["PaypalStreet1"].ToString();
            }
            if (dr["PaypalStreet2"].ToString() != null)
            {
                order.PaypalAddress.Street2 = dr["PaypalStreet2"].ToString();
            }
            // PaypalCountry is parsed with Enum.Parse, which accepts either the enum member's name
            // or its numeric text. The DBNull test skips orders whose Paypal columns are still
            // NULL.
            if (dr["PaypalCountry"] != DBNull.Value && dr["PaypalCountry"].ToString() != null)
            {
                order.PaypalAddress.Country = (EbayCountryCodeType)Enum.Parse(typeof(EbayCountryCodeType), dr["PaypalCountry"].ToString());
            }
            if (dr["PaypalCountryName"] != DBNull.Value && dr["PaypalCountryName"].ToString() != null)
            {
                order.PaypalAddress.CountryName = dr["PaypalCountryName"].ToString();
            }
            if (dr["PaypalName"].ToString() != null)
            {
                order.PaypalAddress.Name = dr["PaypalName"].ToString();
            }
            if (dr["PaypalPhone"].ToString() != null)
            {
                order.PaypalAddress.Phone = dr["PaypalPhone"].ToString();
            }
            if (dr["PaypalPostalCode"].ToString() != null)
            {
                order.PaypalAddress.PostalCode = dr["PaypalPostalCode"].ToString();
            }
            if (dr["PaypalEmail"].ToString() != null)
            {
                order.PaypalAddress.Email = dr["PaypalEmail"].ToString();
            }

            //生成物品，支付信息

            if (order.OrderID != null)
            {
                // Items and PayPal rows are attached before the order is returned. GetPackages
                // later searches order.ItemArray to resolve package items, and GetItems always
                // sets that array, possibly empty.
                GetItems(itemTable, order);
                GetPayPals(payPalTable, order);
            }

            return order;
        }

        /// <summary>
        /// Creates the transaction with its owning order, then parses RefundType,
        /// TransactionReferenceCodeType and ExternalTransactionStatus by enum name, the form in
        /// which ReplacePayPal stores them. Amounts and the time go through Convert.
        /// </summary>
        private EbayPayPalTransactionDetails GetPayPal(DataRow dr, EbayOrder order)
        {
            EbayPayPalTransactionDetails paypal = new EbayPayPalTransactionDetails(order);
            if (dr["ExternalTransactionID"].ToString() != null)
            {
                paypal.ExternalTransactionID = dr["ExternalTransactionID"].ToString();
            }
            if (dr["Payee"].ToString() != null)
            {
                paypal.Payee = dr["Payee"].ToString();
            }
            if (dr["RefundType"].ToString() != null)
            {
                paypal.RefundType = (RefundSourceTypeCode)Enum.Parse(typeof(RefundSourceTypeCode), dr["RefundType"].ToString());
            }
            if (dr["TransactionReferenceCodeType"].ToString() != null)
            {
                paypal.TransactionReferenceCodeType = (TransactionReferenceCode)Enum.Parse(typeof(TransactionReferenceCode), dr["TransactionReferenceCodeType"].ToString());
            }
            if (dr["ExternalTransactionStatus"].ToString() != null)
            {
                paypal.ExternalTransactionStatus = (EbayPaymentTransactionStatusCodeType)Enum.Parse(typeof(EbayPaymentTransactionStatusCodeType), dr["ExternalTransactionStatus"].ToString());
            }
            if (dr["ExternalTransactionTime"].ToString() != null)
            {
                paypal.ExternalTransactionTime = Convert.ToDateTime(dr["ExternalTransactionTime"]);
            }
            if (dr["FeeOrCreditAmount"].ToString() != null)
            {
                paypal.FeeOrCreditAmount = Convert.ToDouble(dr["FeeOrCreditAmount"]);
            }
            if (dr["PaymentOrRefundAmount"].ToString() != null)
            {
                paypal.PaymentOrRefundAmount = Convert.ToDouble(dr["PaymentOrRefundAmount"]);
            }
            return paypal;
        }

        /// <summary>
        /// Rebuilds one EbayItem owned by the order and reverses ReplaceItem's conversions. AutoPay
        /// comes from a 0 or non-zero integer, Variation from the stored string through
        /// EncryptAttr, and the declaration data through SetDeclare.
        /// </summary>
        private EbayItem GetItem(DataRow dr, EbayOrder order)
        {
            //生成物品信息

            EbayItem item = new EbayItem(order);
            bool temp;
            // AutoPay is converted before the other fields and assigned further down. Any non-zero
            // stored value means true, and 0 means false.
            if (Convert.ToInt32(dr["AutoPay"]) == 0)
            {
                temp = false;
            }
            else
            {
                temp = true;
            }
            if (dr["OrderID"].ToString() != null)
            {
                item.OrderID = dr["OrderID"].ToString();
                // item.Package is a new EbayPackage whose PackageId is the order id. It is a
                // separate object, not one of the packages the invoice loads from EbayPackage.
                item.Package = new EbayPackage { PackageId = item.OrderID };
            }
            if (dr["BuyerEmail"].ToString() != null)
            {
                item.BuyerEmail = dr["BuyerEmail"].ToString();
            }
            if (dr["BuyerGuaranteePrice"].ToString() != null)
            {
                item.BuyerGuaranteePrice = Convert.ToDouble(dr["BuyerGuaranteePrice"]);
            }
            if (dr["TransactionID"].ToString() != null)
            {
                item.TransactionID = dr["TransactionID"].ToString();
            }
            if (dr["BuyerPaidStatus"].ToString() != null)
            {
                item.BuyerPaidStatus = (EbayPaidStatusCodeType)int.Parse(dr["BuyerPaidStatus"].ToString());
            }
            if (dr["CampaignDisplayName"].ToString() != null)
            {
                item.CampaignDisplayName = dr["CampaignDisplayName"].ToString();
            }
            if (dr["ChippingDiscountAmount"].ToString() != null)
            {
                item.ChippingDiscountAmount = Convert.ToDouble(dr["ChippingDiscountAmount"]);
            }
            if (dr["FinalValueFee"].ToString() != null)
            {
                item.FinalValueFee = Convert.ToDouble(dr["FinalValueFee"]);
            }
            if (dr["InvoiceSentTime"].ToString() != null && dr["InvoiceSentTime"].ToString() != "")
            {
                item.InvoiceSentTime = Convert.ToDateTime(dr["InvoiceSentTime"]);
            }
            if (dr["ItemDiscountAmount"].ToString() != null)
            {
                item.ItemDiscountAmount = Convert.ToDouble(dr["ItemDiscountAmount"]);
            }
            if (dr["ItemID"].ToString() != null)
            {
                item.ItemID = dr["ItemID"].ToString();
            }

            if (dr["OrderLineItemID"].ToString() != null)
            {
                item.OrderLineItemID = dr["OrderLineItemID"].ToString();
            }
            if (dr["PaidTime"].ToString() != null && dr["PaidTime"].ToString() != "")
            {
                item.PaidTime = Convert.ToDateTime(dr["PaidTime"]);
            }
            if (dr["PaymentMethodUsed"].ToString() != null)
            {
                item.PaymentMethodUsed = (EbayBuyerPaymentMethodCodeType)int.Parse(dr["PaymentMethodUsed"].ToString());
            }
            if (dr["PayPalEmailAddress"].ToString() != null)
            {
                item.PayPalEmailAddress = dr["PayPalEmailAddress"].ToString();
            }
            if (dr["Platform"].ToString() != null)
            {
                item.Platform = (EbayTransactionPlatformCodeType)int.Parse(dr["Platform"].ToString());
            }
            if (dr["QuantityPurchased"].ToString() != null)
            {
                item.QuantityPurchased = Convert.ToInt32(dr["QuantityPurchased"]);
            }
            if (dr["RefundAmount"].ToString() != null)
            {
                item.RefundAmount = Convert.ToDouble(dr["RefundAmount"]);
            }
            if (dr["RefundStatus"].ToString() != null)
            {
                item.RefundStatus = (EbayPaymentTransactionStatusCodeType)int.Parse(dr["RefundStatus"].ToString());
            }
            if (dr["SellerPaidStatus"].ToString() != null)
            {
                item.SellerPaidStatus = (EbayPaidStatusCodeType)int.Parse(dr["SellerPaidStatus"].ToString());
            }
            if (dr["ShippingServiceSelected"].ToString() != null)
            {
                item.ShippingServiceSelected = dr["ShippingServiceSelected"].ToString();
            }
            if (dr["Taxes"].ToString() != null)
            {
                item.Taxes = Convert.ToDouble(dr["Taxes"]);
            }
            if (dr["TotalPrice"].ToString() != null)
            {
                item.TotalPrice = Convert.ToDouble(dr["TotalPrice"]);
            }
            if (dr["TransactionPrice"].ToString() != null)
            {
                item.TransactionPrice = Convert.ToDouble(dr["TransactionPrice"]);
            }
            if (dr["TransactionSiteID"].ToString() != null)
            {
                item.TransactionSiteID = (EbaySiteCodeType)Int32.Parse(dr["TransactionSiteID"].ToString());
            }
            if (dr["AutoPay"].ToString() != null)
            {
                item.AutoPay = temp;
            }
            if (dr["BuyItNowPrice"].ToString() != null)
            {
                item.BuyItNowPrice = Convert.ToDouble(dr["BuyItNowPrice"]);
            }
            if (dr["Currency"].ToString() != null)
            {
                item.Currency = (EbayCurrencyCodeType)int.Parse(dr["Currency"].ToString());
            }
            if (dr["CurrentPrice"].ToString() != null)
            {
                item.CurrentPrice = Convert.ToDouble(dr["CurrentPrice"]);
            }

            if (dr["ISBN"].ToString() != null)
            {
                item.ISBN = dr["ISBN"].ToString();
            }
            if (dr["ItemID"].ToString() != null)
            {
                item.ItemID = dr["ItemID"].ToString();
            }
            if (dr["PictureURL"].ToString() != null)
            {
                item.PictureURL = dr["PictureURL"].ToString();
            }
            if (dr["AvailableQuantity"].ToString() != null)
            {
                item.AvailableQuantity = Convert.ToInt32(dr["AvailableQuantity"]);
            }
            if (dr["ShippingServiceCost"].ToString() != null)
            {
                item.ShippingServiceCost = Convert.ToDouble(dr["ShippingServiceCost"]);
            }
            if (dr["SKU"].ToString() != null)
            {
                item.SKU = dr["SKU"].ToString();
            }
            if (dr["StartPrice"].ToString() != null)
            {
                item.StartPrice = Convert.ToDouble(dr["StartPrice"]);
            }
            if (dr["Title"].ToString() != null)
            {
                item.Title = dr["Title"].ToString();
            }
            // Variation is decoded only when the column holds non-blank text; otherwise the item
            // keeps its default Variation.
            if (!string.IsNullOrWhiteSpace(dr["Variation"].ToString()) && dr["Variation"] != DBNull.Value)
            {
                item.Variation = EncryptAttr(dr["Variation"].ToString());
            }
            if (dr["Weight"].ToString() != null && dr["Weight"].ToString() != "")
            {
                item.Weight = Convert.ToDouble(dr["Weight"]);
            }
            if (dr["WeightUnit"].ToString() != null)
            {
                item.WeightUnit = dr["WeightUnit"].ToString();
            }
            if (dr["SellingManagerSalesRecordNumber"].ToString() != null && dr["SellingManagerSalesRecordNumber"].ToString() != "")
            {
                item.SellingManagerSalesRecordNumber = Convert.ToInt32(dr["SellingManagerSalesRecordNumber"].ToString());
            }
            if (dr["Site"].ToString() != null)
            {
                item.Site = (EbaySiteCodeType)dr["Site"].ToInt32().Value;
            }

            // LotSize keeps its default when the column is NULL.
            if (dr["LotSize"].ToString() != null && dr["LotSize"] != DBNull.Value)
            {
                item.LotSize = Convert.ToInt32(dr["LotSize"]);
            }
            if (dr["CategoryName"].ToString() != null)
            {
                item.CategoryName = dr["CategoryName"].ToString();
            }
            if (dr["CategoryNameCN"].ToString() != null)
            {
                item.CategoryNameCN = dr["CategoryNameCN"].ToString();
            }
            if (dr["ViewItemURL"] != DBNull.Value && dr["ViewItemURL"].ToString() != null)
            {
                item.ViewItemURL = dr["ViewItemURL"].ToString();
            }
            if (dr["DeclaredJson"] != DBNull.Value && dr["DeclaredJson"].ToString() != null)
            {
                // SetDeclare receives the text that GetDeclareJson produced when ReplaceItem saved
                // the item.
                item.SetDeclare(dr["DeclaredJson"].ToString());
            }
            return item;
        }

        /// <summary>
        /// Copies one EbayPackage row into a new package, sets OwnerInvoice and then loads the
        /// package's items. orders must already contain the invoice's loaded orders with their
        /// ItemArray, because item rows are resolved against them.
        /// </summary>
        private EbayPackage GetPackage(DataRow dr, DataTable packageProTable, EbayOrder[] orders, EbayInvoice invoice)
        {
            EbayPackage package = new EbayPackage();
            if (dr["GrossWeight"].ToString() != null && dr["GrossWeight"].ToString() != "")
            {
                package.GrossWeight = Convert.ToDouble(dr["GrossWeight"]);
            }
            if (dr["LocalShippingRemark"].ToString() != null)
            {
                package.LocalShippingRemark = dr["LocalShippingRemark"].ToString();
            }
            if (dr["PackageId"].ToString() != null)
            {
                package.PackageId = dr["PackageId"].ToString();
            }
            if (dr["ShippingRemark"].ToString() != null)
            {
                package.ShippingRemark = dr["ShippingRemark"].ToString();
            }
            if (dr["ShippingType"].ToString() != null)
            {
                package.ShippingType = dr["ShippingType"].ToString();
            }
            if (dr["ShippingCarrierUsed"].ToString() != null)
            {
                package.ShippingCarrierUsed = dr["ShippingCarrierUsed"].ToString();
            }
            if (dr["TrackingNumber"].ToString() != null)
            {
                package.TrackingNumber = dr["TrackingNumber"].ToString();
            }
            if (dr["ShippingServiceCost"].ToString() != null && dr["ShippingServiceCost"].ToString() != "")
            {
                package.ShippingServiceCost = Convert.ToDouble(dr["ShippingServiceCost"]);
            }
            if (dr["UploadErrorMessage"].ToString() != null)
            {
                package.UploadErrorMessage = dr["UploadErrorMessage"].ToString();
            }

            if (dr["PostAccountId"].ToString() != null)
            {
                package.AccountID = dr["PostAccountId"].ToString();
            }
            if (dr["PostAccountName"].ToString() != null)
            {
                package.AccountName = dr["PostAccountName"].ToString();
            }
            if (dr["PostAccountAddress"].ToString() != null)
            {
                package.AccountAddress = dr["PostAccountAddress"].ToString();
            }
            if (dr["ReturnPostOffice"].ToString() != null)
            {
                package.ReturnPostOffice = dr["ReturnPostOffice"].ToString();
            }
            if (dr["LogisticsCompany"].ToString() != null)
            {
                package.LogisticsCompany = dr["LogisticsCompany"].ToString();
            }

            //1已上传,2不上传
            if (dr["IsAlreadyUpload"].ToString() != null)
            {
                // Example: a stored 1 sets IsAlreadyUpload to true and a stored 2 sets it to
                // false. Any other number, such as 0, leaves the package's default.
                if (Convert.ToInt32(dr["IsAlreadyUpload"]) == 1)
                {
                    package.IsAlreadyUpload = true;
                }
                else if (Convert.ToInt32(dr["IsAlreadyUpload"]) == 2)
                {
                    package.IsAlreadyUpload = false;
                }
            }

            #region 交易价格及单位

            // TradePrice is parsed from its text only when the column is neither NULL nor blank.
            // TradeName and TradeNameCN are copied whenever they are not NULL.
            if (dr["TradePrice"] != DBNull.Value && !string.IsNullOrWhiteSpace(dr["TradePrice"].ToString()))
            {
                package.TradePrice = Convert.ToDouble(dr["TradePrice"].ToString());
            }
            if (dr["TradeName"] != DBNull.Value && dr["TradeName"].ToString() != null)
            {
                package.TradeName = dr["TradeName"].ToString();
            }
            if (dr["TradeNameCN"] != DBNull.Value && dr["TradeNameCN"].ToString() != null)
            {
                package.TradeNameCN = dr["TradeNameCN"].ToString();
            }
            #endregion

            package.OwnerInvoice = invoice;
            // Items are loaded only for a package with an id, since they are found by matching
            // PackageCode against it. OwnerInvoice is already set by this point.
            if (package.PackageId != null)
            {
                GetPackagePros(packageProTable, orders, package);
            }
            return package;
        }

        /// <summary>
        /// Finds the EbayItem named by the row's EbayProductID by scanning every item of every
        /// order of the invoice, then returns a package item that links that EbayItem to this
        /// package. The cost is the number of order items for each package item row.
        /// </summary>
        private EbayPackageProduct GetPackagePro(DataRow dr, EbayOrder[] orders, EbayPackage package)
        {
            string proId = dr["EbayProductID"].ToString();
            foreach (EbayOrder o in orders)
            {
                foreach (EbayItem item in o.ItemArray)
                {
                    if (proId == item.OrderLineItemID)
                    {
                        // Quantity, Message and ShippingStatus come from the row. ShippingStatus
                        // is read through ToByte and cast to EbayPackageUploadStatus, matching the
                        // byte that ReplacePackageProduct stores.
                        return new EbayPackageProduct(package, item) { Quantity = Convert.ToInt32(dr["Quantity"]), ShippingStatus = (EbayPackageUploadStatus)dr["ShippingStatus"].ToByte().Value, Message = dr["Message"].ToString() };
                    }
                }
            }
            // Execution reaches this line only when no loaded order item has the row's line id.
            // The exception aborts the whole GetEbayInvoce call rather than skipping the row, and
            // its message comes from Lang.PackageProductDataIsIncomplete.
            throw new Exception(Lang.PackageProductDataIsIncomplete);
        }

        /// <summary>
        /// 获得运输方式
        /// </summary>
        /// <returns></returns>
        public EbayShippingDetails[] GetShippingDetails()
        {
            // Returns every EbayShipping row as an EbayShippingDetails. A NULL column leaves the
            // matching property at the default set by EbayShippingDetails.
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand command = conn.CreateCommand())
                    {
                        using (DataSet ds = Helper.GetDataSet(@"select * from EbayShipping", command, null, System.Data.CommandType.Text))
                        {
                            IList<EbayShippingDetails> list = new List<EbayShippingDetails>();
                            EbayShippingDetails shipping;
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                shipping = new EbayShippingDetails();
                                if (dr["IsChecked"] != DBNull.Value)
                                {
                                    shipping.IsChecked = Convert.ToBoolean(dr["IsChecked"]);
                                }
                                if (dr["ShippingServiceName"] != DBNull.Value)
                                {
                                    shipping.ShippingServiceName = dr["ShippingServiceName"].ToString();
                                }
                                if (dr["IsUserDefined"] != DBNull.Value)
                                {
                                    shipping.IsUserDefined = Convert.ToBoolean(dr["IsUserDefined"]);
                                }
                                if (dr["ShippingServiceId"] != DBNull.Value)
                                {
                                    shipping.ShippingServiceId = Convert.ToInt32(dr["ShippingServiceId"]);
                                }
                                if (dr["ShippingAlias"] != DBNull.Value)
                                {
                                    shipping.ShippingAlias = dr["ShippingAlias"].ToString();
                                }
                                list.Add(shipping);
                            }
                            return list.ToArray();
                        }
                    }
                }
                catch (Exception ex)
                {

                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Saves each shipping entry with replace into, all in one transaction: either every entry
        /// is written or, after any failure, none is. A null array throws inside the try block and
        /// is rolled back like any other error.
        /// </summary>
        public void SaveShipping(EbayShippingDetails[] shipping)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        // An entry that matches an existing row on the table's unique key, if the
                        // table has one, replaces that row, so saving the full list again updates
                        // the entries rather than duplicating them.
                        foreach (EbayShippingDetails ship in shipping)
                        {
                            StringBuilder sql = new StringBuilder();
                            sql.Append("replace into EbayShipping(");
                            sql.Append("ShippingServiceName,IsChecked,IsUserDefined,ShippingServiceId,ShippingAlias");
                            sql.Append(") values(");
                            sql.Append("@ShippingServiceName,@IsChecked,@IsUserDefined,@ShippingServiceId,@ShippingAlias");
                            sql.Append(");");

                            SQLiteParameter[] ps = new SQLiteParameter[] { 
                        new SQLiteParameter("@ShippingServiceName",DbType.String,125){Value=ship.ShippingServiceName},
                        new SQLiteParameter("@IsChecked",DbType.Boolean){Value=ship.IsChecked},
                        new SQLiteParameter("@IsUserDefined",DbType.Boolean){Value=ship.IsUserDefined},
                        new SQLiteParameter("@ShippingServiceId",DbType.Int32){Value=ship.ShippingServiceId},
                        new SQLiteParameter("@ShippingAlias",DbType.String,125){Value=ship.ShippingAlias}
                    };

                            using (SQLiteCommand command = new SQLiteCommand(sql.ToString(), transaction.Connection, transaction))
                            {
                                command.CommandType = CommandType.Text;
                                Helper.AddParameter(command, ps);
                                command.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the rows whose service name and service id both match. A null name is sent as an
        /// empty string, so it matches rows whose name is empty text, not rows where the name is
        /// NULL. No match deletes nothing and raises no error.
        /// </summary>
        public void DeteleShipping(EbayShippingDetails ship)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand command = conn.CreateCommand())
                    {
                        string sql = @"delete from EbayShipping where [ShippingServiceName]=@ShippingServiceName and [ShippingServiceId]=@ShippingServiceId";
                        SQLiteParameter[] ps = new SQLiteParameter[] { 
                            new SQLiteParameter("@ShippingServiceName",DbType.String,125){Value=ship.ShippingServiceName ?? string.Empty},
                            new SQLiteParameter("@ShippingServiceId",DbType.Int32){Value=ship.ShippingServiceId}};
                        command.CommandType = CommandType.Text;
                        command.CommandText = sql;
                        Helper.AddParameter(command, ps);
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {

                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }


        /// <summary>
        /// Rewrites one order, together with any items and PayPal rows it carries, under
        /// invoiceSeqId in a single transaction. Package rows and the invoice's UpdateTime are left
        /// as they are.
        /// </summary>
        public void UpdateOrder(long invoiceSeqId, EbayOrder order)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        ReplaceOrUpdateOrder(order, invoiceSeqId, transaction);
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 更新发货单时间
        /// </summary>
        /// <param name="invoiceSeqId"></param>
        /// <returns></returns>
        public DateTime UpdateInvoiceTime(long invoiceSeqId)
        {
            // Stamps the invoice with the current local time and returns it. If no invoice has
            // that id, InvoiceUpdateTime throws NotFoundUpdatedDataException and the transaction
            // is rolled back.
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        DateTime updateTime = InvoiceUpdateTime(invoiceSeqId, transaction);
                        transaction.Commit();
                        return updateTime;
                    }
                    catch(Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Shared by several package updates so that their change and the new UpdateTime commit
        /// together. The time is taken before the update and returned only when at least one row
        /// matched; otherwise the exception makes the caller roll back its work.
        /// </summary>
        private static DateTime InvoiceUpdateTime(long invoiceSeqId, SQLiteTransaction transaction)
        {
            DateTime updateTime = DateTime.Now;
            string sql = "update EbayInvoice set UpdateTime=@UpdateTime where InvoiceSeqID=@InvoiceSeqID";
            SQLiteParameter[] ps = new SQLiteParameter[] {
             new SQLiteParameter("@UpdateTime",DbType.DateTime){ Value=updateTime},
             new SQLiteParameter("@InvoiceSeqID",DbType.Int64){Value=invoiceSeqId},
                             };
            using (SQLiteCommand command = new SQLiteCommand(sql, transaction.Connection, transaction))
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql;
                Helper.AddParameter(command, ps);
                if (command.ExecuteNonQuery() > 0)
                {
                    return updateTime;
                }
                else
                {
                    throw new NotFoundUpdatedDataException();
                }
            }
        }

        /// <summary>
        /// Replaces old invoices with new ones in one transaction while keeping the orders. Each
        /// new invoice row is inserted and gets its SeqID, and its order rows are rewritten under
        /// that id. The old invoices are then deleted without touching orders, and the new packages
        /// are written last. Both arrays are required: a null array throws inside the try block, so
        /// the inserts already made are rolled back.
        /// </summary>
        public void SaveInvoices(EbayInvoice[] newInvoice, EbayInvoice[] oldInvoice)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        if (newInvoice != null)
                        {
                            foreach (EbayInvoice invoice in newInvoice)
                            {
                                //插入发货单
                                InsertOneInvoice(invoice, transaction);

                                //插入订单表
                                foreach (EbayOrder order in invoice.ContainOrders)
                                {
                                    // Only the order rows are rewritten here. Their items and
                                    // PayPal rows are keyed by OrderID and keep their stored rows,
                                    // so they follow each order to its new invoice.
                                    ReplaceOneOrder(order, invoice.SeqID, transaction);
                                }

                            }
                        }
                        else
                        {
                            throw new Exception(Lang.NotMergeData);
                        }

                        if (oldInvoice != null)
                        {
                            // Delete with isAll false removes only the old invoice's package
                            // items, its packages and the invoice row. The orders just moved to
                            // the new invoices keep their rows and children.
                            foreach (EbayInvoice packet in oldInvoice)
                            {
                                //删除发货单
                                Delete(packet, transaction, false);
                            }
                        }
                        else
                        {
                            throw new Exception(Lang.NotDeleteData);
                        }
                        //插入包裹表
                        foreach (EbayInvoice invoice in newInvoice)
                        {
                            // Packages are written only after the deletes. Delete removes package
                            // items by PackageCode, so if a new invoice reuses a package id of an
                            // old one, item rows written earlier would be deleted again.
                            ReplacePackages(invoice.ContainPackage, invoice.SeqID, transaction);
                        }
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes one invoice together with its orders, order items, PayPal rows, packages and
        /// package items, all in one transaction.
        /// </summary>
        public void DeleteInvoice(EbayInvoice invoice)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        Delete(invoice, transaction, true);
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 为IN条件生成参数名，并把参数加入列表
        /// </summary>
        private static string JoinParameters(List<SQLiteParameter> ps, string prefix, IEnumerable<string> values)
        {
            // Builds the comma-separated parameter names for an IN clause and adds the matching
            // parameters to ps. Each name ends in the current ps.Count, so several calls on one
            // list never reuse a name. Example: starting with an empty list, package ids A and B
            // give @PackageID0,@PackageID1, and a later call for one order id gives @OrderID2.
            List<string> names = new List<string>();
            foreach (string value in values)
            {
                string name = prefix + ps.Count;
                // A null value is bound as an empty string.
                ps.Add(new SQLiteParameter(name, DbType.String) { Value = value ?? string.Empty });
                names.Add(name);
            }
            // When there are no values, one empty-string parameter is added so the IN list is
            // never empty. It matches only keys that are empty text.
            if (names.Count == 0)
            {
                string name = prefix + ps.Count;
                ps.Add(new SQLiteParameter(name, DbType.String) { Value = string.Empty });
                names.Add(name);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Collects every delete for one invoice into a single command that runs in the caller's
        /// transaction. Child rows go before their parents: package items by the invoice's package
        /// ids, then packages by InvoiceSeqID, and, when isAll is true, PayPal rows and items by
        /// order ids and orders by InvoiceSeqID. The invoice row is deleted last. With isAll false,
        /// the orders and their children stay.
        /// </summary>
        private static void Delete(EbayInvoice invoice, SQLiteTransaction transaction, bool isAll)
        {
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            //删除包裹物品
            string packageIDs = JoinParameters(ps, "@PackageID", invoice.ContainPackage.Select(p => p.PackageId));
            // Package items are chosen by the ids in invoice.ContainPackage, so the in-memory
            // invoice decides which item rows are removed. Package rows themselves are removed by
            // the invoice's SeqID, which is a long and is written into the text as a number.
            sql.AppendFormat("delete from EbayPackageProduct where PackageCode in ({0});", packageIDs);
            //删除包裹
            sql.AppendFormat("delete from EbayPackage where InvoiceSeqID = {0};", invoice.SeqID);

            if (isAll)
            {
                // The parameter names continue numbering after the package ids. PayPal rows and
                // items are chosen by the ids in invoice.ContainOrders, while the order rows
                // themselves are chosen by InvoiceSeqID.
                string orderIDs = JoinParameters(ps, "@OrderID", invoice.ContainOrders.Select(o => o.OrderID));

                //删除订单的PayPal
                sql.AppendFormat("delete from EbayPayPalTransactionDetails where orderID in ({0});", orderIDs);
                //删除订单物品
                sql.AppendFormat("delete from EbayProduct where orderID in ({0});", orderIDs);
                //删除订单
                sql.AppendFormat("delete from EbayOrder where InvoiceSeqID = {0};", invoice.SeqID);
            }

            //删除发货单
            sql.AppendFormat("delete from EbayInvoice where InvoiceSeqID = {0};", invoice.SeqID);

            using (SQLiteCommand command = new SQLiteCommand(sql.ToString(), transaction.Connection, transaction))
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql.ToString();
                // ps holds the parameters from both JoinParameters calls. Their distinct names let
                // a single command carry every statement of the batch.
                Helper.AddParameter(command, ps.ToArray());
                command.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Deletes all the given invoices in one transaction. If any deletion fails, every deletion
        /// in the batch is rolled back.
        /// </summary>
        public void DeleteInvoice(EbayInvoice[] invoices)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (EbayInvoice invoice in invoices)
                        {
                            Delete(invoice, transaction, true);
                        }
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 更新买家地址
        /// </summary>
        /// <param name="invoice"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public DateTime UpdateAddress(EbayInvoice invoice, EbayAddress address)
        {
            // Overwrites the invoice row's address columns and UpdateTime with one UPDATE, without
            // a transaction. Columns outside this statement, such as Street, FirstName, LastName
            // and AddressID, keep their stored values. The method returns the new time, or throws
            // NotFoundUpdatedDataException when no invoice has that SeqID.
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand command = conn.CreateCommand())
                    {
                        DateTime updateTime = DateTime.Now;
                        string sql = "update EbayInvoice set Name=@Name,CityName=@CityName,PostalCode=@PostalCode,BuyerEmail=@BuyerEmail,AddressOwner=@AddressOwner,CountryName=@CountryName,Phone=@Phone,StateOrProvince=@StateOrProvince,Street1=@Street1,Street2=@Street2,UpdateTime=@UpdateTime,Country=@Country where InvoiceSeqID=@InvoiceSeqID";
                        SQLiteParameter[] ps = new SQLiteParameter[] { 
                            new SQLiteParameter("@Name",DbType.String,255){Value=address.Name},
                            new SQLiteParameter("@CityName",DbType.String,100){Value=address.CityName},
                            new SQLiteParameter("@AddressOwner",DbType.String,20){Value=address.AddressOwner.ToString()},
                            new SQLiteParameter("@PostalCode",DbType.String,32){Value=address.PostalCode},
                            new SQLiteParameter("@BuyerEmail",DbType.String,255){Value=address.Email},
                            new SQLiteParameter("@Country",DbType.Int32){Value=(int)address.Country},
                            new SQLiteParameter("@CountryName",DbType.String,100){Value=address.CountryName},
                            new SQLiteParameter("@Phone",DbType.String,100){Value=address.Phone},
                            new SQLiteParameter("@StateOrProvince",DbType.String,100){Value=address.StateOrProvince},
                            new SQLiteParameter("@Street1",DbType.String,100){Value=address.Street1},
                            new SQLiteParameter("@Street2",DbType.String,100){Value=address.Street2},
                            new SQLiteParameter("@UpdateTime",DbType.DateTime){Value=updateTime},
                            new SQLiteParameter("@InvoiceSeqID",DbType.Int64){Value=invoice.SeqID}
                        };

                        command.CommandType = CommandType.Text;
                        command.CommandText = sql.ToString();
                        Helper.AddParameter(command, ps);

                        if (command.ExecuteNonQuery() > 0)
                        {
                            return updateTime;
                        }
                        else
                        {
                            throw new NotFoundUpdatedDataException();
                        }
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Updates the shipping fields of one package, chosen by PackageID, and stamps the
        /// invoice's UpdateTime in the same transaction. isUpload true stores 1, while false or
        /// null store 2, the encoding ReplacePackage uses. If no package matches,
        /// NotFoundUpdatedDataException rolls everything back and the invoice is not stamped.
        /// </summary>
        public DateTime UpdateShippingBasicInfo(long invoiceSeqID, string packageID, string shippingType, string shippingCarrierUsed, string localRemark, string shippingRemark, double? grossWeight, string trackingNumber, double ShippingServiceCost, double tradePrice, bool? isUpload = null, string uploadErrorMessage = null)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        var temp = 2;
                        if (isUpload == true)
                        {
                            temp = 1;
                        }

                        StringBuilder updatePagSql = new StringBuilder();
                        updatePagSql.Append("update EbayPackage set ");
                        updatePagSql.Append("TrackingNumber=@TrackingNumber,");
                        updatePagSql.Append("ShippingType=@ShippingType,");
                        updatePagSql.Append("ShippingCarrierUsed=@ShippingCarrierUsed,");
                        updatePagSql.Append("ShippingRemark=@ShippingRemark,");
                        updatePagSql.Append("LocalShippingRemark=@LocalShippingRemark,");
                        updatePagSql.Append("GrossWeight=@GrossWeight,");
                        updatePagSql.Append("ShippingServiceCost=@ShippingServiceCost,");
                        updatePagSql.Append("TradePrice=@TradePrice,");
                        updatePagSql.Append("IsAlreadyUpload=@IsAlreadyUpload,");
                        updatePagSql.Append("UploadErrorMessage=@UploadErrorMessage ");
                        updatePagSql.Append("where PackageID=@PackageID");

                        SQLiteParameter[] updatePackageps = new SQLiteParameter[] { 
                            new SQLiteParameter("@InvoiceSeqID",DbType.Int32){Value=invoiceSeqID},
                            new SQLiteParameter("@PackageID",DbType.String,50){Value=packageID},
                            new SQLiteParameter("@TrackingNumber",DbType.String,500){Value=trackingNumber},
                            new SQLiteParameter("@ShippingType",DbType.String,64){Value=shippingType},
                            new SQLiteParameter("@ShippingCarrierUsed",DbType.String,64){Value=shippingCarrierUsed},
                            new SQLiteParameter("@ShippingRemark",DbType.String,500){Value=shippingRemark},
                            new SQLiteParameter("@LocalShippingRemark",DbType.String,500){Value=localRemark},
                            new SQLiteParameter("@GrossWeight",DbType.Double){Value=grossWeight},
                            new SQLiteParameter("@ShippingServiceCost",DbType.Double){Value=ShippingServiceCost},
                              new SQLiteParameter("@TradePrice",DbType.Double){Value=tradePrice},
                            new SQLiteParameter("@IsAlreadyUpload",DbType.Int32){Value=temp},
                            new SQLiteParameter("@UploadErrorMessage",DbType.String,500){Value=uploadErrorMessage}
                        };

                        int count;
                        using (SQLiteCommand command = new SQLiteCommand(updatePagSql.ToString(), transaction.Connection, transaction))
                        {
                            command.CommandType = CommandType.Text;
                            command.CommandText = updatePagSql.ToString();
                            Helper.AddParameter(command, updatePackageps);
                            count = command.ExecuteNonQuery();
                        }

                        var updateTime = DateTime.Now;
                        if (count > 0)
                        {
                            // The returned time comes from InvoiceUpdateTime, so it equals the
                            // value stored in the invoice row. If that row is missing, the call
                            // throws and the package update is rolled back as well.
                            updateTime = InvoiceUpdateTime(invoiceSeqID, transaction);
                        }
                        else
                        {
                            throw new NotFoundUpdatedDataException();
                        }
                        transaction.Commit();
                        return updateTime;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as UpdateShippingBasicInfo for another set of package columns:
        /// logistics company and post-account details instead of trade price and upload state.
        /// packageID alone selects the package row, and invoice.SeqID selects the invoice whose
        /// UpdateTime is stamped.
        /// </summary>
        public DateTime UpdatePackageInfo(EbayInvoice invoice, string packageID, string shippingType, string shippingCarrierUsed, string localRemark, string shippingRemark, double? grossWeight, string trackingNumber, double ShippingServiceCost, string logisticsCompany, string AccountId, string AccountName, string AccountAddress, string ReturnPostOffice)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();


                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {

                        StringBuilder updatePagSql = new StringBuilder();
                        updatePagSql.Append("update EbayPackage set ");
                        updatePagSql.Append("TrackingNumber=@TrackingNumber,");
                        updatePagSql.Append("ShippingType=@ShippingType,");
                        updatePagSql.Append("ShippingCarrierUsed=@ShippingCarrierUsed,");
                        updatePagSql.Append("ShippingRemark=@ShippingRemark,");
                        updatePagSql.Append("LocalShippingRemark=@LocalShippingRemark,");
                        updatePagSql.Append("GrossWeight=@GrossWeight,");
                        updatePagSql.Append("ShippingServiceCost=@ShippingServiceCost,");
                        updatePagSql.Append("LogisticsCompany=@LogisticsCompany,");
                        updatePagSql.Append("PostAccountId=@PostAccountId,");
                        updatePagSql.Append("PostAccountName=@PostAccountName,");
                        updatePagSql.Append("PostAccountAddress=@PostAccountAddress,");
                        updatePagSql.Append("ReturnPostOffice=@ReturnPostOffice ");
                        updatePagSql.Append(" where PackageID=@PackageID");

                        SQLiteParameter[] updatePackageps = new SQLiteParameter[] { 

                            new SQLiteParameter("@PackageID",DbType.String,50){Value=packageID},
                            new SQLiteParameter("@TrackingNumber",DbType.String,500){Value=trackingNumber},
                            new SQLiteParameter("@ShippingType",DbType.String,64){Value=shippingType},
                            new SQLiteParameter("@ShippingCarrierUsed",DbType.String,64){Value=shippingCarrierUsed},
                            new SQLiteParameter("@ShippingRemark",DbType.String,500){Value=shippingRemark},
                            new SQLiteParameter("@LocalShippingRemark",DbType.String,500){Value=localRemark},
                            new SQLiteParameter("@GrossWeight",DbType.Double){Value=grossWeight},
                            new SQLiteParameter("@ShippingServiceCost",DbType.Double){Value=ShippingServiceCost},
                            new SQLiteParameter("@LogisticsCompany",DbType.String,50){Value=logisticsCompany},
                            new SQLiteParameter("@PostAccountId",DbType.String,50){Value=AccountId},
                            new SQLiteParameter("@PostAccountName",DbType.String,200){Value=AccountName},
                            new SQLiteParameter("@PostAccountAddress",DbType.String,500){Value=AccountAddress},
                            new SQLiteParameter("@ReturnPostOffice",DbType.String,200){Value=ReturnPostOffice}
                        };

                        int count;
                        using (SQLiteCommand command = new SQLiteCommand(updatePagSql.ToString(), transaction.Connection, transaction))
                        {
                            command.CommandType = CommandType.Text;
                            command.CommandText = updatePagSql.ToString();
                            Helper.AddParameter(command, updatePackageps);
                            count = command.ExecuteNonQuery();
                        }
                        DateTime updateTime;
                        // Zero changed rows means no package has that id. The exception is thrown
                        // before the invoice is stamped, and the catch block rolls back.
                        if (count > 0)
                        {
                            updateTime = InvoiceUpdateTime(invoice.SeqID, transaction);
                        }
                        else
                        {
                            throw new NotFoundUpdatedDataException();
                        }
                        transaction.Commit();
                        return updateTime;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally { conn.Close(); }
                }
            }
        }

        /// <summary>
        /// Replaces a set of packages of one invoice in one transaction. It deletes removePackage
        /// rows and their items by package id, writes addPackage with their items, then stamps the
        /// invoice. Both arrays are required. An empty removePackage array deletes nothing, apart
        /// from rows whose id is empty text.
        /// </summary>
        public DateTime SavePackage(long invoiceSeqID, EbayPackage[] addPackage, EbayPackage[] removePackage)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    try
                    {
                        if (removePackage != null)
                        {
                            StringBuilder sql = new StringBuilder();
                            List<SQLiteParameter> ps = new List<SQLiteParameter>();
                            // The same parameter names serve both statements, so package items and
                            // packages are removed for exactly the same ids, items first.
                            string packageIDs = JoinParameters(ps, "@PackageID", removePackage.Select(p => p.PackageId));
                            sql.AppendFormat("delete from EbayPackageProduct where PackageCode in ({0});", packageIDs);
                            sql.AppendFormat("delete from EbayPackage where PackageID in ({0});", packageIDs);
                            using (SQLiteCommand command = new SQLiteCommand(sql.ToString(), transaction.Connection, transaction))
                            {
                                command.CommandType = CommandType.Text;
                                command.CommandText = sql.ToString();
                                Helper.AddParameter(command, ps.ToArray());
                                command.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            throw new Exception(Lang.NotDeleteData);
                        }
                        //插入包裹表
                        if (addPackage != null)
                        {
                            // Additions are written after the removals, so a package listed in
                            // both arrays ends up stored in its added form.
                            ReplacePackages(addPackage, invoiceSeqID, transaction);
                        }
                        else
                        {
                            throw new Exception(Lang.NotMergeData);
                        }

                        // Stamping comes last, so a missing invoice row rolls back both the
                        // removals and the additions.
                        var updateTime = InvoiceUpdateTime(invoiceSeqID, transaction);
                        transaction.Commit();
                        return updateTime;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 更新标记
        /// </summary>
        /// <param name="invoiceSeqID"></param>
        /// <param name="marks"></param>
        /// <returns></returns>
        public DateTime UpdateMark(long invoiceSeqID, MarkCollection marks)
        {
            // Stores the marks as the string ContractHelper.marksJion builds and stamps
            // UpdateTime, as one UPDATE without a transaction. GetInvoice turns that string back
            // into marks through ContractHelper.GetMarks.
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand command = conn.CreateCommand())
                    {
                        DateTime updateTime = DateTime.Now;
                        string sql = "update EbayInvoice set Marks=@Marks,UpdateTime=@UpdateTime where InvoiceSeqID=@InvoiceSeqID";
                        string memberMarkSeqIDs = ContractHelper.marksJion(marks.ToArray());
                        SQLiteParameter[] ps = new SQLiteParameter[] { 
                            new SQLiteParameter("@Marks",DbType.String,1000){Value=memberMarkSeqIDs},
                            new SQLiteParameter("@UpdateTime",DbType.DateTime){Value=updateTime},
                            new SQLiteParameter("@InvoiceSeqID",DbType.Int64){Value=invoiceSeqID}};

                        command.CommandType = CommandType.Text;
                        command.CommandText = sql.ToString();
                        Helper.AddParameter(command, ps);

                        if (command.ExecuteNonQuery() > 0)
                        {
                            return updateTime;
                        }
                        else
                        {
                            throw new NotFoundUpdatedDataException();
                        }
                    }
                }
                catch (Exception ex)
                {

                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// 设置本地状态
        /// </summary>
        /// <param name="invoiceSeqId"></param>
        /// <param name="localStatus"></param>
        /// <returns></returns>
        public DateTime SetLocalStatus(long invoiceSeqId, EbayOrderLoaclStatusCode localStatus)
        {
            // Changes the status of one invoice through UpdateLocalStatus and returns the stamped
            // time. When no invoice has that id, the exception rolls the transaction back.
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        var updateTime = UpdateLocalStatus(invoiceSeqId, localStatus, trans);
                        trans.Commit();
                        return updateTime;
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Sets LocalStatus, stored as a byte, together with a new UpdateTime, on the caller's
        /// transaction. It returns the time written, or throws NotFoundUpdatedDataException when no
        /// row matches, which makes the calling method roll back.
        /// </summary>
        private static DateTime UpdateLocalStatus(long invoiceSeqId, EbayOrderLoaclStatusCode localStatus, SQLiteTransaction transactoin)
        {
            DateTime updateTime = DateTime.Now;
            string sql = "update EbayInvoice set LocalStatus=@LocalStatus,UpdateTime=@UpdateTime where InvoiceSeqID=@InvoiceSeqID";

            SQLiteParameter[] ps = new SQLiteParameter[] { 
                new SQLiteParameter("@LocalStatus",DbType.Byte){Value=(byte)localStatus },
                new SQLiteParameter("@UpdateTime",DbType.DateTime){Value=updateTime },
                new SQLiteParameter("@InvoiceSeqID",DbType.Int64){Value=invoiceSeqId}
                
            };
            using (SQLiteCommand command = new SQLiteCommand(sql, transactoin.Connection, transactoin))
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql.ToString();
                Helper.AddParameter(command, ps);

                if (command.ExecuteNonQuery() > 0)
                {
                    return updateTime;
                }
                else
                {
                    throw new NotFoundUpdatedDataException();
                }
            }
        }

        /// <summary>
        /// Applies one status to many invoices in one transaction. Each invoice row must exist: a
        /// missing one throws and rolls back the whole batch.
        /// </summary>
        public void SetLocalStatus(EbayInvoice[] invoices, EbayOrderLoaclStatusCode localStatus)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (EbayInvoice invoice in invoices)
                        {
                            // The new time is written to the object as soon as its row is updated.
                            // If a later invoice fails, the database changes roll back, but
                            // UpdateTime values already assigned to earlier objects remain
                            // assigned.
                            invoice.UpdateTime = UpdateLocalStatus(invoice.SeqID, localStatus, trans);
                        }

                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites one order item, then brings its package item rows in line with the new
        /// quantity, all in one transaction. The item's order id is read from item.OwnerOrder.
        /// </summary>
        public void UpdateItem(EbayItem item, EbayInvoice invoice)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        ReplaceItem(item, item.OwnerOrder.OrderID, trans);

                        string sql;
                        SQLiteParameter[] ps;
                        // A quantity of 0 removes the line from every package, because the delete
                        // matches on EbayProductID alone.
                        if (item.QuantityPurchased == 0)
                        {
                            //不需要打包，删除包裹物品表的物品
                            sql = @"delete from EbayPackageProduct where EbayProductID=@EbayProductID;";
                            ps = new SQLiteParameter[] {
                                new SQLiteParameter("@EbayProductID",DbType.String,50){Value=item.OrderLineItemID ?? string.Empty}};

                        }
                        else
                        {
                            //更新包裹物品数量
                            sql = @"update EbayPackageProduct set Quantity=@Quantity,ShippingStatus=@ShippingStatus,Message=@Message where EbayProductID=@EbayProductID;insert into EbayPackageProduct(EbayProductID,PackageCode,Quantity,ShippingStatus,Message) select @EbayProductID,@PackageCode,@Quantity,@ShippingStatus,@Message where @PackageCode is not null and not exists(select 1 from EbayPackageProduct where EbayProductID=@EbayProductID);";
                            // The batch first updates every existing package item row for this
                            // line, resetting ShippingStatus to 0 and Message to empty. The insert
                            // runs only when no row exists yet and PackageCode is not null.
                            // PackageCode is the first package's id, or DBNull when ContainPackage
                            // is empty, which skips the insert. Example: quantity 3, no existing
                            // row and first package P1 insert the row (line, P1, 3, 0, empty).
                            ps = new SQLiteParameter[] {
                                new SQLiteParameter("@EbayProductID",DbType.String,50){Value=item.OrderLineItemID ?? string.Empty},
                                new SQLiteParameter("@PackageCode",DbType.String,50){Value=invoice.ContainPackage.Length > 0 ? (object)(invoice.ContainPackage[0].PackageId ?? string.Empty) : DBNull.Value},
                                new SQLiteParameter("@Quantity",DbType.Int32){Value=item.QuantityPurchased},
                                new SQLiteParameter("@ShippingStatus",DbType.Int32){Value=0},
                                new SQLiteParameter("@Message",DbType.String,500){Value=string.Empty}};
                        }
                        using (SQLiteCommand command = new SQLiteCommand(sql, trans.Connection, trans))
                        {
                            command.CommandType = CommandType.Text;
                            command.CommandText = sql;
                            Helper.AddParameter(command, ps);
                            command.ExecuteNonQuery();
                        }
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Writes each given package item under package.PackageId with replace into, in one
        /// transaction. Stored rows of that package that are not in packageProducts are left as
        /// they are.
        /// </summary>
        public void UpdatePackageProduct(System.Collections.ObjectModel.ReadOnlyCollection<EbayPackageProduct> packageProducts, EbayPackage package)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        foreach (EbayPackageProduct p in packageProducts)
                        {
                            this.ReplacePackageProduct(p.EbayItem.OrderLineItemID, p.Quantity, p.ShippingStatus, p.Message, package.PackageId, trans);

                        }
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Saves the local remark and a new UpdateTime with one UPDATE. The invoice object is
        /// changed only after a row is reported updated, so when NotFoundUpdatedDataException is
        /// thrown the object keeps its old remark and time.
        /// </summary>
        public void UpdateLocalRemark(EbayInvoice invoice, string value)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand command = conn.CreateCommand())
                    {
                        DateTime updateTime = DateTime.Now;
                        string sql = "update EbayInvoice set LocalRemark=@LocalRemark,UpdateTime=@UpdateTime where InvoiceSeqID=@InvoiceSeqID";
                        SQLiteParameter[] ps = new SQLiteParameter[] { 
                               new SQLiteParameter("@LocalRemark",DbType.String,1000){Value=value},
                               new SQLiteParameter("@UpdateTime",DbType.DateTime){Value=updateTime},
                               new SQLiteParameter("@InvoiceSeqID",DbType.Int64){Value=invoice.SeqID}};
                        command.CommandType = CommandType.Text;
                        command.CommandText = sql.ToString();
                        Helper.AddParameter(command, ps);

                        if (command.ExecuteNonQuery() > 0)
                        {
                            invoice.LocalRemark = value;
                            invoice.UpdateTime = updateTime;
                        }
                        else
                        {
                            throw new NotFoundUpdatedDataException();
                        }
                    }
                }
                catch (Exception ex)
                {

                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Swaps an invoice for a new version in one transaction. Delete with isAll true removes
        /// the old invoice and everything below it. InsertInvoice then writes the new invoice, its
        /// orders and its packages, and assigns newInvoice.SeqID, which the next two calls use.
        /// </summary>
        public void UpdateInvoice(EbayInvoice oldInvoice, EbayInvoice newInvoice)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {

                conn.Open();
                using (SQLiteTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        Delete(oldInvoice, trans, true);
                        this.InsertInvoice(newInvoice, trans);
                        this.ReplaceOrUpdateOrders(newInvoice.ContainOrders, newInvoice.SeqID, trans);
                        this.ReplacePackages(newInvoice.ContainPackage, newInvoice.SeqID, trans);
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        trans.Rollback();
                        throw ex;
                      
                    }
                    finally { conn.Close(); }

                }
            }
        }

        /// <summary>
        /// 保存Paypal地址
        /// </summary>
        /// <param name="address"></param>
        public void SavePaypalAddress(EbayAddress address, string orderID)
        {
            // Writes the PayPal address into the Paypal* columns of the order row. ReplaceOneOrder
            // carries these columns over whenever it later replaces the order. The row count is
            // not checked, so an unknown orderID changes nothing and raises no error.
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand command = conn.CreateCommand())
                    {
                        string sql = "update EbayOrder set [PaypalName]=@Name,[PaypalCityName]=@CityName,[PaypalCountry]=@Country,[PaypalPostalCode]=@PostalCode,[PaypalCountryName]=@CountryName,[PaypalPhone]=@Phone,[PaypalProvince]=@StateOrProvince,[PaypalStreet1]=@Street1,[PaypalStreet2]=@Street2,[PaypalEmail]=@PaypalEmail where [OrderID]=@OrderID";
                        SQLiteParameter[] ps = new SQLiteParameter[] { 
                            new SQLiteParameter("@Name",DbType.String,255){Value=address.Name},
                            new SQLiteParameter("@PaypalEmail",DbType.String,225){Value=address.Email},
                            new SQLiteParameter("@CityName",DbType.String,100){Value=address.CityName},
                            new SQLiteParameter("@Country",DbType.String,20){Value=address.Country},
                            new SQLiteParameter("@PostalCode",DbType.String,32){Value=address.PostalCode},
                            new SQLiteParameter("@CountryName",DbType.String,100){Value=address.CountryName},
                            new SQLiteParameter("@Phone",DbType.String,100){Value=address.Phone},
                            new SQLiteParameter("@StateOrProvince",DbType.String,100){Value=address.StateOrProvince},
                            new SQLiteParameter("@Street1",DbType.String,100){Value=address.Street1},
                            new SQLiteParameter("@Street2",DbType.String,100){Value=address.Street2},
                            new SQLiteParameter("@OrderID",DbType.String,50){Value=orderID}};
                        command.CommandType = CommandType.Text;
                        command.CommandText = sql.ToString();
                        Helper.AddParameter(command, ps);

                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {

                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }



        /// <summary>
        /// 获取所有用户配置的paypal账号
        /// </summary>
        /// <returns></returns>
        public PaypalEmailInfo[] GetPaypalEmail()
        {
            // Reads every stored PayPal account. A NULL column keeps the default set by
            // PaypalEmailInfo.
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand command = conn.CreateCommand())
                    {
                        using (DataSet ds = Helper.GetDataSet("select * from [PaypalUserInfo];", command,null,CommandType.Text))
                        {
                            using (DataTable dtInvoices = ds.Tables[0])
                            {
                                IList<PaypalEmailInfo> list = new List<PaypalEmailInfo>();
                                foreach (DataRow dr in dtInvoices.Rows)
                                {
                                    var paypalInfo = new PaypalEmailInfo();

                                    // UserSeqID is converted through its text form. The other
                                    // columns are copied only when not NULL.
                                    if (dr["UserSeqID"] != DBNull.Value)
                                        paypalInfo.SeqID = Convert.ToInt32(dr["UserSeqID"].ToString());

                                    if (dr["PaypalEmail"] != DBNull.Value && dr["PaypalEmail"].ToString() != null)
                                        paypalInfo.PaypalEmail = dr["PaypalEmail"].ToString();

                                    if (dr["IsValidation"] != DBNull.Value && dr["IsValidation"].ToString() != null)
                                        paypalInfo.IsValidation = Convert.ToBoolean(dr["IsValidation"]);

                                    if (dr["IsDefault"] != DBNull.Value && dr["IsDefault"].ToString() != null)
                                        paypalInfo.IsDefault = Convert.ToBoolean(dr["IsDefault"]);

                                    list.Add(paypalInfo);
                                }
                                return list.ToArray();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {

                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// 保存paypal账号信息
        /// </summary>
        /// <param name="paypal"></param>
        public void SavePaypalEmail(PaypalEmailInfo paypal)
        {
            // Adds a new account through SavePaypalSql, which also gives paypal its new SeqID.
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand command = conn.CreateCommand())
                    {
                        SavePaypalSql(paypal, command);
                    }
                }
                catch (Exception ex)
                {

                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Inserts the account, and in the same command reads last_insert_rowid() so that
        /// paypal.SeqID holds the new UserSeqID. UpdatePaypalEmail and DeletePaypalEmail find the
        /// row by that id.
        /// </summary>
        private void SavePaypalSql(PaypalEmailInfo paypal, SQLiteCommand command)
        {
            string sql = "insert into PaypalUserInfo(PaypalEmail,IsValidation,IsDefault) values(@PaypalEmail,@IsValidation,@IsDefault); select last_insert_rowid() from PaypalUserInfo;";

            SQLiteParameter[] ps = new SQLiteParameter[] { 
                           new SQLiteParameter("@PaypalEmail",DbType.String,225){Value=paypal.PaypalEmail},
                           new SQLiteParameter("@IsValidation",DbType.Boolean){Value=paypal.IsValidation},
                           new SQLiteParameter("@IsDefault",DbType.Boolean){Value=paypal.IsDefault}
                           };

            Helper.AddParameter(command, ps);
            command.CommandType = CommandType.Text;
            command.CommandText = sql;
            paypal.SeqID = Convert.ToInt32(command.ExecuteScalar());
        }

        /// <summary>
        /// 更新paypal账号信息
        /// </summary>
        /// <param name="paypal"></param>
        public void UpdatePaypalEmail(PaypalEmailInfo paypal)
        {
            // Writes the account back under paypal.SeqID through PaypalSql.
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand command = conn.CreateCommand())
                    {
                        PaypalSql(paypal, command);
                    }
                }
                catch (Exception ex)
                {

                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        private static void PaypalSql(PaypalEmailInfo paypal, SQLiteCommand command)
        {
            StringBuilder sql = new StringBuilder();
            // UserSeqID is part of the insert. If a row with that id exists and the column is the
            // table's key, the row is replaced; otherwise a row with that id is added.
            sql.Append("replace into PaypalUserInfo(UserSeqID,PaypalEmail,IsValidation,IsDefault) values(@UserSeqID,@PaypalEmail,@IsValidation,@IsDefault);");

            SQLiteParameter[] ps = new SQLiteParameter[] { 
                           new SQLiteParameter("@UserSeqID",DbType.Int32){Value=paypal.SeqID},
                           new SQLiteParameter("@PaypalEmail",DbType.String,225){Value=paypal.PaypalEmail},
                           new SQLiteParameter("@IsValidation",DbType.Boolean){Value=paypal.IsValidation},
                           new SQLiteParameter("@IsDefault",DbType.Boolean){Value=paypal.IsDefault}
                           };

            Helper.AddParameter(command, ps);
            command.CommandType = CommandType.Text;
            command.CommandText = sql.ToString();
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// 删除paypal账号信息
        /// </summary>
        /// <param name="seqID"></param>
        public void DeletePaypalEmail(int seqID)
        {
            // Deletes the account row whose UserSeqID equals seqID. The int is formatted into the
            // SQL text as a number, and no match deletes nothing and raises no error.
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                try
                {
                    using (SQLiteCommand command = conn.CreateCommand())
                    {
                        string sql = string.Format(@"delete from PaypalUserInfo where UserSeqID={0}", seqID);
                        command.CommandType = CommandType.Text;
                        command.CommandText = sql;
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {

                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Sets the delivery count and upload message of one package, without a transaction and
        /// without stamping the invoice time. It returns true when a package with that id was
        /// updated and false when none matched.
        /// </summary>
        public bool UpdatePackageDeliveryCount(string packageId, int deliveryCount,string message)
        {
            using (SQLiteConnection conn = Helper.CreateConnection(this.CurrentShop))
            {
                conn.Open();
                try
                {
                    StringBuilder sql = new StringBuilder();
                    sql.Append(@"update [EbayPackage] set ");
                    sql.Append(" DeliveryCount=@DeliveryCount, ");
                    sql.Append(" UploadErrorMessage=@UploadErrorMessage ");
                    sql.Append(" where PackageID = @PackageID;");
                    
                    SQLiteParameter[] ps = new SQLiteParameter[] { 
                         new SQLiteParameter("@PackageID",DbType.String,32){Value=packageId},
                         new SQLiteParameter("@DeliveryCount",DbType.Int32){Value=deliveryCount},
                        new SQLiteParameter("@UploadErrorMessage",DbType.String,500){Value=message}};
                        
                        


                    // The command is created on the bare connection, so the single UPDATE commits
                    // on its own.
                    using (SQLiteCommand command = new SQLiteCommand(sql.ToString(),conn))
                    {
                        Helper.AddParameter(command, ps);
                        command.CommandType = CommandType.Text;
                        return command.ExecuteNonQuery() > 0;
                    }

                }
                catch (Exception ex)
                {

                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }

        }
    }
}
