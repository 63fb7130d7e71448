/*
 * Writes order and order-product data to a per-shop SQLite database reached through
 * currentShop.OrderConnectionString. Every method here locks on the OnlineShop instance with
 * Monitor for its whole run and releases it in a finally, so these calls are serialized per shop
 * object even when the SQL throws. UpdateBasisOrder patches only the platform-supplied order
 * fields of a row matched by ORDER_ID. UpdateOrder rewrites the whole order row keyed by ID with
 * REPLACE, then saves packages, buyer and marks in the same transaction. The two product methods
 * update ALI_ORDER_PRODUCT rows by ID: one sets only STORECODE and the other sets every listed
 * column.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;

using JSON.GTA.Entity;
using JSON.GTA.Ali.Entity;


namespace JSON.GTA.Ali.DAL
{
    public partial class MSOrderDAL : IMSOrderDAL
    {
        /// <summary>
        /// 仅仅用于从Alibaba端补获订单基本信息
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public bool UpdateBasisOrder(OnlineShop currentShop, AliOrder order)
        {
            // The lock object is the shop instance itself, so any other code that locks on the
            // same OnlineShop waits here. Monitor is re-entrant, so a thread already holding it
            // can enter again. Enter sits before the try, so the finally's Exit runs only once the
            // lock is really held.
            System.Threading.Monitor.Enter(currentShop);
            try
            {
                // Each call opens its own connection, and the using block disposes it on every
                // exit path, including the return from inside the inner try.
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    // No explicit transaction is opened here, because the work is a single UPDATE
                    // statement that SQLite applies as one unit.
                    conn.Open();
                    {
                        try
                        {
                            // Only the fields that come back from the platform are bound.
                            // MERGEFLAG, OWNID, address and contact columns, BUYER_LOGINID,
                            // IS_DELETE, LOCAL_REMARK and the message counts are absent, so their
                            // stored values stay as they were. Enum states are cast to int
                            // (FrozenStatus and IssueStatus to byte) before binding. @ORDER_ID is
                            // used only in the WHERE clause.
                            SQLiteParameter[] paras = new SQLiteParameter[] {
                    new SQLiteParameter("@LOCALSTATE", DbType.Int64){Value = (int)order.LocalState},
                    new SQLiteParameter("@ORDER_ID", DbType.Int64, 8) { Value = order.OrderID },
                    new SQLiteParameter("@PRODUCT_AMOUNT", DbType.Double){Value = order.ProductAmount},
                    new SQLiteParameter("@SHIPPING_COST", DbType.Double){Value = order.ShippingCost},
                    new SQLiteParameter("@ADJUST_PRICE", DbType.Double){Value = order.AdjustPrice},
                    new SQLiteParameter("@ORDERAMOUNT", DbType.Double){Value = order.OrderAmount},
                    new SQLiteParameter("@ESCROW_FEE", DbType.Double){Value = order.EscrowFee},
                    new SQLiteParameter("@PAID_TO_YOU", DbType.Double){Value = order.PayToYou},
                    new SQLiteParameter("@RECEIVED_MONEY", DbType.Double){Value = order.PayAmount},
                    new SQLiteParameter("@PAYMENT_METHOD",DbType.String,100){Value = order.PaymentMethod},
                    new SQLiteParameter("@IBAN",DbType.String,100){Value = order.IBAN},
                    new SQLiteParameter("@ORDER_DATE_BEGIN",DbType.DateTime){Value = order.OrderBeginDate},
                    new SQLiteParameter("@PAYTIME",DbType.DateTime){Value = order.OrderPayTime},
                    new SQLiteParameter("@REFUNDDATE",DbType.DateTime){Value = order.RefundDate},
                    new SQLiteParameter("@EXPIREDDATE", DbType.DateTime){Value = order.ExpiredDate},
                    new SQLiteParameter("@REFUND_AMOUNT",DbType.Double){Value = order.RefundAmount},
                    new SQLiteParameter("@REFUND_REMARK",DbType.String,100){Value = order.RefundRemark},
                    new SQLiteParameter("@ORDER_ONLINE_STATUS", DbType.Int64){Value = (int)order.OrderState},
                    new SQLiteParameter("@SellerOperatorId", DbType.String){Value = order.SellerOperatorLoginId},
                    new SQLiteParameter("@SellerOperator", DbType.String) { Value = order.SellerOperator },
                    new SQLiteParameter("@LOANSTATUS", DbType.Int64){Value = (int)order.LoanStatus},
                    new SQLiteParameter("@LOANTIME", DbType.DateTime){Value = order.LoanTime},
                    new SQLiteParameter("@LOANAMOUNT", DbType.Double){Value = order.LoanAmount},
                    new SQLiteParameter("@INITORDERAMOUNT", DbType.Double){Value = order.InitOrderAmount},
                    new SQLiteParameter("@FROZENSTATUS", DbType.Byte){Value = (byte)order.FrozenStatus },
                    new SQLiteParameter("@IssueStatus", DbType.Byte){Value = (byte)order.IssueStatus },
                    new SQLiteParameter("@FUNDSTATUS", DbType.Int64){Value = (int)order.FundStatus},
                    new SQLiteParameter("@SENDGOODSTIME", DbType.DateTime){Value = order.SendGoodsTime},
                    new SQLiteParameter("@OrderGmtReceived", DbType.DateTime){Value = order.OrderGmtReceived},
                    new SQLiteParameter("@OrderReceivedStatus", DbType.String,300){Value = order.OrderReceivedStatus},
                    new SQLiteParameter("@GmtTradeEnd", DbType.DateTime){Value = order.GmtTradeEnd},
                    new SQLiteParameter("@GmtModified", DbType.DateTime){Value = order.GmtModified},
                    new SQLiteParameter("@Mome", DbType.String){Value = order.Memo},
                    new SQLiteParameter("@EstimateFreight", DbType.Double){Value = order.EstimateFreight},
                    new SQLiteParameter("@CurrencyCode", DbType.String,50){Value = order.CurrencyCode}
                    };
                            // The row is matched on ORDER_ID rather than the local ID, so the
                            // caller needs only the platform order number. If no row has that
                            // ORDER_ID, nothing is inserted and res is 0. The column Mome takes
                            // order.Memo.
                            var res = SqliteHelper.ExecuteNonQuery(conn, CommandType.Text, "update ALI_ORDER_INFO set LOCALSTATE = @LOCALSTATE,PRODUCT_AMOUNT = @PRODUCT_AMOUNT ,SHIPPING_COST = @SHIPPING_COST,ADJUST_PRICE = @ADJUST_PRICE,ORDERAMOUNT =@ORDERAMOUNT,ESCROW_FEE = @ESCROW_FEE,PAID_TO_YOU = @PAID_TO_YOU,RECEIVED_MONEY = @RECEIVED_MONEY,PAYMENT_METHOD = @PAYMENT_METHOD,IBAN = @IBAN,ORDER_DATE_BEGIN = @ORDER_DATE_BEGIN,PAYTIME = @PAYTIME,REFUNDDATE = @REFUNDDATE,EXPIREDDATE = @EXPIREDDATE,REFUND_AMOUNT = @REFUND_AMOUNT,REFUND_REMARK = @REFUND_REMARK,ORDER_ONLINE_STATUS = @ORDER_ONLINE_STATUS,SellerOperatorId = @SellerOperatorId,SellerOperator = @SellerOperator,LOANSTATUS = @LOANSTATUS,LOANTIME = @LOANTIME,LOANAMOUNT = @LOANAMOUNT,INITORDERAMOUNT = @INITORDERAMOUNT,FROZENSTATUS = @FROZENSTATUS, IssueStatus = @IssueStatus,FUNDSTATUS = @FUNDSTATUS,SENDGOODSTIME = @SENDGOODSTIME,OrderGmtReceived=@OrderGmtReceived,OrderReceivedStatus=@OrderReceivedStatus,GmtTradeEnd=@GmtTradeEnd,EstimateFreight=@EstimateFreight,CurrencyCode=@CurrencyCode,GmtModified=@GmtModified,Mome=@Mome where ORDER_ID = @ORDER_ID", paras);
                            // Returns true when at least one row changed and false when no row
                            // matched. If several rows shared the ORDER_ID, all of them would be
                            // updated and the result would still be true.
                            return res > 0;
                        }
                        catch
                        {
                            // The bare throw keeps the original stack trace. The using block still
                            // disposes the connection, and the outer finally still releases the
                            // shop lock.
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Runs on every path after Enter succeeded, whether the method returned a result
                // or threw, so the shop lock is never left held.
                System.Threading.Monitor.Exit(currentShop);
            }
        }

        /// <summary>
        /// Saves a complete order inside one transaction: the order row first, then its packages,
        /// buyer and marks. The caller must already have a local ID above zero. Returns true once
        /// the transaction commits; any failure rolls everything back and is rethrown, so false is
        /// never returned.
        /// </summary>
        public bool UpdateOrder(OnlineShop currentShop, AliOrder order)
        {
            // The check runs before the lock is taken or a connection is opened, so a rejected
            // order touches nothing. For example, ID 0 or -1 throws a plain Exception here, and
            // only IDs of 1 or more reach the REPLACE.
            if (order.ID <= 0)
            {
                throw new Exception("当订单自增长ID小于或等于零时不能调用UpdateOrder方法");
            }
            System.Threading.Monitor.Enter(currentShop);
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    // The transaction ties the order row, package list, buyer and marks together,
                    // so either all of them are written or none are.
                    using (SQLiteTransaction trans = conn.BeginTransaction())
                    {
                        try
                        {
                            StringBuilder sbSQL = new StringBuilder();
                            // With SQLite REPLACE, a new row that conflicts with an existing one
                            // on a unique or primary key causes the old row to be deleted before
                            // this one is inserted. Any column left out of the list would
                            // therefore come back with its default value, not its previous one.
                            sbSQL.Append("REPLACE into ALI_ORDER_INFO(");
                            // Columns pair with the placeholders in the values list below by
                            // position, so both lists must keep the same order. The COUNTY and
                            // COUNTY_CODE columns are filled from order.Country and
                            // order.CountryCode.
                            sbSQL.Append(" ID, MERGEFLAG, OWNID, LOCALSTATE, ORDER_ID, PRODUCT_AMOUNT, SHIPPING_COST, ADJUST_PRICE, ORDERAMOUNT, ESCROW_FEE, PAID_TO_YOU, RECEIVED_MONEY, PAYMENT_METHOD, IBAN, ORDER_DATE_BEGIN, PAYTIME, REFUNDDATE, EXPIREDDATE, REFUND_AMOUNT, REFUND_REMARK, ORDER_ONLINE_STATUS, SellerOperatorId, SellerOperator, LOANSTATUS, LOANTIME, LOANAMOUNT, DETAILADDRESS, DETAILADDRESS1, CITY, PROVINCE, COUNTY, ZIP, CONTACTNAME, MOBILE, FAX, INITORDERAMOUNT, FROZENSTATUS, IssueStatus, FUNDSTATUS, SENDGOODSTIME,OrderGmtReceived,OrderReceivedStatus, BUYER_LOGINID, PHONE_COUNTRY, PHONE_AREA, PHONE_NUMBER, IS_DELETE, COUNTY_CODE, LOCAL_REMARK, MsgCount, MsgReadCount,GmtTradeEnd,EstimateFreight,CurrencyCode,GmtModified,Mome ");
                            sbSQL.Append(") values (");
                            // Adding a column takes three matching edits: a name in the column
                            // list, a placeholder at the same position here, and a parameter in
                            // the array below.
                            sbSQL.Append("@ID,@MERGEFLAG,@OWNID,@LOCALSTATE,@ORDER_ID,@PRODUCT_AMOUNT,@SHIPPING_COST,@ADJUST_PRICE,@ORDERAMOUNT,@ESCROW_FEE,@PAID_TO_YOU,@RECEIVED_MONEY,@PAYMENT_METHOD,@IBAN,@ORDER_DATE_BEGIN,@PAYTIME,@REFUNDDATE,@EXPIREDDATE,@REFUND_AMOUNT,@REFUND_REMARK,@ORDER_ONLINE_STATUS,@SellerOperatorId,@SellerOperator,@LOANSTATUS,@LOANTIME,@LOANAMOUNT,@DETAILADDRESS,@DETAILADDRESS1,@CITY,@PROVINCE,@COUNTY,@ZIP,@CONTACTNAME,@MOBILE,@FAX,@INITORDERAMOUNT,@FROZENSTATUS,@IssueStatus,@FUNDSTATUS,@SENDGOODSTIME,@OrderGmtReceived,@OrderReceivedStatus,@BUYER_LOGINID,@PHONE_COUNTRY,@PHONE_AREA,@PHONE_NUMBER,@IS_DELETE,@COUNTY_CODE,@LOCAL_REMARK,@MsgCount,@MsgReadCount,@GmtTradeEnd,@EstimateFreight,@CurrencyCode,@GmtModified,@Mome");
                            sbSQL.Append("); ");

                            // Unlike UpdateBasisOrder, this array also binds the local-only
                            // columns (MERGEFLAG, OWNID, address and contact, IS_DELETE,
                            // LOCAL_REMARK, MsgCount, MsgReadCount). A REPLACE therefore
                            // overwrites them with whatever the order object currently holds.
                            // BUYER_LOGINID falls back to an empty string when BuyerInfo is null.
                            SQLiteParameter[] paras = new SQLiteParameter[] {
                    new SQLiteParameter("@ID", DbType.Int64,8) { Value = order.ID},
                    new SQLiteParameter("@MERGEFLAG", DbType.Boolean, 1){Value = order.MergeFlag},
                    new SQLiteParameter("@OWNID",DbType.Int64){ Value= order.OwnID},
                    new SQLiteParameter("@LOCALSTATE", DbType.Int64){Value = (int)order.LocalState},
                    new SQLiteParameter("@ORDER_ID", DbType.Int64, 8) { Value = order.OrderID },
                    new SQLiteParameter("@PRODUCT_AMOUNT", DbType.Double){Value = order.ProductAmount},
                    new SQLiteParameter("@SHIPPING_COST", DbType.Double){Value = order.ShippingCost},
                    new SQLiteParameter("@ADJUST_PRICE", DbType.Double){Value = order.AdjustPrice},
                    new SQLiteParameter("@ORDERAMOUNT", DbType.Double){Value = order.OrderAmount},
                    new SQLiteParameter("@ESCROW_FEE", DbType.Double){Value = order.EscrowFee},
                    new SQLiteParameter("@PAID_TO_YOU", DbType.Double){Value = order.PayToYou},
                    new SQLiteParameter("@RECEIVED_MONEY", DbType.Double){Value = order.PayAmount},
                    new SQLiteParameter("@PAYMENT_METHOD",DbType.String,100){Value = order.PaymentMethod},
                    new SQLiteParameter("@IBAN",DbType.String,100){Value = order.IBAN},
                    new SQLiteParameter("@ORDER_DATE_BEGIN",DbType.DateTime){Value = order.OrderBeginDate},
                    new SQLiteParameter("@PAYTIME",DbType.DateTime){Value = order.OrderPayTime},
                    new SQLiteParameter("@REFUNDDATE",DbType.DateTime){Value = order.RefundDate},
                    new SQLiteParameter("@EXPIREDDATE", DbType.DateTime){Value = order.ExpiredDate},
                    new SQLiteParameter("@REFUND_AMOUNT",DbType.Double){Value = order.RefundAmount},
                    new SQLiteParameter("@REFUND_REMARK",DbType.String,100){Value = order.RefundRemark},
                    new SQLiteParameter("@ORDER_ONLINE_STATUS", DbType.Int64){Value = (int)order.OrderState},
                    new SQLiteParameter("@SellerOperatorId", DbType.String){Value = order.SellerOperatorLoginId},
                    new SQLiteParameter("@SellerOperator", DbType.String) { Value = order.SellerOperator },
                    new SQLiteParameter("@LOANSTATUS", DbType.Int64){Value = (int)order.LoanStatus},
                    new SQLiteParameter("@LOANTIME", DbType.DateTime){Value = order.LoanTime},
                    new SQLiteParameter("@LOANAMOUNT", DbType.Double){Value = order.LoanAmount},
                    new SQLiteParameter("@DETAILADDRESS", DbType.String, 500) {Value = order.DetailAddress},
                    new SQLiteParameter("@DETAILADDRESS1",DbType.String, 500) {Value = order.DetailAddress1},
                    new SQLiteParameter("@CITY", DbType.String, 100) {Value = order.City},
                    new SQLiteParameter("@PROVINCE", DbType.String, 100) {Value = order.Province},
                    new SQLiteParameter("@COUNTY", DbType.String, 100) {Value = order.Country},
                    new SQLiteParameter("@ZIP", DbType.String, 100) {Value = order.ZIP},
                    new SQLiteParameter("@CONTACTNAME",DbType.String,500) { Value = order.ContactName},
                    new SQLiteParameter("@MOBILE", DbType.String,500) { Value=order.Mobile },
                    new SQLiteParameter("@FAX", DbType.String,500) { Value=order.Fax },
                    new SQLiteParameter("@INITORDERAMOUNT", DbType.Double){Value = order.InitOrderAmount},
                    new SQLiteParameter("@FROZENSTATUS", DbType.Byte){Value = (byte)order.FrozenStatus },
                    new SQLiteParameter("@IssueStatus", DbType.Byte){Value = (byte)order.IssueStatus },
                    new SQLiteParameter("@FUNDSTATUS", DbType.Int64){Value = (int)order.FundStatus},
                    new SQLiteParameter("@SENDGOODSTIME", DbType.DateTime){Value = order.SendGoodsTime},
                    new SQLiteParameter("@OrderGmtReceived", DbType.DateTime){Value = order.OrderGmtReceived},
                    new SQLiteParameter("@OrderReceivedStatus", DbType.String,300){Value = order.OrderReceivedStatus},
                    new SQLiteParameter("@BUYER_LOGINID",DbType.String, 100){ Value = order.BuyerInfo != null ? order.BuyerInfo.LoginId : string.Empty},
                    new SQLiteParameter("@PHONE_COUNTRY",DbType.String, 100){ Value =order.PhoneCountry },
                    new SQLiteParameter("@PHONE_AREA", DbType.String, 100){ Value = order.PhoneArea},
                    new SQLiteParameter("@PHONE_NUMBER", DbType.String, 100){ Value = order.PhoneNumber},
                    new SQLiteParameter("@IS_DELETE", DbType.Boolean){Value = order.IsDelete},
                    new SQLiteParameter("@COUNTY_CODE", DbType.String, 20){Value = order.CountryCode},
                    new SQLiteParameter("@LOCAL_REMARK", DbType.String, 1000){Value = order.LocalRemark},
                    new SQLiteParameter("@MsgCount", DbType.Int64){Value = order.MsgCount},
                    new SQLiteParameter("@MsgReadCount", DbType.Int64){Value = order.MsgReadCount},
                    new SQLiteParameter("@GmtTradeEnd", DbType.DateTime){Value = order.GmtTradeEnd},
                    new SQLiteParameter("@GmtModified", DbType.DateTime){Value = order.GmtModified},
                    new SQLiteParameter("@Mome", DbType.String){Value = order.Memo},
                    new SQLiteParameter("@EstimateFreight", DbType.Double){Value = order.EstimateFreight},
                    new SQLiteParameter("@CurrencyCode", DbType.String,50){Value = order.CurrencyCode}
                    };
                            // The affected-row count is not checked. A failure shows up as an
                            // exception that reaches the catch below, which rolls back the
                            // transaction.
                            SqliteHelper.ExecuteNonQuery(trans, CommandType.Text, sbSQL.ToString(), paras);

                            #region 操作package
                            // The package list is saved only when order.OwnOrder is null;
                            // otherwise this call leaves packages untouched. savePackageList
                            // receives the local ID and the same transaction, so its writes commit
                            // or roll back with the order row.
                            if (order.OwnOrder == null)
                            {
                                savePackageList(order.ID, order.OrderPacketInfoList, trans);
                            }
                            #endregion

                            // This call happens whether or not order.BuyerInfo is null, unlike the
                            // BUYER_LOGINID parameter above, which checks for null. It gets both
                            // the connection and the transaction, so its work belongs to this same
                            // commit.
                            addOrUpdateBuyer(order.BuyerInfo, conn, trans);

                            // Marks are written only when the list is non-null. A null Marks
                            // leaves whatever marks are stored untouched by this method.
                            if (order.Marks != null)
                            {
                                setMark(order.ID, order.Marks, trans);
                            }

                            // The commit comes only after the row, packages, buyer and marks have
                            // all succeeded.
                            trans.Commit();
                            return true;
                        }
                        catch
                        {
                            // The rollback undoes the REPLACE and any package, buyer or mark
                            // writes already made. The throw then passes the original exception to
                            // the caller, and the finally still releases the shop lock.
                            trans.Rollback();
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Releases the lock taken before the try, on both the commit path and the
                // exception path.
                System.Threading.Monitor.Exit(currentShop);
            }
        }
        /// <summary>
        /// 只修改sku唯一编码，用于定制席位款唯一编码功能
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="productID"></param>
        /// <param name="storeCode"></param>
        /// <returns></returns>
        public bool UpdateProductStoreCode(OnlineShop currentShop, int productID, string storeCode)
        {
            // Takes the same per-shop lock as the order methods, since products are written
            // through the same OrderConnectionString.
            System.Threading.Monitor.Enter(currentShop);
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    // A transaction wraps this single statement, so the commit and rollback
                    // pattern matches the other methods.
                    using (SQLiteTransaction trans = conn.BeginTransaction())
                    {
                        try
                        {
                            StringBuilder sbSQL = new StringBuilder();
                            // Only STORECODE changes. Every other column of the product row keeps
                            // its value.
                            sbSQL.Append("update ALI_ORDER_PRODUCT set ");
                            sbSQL.Append(" STORECODE = @STORECODE ");
                            sbSQL.Append(" where ID=@ID ");
                            SQLiteParameter[] paras = new SQLiteParameter[] {
                    new SQLiteParameter("@ID",DbType.Int64, 8) { Value= productID},
                    new SQLiteParameter("@STORECODE",DbType.String,1000) { Value = storeCode}
                    };

                            // res is not used, so after the commit the method returns true whether
                            // one row or none had ID productID.
                            var res = SqliteHelper.ExecuteNonQuery(trans, CommandType.Text, sbSQL.ToString(), paras);

                            trans.Commit();
                            return true;
                        }
                        catch
                        {

                            // Rolls back and rethrows the original exception. The finally below
                            // still releases the lock.
                            trans.Rollback();
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Releases the shop lock on both the success path and the exception path.
                System.Threading.Monitor.Exit(currentShop);
            }
        }

        /// <summary>
        /// 单独修改sku商品成本（单价）库存编码 轻量级
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="orderProduct"></param>
        /// <returns></returns>
        public bool UpdateProductUnitCost(OnlineShop currentShop, AliOrderProduct orderProduct)
        {
            // The same lock, connection and transaction pattern as the order methods applies here.
            System.Threading.Monitor.Enter(currentShop);
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    using (SQLiteTransaction trans = conn.BeginTransaction())
                    {
                        try
                        {
                            StringBuilder sbSQL = new StringBuilder();
                            // Each assignment ends with a comma except PRODUCT_IMAGE_URL, the last
                            // before WHERE. Adding a column means inserting it before that line
                            // with a trailing comma. Despite the method's name, every listed
                            // column is overwritten from orderProduct, not just UnitCost and
                            // STORECODE.
                            sbSQL.Append("update ALI_ORDER_PRODUCT set ");
                            sbSQL.Append(" ORDER_ID = @ORDER_ID , ");
                            sbSQL.Append(" REMARK = @REMARK , ");
                            sbSQL.Append(" LOGISTICS_NAME = @LOGISTICS_NAME , ");
                            sbSQL.Append(" LOT_NUM = @LOT_NUM , ");
                            sbSQL.Append(" TOTAL_AMOUNT = @TOTAL_AMOUNT , ");
                            sbSQL.Append(" PRODUCT_SNAPURL = @PRODUCT_SNAPURL , ");
                            sbSQL.Append(" SKU = @SKU , ");
                            sbSQL.Append(" DELIVERYTIME = @DELIVERYTIME , ");
                            sbSQL.Append(" PRODUCT_ID = @PRODUCT_ID , ");
                            sbSQL.Append(" PRODUCT_IMAGE_PATH = @PRODUCT_IMAGE_PATH , ");
                            sbSQL.Append(" PRODUCT_NAME = @PRODUCT_NAME , ");
                            sbSQL.Append(" FREIGHTCOMMITDAY = @FREIGHTCOMMITDAY , ");
                            sbSQL.Append(" STORECODE = @STORECODE , ");
                            sbSQL.Append(" UNITPRICE = @UNITPRICE , ");
                            sbSQL.Append(" QUANTITY = @QUANTITY , ");
                            sbSQL.Append(" PRODUCT_UNIT = @PRODUCT_UNIT,");
                            sbSQL.Append(" ChildId = @ChildId,");
                            sbSQL.Append(" SellerOperator = @SellerOperator,");
                            sbSQL.Append(" UnitWeight = @UnitWeight,");
                            sbSQL.Append(" CategoryId = @CategoryId,");
                            sbSQL.Append(" UnitCost = @UnitCost,");
                            sbSQL.Append(" PackageWidth = @PackageWidth,");
                            sbSQL.Append(" PackageLength = @PackageLength,");
                            sbSQL.Append(" PackageHeight = @PackageHeight,");
                            sbSQL.Append(" ENDeclareName = @ENDeclareName,");
                            sbSQL.Append(" CHDeclareName = @CHDeclareName,");
                            sbSQL.Append(" DeclaredValue = @DeclaredValue,");
                            sbSQL.Append(" DeclaredWeight = @DeclaredWeight,");
                            sbSQL.Append(" DeclareJson = @DeclareJson,");
                            sbSQL.Append(" PRODUCT_IMAGE_URL = @PRODUCT_IMAGE_URL ");
                            // The row is found by its local ID. Because ORDER_ID is also in the
                            // SET list, a product whose OrderID differs from the stored one is
                            // moved under that order.
                            sbSQL.Append(" where ID=@ID ");

                            // Parameters bind by name, so their order here need not follow the SET
                            // list; for example, @PRODUCT_IMAGE_URL comes last in the SQL but
                            // earlier in this array. LOGISTICS_NAME becomes an empty string when
                            // Logistics is null, and DeclareJson is whatever GetJsonDeclare
                            // returns.
                            SQLiteParameter[] paras = new SQLiteParameter[] {
                    new SQLiteParameter("@ID",DbType.Int64, 8) { Value= orderProduct.ID},
                    new SQLiteParameter("@ORDER_ID",DbType.Int64, 8) {Value = orderProduct.OrderID},
                    new SQLiteParameter("@REMARK",DbType.String,500) {Value = orderProduct.Remark},
                    new SQLiteParameter("@LOGISTICS_NAME", DbType.String, 100) {Value = orderProduct.Logistics != null ? orderProduct.Logistics.ServiceName: string.Empty},
                    new SQLiteParameter("@LOT_NUM",DbType.Int64) {Value = orderProduct.LotNum},
                    new SQLiteParameter("@TOTAL_AMOUNT",DbType.Double) {Value = orderProduct.TotalAmount},
                    new SQLiteParameter("@PRODUCT_SNAPURL", DbType.String, 500) {Value = orderProduct.ProductSnapUrl},
                    new SQLiteParameter("@SKU", DbType.String, 1000) {Value = orderProduct.SKU},
                    new SQLiteParameter("@DELIVERYTIME", DbType.String,100) {Value = orderProduct.DeliveryTime},
                    new SQLiteParameter("@PRODUCT_ID",DbType.Int64, 8) {Value = orderProduct.ProductID},
                    new SQLiteParameter("@PRODUCT_IMAGE_PATH", DbType.String, 500) {Value = orderProduct.ProductRelativeImagePath},
                    new SQLiteParameter("@PRODUCT_NAME", DbType.String, 1000) {Value = orderProduct.ProductName},
                    new SQLiteParameter("@FREIGHTCOMMITDAY",DbType.Int64) {Value = orderProduct.FreightCommitDay},
                    new SQLiteParameter("@STORECODE",DbType.String,1000) { Value = orderProduct.StoreCode},
                    new SQLiteParameter("@UNITPRICE", DbType.Double){Value = orderProduct.ProductUnitPrice},
                    new SQLiteParameter("@QUANTITY",DbType.Int64) { Value = orderProduct.Quantity},
                    new SQLiteParameter("@PRODUCT_UNIT", DbType.String, 30) { Value = orderProduct.ProductUnit},
                    new SQLiteParameter("@PRODUCT_IMAGE_URL", DbType.String, 500) { Value = orderProduct.ProductImageUrl},
                    new SQLiteParameter("@ChildId", DbType.Int64){Value=orderProduct.ChildId},
                    new SQLiteParameter("@SellerOperator", DbType.String,63){Value=orderProduct.SellerOperator},
                    new SQLiteParameter("@UnitWeight", DbType.Double){Value=orderProduct.UnitWeight},
                    new SQLiteParameter("@CategoryId", DbType.Int64){Value=orderProduct.CategoryId},
                    new SQLiteParameter("@UnitCost", DbType.Double){Value=orderProduct.UnitCost},
                    new SQLiteParameter("@PackageWidth", DbType.Int64){Value=orderProduct.PackageWidth},
                    new SQLiteParameter("@PackageLength", DbType.Int64){Value=orderProduct.PackageLength},
                    new SQLiteParameter("@PackageHeight", DbType.Int64){Value=orderProduct.PackageHeight},
                    new SQLiteParameter("@ENDeclareName", DbType.String,50){Value=orderProduct.ENDeclareName},
                    new SQLiteParameter("@CHDeclareName", DbType.String,50){Value=orderProduct.CHDeclareName},
                    new SQLiteParameter("@DeclaredValue", DbType.Double){Value=orderProduct.DeclaredValue},
                    new SQLiteParameter("@DeclaredWeight", DbType.Double){Value=orderProduct.DeclaredWeight},
                    new SQLiteParameter("@DeclareJson", DbType.String,1000){Value=orderProduct.GetJsonDeclare()},
                    };

                            // As in UpdateProductStoreCode, res is ignored, so a commit that
                            // matched no row still returns true.
                            var res = SqliteHelper.ExecuteNonQuery(trans, CommandType.Text, sbSQL.ToString(), paras);

                            trans.Commit();
                            return true;
                        }
                        catch
                        {

                            // Rolls back and rethrows the original exception. The finally below
                            // still releases the lock.
                            trans.Rollback();
                            throw;
                        }
                    }
                }
            }
            finally
            {
                // Releases the shop lock taken before the try, whether the update committed or
                // threw.
                System.Threading.Monitor.Exit(currentShop);
            }
        }
    }
}
