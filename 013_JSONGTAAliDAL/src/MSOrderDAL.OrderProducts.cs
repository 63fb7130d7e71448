/* 
 * 说明：速卖订单DAL类
*/

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using JSON.GTA.Ali.Entity;
using System.Collections;
using HtmlAgilityPack;
using System.Data.Common;
using System.Web.UI;
using System.Web;
using Newtonsoft.Json;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using JSON.GTA.Logistics;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 速卖订单DAL类
    /// </summary>
    public partial class MSOrderDAL : IMSOrderDAL
    {
        /// <summary>
        /// Stores, updates, removes and reloads the products of marketplace orders, together with
        /// their packets, in each shop's SQLite databases. Every public method locks on the
        /// OnlineShop object and opens connections from that shop's connection strings. The
        /// multi-statement writers run one transaction, commit only after every statement has run,
        /// and roll back on failure. addOrderProduct is the exception: it runs inside a transaction
        /// the caller owns and returns the new row id. SetOrderInfo goes the other way, rebuilding
        /// an AliOrder in memory from the order, product, packet, packet-product and buyer tables,
        /// plus the logistics list from the shop's common database.
        /// </summary>
        private int addOrderProduct(AliOrderProduct orderProduct, SQLiteTransaction transaction)
        {
            // The INSERT and a select of last_insert_rowid() share one command text, so the same
            // ExecuteScalar call both writes the row and reads back its rowid.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into ALI_ORDER_PRODUCT(");
            // The column list and the VALUES list that follows are matched by position, so a
            // column added to one list must be added at the same spot in the other and given a
            // parameter below.
            strSql.Append(" ORDER_ID, REMARK, LOGISTICS_NAME, LOT_NUM, TOTAL_AMOUNT, PRODUCT_SNAPURL, SKU, DELIVERYTIME, PRODUCT_ID, PRODUCT_IMAGE_PATH, PRODUCT_NAME, FREIGHTCOMMITDAY, STORECODE, UNITPRICE, QUANTITY, PRODUCT_UNIT, PRODUCT_IMAGE_URL, IsCustomOrderPro, ChildId, SellerOperator,UnitWeight,CategoryId,UnitCost,PackageWidth,PackageLength,PackageHeight,ENDeclareName,CHDeclareName,DeclaredValue,DeclaredWeight,DeclareJson,SendGoodsOperator");
            strSql.Append(") values (");
            strSql.Append("@ORDER_ID,@REMARK,@LOGISTICS_NAME,@LOT_NUM,@TOTAL_AMOUNT,@PRODUCT_SNAPURL,@SKU,@DELIVERYTIME,@PRODUCT_ID,@PRODUCT_IMAGE_PATH,@PRODUCT_NAME,@FREIGHTCOMMITDAY,@STORECODE,@UNITPRICE,@QUANTITY,@PRODUCT_UNIT,@PRODUCT_IMAGE_URL,@IsCustomOrderPro,@ChildId,@SellerOperator,@UnitWeight,@CategoryId,@UnitCost,@PackageWidth,@PackageLength,@PackageHeight,@ENDeclareName,@CHDeclareName,@DeclaredValue,@DeclaredWeight,@DeclareJson,@SendGoodsOperator");
            strSql.Append("); ");
            // Selecting last_insert_rowid() from the table gives one row per table row, each
            // holding the same connection-wide value. ExecuteScalar reads only the first of them,
            // and the table holds at least the row just inserted.
            strSql.Append("select last_insert_rowid() from ALI_ORDER_PRODUCT;");
            // LOGISTICS_NAME falls back to an empty string when the product has no Logistics
            // object. DeclareJson is built by GetJsonDeclare, and SendGoodsOperator is cast to
            // byte to fit its DbType.Byte parameter.
            SQLiteParameter[] sqlParams = new SQLiteParameter[]{
                new SQLiteParameter("@ORDER_ID",DbType.Int64,8) {Value = orderProduct.OrderID},
                new SQLiteParameter("@REMARK",DbType.String,500) {Value = orderProduct.Remark},
                new SQLiteParameter("@LOGISTICS_NAME",DbType.String,100) {Value =orderProduct.Logistics !=null?orderProduct.Logistics.ServiceName:string.Empty},
                new SQLiteParameter("@LOT_NUM",DbType.Int64) {Value = orderProduct.LotNum},
                new SQLiteParameter("@TOTAL_AMOUNT",DbType.Double) {Value = orderProduct.TotalAmount},
                new SQLiteParameter("@PRODUCT_SNAPURL",DbType.String,500) {Value = orderProduct.ProductSnapUrl},
                new SQLiteParameter("@SKU",DbType.String,1000) {Value = orderProduct.SKU},
                new SQLiteParameter("@DELIVERYTIME",DbType.String,100) {Value = orderProduct.DeliveryTime},
                new SQLiteParameter("@PRODUCT_ID",DbType.Int64,8) {Value = orderProduct.ProductID},
                new SQLiteParameter("@PRODUCT_IMAGE_PATH",DbType.String,500) {Value = orderProduct.ProductRelativeImagePath},
                new SQLiteParameter("@PRODUCT_NAME",DbType.String,1000) {Value = orderProduct.ProductName},
                new SQLiteParameter("@FREIGHTCOMMITDAY",DbType.Int64) {Value = orderProduct.FreightCommitDay},
                new SQLiteParameter("@STORECODE",DbType.String,1000) {Value = orderProduct.StoreCode},
                new SQLiteParameter("@UNITPRICE",DbType.Double) {Value = orderProduct.ProductUnitPrice},
                new SQLiteParameter("@QUANTITY",DbType.Int64) {Value = orderProduct.Quantity},
                new SQLiteParameter("@PRODUCT_UNIT",DbType.String,30) {Value = orderProduct.ProductUnit},
                new SQLiteParameter("@PRODUCT_IMAGE_URL",DbType.String,500) {Value = orderProduct.ProductImageUrl},
                new SQLiteParameter("@IsCustomOrderPro",DbType.Boolean) { Value = orderProduct.IsCustomOrderPro },
                new SQLiteParameter("@ChildId",DbType.Int64) { Value =orderProduct.ChildId },                
                new SQLiteParameter("@SellerOperator",DbType.String,63) { Value =orderProduct.SellerOperator },
                new SQLiteParameter("@UnitWeight",DbType.Double) { Value =orderProduct.UnitWeight },
                new SQLiteParameter("@CategoryId",DbType.Int64) { Value =orderProduct.CategoryId },
                new SQLiteParameter("@UnitCost",DbType.Double) { Value =orderProduct.UnitCost },
                new SQLiteParameter("@PackageWidth",DbType.Int64) { Value =orderProduct.PackageWidth },
                new SQLiteParameter("@PackageLength",DbType.Int64) { Value =orderProduct.PackageLength },
                new SQLiteParameter("@PackageHeight",DbType.Int64) { Value =orderProduct.PackageHeight },
                new SQLiteParameter("@ENDeclareName",DbType.String,50) { Value =orderProduct.ENDeclareName },
                new SQLiteParameter("@CHDeclareName",DbType.String,50) { Value =orderProduct.CHDeclareName },
                new SQLiteParameter("@DeclaredValue",DbType.Double) { Value =orderProduct.DeclaredValue },
                new SQLiteParameter("@DeclaredWeight",DbType.Double) { Value =orderProduct.DeclaredWeight },
                new SQLiteParameter("@DeclareJson",DbType.String,1000) { Value =orderProduct.GetJsonDeclare() },
                new SQLiteParameter("@SendGoodsOperator",DbType.Byte) { Value =(byte)orderProduct.SendGoodsOperator }
                };
            // The command is bound to the transaction's own connection and to the transaction, so
            // the insert commits or rolls back with the caller's other statements. This method
            // never commits and never closes the connection.
            using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), transaction.Connection, transaction))
            {
                cmd.Parameters.AddRange(sqlParams);
                // SQLite returns the rowid as a 64-bit integer and Convert.ToInt32 narrows it to
                // int. A rowid above int.MaxValue makes Convert.ToInt32 throw OverflowException.
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// 更新订单产品申报重量
        /// </summary>
        /// <param name="currentShop">当前店铺对象</param>
        /// <param name="orderProduct">产品信息</param>
        /// <param name="weight">申报重量</param>
        public bool UpdateOrderProductWeight(OnlineShop currentShop, AliOrderProduct orderProduct, double weight)
        {
            // The lock serializes calls made through these methods for the same OnlineShop
            // instance. Callers holding different instances for one shop are not serialized with
            // each other.
            lock (currentShop)
            {
                // An exception from opening the connection or running the update passes out to the
                // caller. No transaction is used, because only one statement runs.
                try
                {
                    // Each call opens its own connection from the shop's order connection string,
                    // and the using block closes it again.
                    using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                    {
                        conn.Open();
                        //处理产品
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("update ALI_ORDER_PRODUCT set ");
                        strSql.Append(" DeclaredWeight = @DeclaredWeight ");
                        // The row is matched on the product's table ID, not on its ProductID. Only
                        // the DeclaredWeight column changes.
                        strSql.Append(" where ID=@ID ");
                        using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), conn))
                        {
                            cmd.Parameters.AddWithValue("@DeclaredWeight", weight);
                            cmd.Parameters.AddWithValue("@ID", orderProduct.ID);

                            // The result is true only if a row matched. An ID missing from the
                            // table gives false, not an exception.
                            return cmd.ExecuteNonQuery() > 0;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 更新订单优选物流
        /// </summary>
        /// <param name="currentShop">当前店铺对象</param>
        /// <param name="order">速卖通订单</param>
        public bool UpdateOrderPreferredChannel(OnlineShop currentShop, AliOrder order)
        {
            // Same per-shop lock as the other writers. It keeps this two-table update from
            // interleaving with the other methods' changes to the same shop.
            lock (currentShop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    // One transaction covers the order row and all of its packet rows, so the new
                    // estimated freight and the packets' logistics JSON are stored together or not
                    // at all.
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            StringBuilder strSql = new StringBuilder();
                            strSql.Append("update ALI_ORDER_Info set ");
                            strSql.Append(" EstimateFreight = @EstimateFreight ");
                            // ID here is the order's table key, the same key ali_order_packet
                            // refers to as order_autoID.
                            strSql.Append(" where ID=@ID ");
                            SQLiteParameter[] sqlParams = new SQLiteParameter[]{
                                new SQLiteParameter("@EstimateFreight",order.EstimateFreight),
                                new SQLiteParameter("@ID",order.ID)                                    
                            };
                            // This SqliteHelper overload runs the statement on the given
                            // transaction, and so on its connection.
                            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql.ToString(), sqlParams);

                            // Each packet's LogisticsJson is rewritten from
                            // GetPackageLogisticsJsonString and matched by packageid. A null
                            // OrderPacketInfoList throws inside the try, which rolls back the
                            // freight update as well.
                            foreach (var item in order.OrderPacketInfoList)
                            {
                                strSql = new StringBuilder();
                                strSql.Append("update ali_order_packet set ");
                                strSql.Append(" LogisticsJson = @LogisticsJson ");
                                strSql.Append(" where packageid=@ID ");

                                sqlParams = new SQLiteParameter[]{
                                    new SQLiteParameter("@LogisticsJson",item.GetPackageLogisticsJsonString()),
                                    new SQLiteParameter("@ID",item.PackageID)
                                };

                                SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql.ToString(), sqlParams);
                            }

                            // Commit happens only after the order row and every packet row have
                            // been updated.
                            transaction.Commit();
                            return true;
                        }
                        catch
                        {
                            // Any failure undoes both updates and is reported as false, without
                            // throwing. UpdateOrderProduct and RemoveProduct rethrow instead.
                            transaction.Rollback();
                            return false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 更新订单产品
        /// </summary>
        /// <param name="currentShop">当前店铺对象</param>
        /// <param name="order">速卖通订单</param>
        /// <param name="orderProduct">产品信息</param>
        /// <param name="addedPackets">新增包裹集合</param>
        /// <param name="removePackets">移除包裹集合</param>
        /// <param name="updatePackets">修改重量包裹集合</param>
        public bool UpdateOrderProduct(OnlineShop currentShop, AliOrder order, AliOrderProduct orderProduct, IList<OrderPacketInfo> addedPackets, Dictionary<OrderPacketInfo, PacketOrderProduct> removePackets, Dictionary<OrderPacketInfo, PacketOrderProduct> updatePackets)
        {
            // Per-shop lock, held for the whole transaction below.
            lock (currentShop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    // The product update, the new packets, the packet deletions and the
                    // packet-product updates all share this transaction. The caller never sees a
                    // half-applied change.
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            //处理产品
                            StringBuilder strSql = new StringBuilder();
                            // The SET list covers every column addOrderProduct inserts except
                            // IsCustomOrderPro and SendGoodsOperator. Those two keep the values
                            // they had when inserted.
                            strSql.Append("update ALI_ORDER_PRODUCT set ");
                            strSql.Append(" ORDER_ID = @ORDER_ID , ");
                            strSql.Append(" REMARK = @REMARK , ");
                            strSql.Append(" LOGISTICS_NAME = @LOGISTICS_NAME , ");
                            strSql.Append(" LOT_NUM = @LOT_NUM , ");
                            strSql.Append(" TOTAL_AMOUNT = @TOTAL_AMOUNT , ");
                            strSql.Append(" PRODUCT_SNAPURL = @PRODUCT_SNAPURL , ");
                            strSql.Append(" SKU = @SKU , ");
                            strSql.Append(" DELIVERYTIME = @DELIVERYTIME , ");
                            strSql.Append(" PRODUCT_ID = @PRODUCT_ID , ");
                            strSql.Append(" PRODUCT_IMAGE_PATH = @PRODUCT_IMAGE_PATH , ");
                            strSql.Append(" PRODUCT_NAME = @PRODUCT_NAME , ");
                            strSql.Append(" FREIGHTCOMMITDAY = @FREIGHTCOMMITDAY , ");
                            strSql.Append(" STORECODE = @STORECODE , ");
                            strSql.Append(" UNITPRICE = @UNITPRICE , ");
                            strSql.Append(" QUANTITY = @QUANTITY , ");
                            strSql.Append(" PRODUCT_UNIT = @PRODUCT_UNIT,");
                            strSql.Append(" ChildId = @ChildId,");
                            strSql.Append(" SellerOperator = @SellerOperator,");
                            strSql.Append(" UnitWeight = @UnitWeight,");
                            strSql.Append(" CategoryId = @CategoryId,");
                            strSql.Append(" PackageWidth = @PackageWidth,");
                            strSql.Append(" PackageLength = @PackageLength,");
                            strSql.Append(" PackageHeight = @PackageHeight,");
                            strSql.Append(" ENDeclareName = @ENDeclareName,");
                            strSql.Append(" CHDeclareName = @CHDeclareName,");
                            strSql.Append(" DeclaredValue = @DeclaredValue,");
                            strSql.Append(" DeclaredWeight = @DeclaredWeight,");
                            strSql.Append(" UnitCost = @UnitCost,");
                            strSql.Append(" DeclareJson=@DeclareJson,");
                            strSql.Append(" PRODUCT_IMAGE_URL = @PRODUCT_IMAGE_URL ");
                            strSql.Append(" where ID=@ID ");
                            // Parameters are bound by name, so their order need not follow the SET
                            // clause. @ID picks the row by the product's table ID.
                            SQLiteParameter[] sqlParams = new SQLiteParameter[]{
                                new SQLiteParameter("@ID",DbType.Int64,8) { Value = orderProduct.ID },
                                new SQLiteParameter("@ORDER_ID",DbType.Int64,8) {Value = orderProduct.OrderID},
                                new SQLiteParameter("@REMARK",DbType.String,500) {Value = orderProduct.Remark},
                                new SQLiteParameter("@LOGISTICS_NAME",DbType.String,100) {Value =orderProduct.Logistics!=null?orderProduct.Logistics.ServiceName:string.Empty},
                                new SQLiteParameter("@LOT_NUM",DbType.Int64) {Value = orderProduct.LotNum},
                                new SQLiteParameter("@TOTAL_AMOUNT",DbType.Double) {Value = orderProduct.TotalAmount},
                                new SQLiteParameter("@PRODUCT_SNAPURL",DbType.String,500) {Value = orderProduct.ProductSnapUrl},
                                new SQLiteParameter("@SKU",DbType.String,1000) {Value = orderProduct.SKU},
                                new SQLiteParameter("@DELIVERYTIME",DbType.String,100) {Value = orderProduct.DeliveryTime},
                                new SQLiteParameter("@PRODUCT_ID",DbType.Int64,8) {Value = orderProduct.ProductID},
                                new SQLiteParameter("@PRODUCT_IMAGE_PATH",DbType.String,500) {Value = orderProduct.ProductRelativeImagePath},
                                new SQLiteParameter("@PRODUCT_NAME",DbType.String,1000) {Value = orderProduct.ProductName},
                                new SQLiteParameter("@FREIGHTCOMMITDAY",DbType.Int64) {Value = orderProduct.FreightCommitDay},
                                new SQLiteParameter("@STORECODE",DbType.String,1000) {Value = orderProduct.StoreCode},
                                new SQLiteParameter("@UNITPRICE",DbType.Double) {Value = orderProduct.ProductUnitPrice},
                                new SQLiteParameter("@QUANTITY",DbType.Int64) {Value = orderProduct.Quantity},
                                new SQLiteParameter("@PRODUCT_UNIT",DbType.String,30) {Value = orderProduct.ProductUnit},
                                new SQLiteParameter("@PRODUCT_IMAGE_URL",DbType.String,500) {Value = orderProduct.ProductImageUrl},
                                new SQLiteParameter("@ChildId",DbType.Int64) { Value =orderProduct.ChildId },
                                new SQLiteParameter("@SellerOperator",DbType.String,63) { Value =orderProduct.SellerOperator },
                                new SQLiteParameter("@UnitWeight",DbType.Double) { Value =orderProduct.UnitWeight },
                                new SQLiteParameter("@CategoryId",DbType.Int64) { Value =orderProduct.CategoryId },                                
                                new SQLiteParameter("@PackageWidth",DbType.Int64) { Value =orderProduct.PackageWidth },
                                new SQLiteParameter("@PackageLength",DbType.Int64) { Value =orderProduct.PackageLength },
                                new SQLiteParameter("@PackageHeight",DbType.Int64) { Value =orderProduct.PackageHeight },
                                new SQLiteParameter("@ENDeclareName",DbType.String,50) { Value =orderProduct.ENDeclareName },
                                new SQLiteParameter("@CHDeclareName",DbType.String,50) { Value =orderProduct.CHDeclareName },
                                new SQLiteParameter("@DeclaredValue",DbType.Double) { Value =orderProduct.DeclaredValue },
                                new SQLiteParameter("@DeclaredWeight",DbType.Double) { Value =orderProduct.DeclaredWeight },
                                new SQLiteParameter("@UnitCost",DbType.Double) { Value =orderProduct.UnitCost },
                                new SQLiteParameter("@DeclareJson",DbType.String,1000) { Value = orderProduct.GetJsonDeclare() }
                            };
                            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, strSql.ToString(), sqlParams);

                            //添加包裹
                            foreach (var packet in addedPackets)
                            {
                                this.AddOrderPacket(packet, transaction);
                                foreach (var pp in packet.PacketOrderProductList)
                                {
                                    this.addPacketOrderProduct(pp, transaction);
                                }
                            }

                            //删除包裹
                            foreach (var packet in removePackets)
                            {
                                if (packet.Value == null)
                                {
                                    // The packet-product IDs are joined into an IN list. For
                                    // example, a packet with product rows 5 and 7 gives "ID in
                                    // (5,7)", and the packet row itself is then deleted by its
                                    // PACKAGEID.
                                    string strQ = string.Format("delete from ALI_PACKET_PRODUCT where  ID in ({0});", string.Join(",", packet.Key.PacketOrderProductList.Select(s => s.ID)));
                                    string strQ2 = string.Format("delete from ALI_ORDER_PACKET where PACKAGEID={0};", packet.Key.PackageID);
                                    // Child rows in ALI_PACKET_PRODUCT are deleted before their
                                    // packet row in ALI_ORDER_PACKET.
                                    SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, strQ);
                                    SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, strQ2);
                                }
                                else
                                {
                                    // Joining a one-element array gives just that ID, so a value
                                    // with ID 12 produces "ID =12".
                                    string strQ = string.Format("delete from ALI_PACKET_PRODUCT where  ID ={0};",
                                        string.Join(",", new[] { packet.Value.ID }));
                                    SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, strQ);
                                }
                            }

                            // Only the dictionary values are read here. Each PacketOrderProduct is
                            // written through updatePacketOrderProduct on the shared transaction,
                            // and the key packet is not touched.
                            foreach (var updatePacket in updatePackets)
                            {
                                updatePacketOrderProduct(updatePacket.Value, transaction);
                            }

                            // Commit happens only after every added, removed and updated packet
                            // has been handled without error.
                            transaction.Commit();

                            return true;
                        }
                        catch
                        {
                            // The rollback undoes the product update and all packet changes, and
                            // then the original exception goes on to the caller.
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 移除产品
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="destOrder"></param>
        /// <param name="orderProduct"></param>
        /// <param name="removedPackets"></param>
        /// <param name="updatePackets"></param>
        public bool RemoveProduct(OnlineShop currentShop, AliOrder destOrder, AliOrderProduct orderProduct, IList<OrderPacketInfo> removedPackets, IList<OrderPacketInfo> updatePackets)
        {
            // Per-shop lock, held for the whole delete transaction.
            lock (currentShop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            // The product row is deleted by its table ID first. Packet cleanup
                            // follows in the same transaction, so all of it commits together.
                            string strQ = string.Format("delete from ALI_ORDER_PRODUCT where ID={0};", orderProduct.ID);
                            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, strQ);

                            // A null or empty list skips the packet deletes entirely.
                            if (removedPackets != null && removedPackets.Count > 0)
                            {
                                // The statements for all removed packets are gathered into two
                                // batches, run one after the other: first every packet-product
                                // delete, then every packet delete. For example, packets 101 (rows
                                // 1 and 2) and 102 (row 3) give two "ID in" deletes in the first
                                // batch and two PACKAGEID deletes in the second.
                                string strQ1 = "";
                                string strQ2 = "";
                                foreach (var packet in removedPackets)
                                {
                                    strQ1 += string.Format("delete from ALI_PACKET_PRODUCT where  ID in ({0});", string.Join(",", packet.PacketOrderProductList.Select(s => s.ID)));
                                    strQ2 += string.Format("delete from ALI_ORDER_PACKET where PACKAGEID={0};", packet.PackageID);
                                }
                                SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, strQ1);
                                SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, strQ2);
                            }

                            // For each packet that stays, only the rows still in its
                            // PacketOrderProductList are kept, and every other ALI_PACKET_PRODUCT
                            // row with that packet_id is deleted.
                            if (updatePackets != null && updatePackets.Count > 0)
                            {
                                foreach (var updatePacket in updatePackets)
                                {
                                    // For example, a list with IDs 4 and 9 for packet 101 deletes
                                    // the rows of packet 101 whose ID is neither 4 nor 9.
                                    var list = string.Join(",", updatePacket.PacketOrderProductList.Select(s => s.ID));
                                    // If the packet's list is empty the delete is skipped, and the
                                    // packet's existing product rows stay as they are.
                                    if (!string.IsNullOrEmpty(list))
                                    {
                                        SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, string.Format("delete from ALI_PACKET_PRODUCT where  ID not in ({0}) and packet_id ={1}", list, updatePacket.PackageID));
                                    }
                                }
                            }

                            // Commit covers the product delete and all packet changes.
                            transaction.Commit();
                            return true;
                        }
                        catch
                        {
                            // The rollback restores the product and packet rows, and the exception
                            // is rethrown to the caller.
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 操作完成之后回调的方法
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="aliOrder"></param>
        /// <param name="markArray"></param>
        public void SetOrderInfo(OnlineShop currentShop, AliOrder aliOrder, MemberMark[] markArray)
        {
            // Holds the shop lock while loading the order. It only reads, so it uses no
            // transaction, and each query goes through SqliteHelper with the connection string.
            lock (currentShop)
            {

                MemberMark[] curMarkArray = markArray;
                // The filter uses the order's table ID. Product rows are filtered below by
                // OrderID, a different field.
                string postStr = string.Format(" where ID={0}", aliOrder.ID);

                string sqlOrder = "select * from ALI_ORDER_INFO " + postStr;
                // The order row is read first, because getEntity refills aliOrder from it.
                // Everything loaded afterwards hangs off that refreshed object.
                using (DataSet destOrderSet = SqliteHelper.ExecuteDataSet(currentShop.OrderConnectionString, CommandType.Text, sqlOrder))
                {
                    using (DataTable destOrderTable = destOrderSet.Tables[0])
                    {
                        if (destOrderTable != null)
                        {
                            //目的订单
                            aliOrder = getEntity(currentShop, destOrderTable.Rows[0], aliOrder, curMarkArray);
                        }
                    }
                }
                #region 加载订单产品
                List<AliOrderProduct> odpList = new List<AliOrderProduct>();
                // For a merged order, the child orders are loaded by this order's ID. Their
                // products are then flattened into this order's OrderProducts, so children with 2
                // and 3 products give 5 entries.
                if (aliOrder.MergeFlag)
                {
                    //将合并的订单加载出来，再将订单产品添加到当前订单。
                    aliOrder.ChildOrders = getOrder(currentShop, Convert.ToInt64(aliOrder.ID)).ToArray();
                    foreach (var item in aliOrder.ChildOrders)
                    {
                        odpList.AddRange(item.OrderProducts);
                    }
                    aliOrder.OrderProducts = odpList.ToArray();
                }
                else
                {
                    // For a normal order, products are selected by OrderID, the value
                    // addOrderProduct writes into ORDER_ID. The order's table ID is not used here.
                    string strErr = string.Format("select * from ali_order_product where order_id={0}", aliOrder.OrderID);

                    using (DataSet odSet = SqliteHelper.ExecuteDataSet(currentShop.OrderConnectionString, CommandType.Text, strErr))
                    {
                        foreach (DataRow dr in odSet.Tables[0].Rows)
                        {
                            // Each product row is mapped by getEntityProduct with the order as its
                            // parent. The third argument is passed as null.
                            odpList.Add(getEntityProduct(dr, aliOrder, null));
                        }
                        aliOrder.OrderProducts = odpList.ToArray();
                    }
                }
                #endregion

                #region 加载订单包裹
                // The logistics list comes from the shop's common database, not the order
                // database. The full list is handed to setOrderPacketInfoList, which matches
                // packets against it.
                DALLogistics dal = new DALLogistics()
                {
                    ConnectionString = currentShop.CommonDBConnStr
                };

                var logistics = dal.GetAllLogistics().ToList();

                // The packet list is cleared first, so setOrderPacketInfoList builds it from the
                // rows read here. Packets are linked to the order through order_autoID, the
                // order's table ID.
                aliOrder.OrderPacketInfoList = null;
                var sql = string.Format("select * from ali_order_packet where order_autoID={0}", aliOrder.ID);
                using (DataSet ds = SqliteHelper.ExecuteDataSet(currentShop.OrderConnectionString, CommandType.Text, sql))
                {
                    var prevOrder = ds.Tables[0];
                    // DataTable.Select with no filter returns every row of the packet result.
                    setOrderPacketInfoList(aliOrder, prevOrder.Select(), logistics);
                }

                // The distinct, non-null package IDs are collected for a single IN query. Packets
                // 101, 101 and 102 give the list "101,102".
                var packetIDs = new List<long>();
                foreach (var packet in aliOrder.OrderPacketInfoList)
                {
                    if (packet != null && !packetIDs.Contains(packet.PackageID))
                    {
                        packetIDs.Add(packet.PackageID);
                    }
                }
                // All packet-product rows for the order are read in one query and then split by
                // packet in memory.
                var sqlPacket = string.Format("select * from ali_packet_product where packet_id in ({0})", string.Join(",", packetIDs));

                using (DataSet ds = SqliteHelper.ExecuteDataSet(currentShop.OrderConnectionString, CommandType.Text, sqlPacket))
                {
                    var prevPacket = ds.Tables[0];
                    foreach (OrderPacketInfo packet in aliOrder.OrderPacketInfoList)
                    {
                        // DataTable.Select filters the loaded rows by packet_id.
                        // getPacketOrderProduct then pairs them with aliOrder.OrderProducts, which
                        // is why the products are loaded before the packets.
                        var drs = prevPacket.Select("packet_id='" + packet.PackageID + "'");
                        packet.PacketOrderProductList = getPacketOrderProduct(currentShop, packet, drs, aliOrder.OrderProducts).ToArray();
                    }
                }
                #endregion

                #region 加载买家信息
                // Buyer details are reloaded only when the order already has a BuyerInfo, looked
                // up by its LoginId. A null LoginId is sent as DBNull, and in SQL "= NULL" matches
                // no row.
                if (aliOrder.BuyerInfo != null)
                {
                    string str = " select * from ali_buyer_personinfo where LOGINID=@LOGINID";
                    SQLiteParameter[] buyerParams = new SQLiteParameter[] {
                        new SQLiteParameter("@LOGINID", (object)aliOrder.BuyerInfo.LoginId ?? DBNull.Value)
                    };
                    using (DataSet set = SqliteHelper.ExecuteDataSet(currentShop.OrderConnectionString, CommandType.Text, str, buyerParams))
                    {
                        using (DataTable dt = set.Tables[0])
                        {
                            // If no buyer row is found, the BuyerInfo set earlier is left as it
                            // is.
                            if (dt.Rows.Count > 0)
                            {
                                aliOrder.BuyerInfo = getEntityPersonInfo(currentShop, dt.Rows[0]);
                            }
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// 更新产品链接
        /// </summary>
        /// <param name="currentShop">当前店铺信息</param>
        /// <param name="pop">当前操作产品</param>
        /// <param name="sourceUrl">来源链接</param>
        /// <returns>操作是否成功</returns>
        public bool UpdateProductSoureUrl(OnlineShop currentShop, AliOrderProduct pop, string sourceUrl)
        {
            // A null product returns false before the lock is taken and before any database is
            // touched.
            if (pop == null)
            {
                return false;
            }
            lock (currentShop)
            {
                // This statement updates every ali_product row with the product's ProductID. That
                // table lives in the shop's product database, not its order database.
                string strSQL = "update ali_product set source =@source  where  product_id=@product_id";
                SQLiteParameter[] arr = new SQLiteParameter[] { 
                        new SQLiteParameter("@source",DbType.String,500){Value=sourceUrl}, 
                        new SQLiteParameter("@product_id",DbType.Int64,8){Value=pop.ProductID}
                };
                // The two updates go to different databases with no shared transaction. If the
                // second one throws, the first stays applied.
                SqliteHelper.ExecuteNonQuery(currentShop.ProductConnectionString, CommandType.Text, strSQL, arr);


                // Only this order product row, matched by its table ID, gets the new SOURCE_URL.
                string sqlStr = "update ali_order_product set SOURCE_URL=@SOURCE_URL where ID=@ID";

                SQLiteParameter[] arr1 = new SQLiteParameter[] { 
                        new SQLiteParameter("@SOURCE_URL",DbType.String,500){Value=sourceUrl}, 
                        new SQLiteParameter("@ID",DbType.Int64,8){Value=pop.ID}};
                SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sqlStr, arr1);
                // The result is true whenever neither statement throws, even if either update
                // matched no rows.
                return true;
            }
        }

    }
}
