/*
 * Reads and writes one shop's invoices and their orders in SQLite: each WishInvoice row owns the
 * WishOrderInfo rows that carry its InvoiceSeqID. Connections are built from CurrentShop and are
 * opened and closed within each operation. Most writes run their statements in one transaction
 * that commits only after every step and rolls back and rethrows on any exception; UpdateMarks,
 * UpdatePackageWeight and UpdateDeliveryCount run a single statement without one. Private helpers
 * take the caller's transaction and run single statements, and the time-stamping ones throw
 * NotFoundUpdatedDataException when no row matched. Reads fetch an invoice query and an order
 * query together and rebuild each invoice with its matching orders.
 */
using JSON.GTA.Entity;
using JSON.GTA.Exceptions;
using JSON.GTA.Wish.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using JSON.GTA.API.Contract;
using JSON.GTA.Utilities;

namespace JSON.GTA.Wish.DAL.Sqlite
{
    /// <summary>
    ///     订单操作数据库类。
    /// </summary>
    public class OrderDAL : IOrderDAL
    {
        /// <summary>
        ///     订单操作数据库类构造函数。
        /// </summary>
        /// <param name="currentShop">当前商店对象。</param>
        public OrderDAL(OnlineShop currentShop)
        {
            // The shop given here is the only value passed to Helper.CreateConnection by every
            // method, so it decides where all reads and writes of this instance go. The private
            // setter keeps it fixed after construction.
            CurrentShop = currentShop;
        }

        /// <summary>
        ///     获取或设置当前商店数据。
        /// </summary>
        public OnlineShop CurrentShop { get; private set; }

