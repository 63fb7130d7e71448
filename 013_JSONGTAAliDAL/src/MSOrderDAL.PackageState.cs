/*
 * Writes package (shipment) state and related order data into each shop's SQLite order database.
 * Every public method locks the OnlineShop object and works on a connection built from its
 * OrderConnectionString, so writes for one shop run one at a time. UpdatePackageInfo and
 * AddOrderProduct use a transaction to store a package, its order product rows and its
 * package-product link rows together. The private helpers take the caller's transaction and join
 * that unit of work. The other methods are single-statement updates of status, delivery, contact
 * and out-of-stock columns.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Data.SQLite;
using JSON.GTA.Ali.Entity;
using JSON.GTA;
using JSON.GTA.Entity;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// MSOrder的数据层处理
    /// </summary>
    public partial class MSOrderDAL : IMSOrderDAL
    {

        /// <summary>
        /// Saves a package with its link rows in one transaction: it deletes the package's link
        /// rows, upserts or inserts the package row, makes sure each linked order product row
        /// exists, then inserts a fresh link row for each entry. A failure rolls back and rethrows,
        /// so the method returns true or throws and never returns false.
        /// </summary>
        public bool UpdatePackageInfo(OnlineShop currentShop, JSON.GTA.Ali.Entity.OrderPacketInfo package)
        {
            // Locking on the shop object stops this method's statements from interleaving with
            // other writes in this class that lock the same shop.
            lock (currentShop)
            {
                using (SQLiteConnection myConn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    myConn.Open();

                    using (SQLiteTransaction myTrans = myConn.BeginTransaction())
                    {
                        try
                        {
                            // Clears the package's link rows so the loop below can rebuild them
                            // from PacketOrderProductList. For a package with no id yet (PackageID
                            // 0 or below), this deletes only rows that carry that same id value.
                            String packageProductDelSQL = "delete from ALI_PACKET_PRODUCT where PACKET_ID=" + package.PackageID;
                            SqliteHelper.ExecuteNonQuery(myTrans, CommandType.Text, packageProductDelSQL);
                            // This parameter array serves the statements for an existing package
                            // and the INSERT statement for a new one. The INSERT statement for a
                            // new one simply does not use @PACKAGEID. A
                            // missing Logistics object is stored as empty display and service
                            // names.
                            SQLiteParameter[] param = {
                                                          new SQLiteParameter("@PACKAGEID", DbType.Int64){ Value = package.PackageID },
                                                            new SQLiteParameter("@ORDER_AUTOID", DbType.Int64){ Value = package.ShipOrder.ID},
                                                            new SQLiteParameter("@PACKAGE_CODE", DbType.String,100){ Value = package.PackageCode },
                                                            new SQLiteParameter("@LOGISTICS_DISPLAY_NAME", DbType.String,100){ Value = package.Logistics==null?String.Empty:package.Logistics.DisplayName },
                                                            new SQLiteParameter("@LOGISTICS_SERVICE_NAME", DbType.String,100){ Value = package.Logistics==null?String.Empty:package.Logistics.ServiceName},
                                                            new SQLiteParameter("@GOODSSENDTIME", DbType.DateTime ){ Value = package.GoodsSendTime},
                                                            new SQLiteParameter("@TRACKINGNUMBER", DbType.String,100){ Value = package.TrackingNumber },
                                                            new SQLiteParameter("@TRACKING_WEBSITE", DbType.String,1000){ Value = package.TrackingWebsite },
                                                            new SQLiteParameter("@RECEIVESTATUS", DbType.String,100){ Value = package.ReceiveStatus },
                                                            new SQLiteParameter("@GmtReceived", DbType.DateTime){ Value = package.GmtReceived},
                                                            new SQLiteParameter("@GENERATE_DATETIME", DbType.DateTime){ Value = DateTime.Now},
                                                            new SQLiteParameter("@MEMO", DbType.String,500){ Value = package.Memo },
                                                            new SQLiteParameter("@THIRDPARTY_LOGISTICS", DbType.String,100){ Value = package.ThirdpartyLogistics },
                                                            new SQLiteParameter("@ERROR_MESSAGE", DbType.String,500){ Value = package.ErrorMessage },
                                                            new SQLiteParameter("@SUBMIT_SUCCESS_ORDERS", DbType.String,500){ Value = package.SubmitSuccessOrders},
                                                            new SQLiteParameter("@ISSUBMIT", DbType.Boolean){ Value = package.IsSubmit},
                                                            new SQLiteParameter("@WEIGHT", DbType.Double){Value = package.Weight},
                                                          new SQLiteParameter("@FREIGHT", DbType.Double){Value = package.Freight},
                                                          new SQLiteParameter("@DeclareValue", DbType.String,200){Value = package.DeclareValue},
                                                          new SQLiteParameter("@PostAccountId", DbType.String,500){ Value = package.PostAccountId},
                                                          new SQLiteParameter("@PostAccountName", DbType.String,200){ Value = package.PostAccountName},
                                                          new SQLiteParameter("@PostAccountAddress", DbType.String,500){ Value = package.PostAccountAddress},
                                                          new SQLiteParameter("@ReturnPostOffice", DbType.String,200){ Value = package.ReturnPostOffice},
                                                          new SQLiteParameter("@DeliveryCount", DbType.Int32){Value = package.DeliveryCount},
                                                          new SQLiteParameter("@DRPError", DbType.String,500){Value = package.DRPErrorMessage},
                                                          new SQLiteParameter("@LogisticsJson", DbType.String,1000){Value=package.GetPackageLogisticsJsonString()}
                                                      };
                            // A positive PackageID means the row may already exist and keeps its
                            // id; otherwise the database assigns a new id.
                            if (package.PackageID > 0)
                            {
                                StringBuilder packagesql = new StringBuilder();
                                // A missing row is inserted first. The row is then updated in
                                // place, so columns not listed here, such as the logistics
                                // company, account and channel, keep their stored values.
                                packagesql.AppendLine("INSERT OR IGNORE INTO [ALI_ORDER_PACKET]");
                                // The column list and the VALUES list must stay in the same order,
                                // one to one, or values land in the wrong columns.
                                packagesql.AppendLine("    ([PACKAGEID], [ORDER_AUTOID], [PACKAGE_CODE], [LOGISTICS_DISPLAY_NAME], [LOGISTICS_SERVICE_NAME], [GOODSSENDTIME], [TRACKINGNUMBER], [TRACKING_WEBSITE], [RECEIVESTATUS], [GmtReceived], [GENERATE_DATETIME], [MEMO], [THIRDPARTY_LOGISTICS], [ERROR_MESSAGE], [SUBMIT_SUCCESS_ORDERS], [ISSUBMIT], [WEIGHT], [FREIGHT], [DeclareValue], [PostAccountId], [PostAccountName], [PostAccountAddress],[ReturnPostOffice],[DeliveryCount],[DRPError],[LogisticsJson])");
                                packagesql.AppendLine(" VALUES ");
                                packagesql.AppendLine("    (@PACKAGEID , @ORDER_AUTOID , @PACKAGE_CODE , @LOGISTICS_DISPLAY_NAME , @LOGISTICS_SERVICE_NAME , @GOODSSENDTIME , @TRACKINGNUMBER , @TRACKING_WEBSITE , @RECEIVESTATUS , @GmtReceived, @GENERATE_DATETIME , @MEMO , @THIRDPARTY_LOGISTICS , @ERROR_MESSAGE , @SUBMIT_SUCCESS_ORDERS , @ISSUBMIT , @WEIGHT , @FREIGHT , @DeclareValue , @PostAccountId , @PostAccountName , @PostAccountAddress , @ReturnPostOffice ,@DeliveryCount ,@DRPError,@LogisticsJson);");
                                // This UPDATE also runs right after a fresh INSERT and rewrites
                                // the same values, so both cases end with identical column
                                // contents.
                                packagesql.AppendLine("UPDATE [ALI_ORDER_PACKET] SET [ORDER_AUTOID]=@ORDER_AUTOID, [PACKAGE_CODE]=@PACKAGE_CODE, [LOGISTICS_DISPLAY_NAME]=@LOGISTICS_DISPLAY_NAME, [LOGISTICS_SERVICE_NAME]=@LOGISTICS_SERVICE_NAME, [GOODSSENDTIME]=@GOODSSENDTIME, [TRACKINGNUMBER]=@TRACKINGNUMBER, [TRACKING_WEBSITE]=@TRACKING_WEBSITE, [RECEIVESTATUS]=@RECEIVESTATUS, [GmtReceived]=@GmtReceived, [GENERATE_DATETIME]=@GENERATE_DATETIME, [MEMO]=@MEMO, [THIRDPARTY_LOGISTICS]=@THIRDPARTY_LOGISTICS, [ERROR_MESSAGE]=@ERROR_MESSAGE, [SUBMIT_SUCCESS_ORDERS]=@SUBMIT_SUCCESS_ORDERS, [ISSUBMIT]=@ISSUBMIT, [WEIGHT]=@WEIGHT, [FREIGHT]=@FREIGHT, [DeclareValue]=@DeclareValue, [PostAccountId]=@PostAccountId, [PostAccountName]=@PostAccountName, [PostAccountAddress]=@PostAccountAddress, [ReturnPostOffice]=@ReturnPostOffice, [DeliveryCount]=@DeliveryCount, [DRPError]=@DRPError, [LogisticsJson]=@LogisticsJson WHERE [PACKAGEID]=@PACKAGEID;");
                                // The INSERT OR IGNORE and the UPDATE go in one command text and
                                // run together inside the transaction.
                                SqliteHelper.ExecuteNonQuery(myTrans, CommandType.Text, packagesql.ToString(), param);

                            }
                            else
                            {
                                //插入并返回自动增长编号
                                StringBuilder packagesql = new StringBuilder();
                                packagesql.AppendLine("INSERT INTO [ALI_ORDER_PACKET]");
                                packagesql.AppendLine("    ([ORDER_AUTOID], [PACKAGE_CODE], [LOGISTICS_DISPLAY_NAME], [LOGISTICS_SERVICE_NAME], [GOODSSENDTIME], [TRACKINGNUMBER], [TRACKING_WEBSITE], [RECEIVESTATUS], [GmtReceived],[GENERATE_DATETIME], [MEMO], [THIRDPARTY_LOGISTICS], [ERROR_MESSAGE], [SUBMIT_SUCCESS_ORDERS], [ISSUBMIT], [WEIGHT], [FREIGHT], [DeclareValue], [PostAccountId], [PostAccountName], [PostAccountAddress],[ReturnPostOffice],[DeliveryCount],[DRPError],[LogisticsJson])");
                                packagesql.AppendLine(" VALUES ");
                                packagesql.AppendLine("    (@ORDER_AUTOID , @PACKAGE_CODE , @LOGISTICS_DISPLAY_NAME , @LOGISTICS_SERVICE_NAME , @GOODSSENDTIME , @TRACKINGNUMBER , @TRACKING_WEBSITE , @RECEIVESTATUS , @GmtReceived, @GENERATE_DATETIME , @MEMO , @THIRDPARTY_LOGISTICS , @ERROR_MESSAGE , @SUBMIT_SUCCESS_ORDERS , @ISSUBMIT , @WEIGHT , @FREIGHT , @DeclareValue , @PostAccountId , @PostAccountName , @PostAccountAddress , @ReturnPostOffice,@DeliveryCount,@DRPError,@LogisticsJson );");
                                // last_insert_rowid() gives the id of the row just inserted on
                                // this connection. The FROM clause repeats that value once per
                                // table row, and ExecuteScalar takes the first. The parsed id is
                                // written back to package.PackageID before the link rows are
                                // written. This matters because addPacketOrderProduct reads the id
                                // through op.OwnPacket, which must therefore be this package
                                // object.
                                packagesql.AppendLine("select last_insert_rowid() from ALI_ORDER_PACKET;"); 
                                package.PackageID = long.Parse(  SqliteHelper.ExecuteScalar(myTrans, CommandType.Text, packagesql.ToString(), param).ToString());
                            }

                            // Each entry links one order product to this package. Its order
                            // product row is inserted only when missing, but its link row is
                            // always inserted.
                            foreach (PacketOrderProduct op in package.PacketOrderProductList)
                            {
                                //若记录不存在则写入数据,这样屏蔽执行quantity的update
                                if (Convert.ToInt32(SqliteHelper.ExecuteScalar(myTrans, CommandType.Text, String.Format("select count(1) from ALI_ORDER_PRODUCT where ORDER_ID={0} and PRODUCT_ID={1}", op.OrderID, op.ProductID), null)) == 0)
                                {
                                    // The existence check uses the link's OrderID and ProductID,
                                    // while the inserted values come from op.Product.
                                    AliOrderProduct oProduct = op.Product;
                                    StringBuilder orderproductsql = new StringBuilder();
                                    orderproductsql.Append("insert into ALI_ORDER_PRODUCT(");
                                    orderproductsql.Append(" ORDER_ID, REMARK, LOGISTICS_NAME, LOT_NUM, TOTAL_AMOUNT, PRODUCT_SNAPURL, SKU, DELIVERYTIME, PRODUCT_ID, PRODUCT_IMAGE_PATH, PRODUCT_NAME, FREIGHTCOMMITDAY, STORECODE, UNITPRICE, QUANTITY, PRODUCT_UNIT, PRODUCT_IMAGE_URL, IsCustomOrderPro, ChildId, SellerOperator,UnitWeight,CategoryId,UnitCost,PackageWidth,PackageLength,PackageHeight,ENDeclareName,CHDeclareName,DeclaredValue,DeclaredWeight,DeclareJson");
                                    orderproductsql.Append(") values (");
                                    orderproductsql.Append("@ORDER_ID,@REMARK,@LOGISTICS_NAME,@LOT_NUM,@TOTAL_AMOUNT,@PRODUCT_SNAPURL,@SKU,@DELIVERYTIME,@PRODUCT_ID,@PRODUCT_IMAGE_PATH,@PRODUCT_NAME,@FREIGHTCOMMITDAY,@STORECODE,@UNITPRICE,@QUANTITY,@PRODUCT_UNIT,@PRODUCT_IMAGE_URL,@IsCustomOrderPro,@ChildId,@SellerOperator,@UnitWeight,@CategoryId,@UnitCost,@PackageWidth,@PackageLength,@PackageHeight,@ENDeclareName,@CHDeclareName,@DeclaredValue,@DeclaredWeight,@DeclareJson");
                                    orderproductsql.Append("); ");
                                    // The trailing select returns the new row id, but
                                    // ExecuteScalar's result is not used for order products.
                                    orderproductsql.Append("select last_insert_rowid() from ALI_ORDER_PRODUCT;"); 

                                    // Reusing the param variable is safe because the package
                                    // statement has already run. The array order fixes the indexes
                                    // used in the assignments below.
                                    param = new SQLiteParameter[]{ 
												new SQLiteParameter("@ORDER_ID", DbType.Int64, 8),
												new SQLiteParameter("@REMARK", DbType.String,500),
												new SQLiteParameter("@LOGISTICS_NAME", DbType.String,100),
												new SQLiteParameter("@LOT_NUM", DbType.Int64),
												new SQLiteParameter("@TOTAL_AMOUNT", DbType.Double),
												new SQLiteParameter("@PRODUCT_SNAPURL", DbType.String,500),
												new SQLiteParameter("@SKU", DbType.String,1000),
												new SQLiteParameter("@DELIVERYTIME", DbType.String,100),
												new SQLiteParameter("@PRODUCT_ID", DbType.Int64, 8),
												new SQLiteParameter("@PRODUCT_IMAGE_PATH", DbType.String,500),
												new SQLiteParameter("@PRODUCT_NAME", DbType.String,1000),
												new SQLiteParameter("@FREIGHTCOMMITDAY", DbType.Int64),
												new SQLiteParameter("@STORECODE", DbType.String,1000),
												new SQLiteParameter("@UNITPRICE", DbType.Double),
												new SQLiteParameter("@QUANTITY", DbType.Int64),
												new SQLiteParameter("@PRODUCT_UNIT", DbType.String,30),
												new SQLiteParameter("@PRODUCT_IMAGE_URL", DbType.String,500),
												new SQLiteParameter("@IsCustomOrderPro", DbType.Boolean),
												new SQLiteParameter("@ChildId", DbType.Int64),
                                                new SQLiteParameter("@SellerOperator",DbType.String,63),

												new SQLiteParameter("@UnitWeight",DbType.Double),
                                                new SQLiteParameter("@CategoryId",DbType.Int64),
                                                new SQLiteParameter("@UnitCost",DbType.Double),
                                                new SQLiteParameter("@PackageWidth",DbType.Int64),
                                                new SQLiteParameter("@PackageLength",DbType.Int64),
                                                new SQLiteParameter("@PackageHeight",DbType.Int64),
                                                new SQLiteParameter("@ENDeclareName",DbType.String,50),
                                                new SQLiteParameter("@CHDeclareName",DbType.String,50),
                                                new SQLiteParameter("@DeclaredValue",DbType.Double),
                                                new SQLiteParameter("@DeclaredWeight",DbType.Double),
                                                new SQLiteParameter("@DeclareJson",DbType.String,1000),
                                                                        };

                                    // Each index must match its position in the array above.
                                    // Adding a parameter in the middle means renumbering every
                                    // assignment after it.
                                    param[0].Value = oProduct.OrderID;
                                    param[1].Value = oProduct.Remark;
                                    // A product without a Logistics object gets an empty
                                    // LOGISTICS_NAME rather than null.
                                    param[2].Value = oProduct.Logistics == null ? String.Empty : oProduct.Logistics.ServiceName;
                                    param[3].Value = oProduct.LotNum;
                                    param[4].Value = oProduct.TotalAmount;
                                    param[5].Value = oProduct.ProductSnapUrl;
                                    param[6].Value = oProduct.SKU;
                                    param[7].Value = oProduct.DeliveryTime;
                                    param[8].Value = oProduct.ProductID;
                                    param[9].Value = oProduct.ProductRelativeImagePath;
                                    param[10].Value = oProduct.ProductName;
                                    param[11].Value = oProduct.FreightCommitDay;
                                    param[12].Value = oProduct.StoreCode;
                                    param[13].Value = oProduct.ProductUnitPrice;
                                    param[14].Value = oProduct.Quantity;
                                    param[15].Value = oProduct.ProductUnit;
                                    param[16].Value = oProduct.ProductImageUrl;
                                    param[17].Value = oProduct.IsCustomOrderPro;
                                    param[18].Value = oProduct.ChildId;
                                    param[19].Value = oProduct.SellerOperator;
                                    param[20].Value = oProduct.UnitWeight;
                                    param[21].Value = oProduct.CategoryId;
                                    param[22].Value = oProduct.UnitCost;
                                    param[23].Value = oProduct.PackageWidth;
                                    param[24].Value = oProduct.PackageLength;
                                    param[25].Value = oProduct.PackageHeight;
                                    param[26].Value = oProduct.ENDeclareName;
                                    param[27].Value = oProduct.CHDeclareName;
                                    param[28].Value = oProduct.DeclaredValue;
                                    param[29].Value = oProduct.DeclaredWeight;
                                    // The declaration data is stored as one JSON string produced
                                    // by the product object.
                                    param[30].Value = oProduct.GetJsonDeclare();

                                    // Runs inside the same transaction, so a failure here also
                                    // undoes the package write and the earlier delete.
                                    SqliteHelper.ExecuteScalar(myTrans, CommandType.Text, orderproductsql.ToString(), param);
                                }
                                // Runs for every entry, whether its order product row already
                                // existed or not. Because the delete above removed the old links,
                                // the package ends with exactly one link row per list entry.
                                addPacketOrderProduct(op, myTrans);
                            }

                            // The delete, the package write and all product and link inserts
                            // become visible together only at this point.
                            myTrans.Commit();
                            return true;
                        }
                        catch
                        {
                            // Rollback restores the package's old link rows and package data.
                            // In-memory values assigned before the failure, such as a new
                            // PackageID or link IDs, keep their new values.
                            myTrans.Rollback();
                            throw;
                        }
                        finally
                        {
                            // Closing here runs on success and failure alike; the using blocks
                            // then dispose the transaction and connection.
                            myConn.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 添加新的销售包裹关系
        /// </summary>
        private void addPacketOrderProduct(PacketOrderProduct packet, SQLiteTransaction transaction)
        {
            // Inserts one link row on the caller's transaction and connection, so it commits or
            // rolls back with the caller's other statements.
            try
            {
                // Package, order and product ids and the quantity are formatted straight into the
                // SQL text. Store code, SKU and out-of-stock count go in as parameters.
                String sql = String.Format("INSERT INTO ALI_PACKET_PRODUCT (PACKET_ID ,ORDER_ID ,PRODUCTID ,STORECODE ,SKU,QUANTITY,OUTOFSTOCK_NUM) VALUES ({0},{1},{2},@STORECODE,@SKU,{3},@OUTOFSTOCK_NUM);select last_insert_rowid() from ALI_PACKET_PRODUCT;", packet.OwnPacket.PackageID,packet.OrderID,packet.ProductID, packet.Quantity);
                using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(sql, transaction.Connection, transaction))
                {
                    // A null StoreCode or SKU is stored as an empty string.
                    cmd.Parameters.Add(new SQLiteParameter("@STORECODE", DbType.String) { Value = packet.StoreCode ?? String.Empty });
                    cmd.Parameters.Add(new SQLiteParameter("@SKU", DbType.String) { Value = packet.SKU ?? String.Empty });
                    cmd.Parameters.Add(new SQLiteParameter("@OUTOFSTOCK_NUM", DbType.Int64) { Value = packet.OutOfStockNum });
                    // The new row id goes through Convert.ToInt32 before widening to long, so an
                    // id above 2,147,483,647 throws an OverflowException. The stored ID becomes
                    // the key that SetOutOfStockNum and updatePacketOrderProduct use to find this
                    // row.
                    packet.ID = (long)System.Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
            catch
            {
                // Rethrows unchanged so the caller's catch can roll back the transaction.
                throw;
            }
        }

        /// <summary>
        /// Rewrites every column of one link row, found by op.ID, on the caller's transaction. The
        /// package id is taken from op.OwnPacket.
        /// </summary>
        private void updatePacketOrderProduct(PacketOrderProduct op, SQLiteTransaction transaction)
        {
            StringBuilder packetorderproductsql = new StringBuilder();
            packetorderproductsql.Append("update ALI_PACKET_PRODUCT set ");
            packetorderproductsql.Append(" PACKET_ID = @PACKET_ID , ");
            packetorderproductsql.Append(" ORDER_ID = @ORDER_ID , ");
            packetorderproductsql.Append(" PRODUCTID = @PRODUCTID , ");
            packetorderproductsql.Append(" STORECODE = @STORECODE , ");
            packetorderproductsql.Append(" SKU = @SKU , ");
            packetorderproductsql.Append(" QUANTITY = @QUANTITY , ");
            packetorderproductsql.Append(" OUTOFSTOCK_NUM = @OUTOFSTOCK_NUM  ");
            packetorderproductsql.Append(" where ID=@ID ");
            SQLiteParameter[] parameters = { 
												 new SQLiteParameter("@ID", DbType.Int64, 8),
												new SQLiteParameter("@PACKET_ID", DbType.Int64, 8),
												new SQLiteParameter("@ORDER_ID", DbType.Int64, 8),
												new SQLiteParameter("@PRODUCTID", DbType.Int64, 8),
												new SQLiteParameter("@STORECODE", DbType.String,500),
												new SQLiteParameter("@SKU", DbType.String, 1000),
												new SQLiteParameter("@QUANTITY", DbType.Int64),
                                                new SQLiteParameter("@OUTOFSTOCK_NUM",DbType.Int64)
                                       };
            // Values are assigned by index and must follow the array order above; @ID at index 0
            // is the row key.
            parameters[0].Value = op.ID;
            parameters[1].Value = op.OwnPacket.PackageID;
            parameters[2].Value = op.OrderID;
            parameters[3].Value = op.ProductID;
            parameters[4].Value = op.StoreCode;
            parameters[5].Value = op.SKU;
            parameters[6].Value = op.Quantity;
            parameters[7].Value = op.OutOfStockNum;
            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, packetorderproductsql.ToString(), parameters);
        }

        /// <summary>
        /// Sets the online status of orders matched by their ORDER_ID column, storing the enum as
        /// its integer value. Every matching row is changed, and the result is true when at least
        /// one row changed.
        /// </summary>
        public bool UpdateOrderOnlineState(OnlineShop currentShop, long orderId, AliOrderState aliOrderState)
        {
            lock (currentShop)
            {
                // Casting to int stores the enum's numeric value rather than its name.
                String sql = String.Format("update ALI_ORDER_INFO set ORDER_ONLINE_STATUS={0} where ORDER_ID={1}", (int)aliOrderState, orderId);
                return SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sql) > 0;
            }
        }

        /// <summary>
        /// Same as UpdateOrderOnlineState but matches the table's ID column instead of ORDER_ID.
        /// </summary>
        public bool UpdateOrderOnlineStateById(OnlineShop currentShop, long id, AliOrderState aliOrderState)
        {
            lock (currentShop)
            {
                String sql = String.Format("update ALI_ORDER_INFO set ORDER_ONLINE_STATUS={0} where ID={1}", (int)aliOrderState, id);
                return SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sql) > 0;
            }
        }

        /// <summary>
        /// Sets the submitted flag together with the logistics company, client account and channel.
        /// A caller that passes only isSubmit still overwrites those three columns with the
        /// defaults 0, -1 and an empty channel.
        /// </summary>
        public bool UpdatePackageIsSubmit(OnlineShop currentShop, OrderPacketInfo pkinfo, bool isSubmit, int logisticsCommany = 0, long accountSeqId = -1, String logisticsWay = "")
        {
            lock (currentShop)
            {
                // The bool is written as 1 or 0. Only the channel string goes in as a parameter,
                // and a null channel becomes empty.
                String sql = String.Format("update ALI_ORDER_PACKET set ISSUBMIT={0},LogisticsCompany={1},LogisticsClientAccountId={2},LogisticsChannel=@LogisticsChannel where PACKAGEID={3}", isSubmit ? 1 : 0, logisticsCommany, accountSeqId, pkinfo.PackageID);
                return SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sql
                    , new SQLiteParameter("@LogisticsChannel", DbType.String) { Value = logisticsWay ?? String.Empty }) > 0;
            }
        }

        //更新发货数量
        public bool UpdatePackageDeliveryCount(OnlineShop currentShop,long packageId,int deliveryCount,String message)
        {
            // Arguments are checked before the lock is taken, so invalid calls never wait on the
            // shop.
            if (packageId <= 0)
            {
                throw new ArgumentOutOfRangeException("packageId");
            }
            if (deliveryCount < 0)
            {
                throw new ArgumentOutOfRangeException("deliveryCount");
            }
            // The placeholders are numbered out of order: with packageId 15 and deliveryCount 3,
            // the text reads "DeliveryCount = 3 ... where PACKAGEID = 15".
            String sql = String.Format("update ALI_ORDER_PACKET set DeliveryCount = {1},ERROR_MESSAGE = @Message where PACKAGEID = {0}", packageId, deliveryCount);
            lock (currentShop)
            {
                // The message goes into ERROR_MESSAGE after passing through
                // SqliteHelper.ToSqlParamterValue. The result is true only when a package row
                // matched.
                return SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sql
                    ,new SQLiteParameter("@Message", DbType.String){ Value = JSON.GTA.SqliteHelper.ToSqlParamterValue(message) })>0;
            }
        }

        /// <summary>
        /// Rewrites only SUBMIT_SUCCESS_ORDERS of the package, storing an empty string when the
        /// property is null.
        /// </summary>
        public bool UpdateSubmitSuccessOrders(OnlineShop currentShop, OrderPacketInfo pkinfo) {
            String sql = String.Format("update ALI_ORDER_PACKET set SUBMIT_SUCCESS_ORDERS=@SubmitSuccessOrders where PACKAGEID={0}", pkinfo.PackageID);
            lock (currentShop) {
                return SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sql
                    , new SQLiteParameter("@SubmitSuccessOrders", DbType.String) { Value = pkinfo.SubmitSuccessOrders ?? String.Empty }) > 0;
            }
        }

        /// <summary>
        /// Writes one set of contact fields to the order and, for a merged order, to each child
        /// order, all in one transaction. The in-memory order objects are updated as each statement
        /// succeeds.
        /// </summary>
        public void UpdateContact(OnlineShop currentShop
            , JSON.GTA.Ali.Entity.AliOrder value
            , String ContactName
            , String DetailAddress
            , String DetailAddress1
            , String City
            , String Province
            , String Country
            , String CountryCode
            , String Mobile
            , String PhoneCountry
            , String PhoneArea
            , String PhoneNumber
            , String Fax
            , String ZIP)
        {
            lock (currentShop)
            {
                using (SQLiteConnection myConn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    myConn.Open();

                    //要使用事务机制
                    using (SQLiteTransaction myTrans = myConn.BeginTransaction())
                    {
                        // If a child update fails, the rollback undoes every row in the database,
                        // but objects already updated in memory keep the new values.
                        try
                        {
                            updateContact(value, ContactName, DetailAddress, DetailAddress1, City, Province, Country, CountryCode, Mobile, PhoneCountry, PhoneArea, PhoneNumber, Fax, ZIP, myTrans);
                            // Child orders are updated only when MergeFlag is set and the list
                            // exists; otherwise only the given order changes.
                            if (value.MergeFlag && value.ChildOrders != null)
                            {
                                foreach (AliOrder o in value.ChildOrders)
                                {
                                    updateContact(o, ContactName, DetailAddress, DetailAddress1, City, Province, Country, CountryCode, Mobile, PhoneCountry, PhoneArea, PhoneNumber, Fax, ZIP, myTrans);
                                }
                            }
                            myTrans.Commit();
                        }
                        catch
                        {
                            myTrans.Rollback();
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates one order row, found by Value.ID, on the caller's transaction, then copies the
        /// arguments onto the object.
        /// </summary>
        private static void updateContact(JSON.GTA.Ali.Entity.AliOrder Value
            , String ContactName
            , String DetailAddress
            , String DetailAddress1
            , String City
            , String Province
            , String Country
            , String CountryCode
            , String Mobile
            , String PhoneCountry
            , String PhoneArea
            , String PhoneNumber
            , String Fax
            , String ZIP,
            SQLiteTransaction myTrans)
        {
            // Country and CountryCode are written to the COUNTY and COUNTY_CODE columns.
            String strUpdateContactSQL = String.Format("update ALI_ORDER_INFO set CONTACTNAME=@CONTACTNAME,DETAILADDRESS=@DETAILADDRESS,DETAILADDRESS1=@DETAILADDRESS1,CITY=@CITY,PROVINCE=@PROVINCE,COUNTY=@COUNTY,COUNTY_CODE=@COUNTY_CODE,MOBILE=@MOBILE,PHONE_COUNTRY=@PHONE_COUNTRY,PHONE_AREA=@PHONE_AREA,PHONE_NUMBER=@PHONE_NUMBER,FAX=@FAX,ZIP=@ZIP where ID = {0};"
                , Value.ID);
            // Null arguments are stored as empty strings in the database.
            SQLiteParameter[] contactParams = {
                new SQLiteParameter("@CONTACTNAME", DbType.String) { Value = ContactName ?? String.Empty },
                new SQLiteParameter("@DETAILADDRESS", DbType.String) { Value = DetailAddress ?? String.Empty },
                new SQLiteParameter("@DETAILADDRESS1", DbType.String) { Value = DetailAddress1 ?? String.Empty },
                new SQLiteParameter("@CITY", DbType.String) { Value = City ?? String.Empty },
                new SQLiteParameter("@PROVINCE", DbType.String) { Value = Province ?? String.Empty },
                new SQLiteParameter("@COUNTY", DbType.String) { Value = Country ?? String.Empty },
                new SQLiteParameter("@COUNTY_CODE", DbType.String) { Value = CountryCode ?? String.Empty },
                new SQLiteParameter("@MOBILE", DbType.String) { Value = Mobile ?? String.Empty },
                new SQLiteParameter("@PHONE_COUNTRY", DbType.String) { Value = PhoneCountry ?? String.Empty },
                new SQLiteParameter("@PHONE_AREA", DbType.String) { Value = PhoneArea ?? String.Empty },
                new SQLiteParameter("@PHONE_NUMBER", DbType.String) { Value = PhoneNumber ?? String.Empty },
                new SQLiteParameter("@FAX", DbType.String) { Value = Fax ?? String.Empty },
                new SQLiteParameter("@ZIP", DbType.String) { Value = ZIP ?? String.Empty }
            };

            SqliteHelper.ExecuteNonQuery(myTrans, CommandType.Text, strUpdateContactSQL.ToString(), contactParams);

            // The object is updated only after the statement succeeds, and it receives the raw
            // arguments, so a null stays null in memory even though the row holds an empty string.
            Value.ContactName = ContactName;
            Value.DetailAddress = DetailAddress;
            Value.DetailAddress1 = DetailAddress1;
            Value.City = City;
            Value.Province = Province;
            Value.Country = Country;
            Value.CountryCode = CountryCode;
            Value.Mobile = Mobile;
            Value.PhoneCountry = PhoneCountry;
            Value.PhoneArea = PhoneArea;
            Value.PhoneNumber = PhoneNumber;
            Value.Fax = Fax;
            Value.ZIP = ZIP;
        }

        /// <summary>
        /// Sets the out-of-stock count of one link row, found by pop.ID. The object is changed only
        /// when a row matched, so an unsaved link (no matching ID) returns false and keeps its old
        /// count.
        /// </summary>
        public bool SetOutOfStockNum(OnlineShop currentShop, JSON.GTA.Ali.Entity.PacketOrderProduct pop, Int32 Num)
        {
            lock (currentShop)
            {
                String strUpdateSQL = String.Format("update ALI_PACKET_PRODUCT set OUTOFSTOCK_NUM ={0}  where ID={1}", Num, pop.ID);
                if (SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, strUpdateSQL) > 0)
                {
                    pop.OutOfStockNum = Num;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Reports whether any order row has this ORDER_ID. A null scalar result counts as false.
        /// This method takes no lock of its own.
        /// </summary>
        private bool existOrderByOrderID(OnlineShop currentShop, long orderID)
        {
            String strSQL = String.Format("select count(1) from ali_order_info where order_id={0}", orderID);
            Object o = SqliteHelper.ExecuteScalar(currentShop.OrderConnectionString, CommandType.Text, strSQL);
            if (null == o)
            {
                return false;
            }
            else
            {
                return Convert.ToInt32(o) > 0;
            }
        }

        /// <summary>
        /// Adds one order product to a package in one transaction and returns the value from
        /// addOrderProduct. It creates the package first when it has no id, then inserts the link
        /// row for the entry whose Product is oproduct.
        /// </summary>
        public int AddOrderProduct(OnlineShop currentShop,AliOrder addedOrder, OrderPacketInfo destpkinfo, AliOrderProduct oproduct)
        {
            lock (currentShop)
            {
                using (SQLiteConnection myConn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    myConn.Open();
                    using (SQLiteTransaction myTrans = myConn.BeginTransaction())
                    {
                        try
                        {
                            int orderproductid = addOrderProduct(oproduct, myTrans);
                            // Only an id of exactly 0 triggers package creation here, whereas
                            // UpdatePackageInfo treats any id not above 0 as new.
                            if (destpkinfo.PackageID == 0)
                            {
                                this.AddOrderPacket(destpkinfo, myTrans);
                            }
                            // This finds the entry whose Product is oproduct. If there is none,
                            // pop is null and addPacketOrderProduct throws on packet.OwnPacket,
                            // which rolls the whole transaction back.
                            PacketOrderProduct pop = destpkinfo.PacketOrderProductList.FirstOrDefault(s => { return s.Product == oproduct; });
                            // The link row takes its package id from pop.OwnPacket, so that object
                            // must carry the package id by this point.
                            this.addPacketOrderProduct(pop, myTrans);
                            myTrans.Commit();
                            return orderproductid;
                        }
                        catch
                        {
                            myTrans.Rollback();
                            throw;
                        }
                    }
                }
            }
        }
    }
}
