/*
 * Stores order packets, local remarks, exception marks and local states, and deletes orders and
 * packets, in one SQLite database per shop, opened from currentShop.OrderConnectionString. Each
 * public method locks on the OnlineShop instance and opens a fresh connection; most then start a
 * transaction, run statements through SqliteHelper, and either commit or roll back and rethrow.
 * The private helpers AddOrderPacket, setMark and shiftDeleteNoChild take the caller's transaction
 * and never commit, so their writes succeed or are discarded with the caller's. Several methods
 * also update the in-memory AliOrder or OrderPacketInfo objects so they match the rows just
 * written.
 */
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace JSON.GTA.Ali.DAL
{
    public partial class MSOrderDAL : IMSOrderDAL
    {
        /// <summary>
        /// Inserts one ALI_ORDER_PACKET row inside the caller's transaction and writes the new row
        /// id back into orderPacketInfo.PackageID. Product rows that belong to the packet can only
        /// be linked after this id exists. Commit and rollback are left to the caller.
        /// </summary>
        private void AddOrderPacket(OrderPacketInfo orderPacketInfo, SQLiteTransaction transaction)
        {
            try
            {
                // A null, empty or whitespace-only package code is rejected before any SQL runs,
                // and nothing is written.
                if (String.IsNullOrWhiteSpace(orderPacketInfo.PackageCode)) throw new ArgumentNullException("PackageCode");
                StringBuilder sb = new StringBuilder();
                sb.Append("insert into ALI_ORDER_PACKET(");
                sb.Append("PACKAGE_CODE,ORDER_AUTOID,LOGISTICS_DISPLAY_NAME,LOGISTICS_SERVICE_NAME,GOODSSENDTIME,TRACKINGNUMBER,RECEIVESTATUS,GmtReceived,MEMO,THIRDPARTY_LOGISTICS,TRACKING_WEBSITE,DeliveryCount,LogisticsCompany,LogisticsChannel,LogisticsClientAccountId,DRPError,LogisticsJson");
                sb.Append(") values (");
                sb.Append("@PACKAGE_CODE,@ORDER_AUTOID,@LOGISTICS_DISPLAY_NAME,@LOGISTICS_SERVICE_NAME,@GOODSSENDTIME,@TRACKINGNUMBER,@RECEIVESTATUS,@GmtReceived,@MEMO,@THIRDPARTY_LOGISTICS,@TRACKING_WEBSITE,@DeliveryCount,@LogisticsCompany,@LogisticsChannel,@LogisticsClientAccountId,@DRPError,@LogisticsJson");
                sb.Append("); ");
                // last_insert_rowid() returns the rowid most recently inserted on this connection.
                // With "from ALI_ORDER_PACKET" it yields one row per table row, all with that same
                // value, and ExecuteScalar reads the first.
                sb.Append("select last_insert_rowid() from ALI_ORDER_PACKET;");
                // A null Logistics stores an empty string in both logistics name columns rather
                // than NULL. LogisticsCompany is stored as its int value.
                SQLiteParameter[] dbParameters = {
                    new SQLiteParameter("@PACKAGE_CODE", DbType.String,50) { Value = orderPacketInfo.PackageCode},
                    new SQLiteParameter("@ORDER_AUTOID", DbType.Int64,8) { Value = orderPacketInfo.ShipOrderSeqId},
                    new SQLiteParameter("@LOGISTICS_DISPLAY_NAME", DbType.String,100) { Value = orderPacketInfo.Logistics != null ? orderPacketInfo.Logistics.DisplayName : string.Empty },
                    new SQLiteParameter("@LOGISTICS_SERVICE_NAME", DbType.String,100){ Value =orderPacketInfo.Logistics!= null? orderPacketInfo.Logistics.ServiceName: string.Empty},
                    new SQLiteParameter("@GOODSSENDTIME", DbType.DateTime){ Value=orderPacketInfo.GoodsSendTime},
                    new SQLiteParameter("@TRACKINGNUMBER", DbType.String,100){ Value=orderPacketInfo.TrackingNumber},
                    new SQLiteParameter("@RECEIVESTATUS", DbType.String,100){ Value=orderPacketInfo.ReceiveStatus},
                    new SQLiteParameter("@GmtReceived", DbType.DateTime){ Value=orderPacketInfo.GmtReceived},
                    new SQLiteParameter("@MEMO", DbType.String,500){ Value=orderPacketInfo.Memo},
                    new SQLiteParameter("@THIRDPARTY_LOGISTICS", DbType.String,100){ Value=orderPacketInfo.ThirdpartyLogistics},
                    new SQLiteParameter("@TRACKING_WEBSITE", DbType.String,100){ Value=orderPacketInfo.TrackingWebsite},
                    new SQLiteParameter("@DeliveryCount", DbType.Int32){ Value=orderPacketInfo.DeliveryCount},
                    new SQLiteParameter("@LogisticsCompany", DbType.Int32){ Value=(int)orderPacketInfo.LogisticsCompany},
                    new SQLiteParameter("@LogisticsChannel", DbType.String,178){ Value=orderPacketInfo.LogisticsChannel},
                    new SQLiteParameter("@LogisticsClientAccountId", DbType.Int32){ Value=orderPacketInfo.LogisticsClientAccountId},
                    new SQLiteParameter("@DRPError", DbType.String,500){ Value=orderPacketInfo.DRPErrorMessage},
                    new SQLiteParameter("@LogisticsJson", DbType.String,1000){ Value=orderPacketInfo.GetPackageLogisticsJsonString()},

                };
                using (SQLiteCommand sqliteCommand = new SQLiteCommand(sb.ToString(), transaction.Connection, transaction))
                {
                    sqliteCommand.Parameters.AddRange(dbParameters);
                    // The id is written into the object the caller passed in, so the caller sees
                    // the new PackageID as soon as this returns.
                    orderPacketInfo.PackageID = Convert.ToInt64(sqliteCommand.ExecuteScalar());
                }

            }
            catch
            {
                // The exception propagates unchanged, and the caller's catch block rolls back the
                // shared transaction.
                throw;
            }

        }

        /// <summary>
        /// Writes value into LOCAL_REMARK for the order's row in its own transaction, then copies
        /// it into order.LocalRemark so the object matches the database.
        /// </summary>
        public void UpdateLocalRemark(OnlineShop currentShop, AliOrder order, string value)
        {
            // Locking on the shop object means these methods never run at the same time for the
            // same OnlineShop instance. Methods for different shops can run in parallel.
            lock (currentShop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            // order.ID is formatted into the SQL text as a number. The remark text
                            // goes through the @LOCAL_REMARK parameter, so quotes or semicolons in
                            // it are stored exactly as entered.
                            string strSQL = $"update ALI_ORDER_INFO set LOCAL_REMARK=@LOCAL_REMARK where ID = {order.ID};";
                            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, strSQL.ToString(), new SQLiteParameter("@LOCAL_REMARK", DbType.String) { Value = value });
                            // The in-memory remark is assigned only after ExecuteNonQuery returns
                            // without throwing.
                            order.LocalRemark = value;
                            transaction.Commit();
                        }
                        catch
                        {
                            transaction.Rollback();
                            throw;
                        }
                        finally
                        {
                            // Closes the connection once commit or rollback has run. The enclosing
                            // using blocks also dispose it.
                            conn.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// dic maps an order's row ID to its marks. Every entry is written in one transaction, so
        /// either all listed orders get their new marks or none do. On failure the method throws
        /// instead of returning false. An empty dictionary commits an empty transaction and returns
        /// true.
        /// </summary>
        public bool SetMark(OnlineShop currentShop, System.Collections.Generic.Dictionary<long, IList<MemberMark>> dic)
        {
            lock (currentShop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            foreach (KeyValuePair<long, IList<MemberMark>> kvp in dic)
                            {
                                setMark(kvp.Key, kvp.Value, transaction);
                            }
                            transaction.Commit();
                            return true;
                        }
                        catch
                        {
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites EXCEPTIONINFO and IsException for one order row, inside the caller's
        /// transaction. A null markList leaves exceptionInfo empty and isException false, which
        /// clears the order's marks. A list with at least one UNNORMAL mark sets IsException to 1.
        /// </summary>
        private void setMark(long Id, IEnumerable<MemberMark> markList, SQLiteTransaction transaction)
        {

            string exceptionInfo = string.Empty;
            bool isException = false;
            if (markList != null)
            {
                // ContractHelper.marksJion turns the marks into the single string stored in
                // EXCEPTIONINFO.
                exceptionInfo = ContractHelper.marksJion(markList.ToArray());
                // This is a predicate overload of Contains, not the value-equality Contains from
                // LINQ. It is true when any mark has MType UNNORMAL.
                isException = markList.Contains(m => m.MType == MarkType.UNNORMAL);
            }
            string updateSql = @"update ALI_ORDER_INFO set EXCEPTIONINFO=@EXCEPTIONINFO,IsException = {0} where ID={1};";
            StringBuilder sb = new StringBuilder();
            // The flag and the Id are formatted straight into the SQL text, while the exception
            // text is passed as a parameter. Example: Id 42 with an abnormal mark gives "update
            // ALI_ORDER_INFO set EXCEPTIONINFO=@EXCEPTIONINFO,IsException = 1 where ID=42;".
            sb.AppendFormat(updateSql, isException ? 1 : 0, Id);
            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, sb.ToString(), new SQLiteParameter("@EXCEPTIONINFO", DbType.String) { Value = exceptionInfo });
        }

        /// <summary>
        /// Sets the same local state on every given order and on each of its child orders, in
        /// memory and in the database, with one UPDATE statement. Example: order A (ID 5) with
        /// children 6 and 7, plus order B (ID 9) with no children, gives "where ID in(5,6,7,9)".
        /// </summary>
        public bool SetLocalState(OnlineShop currentShop, IEnumerable<AliOrder> orders, AliOrderLocalState localState)
        {
            lock (currentShop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            List<long> idList = new List<long>();
                            // The in-memory LocalState is assigned while the IDs are collected, so
                            // it is set before the UPDATE runs.
                            foreach (var el in orders)
                            {

                                idList.Add(el.ID);
                                el.LocalState = localState;
                                // A null or empty ChildOrders array adds only the parent's ID.
                                if (el.ChildOrders != null && el.ChildOrders.Length > 0)
                                {
                                    foreach (var item in el.ChildOrders)
                                    {
                                        item.LocalState = localState;
                                        idList.Add(item.ID);
                                    }
                                }
                            }
                            string upsql = "update ALI_ORDER_INFO set LOCALSTATE={0} where ID in({1});";
                            StringBuilder ids = new StringBuilder();
                            // localState is cast to int, so LOCALSTATE stores the numeric value.
                            // The IDs are joined with commas to build the IN list.
                            ids.AppendFormat(upsql, (int)localState, string.Join(",", idList.Select(s => s)));
                            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, ids.ToString());
                            transaction.Commit();
                            return true;
                        }
                        catch
                        {
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Single-order form of the same update: the order's ID and each child ID go into one IN
        /// list. Only the child objects get LocalState assigned in memory here; the order's own row
        /// is updated in the database, but its LocalState property is not set by this method.
        /// </summary>
        public bool SetLocalState(OnlineShop currentShop, AliOrder orders, AliOrderLocalState localState)
        {
            lock (currentShop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            List<long> idList = new List<long>();
                            idList.Add(orders.ID);
                            if (orders.ChildOrders != null && orders.ChildOrders.Length > 0)
                            {
                                foreach (var item in orders.ChildOrders)
                                {
                                    item.LocalState = localState;
                                    idList.Add(item.ID);
                                }
                            }
                            string upsql = "update ALI_ORDER_INFO set LOCALSTATE={0} where ID in({1});";
                            StringBuilder ids = new StringBuilder();
                            // Example: localState with value 2 and an order with ID 10 and child
                            // 11 gives "update ALI_ORDER_INFO set LOCALSTATE=2 where ID
                            // in(10,11);".
                            ids.AppendFormat(upsql, (int)localState, string.Join(",", idList.Select(s => s)));
                            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, ids.ToString());
                            transaction.Commit();
                            return true;
                        }
                        catch
                        {
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one multi-statement delete script for an order and its dependent rows and runs it
        /// in a single transaction, so a failure in any statement rolls back all of them.
        /// Issue-info and product rows are keyed by OrderID, while packet and order-info rows are
        /// keyed by the local row ID.
        /// </summary>
        public bool ShiftDelete(OnlineShop currentShop, AliOrder order)
        {
            lock (currentShop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            StringBuilder deleteSQL = new StringBuilder();
                            //删除 ALI_ORDER_ISSUEINFO 表 退款退货信息明细表
                            //删除 ALI_ORDER_PRODUCT 订单产品明细表
                            if (order.OrderID > 0 && !order.MergeFlag)
                            {
                                // A plain order with a positive OrderID removes its issue-info and
                                // product rows. With OrderID zero or below and no merge flag,
                                // these two deletes are skipped.
                                deleteSQL.AppendFormat("delete from  ALI_ORDER_ISSUEINFO where ORDERID={0};", order.OrderID);
                                deleteSQL.AppendFormat("delete from ALI_ORDER_PRODUCT where ORDER_ID={0};", order.OrderID);
                            }
                            //合并订单
                            else if (order.MergeFlag)
                            {
                                // A merged order deletes the rows of every child order by the
                                // child's OrderID, including the children's own ALI_ORDER_INFO
                                // rows. Example: children with OrderIDs 100 and 101 give "in
                                // (100,101)".
                                var strID = string.Join(",", order.ChildOrders.Select(s => s.OrderID));
                                deleteSQL.AppendFormat("delete from  ALI_ORDER_ISSUEINFO where ORDERID in ({0});", strID);
                                deleteSQL.AppendFormat("delete from ALI_ORDER_PRODUCT where ORDER_ID in({0});", strID);
                                deleteSQL.AppendFormat(" delete from ALI_ORDER_INFO where ORDER_ID in ({0});", strID);

                                foreach (var subOrder in order.ChildOrders)
                                {
                                    // Each child's packet products are deleted by its own packets'
                                    // PackageIDs, one statement per child.
                                    deleteSQL.AppendFormat("delete from ALI_PACKET_PRODUCT where PACKET_ID in ({0});", string.Join(",", subOrder.OrderPacketInfoList.Select(s => s.PackageID)));
                                }
                            }
                            // 删除ALI_PACKET_PRODUCT 包裹产品明细表
                            var strPackageID = string.Join(",", order.OrderPacketInfoList.Select(s => s.PackageID));
                            // Deletes the product rows of the order's own packets. Example:
                            // packets with PackageIDs 3 and 4 give "PACKET_ID in (3,4)".
                            deleteSQL.AppendFormat("delete from ALI_PACKET_PRODUCT where PACKET_ID in ({0});", strPackageID);
                            //删除ALI_ORDER_PACKET 订单包裹表
                            //删除 ALI_ORDER_INFO 订单信息表 
                            deleteSQL.AppendFormat("delete from  ALI_ORDER_PACKET where ORDER_AUTOID={0};", order.ID);
                            // The order's own row goes last, after every row that refers to it in
                            // this script.
                            deleteSQL.AppendFormat(" delete from ALI_ORDER_INFO where ID={0};", order.ID);
                            // The whole script runs in one ExecuteNonQuery call.
                            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, deleteSQL.ToString());
                            transaction.Commit();
                            return true;
                        }
                        catch
                        {
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same deletion as the non-merged path of ShiftDelete, but it runs in the caller's
        /// transaction, ignores MergeFlag and ChildOrders, and never commits. It returns true, or
        /// the exception propagates to the caller.
        /// </summary>
        private bool shiftDeleteNoChild(AliOrder order, SQLiteTransaction transaction)
        {

            try
            {
                StringBuilder deleteSQL = new StringBuilder();
                // Issue-info and product rows are deleted only when the order carries a positive
                // OrderID; packet and info rows are always deleted by the local ID.
                if (order.OrderID > 0)
                {
                    //删除 ALI_ORDER_ISSUEINFO 表 退款退货信息明细表
                    //删除 ALI_ORDER_PRODUCT 订单产品明细表
                    deleteSQL.AppendFormat("delete from  ALI_ORDER_ISSUEINFO where ORDERID={0};", order.OrderID);
                    deleteSQL.AppendFormat("delete from ALI_ORDER_PRODUCT where ORDER_ID={0};", order.OrderID);
                }
                // 删除ALI_PACKET_PRODUCT 包裹产品明细表
                var strPackageID = string.Join(",", order.OrderPacketInfoList.Select(s => s.PackageID));
                deleteSQL.AppendFormat("delete from ALI_PACKET_PRODUCT where PACKET_ID in ({0});", strPackageID);
                //删除ALI_ORDER_PACKET 订单包裹表
                //删除 ALI_ORDER_INFO 订单信息表 
                deleteSQL.AppendFormat("delete from  ALI_ORDER_PACKET where ORDER_AUTOID={0};", order.ID);
                deleteSQL.AppendFormat(" delete from ALI_ORDER_INFO where ID={0};", order.ID);
                SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, deleteSQL.ToString());
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Updates ERROR_MESSAGE for one packet row without an explicit transaction, using the
        /// connection-string overload of the helper. It returns true when at least one row with
        /// that PACKAGEID changed. It returns false when none matched, for example when PackageID
        /// is still 0 because the packet was never inserted.
        /// </summary>
        public bool UpdateOrderPacketErrorMessage(OnlineShop currentShop, OrderPacketInfo orderPacketInfo)
        {
            lock (currentShop)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("update ALI_ORDER_PACKET set ");
                sb.Append(" ERROR_MESSAGE = @ERROR_MESSAGE  ");
                sb.Append(" where PACKAGEID=@PACKAGEID ");
                SQLiteParameter[] dbParameter = {
                    new SQLiteParameter("@PACKAGEID", DbType.Int64,8) { Value = orderPacketInfo.PackageID },
                    new SQLiteParameter("@ERROR_MESSAGE", DbType.String,500) { Value = orderPacketInfo.ErrorMessage }
                };
                return SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sb.ToString(), dbParameter) > 0;
            }
        }


        /// <summary>
        /// Moves products into a new packet, in one transaction. The source packet's product rows
        /// are deleted and its remaining list is re-inserted. The new packet is inserted to get its
        /// id, and its products are inserted under it. Before the call, the caller must already
        /// have split PacketOrderProductList between the two objects.
        /// </summary>
        public bool SplitPacket(OnlineShop currentShop, OrderPacketInfo fromPacketInfo, OrderPacketInfo newPacketInfo)
        {
            lock (currentShop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            // The source packet's product rows are all removed first, so
                            // re-inserting its current list leaves exactly the products that stay
                            // with it.
                            string deleteSql = string.Format("delete from ALI_PACKET_PRODUCT where  PACKET_ID='{0}'", fromPacketInfo.PackageID);
                            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, deleteSql);
                            // This must run before the new packet's products are added, because it
                            // assigns newPacketInfo.PackageID.
                            AddOrderPacket(newPacketInfo, transaction);
                            foreach (var item in fromPacketInfo.PacketOrderProductList)
                            {
                                addPacketOrderProduct(item, transaction);
                            }
                            foreach (var item in newPacketInfo.PacketOrderProductList)
                            {
                                // Each moved product is pointed at the new packet object, whose
                                // PackageID was just assigned, before its row is inserted.
                                item.OwnPacket = newPacketInfo;
                                addPacketOrderProduct(item, transaction);
                            }
                            // ArrayHelper.Add returns an array that is assigned back, so the ship
                            // order's in-memory packet list now includes the new packet.
                            fromPacketInfo.ShipOrder.OrderPacketInfoList = ArrayHelper.Add(fromPacketInfo.ShipOrder.OrderPacketInfoList, newPacketInfo);
                            transaction.Commit();
                            return true;
                        }
                        catch
                        {
                            transaction.Rollback();
                            throw;
                        }
                        finally
                        {
                            conn.Close();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Deletes one packet row and its product rows in a single helper call with no explicit
        /// transaction. It returns true or throws.
        /// </summary>
        public bool DeletePacket(OnlineShop currentShop, long PacketID)
        {
            lock (currentShop)
            {
                string sql = string.Format("delete from ALI_ORDER_PACKET where  PACKAGEID={0};delete from ALI_PACKET_PRODUCT where PACKET_ID={0};", PacketID);
                SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sql);
                return true;
            }
        }

        /// <summary>
        /// Deletes each listed packet and its product rows, then replaces the product rows of opi's
        /// packet with opi.PacketOrderProductList, all in one transaction. Example: PacketID {7, 8}
        /// and opi.PackageID 5 delete packets 7 and 8 with their products, delete the products of
        /// 5, then insert opi's current products.
        /// </summary>
        public bool DeletePacketAndAddNewOrderPacket(OnlineShop currentShop, long[] PacketID, OrderPacketInfo opi)
        {
            lock (currentShop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            StringBuilder strSql = new StringBuilder();
                            var sql = "delete from ALI_ORDER_PACKET where  PACKAGEID={0};delete from ALI_PACKET_PRODUCT where PACKET_ID={0};";
                            foreach (var item in PacketID)
                            {
                                // Each id adds one pair of delete statements to the script.
                                strSql.AppendFormat(sql, item);
                            }
                            // opi's own packet row is kept; only its product rows are cleared so
                            // they can be re-inserted from the current list.
                            strSql.Append("delete from ALI_PACKET_PRODUCT where PACKET_ID=" + opi.PackageID);
                            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql.ToString());
                            foreach (var item in opi.PacketOrderProductList)
                            {
                                // The product rows are inserted through the same transaction,
                                // after the delete script has run.
                                addPacketOrderProduct(item, transaction);
                            }
                            transaction.Commit();
                            return true;
                        }
                        catch
                        {
                            transaction.Rollback();
                            throw;
                        }
                        finally
                        {
                            conn.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every listed packet and its product rows in one transaction, so either all of
        /// them go or none do. A null array returns false without taking the lock or opening a
        /// connection.
        /// </summary>
        public bool DeletePacket(OnlineShop currentShop, long[] PacketID)
        {
            if (PacketID == null)
            {
                return false;
            }
            lock (currentShop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            StringBuilder strSql = new StringBuilder();
                            var sql = "delete from ALI_ORDER_PACKET where  PACKAGEID={0};delete from ALI_PACKET_PRODUCT where PACKET_ID={0};";
                            foreach (var item in PacketID)
                            {
                                strSql.AppendFormat(sql, item);
                            }
                            // All the delete pairs run in one ExecuteNonQuery call.
                            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql.ToString());
                            transaction.Commit();
                            return true;
                        }
                        catch
                        {
                            transaction.Rollback();
                            throw;
                        }
                        finally
                        {
                            conn.Close();
                        }
                    }
                }

            }
        }
    }
}