        /// <summary>
        ///     保存Invoioce数据。
        /// </summary>
        /// <param name="invoice">WishInvoice对象。</param>
        public void SaveInvoice(WishInvoice invoice)
        {
            // A fresh connection is opened per call. The invoice row and all of its order rows are
            // written in one transaction, so a failure in any order insert leaves neither the
            // invoice nor the orders written before it in the database.
            using (var connection = Helper.CreateConnection(CurrentShop))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        // SetInvoice writes the new row id back into invoice.InvoiceSeqID before
                        // the orders are saved. If a later order fails, the rollback removes the
                        // row, but the object still holds the id that was assigned.
                        SetInvoice(invoice, transaction);
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Rollback undoes every statement run on this transaction, the invoice
                        // insert and any orders already written, before the exception goes back to
                        // the caller.
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        ///     保存Invoice对象数据。
        /// </summary>
        /// <param name="invoice">Invoice对象。</param>
        /// <param name="transaction">事物对象。</param>
        private void SetInvoice(WishInvoice invoice, SQLiteTransaction transaction)
        {
            // An invoice must carry at least one order. The check runs before any SQL, so a null
            // or empty OrderList throws without touching the database.
            if (invoice.OrderList != null && invoice.OrderList.Count() > 0)
            {
                var strSql = new StringBuilder();
                strSql.Append("insert into WishInvoice(");
                strSql.Append(
                    "ShopSeqID,ShopName,PackageID,ReceiverName,Street1,Street2,City,State,Country,CountryName,CountryNameCn,ZipCode,PhoneNumber,LocalStatus,Marks,LocalUpdateTime,AddressIsConsistent,ShippingIsConsistent,ShippingProvider,TrackingNumber,Shipping,ShippingCost,ShippingDate,ShipNote,Weight,ShippingError,ShippingStatus,LocalRemark,LogisticsCompany,PostAccountId,PostAccountName,PostAccountAddress,ReturnPostOffice");
                strSql.Append(") values(");
                strSql.Append(
                    "@ShopSeqID,@ShopName,@PackageID,@ReceiverName,@Street1,@Street2,@City,@State,@Country,@CountryName,@CountryNameCn,@ZipCode,@PhoneNumber,@LocalStatus,@Marks,@LocalUpdateTime,@AddressIsConsistent,@ShippingIsConsistent,@ShippingProvider,@TrackingNumber,@Shipping,@ShippingCost,@ShippingDate,@ShipNote,@Weight,@ShippingError,@ShippingStatus,@LocalRemark,@LogisticsCompany,@PostAccountId,@PostAccountName,@PostAccountAddress,@ReturnPostOffice");
                strSql.Append(");");
                // The second statement runs on the same command right after the insert, so
                // last_insert_rowid() gives the row id SQLite just assigned to the new invoice.
                // Because it selects from WishInvoice it returns that same value once per table
                // row; ExecuteScalar reads the first, and the table cannot be empty here since the
                // insert just added a row.
                strSql.Append("select last_insert_rowid() from WishInvoice;");
                // Receiver fields are read without a null check, so invoice.Receiver must be set.
                // InvoiceSeqID is not in the column list; the database assigns it and the select
                // above reads it back.
                var cmdParms = new[]
                {
                    new SQLiteParameter("@ShopSeqID", DbType.Int32) {Value = invoice.ShopSeqID},
                    new SQLiteParameter("@ShopName", DbType.String, 50) {Value = invoice.ShopName},
                    new SQLiteParameter("@PackageID", DbType.String, 100) {Value = invoice.PackageID},
                    new SQLiteParameter("@ReceiverName", DbType.String, 225) {Value = invoice.Receiver.ReceiverName},
                    new SQLiteParameter("@Street1", DbType.String, 225) {Value = invoice.Receiver.Street1},
                    new SQLiteParameter("@Street2", DbType.String, 225) {Value = invoice.Receiver.Street2},
                    new SQLiteParameter("@City", DbType.String, 100) {Value = invoice.Receiver.City},
                    new SQLiteParameter("@State", DbType.String, 100) {Value = invoice.Receiver.State},
                    new SQLiteParameter("@Country", DbType.String, 100) {Value = invoice.Receiver.Country},
                    new SQLiteParameter("@CountryName", DbType.String, 200) {Value = invoice.Receiver.CountryName},
                    new SQLiteParameter("@CountryNameCn", DbType.String, 225) {Value = invoice.Receiver.CountryCnName},
                    new SQLiteParameter("@ZipCode", DbType.String, 100) {Value = invoice.Receiver.ZipCode},
                    new SQLiteParameter("@PhoneNumber", DbType.String, 100) {Value = invoice.Receiver.PhoneNumber},
                    new SQLiteParameter("@LocalStatus", DbType.String, 20) {Value = invoice.LocalStatus},
                    new SQLiteParameter("@Marks", DbType.String, 1000)
                    {
                        Value =
                            ContractHelper.marksJion(invoice.Marks == null ? null : invoice.Marks.ToArray())
                    },
                    new SQLiteParameter("@LocalUpdateTime", DbType.DateTime) {Value = invoice.LocalUpdateTime},
                    new SQLiteParameter("@AddressIsConsistent", DbType.Boolean)
                    {
                        Value = invoice.AddressIsConsistent
                    },
                    new SQLiteParameter("@ShippingIsConsistent", DbType.Boolean)
                    {
                        Value = invoice.ShippingIsConsistent
                    },
                    new SQLiteParameter("@ShippingProvider", DbType.String, 200) {Value = invoice.ShippingProvider},
                    new SQLiteParameter("@TrackingNumber", DbType.String, 500) {Value = invoice.TrackingNumber},
                    new SQLiteParameter("@Shipping", DbType.Double) {Value = invoice.Shipping},
                    new SQLiteParameter("@ShippingCost", DbType.Double) {Value = invoice.ShippingCost},
                    new SQLiteParameter("@ShippingDate", DbType.DateTime) {Value = invoice.ShippingDate},
                    new SQLiteParameter("@ShipNote", DbType.String, 500) {Value = invoice.ShipNote},
                    new SQLiteParameter("@Weight", DbType.Double) {Value = invoice.Weight},
                    new SQLiteParameter("@ShippingError", DbType.String, 500) {Value = invoice.ShippingError},
                    new SQLiteParameter("@ShippingStatus", DbType.String, 20) {Value = invoice.ShippingStatus},
                    new SQLiteParameter("@LocalRemark", DbType.String, 1000) {Value = invoice.LocalRemark},
                    new SQLiteParameter("@LogisticsCompany", DbType.String, 50)
                    {
                        Value = invoice.LogisticsCompany
                    },
                    new SQLiteParameter("@PostAccountId", DbType.String, 50) {Value = invoice.PostAccountId},
                    new SQLiteParameter("@PostAccountName", DbType.String, 200)
                    {
                        Value = invoice.PostAccountName
                    },
                    new SQLiteParameter("@PostAccountAddress", DbType.String, 500)
                    {
                        Value = invoice.PostAccountAddress
                    },
                    new SQLiteParameter("@ReturnPostOffice", DbType.String, 200)
                    {
                        Value = invoice.ReturnPostOffice
                    }
                };
                // The command joins the caller's transaction through transaction.Connection, so
                // the caller's rollback also undoes this insert.
                using (var cmd = new SQLiteCommand(strSql.ToString(), transaction.Connection, transaction))
                {
                    Helper.AddParameter(cmd, cmdParms);
                    cmd.CommandType = CommandType.Text;
                    // Storing the key on the invoice object lets the following order rows point at
                    // this invoice and lets the caller see the new id after the save.
                    invoice.InvoiceSeqID = Convert.ToInt64(cmd.ExecuteScalar());
                }

                // Orders are saved one by one once the key is known, each with the same
                // InvoiceSeqID. An exception in any SetOrder call propagates to whoever owns the
                // transaction.
                foreach (var order in invoice.OrderList)
                {
                    SetOrder(order, invoice.InvoiceSeqID, transaction);
                }
            }
            else
            {
                // Thrown before any statement runs, so the caller's rollback has nothing of this
                // invoice to undo; in SplitAndMergeOrder, new invoices already inserted earlier in
                // the same loop are undone with it.
                throw new Exception("没有订单数据，保存失败！");
            }
        }

        /// <summary>
        ///     保存Order对象。
        /// </summary>
        /// <param name="order">Order对象。</param>
        /// <param name="seqID">对应的InvoiceSeqID。</param>
        /// <param name="transaction">事物对象。</param>
        private int SetOrder(WishOrder order, long seqID, SQLiteTransaction transaction)
        {
            // Writes one order row linked to the invoice key passed as seqID, not a key taken from
            // the order, and returns the row count from ExecuteNonQuery. Callers treat a count
            // above zero as proof that the row was written. order.Receiver must be non-null, since
            // its fields are read directly.
            var strSql = new StringBuilder();
            // REPLACE inserts the row, and when it collides with an existing row on a unique or
            // primary key SQLite deletes that row first. This lets UpdateOrder and updateInvoice
            // rewrite existing orders with the same statement that SetInvoice uses for new ones.
            strSql.Append("replace into WishOrderInfo(");
            strSql.Append(
                "InvoiceSeqID,OrderID,TransactionID,ProductID,VariantID,ReferencenNo,Quantity,SKU,Size,Color,OnlineState,ShippingDate,ShipNote,LastUpdate,OrderTotal,DaysToFulfill,Price,Cost,ShippingProvider,TrackingNumber,Shipping,ShippingCost,ProductName,ProductImageUrl,OrderTime,ShippingDetails,ReceiverName,Street1,Street2,City,State,Country,CountryName,CountryNameCn,ZipCode,PhoneNumber,BuyerID,RefundedBy,RefundedReason,RefundedTime,DeclareJson,IsWishExpress,IsCombinedOrder,IsFbw");
            strSql.Append(") values(");
            strSql.Append(
                "@InvoiceSeqID,@OrderID,@TransactionID,@ProductID,@VariantID,@ReferencenNo,@Quantity,@SKU,@Size,@Color,@OnlineState,@ShippingDate,@ShipNote,@LastUpdate,@OrderTotal,@DaysToFulfill,@Price,@Cost,@ShippingProvider,@TrackingNumber,@Shipping,@ShippingCost,@ProductName,@ProductImageUrl,@OrderTime,@ShippingDetails,@ReceiverName,@Street1,@Street2,@City,@State,@Country,@CountryName,@CountryNameCn,@ZipCode,@PhoneNumber,@BuyerID,@RefundedBy,@RefundedReason,@RefundedTime,@DeclareJson,@IsWishExpress,@IsCombinedOrder,@IsFbw");
            strSql.Append(");");
            // DeclareJson is filled from order.GetDeclareJson() and read back in GetOrder through
            // order.SetDeclare. The separate Declare* columns that GetOrder also reads are not in
            // this statement and are not written here.
            var cmdParms = new SQLiteParameter[]
            {
                new SQLiteParameter("@InvoiceSeqID", DbType.Int64) {Value = seqID},
                new SQLiteParameter("@OrderID", DbType.String, 100) {Value = order.OrderID},
                new SQLiteParameter("@TransactionID", DbType.String, 100) {Value = order.TransactionID},
                new SQLiteParameter("@ProductID", DbType.String, 100) {Value = order.ProductID},
                new SQLiteParameter("@VariantID", DbType.String, 100) {Value = order.VariantID},
                new SQLiteParameter("@ReferencenNo", DbType.Int64) {Value = order.ReferencenNo},
                new SQLiteParameter("@Quantity", DbType.Int32) {Value = order.Quantity},
                new SQLiteParameter("@SKU", DbType.String, 1000) {Value = order.SKU},
                new SQLiteParameter("@Size", DbType.String, 10) {Value = order.Size},
                new SQLiteParameter("@Color", DbType.String, 20) {Value = order.Color},
                new SQLiteParameter("@OnlineState", DbType.String, 20) {Value = order.OnlineState},
                new SQLiteParameter("@ShippingDate", DbType.DateTime) {Value = order.ShippingDate},
                new SQLiteParameter("@ShipNote", DbType.String, 1000) {Value = order.ShipNote},
                new SQLiteParameter("@LastUpdate", DbType.DateTime) {Value = order.LastUpdate},
                new SQLiteParameter("@OrderTotal", DbType.Double) {Value = order.OrderTotal},
                new SQLiteParameter("@DaysToFulfill", DbType.Int32) {Value = order.DaysToFulfill},
                new SQLiteParameter("@Price", DbType.Double) {Value = order.Price},
                new SQLiteParameter("@Cost", DbType.Double) {Value = order.Cost},
                new SQLiteParameter("@ShippingProvider", DbType.String, 150) {Value = order.ShippingProvider},
                new SQLiteParameter("@TrackingNumber", DbType.String, 500) {Value = order.TrackingNumber},
                new SQLiteParameter("@Shipping", DbType.Double) {Value = order.Shipping},
                new SQLiteParameter("@ShippingCost", DbType.Double) {Value = order.ShippingCost},
                new SQLiteParameter("@ProductName", DbType.String, 200) {Value = order.ProductName},
                new SQLiteParameter("@ProductImageUrl", DbType.String, 225) {Value = order.ProductImageUrl},
                new SQLiteParameter("@OrderTime", DbType.DateTime) {Value = order.OrderTime},
                new SQLiteParameter("@ShippingDetails", DbType.String, 1000) {Value = order.ShippingDetails},
                new SQLiteParameter("@ReceiverName", DbType.String, 225) {Value = order.Receiver.ReceiverName},
                new SQLiteParameter("@Street1", DbType.String, 225) {Value = order.Receiver.Street1},
                new SQLiteParameter("@Street2", DbType.String, 225) {Value = order.Receiver.Street2},
                new SQLiteParameter("@City", DbType.String, 100) {Value = order.Receiver.City},
                new SQLiteParameter("@State", DbType.String, 100) {Value = order.Receiver.State},
                new SQLiteParameter("@Country", DbType.String, 100) {Value = order.Receiver.Country},
                new SQLiteParameter("@CountryName", DbType.String, 200) {Value = order.Receiver.CountryName},
                new SQLiteParameter("@CountryNameCn", DbType.String, 225) {Value = order.Receiver.CountryCnName},
                new SQLiteParameter("@ZipCode", DbType.String, 100) {Value = order.Receiver.ZipCode},
                new SQLiteParameter("@PhoneNumber", DbType.String, 100) {Value = order.Receiver.PhoneNumber},
                new SQLiteParameter("@BuyerID", DbType.String, 100) {Value = order.BuyerID},
                new SQLiteParameter("@RefundedBy", DbType.String, 225) {Value = order.RefundedBy},
                new SQLiteParameter("@RefundedReason", DbType.String, 225) {Value = order.RefundedReason},
                new SQLiteParameter("@RefundedTime", DbType.DateTime) {Value = order.RefundedTime},
                new SQLiteParameter("@DeclareJson", DbType.String) { Value = order.GetDeclareJson() },
                new SQLiteParameter("@IsWishExpress", DbType.Boolean) { Value = order.IsWishExpress },
                new SQLiteParameter("@IsCombinedOrder", DbType.Boolean) { Value = order.IsCombinedOrder },
                new SQLiteParameter("@IsFbw", DbType.Boolean) { Value = order.IsFbw},
            };
            // result is returned so that UpdateOrder can refuse to stamp the invoice time when the
            // order statement changed no row.
            int result = 0;
            using (var cmd = new SQLiteCommand(strSql.ToString(), transaction.Connection, transaction))
            {
                Helper.AddParameter(cmd, cmdParms);
                cmd.CommandType = CommandType.Text;
                result = cmd.ExecuteNonQuery();
            }
            return result;
        }

        /// <summary>
        ///     获取Invoice表数据。
        /// </summary>
        /// <param name="wishShops">多个WishShop对象。</param>
        /// <param name="marks">会员信息对象。</param>
        /// <param name="sqlStr">sql语句。</param>
        /// <param name="count">筛选的数据库的记录。</param>
        /// <returns>返回获得的WishInvoice对象集合。</returns>
        private WishInvoice[] GetInvoice(WishShop[] wishShops, MemberMark[] marks, string sqlStr, int count)
        {
            // Runs sqlStr, which must hold two SELECT statements: invoice rows first and order
            // rows second, because the results are read as Tables[0] and Tables[1]. Each invoice
            // row is mapped with its matching orders, and rows the mapping rejects are left out.
            // Nothing is written, so no transaction is opened.
            using (var connection = Helper.CreateConnection(CurrentShop))
            {
                connection.Open();
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        IList<WishInvoice> items = new List<WishInvoice>();
                        var errors = new List<string>();

                        // The whole result, both tables, is loaded in one call. The values are
                        // copied into new objects, so the DataSet and its tables can be disposed
                        // as soon as the loop ends.
                        using (var ds = Helper.GetDataSet(sqlStr, command, null, CommandType.Text))
                        {
                            using (var tbInvoice = ds.Tables[0])
                            {
                                using (var tbOrder = ds.Tables[1])
                                {
                                    // Every invoice row is matched against the full order table;
                                    // the order rows are filtered per invoice in memory, not by a
                                    // separate query.
                                    foreach (DataRow dr in tbInvoice.Rows)
                                    {
                                        var invoice = GetInvoice(dr, tbOrder, marks, wishShops);
                                        if (invoice != null)
                                        {
                                            items.Add(invoice);
                                        }
                                        else
                                        {
                                            // An invoice for which the row mapping returns null is
                                            // left out of the returned array; only its
                                            // InvoiceSeqID text is added to errors.
                                            errors.Add(dr["InvoiceSeqID"].ToString());
                                        }
                                    }
                                }
                            }
                        }
                        // The return happens after the using blocks dispose the DataSet. The
                        // finally block closes the connection on this path and on the exception
                        // path alike.
                        return items.ToArray();
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        ///     获得所有数据。
        /// </summary>
        /// <param name="wishShops">多个对象。</param>
        /// <param name="marks">会员数据对象。</param>
        /// <param name="date">日期。</param>
        /// <returns>返回获得的WishInvoice对象集合。</returns>
        public WishInvoice[] GetAllInvoice(WishShop[] wishShops, MemberMark[] marks, DateTime date)
        {
            // The shop filter is a comma list of ShopSeqID values. For example, shops with ids 3
            // and 7 give "3,7" and the clause ShopSeqID in(3,7). wishShops must not be null, since
            // Select is called on it directly.
            var shopSeqIDs = string.Join(",", wishShops.Select((s) => { return s.ShopSeqID; }));
            var count = 1;

            var strO = new StringBuilder();
            // Status values are formatted into the SQL text by their ToString, so stored
            // LocalStatus text must match that form for a row to be selected. Only the invoice
            // query filters by shop. The order subquery below selects the orders of every invoice
            // in these statuses, and the per-invoice lookup later keeps only the orders whose
            // InvoiceSeqID belongs to a returned invoice.
            strO.AppendFormat(
                "select * from WishInvoice where ShopSeqID in({0}) and  (LocalStatus='{1}' or Localstatus='{2}'or LocalStatus='{3}') ;",
                shopSeqIDs, WishOrderLocalStatus.PendingDownload, WishOrderLocalStatus.Error,
                WishOrderLocalStatus.PendingApproval);
            // The order query nests a subquery over WishInvoice, so the second table holds the
            // orders of invoices that are in the same three statuses as the first query.
            strO.AppendFormat(
                "select * from WishOrderInfo where InvoiceSeqID in(");
            strO.AppendFormat(
                "select InvoiceSeqID from WishInvoice where LocalStatus='{0}' or LocalStatus='{1}' or LocalStatus='{2}')",
                WishOrderLocalStatus.PendingDownload, WishOrderLocalStatus.Error,
                WishOrderLocalStatus.PendingApproval);
            // Pending-download, error and pending-approval invoices come from this first query
            // pair. Here count is passed as 1, while GetSendOffOrFinish passes 2.
            var approvalAndDownloadInvoice = GetInvoice(wishShops, marks, strO.ToString(), count);

            // Sent and completed invoices come from a second query pair on a second connection,
            // and only those are subject to the date filter.
            var sendAndFinish = GetSendOffOrFinish(wishShops, marks, date);
            IList<WishInvoice> resultInvoice = new List<WishInvoice>();
            // The two results are concatenated with the pending-type invoices first and the sent
            // and completed ones after them. An invoice row has one LocalStatus, and the two query
            // pairs select different statuses, so no invoice is returned twice.
            foreach (var item in approvalAndDownloadInvoice)
            {
                resultInvoice.Add(item);
            }
            foreach (var item in sendAndFinish)
            {
                resultInvoice.Add(item);
            }
            return resultInvoice.ToArray();
        }

        /// <summary>
        ///     获取可以发货或是处理完成的订单数据。
        /// </summary>
        /// <param name="wishShops"> WishShop类数组赋值给wishShops。</param>
        /// <param name="marks">会员数据对象。</param>
        /// <param name="date">日期。</param>
        /// <returns> 返回获取可以发货或是处理完成的订单数据。</returns>
        public WishInvoice[] GetSendOffOrFinish(WishShop[] wishShops, MemberMark[] marks, DateTime date)
        {
            // Loads sent and completed invoices for the given shops. When date is not today, their
            // orders are limited to those placed on or after date.
            const int count = 2;

            var shopSeqIDs = string.Join(",", wishShops.Select((s) => { return s.ShopSeqID; }));
            var strO = new StringBuilder();
            strO.AppendFormat(
                "select * from WishInvoice where ShopSeqID in({0}) and (LocalStatus='{1}' or LocalStatus='{2}');",
                shopSeqIDs, WishOrderLocalStatus.Sent, WishOrderLocalStatus.Completed);
            strO.AppendFormat(
                "select * from WishOrderInfo where InvoiceSeqID in(");
            strO.AppendFormat(
                "select InvoiceSeqID from WishInvoice where LocalStatus='{0}'or LocalStatus='{1}')",
                WishOrderLocalStatus.Sent, WishOrderLocalStatus.Completed);
            // Only the calendar day counts: both sides are formatted as yyyy-MM-dd, so the time of
            // day in date is ignored. When date falls on today, no OrderTime condition is added
            // and every order of every sent or completed invoice is loaded.
            var nowDate = DateTime.Now;
            nowDate = nowDate.Date;
            if (nowDate.ToString("yyyy-MM-dd") != date.ToString("yyyy-MM-dd"))
            {
                // The condition is appended after the subquery's closing parenthesis, so it
                // filters the outer WishOrderInfo query and not the invoices. An invoice whose
                // orders all fall before date gets no orders in the lookup, which can make the row
                // mapping return null and drop it from the result.
                strO.AppendFormat("and OrderTime>='{0}';", date.ToString("yyyy-MM-dd"));
            }

            // The string now holds exactly the two statements that GetInvoice reads as Tables[0]
            // and Tables[1].
            return GetInvoice(wishShops, marks, strO.ToString(), count);
        }

        /// <summary>
        ///     Invoice数据行进行WishInvoice类对象赋值。
        /// </summary>
        /// <param name="dr">数据行取得的Invoice数据。</param>
        /// <param name="orderTable">Order对象集合。</param>
        /// <param name="getMark">赋值会员数据对象。</param>
        /// <param name="shop">赋值WishShop类对象。</param>
        /// <returns>返回WishInvoice对象。</returns>
        private WishInvoice GetInvoice(DataRow dr, DataTable orderTable, MemberMark[] getMark, WishShop[] shop)
        {
            // Maps one WishInvoice row onto a new object and attaches its orders from orderTable.
            // It returns null when OrderList ends up null. Receiver fields are assigned without
            // creating a Receiver, so a new WishInvoice must already provide one.
            var invoice = new WishInvoice();
            if (dr["ShopSeqID"] != DBNull.Value)
            {
                invoice.ShopSeqID = Convert.ToInt32(dr["ShopSeqID"]);
            }
            // The shop name comes from the passed shops, not from the ShopName column. Each row's
            // ShopSeqID must match one of them, because FirstOrDefault returns null otherwise and
            // reading ShopName then throws NullReferenceException. A DBNull ShopSeqID leaves the
            // default 0, which is then the value matched.
            invoice.ShopName = shop.FirstOrDefault(s => s.ShopSeqID == invoice.ShopSeqID).ShopName;
            if (dr["InvoiceSeqID"].ToString() != null)
            {
                // The id goes through Convert.ToInt32 and is widened to long, so an id above
                // Int32.MaxValue throws OverflowException here.
                invoice.InvoiceSeqID = (long)Convert.ToInt32(dr["InvoiceSeqID"]);
            }
            // Calling ToString on a DBNull value gives the empty string, so string columns that
            // are NULL in the database become empty strings on the object.
            if (dr["PackageID"].ToString() != null)
            {
                invoice.PackageID = dr["PackageID"].ToString();
            }
            if (dr["ReceiverName"].ToString() != null)
            {
                invoice.Receiver.ReceiverName = dr["ReceiverName"].ToString();
            }
            if (dr["Street1"].ToString() != null)
            {
                invoice.Receiver.Street1 = dr["Street1"].ToString();
            }
            if (dr["Street2"].ToString() != null)
            {
                invoice.Receiver.Street2 = dr["Street2"].ToString();
            }
            if (dr["City"].ToString() != null)
            {
                invoice.Receiver.City = dr["City"].ToString();
            }
            if (dr["State"].ToString() != null)
            {
                invoice.Receiver.State = dr["State"].ToString();
            }
            if (dr["Country"].ToString() != null)
            {
                invoice.Receiver.Country = dr["Country"].ToString();
            }
            if (dr["CountryName"].ToString() != null)
            {
                invoice.Receiver.CountryName = dr["CountryName"].ToString();
            }
            if (dr["CountryNameCn"] != DBNull.Value && dr["CountryNameCn"].ToString() != null)
            {
                invoice.Receiver.CountryCnName = dr["CountryNameCn"].ToString();
            }
            if (dr["ZipCode"].ToString() != null)
            {
                invoice.Receiver.ZipCode = dr["ZipCode"].ToString();
            }
            // Enum.Parse accepts either a member name or its numeric text, so both forms of stored
            // LocalStatus load. Any other text throws ArgumentException and ends the whole load
            // for this query.
            if (dr["LocalStatus"] != DBNull.Value && dr["LocalStatus"].ToString() != null)
            {
                invoice.LocalStatus =
                    (WishOrderLocalStatus)Enum.Parse(typeof(WishOrderLocalStatus), dr["LocalStatus"].ToString());
            }
            if (dr["PhoneNumber"].ToString() != null)
            {
                invoice.Receiver.PhoneNumber = dr["PhoneNumber"].ToString();
            }
            if (dr["Marks"].ToString() != null)
            {
                // ContractHelper.GetMarks turns the stored text back into marks using the
                // MemberMark array the caller supplied. A NULL column reaches that call as an
                // empty string.
                invoice.Marks = new MarkCollection(ContractHelper.GetMarks(dr["Marks"].ToString(), getMark));
            }
            if (dr["LocalUpdateTime"].ToString() != null)
            {
                invoice.LocalUpdateTime = Convert.ToDateTime(dr["LocalUpdateTime"]);
            }
            // Both consistency columns are parsed by Enum.Parse from their text. A NULL column is
            // skipped and keeps the object's default value.
            if (dr["AddressIsConsistent"] != DBNull.Value)
            {
                invoice.AddressIsConsistent = (AddressIsConsistentEunm)Enum.Parse(typeof(AddressIsConsistentEunm), dr["AddressIsConsistent"].ToString());
            }
            if (dr["ShippingIsConsistent"] != DBNull.Value)
            {
                invoice.ShippingIsConsistent = (AddressIsConsistentEunm)Enum.Parse(typeof(AddressIsConsistentEunm), dr["ShippingIsConsistent"].ToString());
            }
            if (dr["ShippingProvider"].ToString() != null)
            {
                invoice.ShippingProvider = dr["ShippingProvider"].ToString();
            }
            if (dr["TrackingNumber"].ToString() != null)
            {
                invoice.TrackingNumber = dr["TrackingNumber"].ToString();
            }
            if (dr["Shipping"].ToString() != null)
            {
                invoice.Shipping = Convert.ToDouble(dr["Shipping"]);
            }
            if (dr["ShippingCost"].ToString() != null)
            {
                invoice.ShippingCost = Convert.ToDouble(dr["ShippingCost"]);
            }
            if (dr["ShippingDate"] != DBNull.Value && dr["ShippingDate"].ToString() != null)
            {
                invoice.ShippingDate = Convert.ToDateTime(dr["ShippingDate"]);
            }
            if (dr["ShipNote"].ToString() != null)
            {
                invoice.ShipNote = dr["ShipNote"].ToString();
            }
            if (dr["Weight"].ToString() != null)
            {
                invoice.Weight = Convert.ToDouble(dr["Weight"]);
            }
            if (dr["ShippingError"].ToString() != null)
            {
                invoice.ShippingError = dr["ShippingError"].ToString();
            }
            if (dr["ShippingStatus"].ToString() != null)
            {
                invoice.ShippingStatus =
                    (WishShippingStatus)Enum.Parse(typeof(WishShippingStatus), dr["ShippingStatus"].ToString());
            }
            if (dr["LocalRemark"].ToString() != null)
            {
                invoice.LocalRemark = dr["LocalRemark"].ToString();
            }
            if (dr["LogisticsCompany"].ToString() != null)
            {
                invoice.LogisticsCompany = dr["LogisticsCompany"].ToString();
            }
            if (dr["PostAccountId"].ToString() != null)
            {
                invoice.PostAccountId = dr["PostAccountId"].ToString();
            }
            if (dr["PostAccountName"].ToString() != null)
            {
                invoice.PostAccountName = dr["PostAccountName"].ToString();
            }
            if (dr["PostAccountAddress"].ToString() != null)
            {
                invoice.PostAccountAddress = dr["PostAccountAddress"].ToString();
            }
            if (dr["ReturnPostOffice"].ToString() != null)
            {
                invoice.ReturnPostOffice = dr["ReturnPostOffice"].ToString();
            }
            // Orders are looked up only for a positive id; an id of 0 or less skips the lookup.
            if (invoice.InvoiceSeqID > 0)
            {
                var orders = GetOrders(invoice.InvoiceSeqID, orderTable);
                if (orders != null && orders.Length > 0)
                {
                    invoice.OrderList = orders;
                }
            }
            // OrderList is assigned only when the lookup finds rows. Otherwise it keeps whatever
            // the WishInvoice constructor set, and only a null value there makes this method
            // return null.
            if (invoice.OrderList != null)
            {
                return invoice;
            }
            return null;
        }

        /// <summary>
        ///     赋值Order类对象。
        /// </summary>
        /// <param name="seqID">InvoiceSeqID的数据。</param>
        /// <param name="orderTable">订单的数据。</param>
        /// <returns>返回Order对象。</returns>
        private WishOrder[] GetOrders(long seqID, DataTable orderTable)
        {
            // Filters the already loaded order table in memory with an expression built by
            // concatenation; for example, seqID 42 gives "InvoiceSeqID=42". Each matching row is
            // mapped by GetOrder in the table's order, and no match gives an empty array.
            IList<WishOrder> items = new List<WishOrder>();
            foreach (DataRow dr in orderTable.Select("InvoiceSeqID=" + seqID))
            {
                items.Add(GetOrder(dr));
            }
            return items.ToArray();
        }

        /// <summary>
        ///     赋值WishOrder对象。
        /// </summary>
        /// <param name="dr">WishOrder行。</param>
        /// <returns>返回WishOrder对象。</returns>
        private WishOrder GetOrder(DataRow dr)
        {
            // Maps one WishOrderInfo row. Every column is read by name, including DeclarePrice,
            // DeclareWeight, DeclareCost, DeclareTradeName, DeclareTradeNameCN and DeclareRemark,
            // so the order query must return them; a missing column makes the DataRow indexer
            // throw ArgumentException.
            var order = new WishOrder();
            if (dr["OrderID"].ToString() != null)
            {
                order.OrderID = dr["OrderID"].ToString();
            }
            if (dr["TransactionID"].ToString() != null)
            {
                order.TransactionID = dr["TransactionID"].ToString();
            }
            if (dr["ProductID"].ToString() != null)
            {
                order.ProductID = dr["ProductID"].ToString();
            }
            if (dr["VariantID"].ToString() != null)
            {
                order.VariantID = dr["VariantID"].ToString();
            }
            if (dr["ReferencenNo"].ToString() != null)
            {
                order.ReferencenNo = Convert.ToInt64(dr["ReferencenNo"]);
            }
            if (dr["Quantity"].ToString() != null)
            {
                order.Quantity = Convert.ToInt32(dr["Quantity"]);
            }
            if (dr["SKU"].ToString() != null)
            {
                order.SKU = dr["SKU"].ToString();
            }
            if (dr["Size"].ToString() != null)
            {
                order.Size = dr["Size"].ToString();
            }
            if (dr["Color"].ToString() != null)
            {
                order.Color = dr["Color"].ToString();
            }
            // OnlineState is checked for DBNull first because a NULL turns into an empty string,
            // which Enum.Parse rejects.
            if (dr["OnlineState"] != DBNull.Value && dr["OnlineState"].ToString() != null)
            {
                order.OnlineState =
                    (WishOrderOnlineState)Enum.Parse(typeof(WishOrderOnlineState), dr["OnlineState"].ToString());
            }
            // The DBNull check leaves ShippingDate at its default when the column is NULL, instead
            // of converting it.
            if (dr["ShippingDate"] != DBNull.Value && dr["ShippingDate"].ToString() != null)
            {
                order.ShippingDate = Convert.ToDateTime(dr["ShippingDate"]);
            }
            if (dr["ShipNote"].ToString() != null)
            {
                order.ShipNote = dr["ShipNote"].ToString();
            }
            if (dr["LastUpdate"].ToString() != null)
            {
                order.LastUpdate = Convert.ToDateTime(dr["LastUpdate"]);
            }
            if (dr["OrderTotal"].ToString() != null)
            {
                order.OrderTotal = Convert.ToDouble(dr["OrderTotal"]);
            }
            if (dr["DaysToFulfill"].ToString() != null)
            {
                order.DaysToFulfill = Convert.ToInt32(dr["DaysToFulfill"]);
            }
            if (dr["Price"].ToString() != null)
            {
                order.Price = Convert.ToDouble(dr["Price"]);
            }
            if (dr["Cost"].ToString() != null)
            {
                order.Cost = Convert.ToDouble(dr["Cost"]);
            }
            if (dr["ShippingProvider"].ToString() != null)
            {
                order.ShippingProvider = dr["ShippingProvider"].ToString();
            }
            if (dr["TrackingNumber"].ToString() != null)
            {
                order.TrackingNumber = dr["TrackingNumber"].ToString();
            }
            if (dr["Shipping"].ToString() != null)
            {
                order.Shipping = Convert.ToDouble(dr["Shipping"]);
            }
            if (dr["ShippingCost"].ToString() != null)
            {
                order.ShippingCost = Convert.ToDouble(dr["ShippingCost"]);
            }
            if (dr["ProductName"].ToString() != null)
            {
                order.ProductName = dr["ProductName"].ToString();
            }
            if (dr["ProductImageUrl"].ToString() != null)
            {
                order.ProductImageUrl = dr["ProductImageUrl"].ToString();
            }
            if (dr["OrderTime"].ToString() != null)
            {
                order.OrderTime = Convert.ToDateTime(dr["OrderTime"]);
            }
            if (dr["ShippingDetails"].ToString() != null)
            {
                order.ShippingDetails = dr["ShippingDetails"].ToString();
            }
            if (dr["ReceiverName"].ToString() != null)
            {
                order.Receiver.ReceiverName = dr["ReceiverName"].ToString();
            }
            if (dr["Street1"].ToString() != null)
            {
                order.Receiver.Street1 = dr["Street1"].ToString();
            }
            if (dr["Street2"].ToString() != null)
            {
                order.Receiver.Street2 = dr["Street2"].ToString();
            }
            if (dr["City"].ToString() != null)
            {
                order.Receiver.City = dr["City"].ToString();
            }
            if (dr["State"].ToString() != null)
            {
                order.Receiver.State = dr["State"].ToString();
            }
            if (dr["Country"].ToString() != null)
            {
                order.Receiver.Country = dr["Country"].ToString();
            }
            if (dr["CountryName"].ToString() != null)
            {
                order.Receiver.CountryName = dr["CountryName"].ToString();
            }
            if (dr["CountryNameCn"] != DBNull.Value && dr["CountryNameCn"].ToString() != null)
            {
                order.Receiver.CountryCnName = dr["CountryNameCn"].ToString();
            }
            if (dr["ZipCode"].ToString() != null)
            {
                order.Receiver.ZipCode = dr["ZipCode"].ToString();
            }
            if (dr["PhoneNumber"].ToString() != null)
            {
                order.Receiver.PhoneNumber = dr["PhoneNumber"].ToString();
            }
            if (dr["BuyerID"].ToString() != null)
            {
                order.BuyerID = dr["BuyerID"].ToString();
            }
            if (dr["RefundedBy"].ToString() != null)
            {
                order.RefundedBy = dr["RefundedBy"].ToString();
            }
            if (dr["RefundedReason"].ToString() != null)
            {
                order.RefundedReason = dr["RefundedReason"].ToString();
            }
            if (dr["RefundedTime"] != DBNull.Value && dr["RefundedTime"].ToString() != null)
            {
                order.RefundedTime = Convert.ToDateTime(dr["RefundedTime"]);
            }
            // The Declare* columns use IsNullOrWhiteSpace, so NULL, empty and blank text all leave
            // those properties untouched. double.Parse uses the current culture, so stored numbers
            // must be written in that culture's format.
            if (!string.IsNullOrWhiteSpace(dr["DeclarePrice"].ToString()))
            {
                order.DeclarePrice = double.Parse(dr["DeclarePrice"].ToString());
            }
            if (!string.IsNullOrWhiteSpace(dr["DeclareWeight"].ToString()))
            {
                order.DeclareWeight = double.Parse(dr["DeclareWeight"].ToString());
            }
            if (!string.IsNullOrWhiteSpace(dr["DeclareCost"].ToString()))
            {
                order.DeclareCost = double.Parse(dr["DeclareCost"].ToString());
            }
            if (!string.IsNullOrWhiteSpace(dr["DeclareTradeName"].ToString()))
            {
                order.DeclareTradeName = dr["DeclareTradeName"].ToString();
            }
            if (!string.IsNullOrWhiteSpace(dr["DeclareTradeNameCN"].ToString()))
            {
                order.DeclareTradeNameCN = dr["DeclareTradeNameCN"].ToString();
            }
            if (!string.IsNullOrWhiteSpace(dr["DeclareRemark"].ToString()))
            {
                order.DeclareRemark = dr["DeclareRemark"].ToString();
            }
            // DeclareJson is applied after the separate Declare* columns, so anything SetDeclare
            // assigns overrides the values set just above.
            if (!string.IsNullOrWhiteSpace(dr["DeclareJson"].ToString()))
            {
                order.SetDeclare(dr["DeclareJson"].ToString());
            }
            // The three flags are read only when the column is not NULL; a NULL column leaves the
            // WishOrder default. The is DBNull test is a type check with the same effect as
            // comparing to DBNull.Value.
            if (!(dr["IsWishExpress"] is DBNull))
            {
                order.IsWishExpress = dr["IsWishExpress"].ToBoolean(false);
            }
            if (!(dr["IsCombinedOrder"] is DBNull))
            {
                order.IsCombinedOrder = dr["IsCombinedOrder"].ToBoolean(false);
            }
            if (!(dr["IsFbw"] is DBNull))
            {
                order.IsFbw = dr["IsFbw"].ToBoolean(false);
            }
            return order;
        }

        /// <summary>
        ///     更新修改本地时间。
        /// </summary>
        /// <param name="invoiceSeqID">WishInvoice数据的ID。</param>
        /// <returns>返回修改时间。</returns>
        public DateTime UpdateLocalTime(long invoiceSeqID)
        {
            // Stamps LocalUpdateTime with the current time for one invoice and returns that same
            // value, so the caller can keep its copy equal to the stored row. When no row has this
            // id, the transaction is rolled back and NotFoundUpdatedDataException reaches the
            // caller.
            using (var connection = Helper.CreateConnection(CurrentShop))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        // SetLocalTime throws when the id matches no row, so reaching Commit means
                        // that at least one row was stamped.
                        var result = SetLocalTime(invoiceSeqID, transaction);
                        transaction.Commit();
                        return result;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        ///     更新操作具体数据操作。
        /// </summary>
        /// <param name="invoiceSeqID">WishInvoice的ID。</param>
        /// <param name="transaction">事物对象。</param>
        /// <returns>返回更新后的时间。</returns>
        private DateTime SetLocalTime(long invoiceSeqID, SQLiteTransaction transaction)
        {
            // now is captured once and used both as the stored value and as the return value, so
            // the two are identical.
            var now = DateTime.Now;
            const string strO = "update WishInvoice set LocalUpdateTime=@LocalUpdateTime where InvoiceSeqID=@InvoiceSeqID;";
            var cmdParms = new[]
            {
                new SQLiteParameter("@LocalUpdateTime", DbType.DateTime) {Value = now},
                new SQLiteParameter("@InvoiceSeqID", DbType.Int32) {Value = invoiceSeqID},
            };
            using (var cmd = new SQLiteCommand(strO, transaction.Connection, transaction))
            {
                Helper.AddParameter(cmd, cmdParms);
                cmd.CommandType = CommandType.Text;
                var result = cmd.ExecuteNonQuery();
                // A zero count means the id matched no row. Throwing here makes the caller's
                // transaction roll back, including earlier writes such as the order replace in
                // UpdateOrder or the package update in UpdatePackage.
                if (result > 0)
                {
                    return now;
                }
                throw new NotFoundUpdatedDataException();
            }
        }

        /// <summary>
        ///     更新Order对象数据。
        /// </summary>
        /// <param name="invoiceSeqID">WishInvoice的ID。</param>
        /// <param name="order">WishOrder对象。</param>
        /// <returns>返回更新后的时间。</returns>
        public DateTime UpdateOrder(long invoiceSeqID, WishOrder order)
        {
            // Replaces one order row and then refreshes the owning invoice's LocalUpdateTime in
            // the same transaction, so both commit together or neither does. The returned time is
            // the one that SetLocalTime wrote.
            using (var connection = Helper.CreateConnection(CurrentShop))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        // The order row is written first, and the invoice is stamped only when
                        // that write reports a changed row. If invoiceSeqID matches no WishInvoice
                        // row, SetLocalTime throws and the order write is rolled back too.
                        if (SetOrder(order, invoiceSeqID, transaction) > 0)
                        {
                            var result = SetLocalTime(invoiceSeqID, transaction);
                            transaction.Commit();
                            return result;
                        }
                        // Reached when the replace changed nothing; the rollback leaves the
                        // invoice's time unchanged.
                        throw new NotFoundUpdatedDataException();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        ///     更新会员数据。
        /// </summary>
        /// <param name="invoiceSeqID">WishInvoice的ID。</param>
        /// <param name="marks">会员集合对象。</param>
        /// <returns>返回更新后的时间。</returns>
        public DateTime UpdateMarks(long invoiceSeqID, MarkCollection marks)
        {
            // Overwrites Marks and LocalUpdateTime of one invoice with a single UPDATE, so no
            // transaction is opened. marks must not be null, since ToArray is called on it
            // directly.
            using (var connection = Helper.CreateConnection(CurrentShop))
            {
                connection.Open();
                try
                {
                        // The text built by ContractHelper.marksJion is read back in GetInvoice
                        // through ContractHelper.GetMarks, so the two must agree on the format.
                        var markString = ContractHelper.marksJion(marks.ToArray());
                        var now = DateTime.Now;
                         const string strSql = "update WishInvoice set Marks=@Marks,LocalUpdateTime=@LocalUpdateTime where InvoiceSeqID=@InvoiceSeqID;";
                        var parameter = new[]
                        {
                            new SQLiteParameter("@Marks", DbType.String, 1000) {Value = markString},
                            new SQLiteParameter("@LocalUpdateTime", DbType.DateTime) {Value = now},
                            new SQLiteParameter("@InvoiceSeqID", DbType.Int64) {Value = invoiceSeqID},
                        };
                        int result = 0;
                        // The command is created from the open connection; it gets its parameters
                        // and text before it runs, and the order of those assignments has no
                        // effect.
                        using (var cmd = connection.CreateCommand())
                        {
                            Helper.AddParameter(cmd, parameter);
                            cmd.CommandType = CommandType.Text;
                            cmd.CommandText = strSql;
                            result = cmd.ExecuteNonQuery();
                        }
                        // An id that matches no row leaves result at 0 and ends in
                        // NotFoundUpdatedDataException; nothing needs undoing because no row
                        // changed.
                        if (result > 0)
                        {
                            return now;
                        }
                        throw new NotFoundUpdatedDataException();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        ///     更新商店wish系统的订单信息。
        /// </summary>
        /// <param name="invoice">WishInvoice对象数据</param>
        /// <param name="isUpdateOrder">true涉及更新商品信息；false不会涉及。</param>
        /// <returns>返回更新时间。</returns>
        public DateTime UpdateInvoice(WishInvoice invoice, bool isUpdateOrder)
        {
            // Rewrites a whole invoice row, and its orders when isUpdateOrder is true, in one
            // transaction. A single timestamp taken before the write is stored and returned after
            // commit. A zero row count throws and rolls back.
            using (var connection = Helper.CreateConnection(CurrentShop))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        // local is captured once, stored as LocalUpdateTime by updateInvoice and
                        // returned, so the caller's value matches the row.
                        var local = DateTime.Now;
                        if (updateInvoice(invoice, local, transaction, isUpdateOrder) > 0)
                        {
                            transaction.Commit();
                            return local;
                        }
                        throw new NotFoundUpdatedDataException();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        ///     更新订单数据。
        /// </summary>
        /// <param name="invoice">WishInvoice对象。</param>
        /// <param name="localTime">本地时间。</param>
        /// <param name="transaction">事物对象。</param>
        /// <param name="isUpdateOrder">true涉及更新商品信息；false不会涉及。</param>
        /// <returns>返回更新时间。</returns>
        private int updateInvoice(WishInvoice invoice, DateTime localTime, SQLiteTransaction transaction, bool isUpdateOrder)
        {
            // Unlike SetInvoice, the column list includes InvoiceSeqID, so REPLACE writes the row
            // under the invoice's existing key: a row with a conflicting key is deleted and the
            // new one inserted. The return value is the count from the invoice statement only; the
            // counts of the order writes are not added.
            var strO = new StringBuilder();
            strO.Append("replace into WishInvoice(");
            strO.Append(
                "ShopSeqID,ShopName,InvoiceSeqID,PackageID,ReceiverName,Street1,Street2,City,State,Country,CountryName,CountryNameCn,ZipCode,PhoneNumber,LocalStatus,Marks,LocalUpdateTime,AddressIsConsistent,ShippingIsConsistent,ShippingProvider,TrackingNumber,Shipping,ShippingCost,ShippingDate,ShipNote,Weight,ShippingError,ShippingStatus,LocalRemark,LogisticsCompany,PostAccountId,PostAccountName,PostAccountAddress,ReturnPostOffice");
            strO.Append(") values(");
            strO.Append(
                "@ShopSeqID,@ShopName,@InvoiceSeqID,@PackageID,@ReceiverName,@Street1,@Street2,@City,@State,@Country,@CountryName,@CountryNameCn,@ZipCode,@PhoneNumber,@LocalStatus,@Marks,@LocalUpdateTime,@AddressIsConsistent,@ShippingIsConsistent,@ShippingProvider,@TrackingNumber,@Shipping,@ShippingCost,@ShippingDate,@ShipNote,@Weight,@ShippingError,@ShippingStatus,@LocalRemark,@LogisticsCompany,@PostAccountId,@PostAccountName,@PostAccountAddress,@ReturnPostOffice");
            strO.Append(");");
            var cmdParms = new[]
            {
                new SQLiteParameter("@ShopSeqID", DbType.Int32) {Value = invoice.ShopSeqID},
                new SQLiteParameter("@ShopName", DbType.String, 50) {Value = invoice.ShopName},
                new SQLiteParameter("@PackageID", DbType.String, 100) {Value = invoice.PackageID},
                new SQLiteParameter("@InvoiceSeqID", DbType.Int32) {Value = invoice.InvoiceSeqID},
                new SQLiteParameter("@ReceiverName", DbType.String, 225) {Value = invoice.Receiver.ReceiverName},
                new SQLiteParameter("@Street1", DbType.String, 225) {Value = invoice.Receiver.Street1},
                new SQLiteParameter("@Street2", DbType.String, 225) {Value = invoice.Receiver.Street2},
                new SQLiteParameter("@City", DbType.String, 100) {Value = invoice.Receiver.City},
                new SQLiteParameter("@State", DbType.String, 100) {Value = invoice.Receiver.State},
                new SQLiteParameter("@Country", DbType.String, 100) {Value = invoice.Receiver.Country},
                new SQLiteParameter("@CountryName", DbType.String, 200) {Value = invoice.Receiver.CountryName},
                new SQLiteParameter("@CountryNameCn", DbType.String, 225) {Value = invoice.Receiver.CountryCnName},
                new SQLiteParameter("@ZipCode", DbType.String, 100) {Value = invoice.Receiver.ZipCode},
                new SQLiteParameter("@PhoneNumber", DbType.String, 100) {Value = invoice.Receiver.PhoneNumber},
                new SQLiteParameter("@LocalStatus", DbType.String, 20) {Value = invoice.LocalStatus},
                new SQLiteParameter("@Marks", DbType.String, 1000)
                {
                    Value =
                        ContractHelper.marksJion(invoice.Marks == null ? null : invoice.Marks.ToArray())
                },
                new SQLiteParameter("@LocalUpdateTime", DbType.DateTime) {Value = localTime},
                new SQLiteParameter("@AddressIsConsistent", DbType.Boolean) {Value = invoice.AddressIsConsistent},
                new SQLiteParameter("@ShippingIsConsistent", DbType.Boolean)
                {
                    Value = invoice.ShippingIsConsistent
                },
                new SQLiteParameter("@ShippingProvider", DbType.String, 200) {Value = invoice.ShippingProvider},
                new SQLiteParameter("@TrackingNumber", DbType.String, 500) {Value = invoice.TrackingNumber},
                new SQLiteParameter("@Shipping", DbType.Double) {Value = invoice.Shipping},
                new SQLiteParameter("@ShippingCost", DbType.Double) {Value = invoice.ShippingCost},
                new SQLiteParameter("@ShippingDate", DbType.DateTime) {Value = invoice.ShippingDate},
                new SQLiteParameter("@ShipNote", DbType.String, 500) {Value = invoice.ShipNote},
                new SQLiteParameter("@Weight", DbType.Double) {Value = invoice.Weight},
                new SQLiteParameter("@ShippingError", DbType.String, 500) {Value = invoice.ShippingError},
                new SQLiteParameter("@ShippingStatus", DbType.String, 20) {Value = invoice.ShippingStatus},
                new SQLiteParameter("@LocalRemark", DbType.String, 1000) {Value = invoice.LocalRemark},
                new SQLiteParameter("@LogisticsCompany", DbType.String, 50) {Value = invoice.LogisticsCompany},
                new SQLiteParameter("@PostAccountId", DbType.String, 50) {Value = invoice.PostAccountId},
                new SQLiteParameter("@PostAccountName", DbType.String, 200) {Value = invoice.PostAccountName},
                new SQLiteParameter("@PostAccountAddress", DbType.String, 500) {Value = invoice.PostAccountAddress},
                new SQLiteParameter("@ReturnPostOffice", DbType.String, 200)
                {
                    Value = invoice.ReturnPostOffice
                }
            };
            int result = 0;
            using (var cmd = new SQLiteCommand(strO.ToString(), transaction.Connection, transaction))
            {
                Helper.AddParameter(cmd, cmdParms);
                cmd.CommandType = CommandType.Text;
                result = cmd.ExecuteNonQuery();
            }
            // Orders are rewritten only when the invoice statement changed a row and the caller
            // asked for it, and then invoice.OrderList must not be null because it is enumerated
            // directly. Each order is replaced under the invoice's key; order rows that are no
            // longer in OrderList are not deleted.
            if (result > 0 && isUpdateOrder)
            {
                foreach (var order in invoice.OrderList)
                {
                    SetOrder(order, invoice.InvoiceSeqID, transaction);
                }
            }
            return result;
        }

        /// <summary>
        ///     更新打包数据。
        /// </summary>
        /// <param name="seqID">Invoice表主键。</param>
        /// <param name="ShippingIsConsistent">是否已经修改地址。</param>
        /// <param name="ShippingProvider">物流供应商。</param>
        /// <param name="TrackingNumber">追踪号。</param>
        /// <param name="ShipNote">打包备注。</param>
        /// <param name="Weight">包裹重量。</param>
        /// <param name="ShippingError">incoice错误信息</param>
        /// <param name="PostAccountId"> 发件人证件号。</param>
        /// <param name="PostAccountName"> 发件人姓名。</param>
        /// <param name="PostAccountAddress"> 发件人地址。</param>
        /// <param name="ReturnPostOffice"> 退件营业网点。</param>
        /// <param name="LogisticsCompany">相对应的物流公司。</param>
        /// <returns></returns>
        public DateTime UpdatePackage(long seqID, AddressIsConsistentEunm ShippingIsConsistent,
            string ShippingProvider,
            string TrackingNumber, string ShipNote, double Weight, string ShippingError, string PostAccountId,
             string PostAccountName, string PostAccountAddress, string ReturnPostOffice, string LogisticsCompany)
        {
            // Updates the shipping and package fields of one invoice and then stamps
            // LocalUpdateTime through SetLocalTime, all in one transaction. Columns not in the SET
            // list, such as LocalStatus, Marks and the receiver fields, stay as stored. The method
            // returns the time that SetLocalTime wrote.
            using (var connection = Helper.CreateConnection(CurrentShop))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        var strO = new StringBuilder();
                        strO.Append("update WishInvoice set ");
                        strO.Append("ShippingIsConsistent=@ShippingIsConsistent,");
                        strO.Append("ShippingProvider=@ShippingProvider,");
                        strO.Append("TrackingNumber=@TrackingNumber,");
                        strO.Append("ShipNote=@ShipNote,");
                        strO.Append("Weight=@Weight,");
                        strO.Append("ShippingError=@ShippingError,");
                        strO.Append("PostAccountId=@PostAccountId,");
                        strO.Append("PostAccountName=@PostAccountName,");
                        strO.Append("PostAccountAddress=@PostAccountAddress,");
                        strO.Append("ReturnPostOffice=@ReturnPostOffice,");
                        strO.Append("LogisticsCompany=@LogisticsCompany ");
                        strO.Append("where InvoiceSeqID=@InvoiceSeqID");
                        // Parameters are bound by name, so their order in the array need not
                        // follow the SET list.
                        var cmdParms = new[]
                        {
                            new SQLiteParameter("@InvoiceSeqID", DbType.Int32) {Value = seqID},
                            new SQLiteParameter("@ShippingIsConsistent", DbType.Boolean)
                            {
                                Value = ShippingIsConsistent
                            },
                            new SQLiteParameter("@ShipNote", DbType.String, 500) {Value = ShipNote},
                            new SQLiteParameter("@Weight", DbType.Double) {Value = Weight},
                            new SQLiteParameter("@ShippingError", DbType.String, 500)
                            {
                                Value = ShippingError
                            },
                            new SQLiteParameter("@ShippingProvider", DbType.String, 200)
                            {
                                Value = ShippingProvider
                            },
                            new SQLiteParameter("@TrackingNumber", DbType.String, 500)
                            {
                                Value = TrackingNumber
                            },
                            new SQLiteParameter("@LogisticsCompany", DbType.String, 50)
                            {
                                Value = LogisticsCompany
                            },
                            new SQLiteParameter("@PostAccountId", DbType.String, 50)
                            {
                                Value = PostAccountId
                            },
                            new SQLiteParameter("@PostAccountName", DbType.String, 200)
                            {
                                Value = PostAccountName
                            },
                            new SQLiteParameter("@PostAccountAddress", DbType.String, 500)
                            {
                                Value = PostAccountAddress
                            },
                            new SQLiteParameter("@ReturnPostOffice", DbType.String, 200)
                            {
                                Value = ReturnPostOffice
                            }
                        };
                        int result = 0;
                        // The command is built with the connection directly but still joins the
                        // transaction, the same one that SetLocalTime later uses through
                        // transaction.Connection.
                        using (var cmd = new SQLiteCommand(strO.ToString(), connection, transaction))
                        {
                            Helper.AddParameter(cmd, cmdParms);
                            cmd.CommandType = CommandType.Text;
                            result = cmd.ExecuteNonQuery();
                        }
                        // The timestamp follows only when a row changed. SetLocalTime then runs a
                        // second UPDATE on the same row inside the transaction; when the first
                        // UPDATE finds no row, the method throws and rolls back.
                        if (result > 0)
                        {
                            var datetime = SetLocalTime(seqID, transaction);
                            transaction.Commit();
                            return datetime;
                        }
                        throw new NotFoundUpdatedDataException();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        ///     更新Invoice本地标记。
        /// </summary>
        /// <param name="invoice">Invoice一组对象数据。</param>
        /// <param name="localState">最后更新操作。</param>
        public void UpdateLocalState(WishInvoice[] invoice, WishOrderLocalStatus localState)
        {
            // Sets the same LocalStatus on every invoice in one transaction. When any id matches
            // no row, SetLocalStatus throws and the whole batch is rolled back. Each object's
            // LocalUpdateTime is assigned as its own update succeeds, so after a failure the
            // objects processed earlier hold the new time while the database does not.
            using (var connection = Helper.CreateConnection(CurrentShop))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        foreach (var item in invoice)
                        {
                            item.LocalUpdateTime = SetLocalStatus(item, localState, transaction);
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
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        ///     更新本地状态。
        /// </summary>
        /// <param name="invoice">WishInvoice对象数据。</param>
        /// <param name="localState">最后更新操作。</param>
        public void UpdateLocalState(WishInvoice invoice, WishOrderLocalStatus localState)
        {
            // Does the same for one invoice. The object's LocalUpdateTime changes only when the
            // row was found, because SetLocalStatus throws before returning otherwise.
            using (var connection = Helper.CreateConnection(CurrentShop))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        invoice.LocalUpdateTime = SetLocalStatus(invoice, localState, transaction);
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        ///     更新本地状态具体数据操作。
        /// </summary>
        /// <param name="invoice">WishInvoice对象。</param>
        /// <param name="localState">最后更新操作。</param>
        /// <param name="transaction">SQLiteTransaction事物对象。</param>
        /// <returns>返回更新的时间。</returns>
        private static DateTime SetLocalStatus(WishInvoice invoice, WishOrderLocalStatus localState, SQLiteTransaction transaction)
        {
            // Writes the status together with a fresh timestamp and returns that timestamp, which
            // both UpdateLocalState overloads copy onto the invoice. The status goes in as the
            // enum value on a String parameter, and GetInvoice parses it back with Enum.Parse. The
            // method is static because it uses only its arguments.
            var result = 0;
            var now = DateTime.Now;
            const string strO = "update WishInvoice set LocalStatus=@LocalStatus,LocalUpdateTime=@LocalUpdateTime where InvoiceSeqID=@InvoiceSeqID;";
            var cmdParms = new[]
            {
                new SQLiteParameter("@LocalStatus", DbType.String, 20) {Value = localState},
                new SQLiteParameter("@LocalUpdateTime", DbType.DateTime) {Value = now},
                new SQLiteParameter("@InvoiceSeqID", DbType.Int32) {Value = invoice.InvoiceSeqID},
            };
            using (var cmd = new SQLiteCommand(strO, transaction.Connection, transaction))
            {
                Helper.AddParameter(cmd, cmdParms);
                cmd.CommandType = CommandType.Text;
                result = cmd.ExecuteNonQuery();
            }
            if (result > 0)
            {
                return now;
            }
            throw new NotFoundUpdatedDataException();
        }

        /// <summary>
        ///     拆分订单。
        /// </summary>
        /// <param name="oldInvoice">老订单对象。</param>
        /// <param name="newInvoice">新订单对象。</param>
        public void SplitAndMergeOrder(WishInvoice[] oldInvoice, WishInvoice[] newInvoice)
        {
            // Inserts the new invoices with their orders and then removes the old invoice rows,
            // all in one transaction, so a failure leaves the stored data as it was. Both arrays
            // must be non-null: a null newInvoice throws before anything is written, and a null
            // oldInvoice throws after the inserts, which the rollback then undoes.
            using (var connection = new SQLiteConnection(Helper.CreateConnection(CurrentShop)))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        if (newInvoice != null)
                        {
                            foreach (var item in newInvoice)
                            {
                                // Each new invoice gets a fresh InvoiceSeqID from SetInvoice, and
                                // its orders are written under that key. An invoice without orders
                                // throws and rolls back the whole operation.
                                SetInvoice(item, transaction);
                            }
                        }
                        else
                        {
                            throw new Exception("没有可以合并的数据");
                        }
                        if (oldInvoice != null)
                        {
                            foreach (var item in oldInvoice)
                            {
                                // deleteInvoice is called with true, so only WishInvoice rows are
                                // deleted here and their WishOrderInfo rows stay in the table.
                                deleteInvoice(oldInvoice, transaction, true);
                            }
                        }
                        else
                        {
                            throw new Exception("没有可以删除的数据");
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
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        ///     删除Invoice数据。
        /// </summary>
        /// <param name="invoices">一组WishInvoice数据。</param>
        public void DeleteInvoice(WishInvoice[] invoices)
        {
            // Deletes each listed invoice together with its order rows in one transaction. Ids
            // that match nothing raise no error, since the row counts are not checked.
            using (var connection = new SQLiteConnection(Helper.CreateConnection(CurrentShop)))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        deleteInvoice(invoices, transaction, false);
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        ///     删除Invoice具体数据操作。
        /// </summary>
        /// <param name="invoices">WishInvoice一组对象数据。</param>
        /// <param name="transaction">事物对象。</param>
        /// <param name="isDeleteOrder">是否删除订单操作。</param>
        private static void deleteInvoice(WishInvoice[] invoices, SQLiteTransaction transaction, bool isDeleteOrder = false)
        {
            // Builds a batch of DELETE statements for each invoice and runs it on the caller's
            // transaction. The id is formatted into the text; for example, id 42 with
            // isDeleteOrder false gives "delete from WishOrderInfo where InvoiceSeqID=42;delete
            // from WishInvoice where InvoiceSeqID=42;". The method is static because it touches no
            // instance state.
            foreach (var invoice in invoices)
            {
                var strO = new StringBuilder();
                // When isDeleteOrder is false, the order rows are deleted before the invoice; when
                // it is true, only the invoice statement is added.
                if (!isDeleteOrder)
                {
                    strO.AppendFormat("delete from WishOrderInfo where InvoiceSeqID={0};", invoice.InvoiceSeqID);
                }
                strO.AppendFormat("delete from WishInvoice where InvoiceSeqID={0};", invoice.InvoiceSeqID);
                using (var cmd = new SQLiteCommand(strO.ToString(), transaction.Connection, transaction))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        ///     多个对象更新Invoice。
        /// </summary>
        /// <param name="invoices">WishInvoice数组。</param>
        /// <param name="isUpdateOrder">是否更新发票信息。</param>
        public void UpdateInvoices(WishInvoice[] invoices, bool isUpdateOrder)
        {
            // The isUpdateOrder argument is passed on, so order rows are rewritten only when it
            // is true.
            using (var connection = new SQLiteConnection(Helper.CreateConnection(CurrentShop)))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        foreach (var item in invoices)
                        {
                            // Each invoice is written with its own LocalUpdateTime rather than a
                            // new time. updateInvoice's row count is ignored, so an invoice whose
                            // write changed nothing does not stop the batch, while any exception
                            // still rolls back every invoice in it.
                            updateInvoice(item, item.LocalUpdateTime, transaction, isUpdateOrder);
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
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        ///     更新包裹重量。
        /// </summary>
        /// <param name="InvoiceSeqID">WishInvoice表数据主键。</param>
        /// <param name="packageWeight">包裹重量。</param>
        public void UpdatePackageWeight(long InvoiceSeqID, double packageWeight)
        {
            // Changes only Weight with a single UPDATE outside any transaction. LocalUpdateTime is
            // not touched, and an id that matches no row is not reported.
            using (var connection = new SQLiteConnection(Helper.CreateConnection(CurrentShop)))
            {
                connection.Open();
                try
                {
                    var strO = new StringBuilder();
                    strO.Append("update WishInvoice set ");
                    strO.Append("Weight = @Weight ");
                    strO.Append("where InvoiceSeqID = @InvoiceSeqID");
                    var cmdParms = new[]
                    {
                        new SQLiteParameter("@InvoiceSeqID", DbType.Int32) {Value = InvoiceSeqID},
                        new SQLiteParameter("@Weight", DbType.Double) {Value = packageWeight}
                    };
                    // The command has no transaction, so SQLite commits the statement on its own
                    // as it executes.
                    using (var cmd = new SQLiteCommand(strO.ToString(), connection))
                    {
                        Helper.AddParameter(cmd, cmdParms);
                        cmd.CommandType = CommandType.Text;
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        ///  更新物流同步次数。
        /// </summary>
        /// <param name="invoiceSeqID">包裹ID。</param>
        /// <param name="deliveryCount">物流同步次数。</param>
        /// <param name="message">失败原因。</param>
        /// <returns>true成功；false失败。</returns>
        public bool UpdateDeliveryCount(long invoiceSeqID, int deliveryCount, string message)
        {
            // Stores the delivery count and the message, in ShippingError, for one invoice and
            // returns true only when a row changed. The message replaces any earlier ShippingError
            // text, and the id is cast to int before it is bound.
            using (var connection = new SQLiteConnection(Helper.CreateConnection(CurrentShop)))
            {
                connection.Open();
                try
                {
                    var strO = new StringBuilder();
                    strO.Append("update WishInvoice set ");
                    strO.Append(" DeliveryCount=@DeliveryCount, ");
                    strO.Append(" ShippingError=@ShippingError ");
                    strO.Append(" where InvoiceSeqID = @InvoiceSeqID;");
                    var cmdParms = new[]
                    {
                        new SQLiteParameter("@InvoiceSeqID", DbType.Int32) {Value = (int)invoiceSeqID},
                        new SQLiteParameter("@DeliveryCount", DbType.Int32) {Value = deliveryCount},
                        new SQLiteParameter("@ShippingError", DbType.String, 500) { Value = message}
                    };
                    using (var cmd = new SQLiteCommand(strO.ToString(), connection))
                    {
                        Helper.AddParameter(cmd, cmdParms);
                        cmd.CommandType = CommandType.Text;
                        // Returning inside the using block still disposes the command and runs the
                        // finally block that closes the connection.
                        return cmd.ExecuteNonQuery() > 0;
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        ///     更新订单包裹号。
        /// </summary>
        /// <param name="InvoiceSeqID">WishInvoice表数据主键。</param>
        /// <param name="packageCode">待构建的包裹号。</param>
        /// <param name="orderReferencenNos"> dictionary里面除了包裹ID之外其他所有应该同步的referencenNo号，以订单号为主键。 </param>
        public void UpdatePackageCode(long InvoiceSeqID, string packageCode, Dictionary<string, long> orderReferencenNos)
        {
            // Sets a new PackageID on the invoice and, in the same transaction, updates
            // ReferencenNo for each order named in orderReferencenNos, matched by OrderID within
            // that invoice. An empty dictionary updates only the package; a null one throws and
            // rolls back the package change.
            using (var connection = new SQLiteConnection(Helper.CreateConnection(CurrentShop)))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    try
                    {
                        var strO = new StringBuilder();
                        strO.Append("update WishInvoice set ");
                        strO.Append("PackageID = @PackageID ");
                        strO.Append("where InvoiceSeqID = @InvoiceSeqID");
                        // PackageID is bound through the constructor that takes a name and a
                        // value, so no DbType is given for it here.
                        var cmdParms = new[]
                        {
                            new SQLiteParameter("@InvoiceSeqID", DbType.Int32) {Value = InvoiceSeqID},
                            new SQLiteParameter("@PackageID", packageCode)
                        };
                        using (var cmd = new SQLiteCommand(strO.ToString(), connection, transaction))
                        {
                            Helper.AddParameter(cmd, cmdParms);
                            cmd.CommandType = CommandType.Text;
                            cmd.ExecuteNonQuery();
                        }

                        // One statement serves every dictionary entry, and a fresh command per
                        // entry binds that entry's OrderID and ReferencenNo. An OrderID that
                        // matches no row of this invoice changes nothing and raises no error,
                        // since the count is not checked.
                        const string ordersql =
                               "update WishOrderInfo set ReferencenNo=@ReferencenNo where InvoiceSeqID=@InvoiceSeqID and OrderID=@OrderID";

                        foreach (KeyValuePair<string, long> item in orderReferencenNos)
                        {
                            using (var cmd = new SQLiteCommand(ordersql, connection, transaction))
                            {
                                cmd.Parameters.Add(new SQLiteParameter("@InvoiceSeqID", InvoiceSeqID));
                                cmd.Parameters.Add(new SQLiteParameter("@ReferencenNo", item.Value));
                                cmd.Parameters.Add(new SQLiteParameter("@OrderID", item.Key));
                                cmd.CommandType = CommandType.Text;
                                cmd.ExecuteNonQuery();
                            }
                        }
                        // Commit runs only after every entry has been processed, so the package id
                        // and all the reference numbers change together or not at all.
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }
    }
}
