/*
 * Reads and writes buyer, package and order rows in a shop's SQLite order database, as one piece
 * of the order data layer. Public methods lock the OnlineShop instance they are given before
 * touching the database, so locked calls for the same shop object run one at a time, and they work
 * against currentShop.OrderConnectionString. Single-row updates go through SqliteHelper with named
 * parameters and report true when at least one row changed. Merging and splitting orders run as
 * one transaction on a private connection. They rebuild package rows through savePackageList,
 * which in turn rebuilds each package's product rows through savePackageProductList, and any
 * exception rolls the whole step back and is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Dynamic;
using System.Linq;
using System.Text;
using JSON.GTA.Ali.Entity;
using System.Data;
using JSON.GTA.Entity;
using Newtonsoft.Json;
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics;

namespace JSON.GTA.Ali.DAL
{
    public partial class MSOrderDAL : IMSOrderDAL
    {
        /// <summary>
        /// 获取店铺所有的买家信息
        /// </summary>
        /// <param name="currentShop"></param>
        /// <returns></returns>
        public IList<BuyerPersonInfo> GetAllBuyerPersonInfo(OnlineShop currentShop)
        {
            // Starts empty, so a shop with no buyer rows yields an empty list rather than null.
            IList<BuyerPersonInfo> result = new List<BuyerPersonInfo>();
            string sql = "select * from ali_buyer_personinfo";
            // Locking the shop object makes this read wait for any other method here that holds
            // the same instance, such as a merge or split transaction.
            lock (currentShop)
            {
                // Only the first table of the result is read; both the DataSet and the DataTable
                // are disposed once the entities are built.
                using (DataSet ds = SqliteHelper.ExecuteDataSet(currentShop.OrderConnectionString, CommandType.Text, sql))
                {
                    using (DataTable dt = ds.Tables[0])
                    {
                        // Each row becomes one entity through getEntityPersonInfo, which also
                        // receives the shop; the query has no ORDER BY, so the list follows
                        // whatever order SQLite returns.
                        foreach (DataRow dr in dt.Rows)
                        {
                            result.Add(getEntityPersonInfo(currentShop, dr));
                        };
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取买家
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="loginId"></param>
        /// <returns></returns>
        public BuyerPersonInfo GetBuyer(OnlineShop currentShop, string loginId)
        {
            // A null, empty or whitespace-only login id returns null at once, without locking or
            // querying.
            if (!string.IsNullOrWhiteSpace(loginId))
            {
                lock (currentShop)
                {
                    string sql = "select * from ali_buyer_personinfo where LOGINID = @LoginId";
                    // The id is trimmed before matching, so " buyer1 " looks up "buyer1".
                    SQLiteParameter parameter = new SQLiteParameter("@LoginId", DbType.String) { Value = loginId.Trim() };
                    using (DataSet ds = SqliteHelper.ExecuteDataSet(currentShop.OrderConnectionString, CommandType.Text, sql, parameter))
                    {
                        using (DataTable dt = ds.Tables[0])
                        {
                            // Only the first matching row is used; if several rows share a LOGINID
                            // the rest are ignored, and no match falls through to null.
                            if (dt.Rows.Count > 0)
                            {
                                return getEntityPersonInfo(currentShop, dt.Rows[0]);
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 更新国际包裹物流信息
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="packageId"></param>
        /// <param name="packageCode">包裹条码</param>
        /// <param name="trackingNumber">快递单号</param>
        /// <param name="logisticsCompany">第三方物流公司代码</param>
        /// <param name="logisticsWayDisplayName">物流公司名称</param>
        /// <param name="logisticsWayServiceName">物流服务名称</param>
        /// <param name="logisticsMemo">物流描述备注</param>
        /// <param name="trackingWebsite">物流运单查询网址</param>
        /// <param name="weight">重量</param>
        /// <param name="freight">邮费</param>
        /// <param name="declareValue">申报价值</param>
        /// <param name="postAccountId">发件人地址编码</param>
        /// <param name="postAccountName">发件人姓名</param>
        /// <param name="postAccountAddress">发件人地址</param>
        /// <param name="returnPostOffice">退件邮局代码</param>
        /// <param name="drpError">交运后果</param>
        /// <returns></returns>
        public bool UpdatePackageInfo(OnlineShop currentShop, long packageId, string packageCode, string trackingNumber, string logisticsCompany, string logisticsWayDisplayName, string logisticsWayServiceName, string logisticsMemo, string trackingWebsite, double? weight, double? freight, double declareValue, string postAccountId, string postAccountName, string postAccountAddress, string returnPostOffice, string drpError)
        {
            lock (currentShop)
            {
                // The WHERE clause needs both the package id and a code match, where the code may
                // equal packageCode itself or packageCode with "101" appended. For packageCode
                // "P9", a row holding "P9" or "P9101" is updated, and thirteen columns are
                // overwritten.
                string sql = "update ALI_ORDER_PACKET set TRACKINGNUMBER=@TRACKINGNUMBER,THIRDPARTY_LOGISTICS=@THIRDPARTY_LOGISTICS,LOGISTICS_DISPLAY_NAME=@LOGISTICS_DISPLAY_NAME,LOGISTICS_SERVICE_NAME=@LOGISTICS_SERVICE_NAME,MEMO=@MEMO,TRACKING_WEBSITE=@TRACKING_WEBSITE,WEIGHT=@WEIGHT,FREIGHT=@FREIGHT,DeclareValue = @DeclareValue,PostAccountId=@PostAccountId,PostAccountName=@PostAccountName,PostAccountAddress=@PostAccountAddress,ReturnPostOffice=@ReturnPostOffice where PACKAGEID=@PACKAGEID and (PACKAGE_CODE=@PACKAGE_CODE or PACKAGE_CODE=@PACKAGE_CODE1) ";

                // SQLite binds these by name, so the array order does not matter; @PACKAGE_CODE1
                // carries the "101"-suffixed form, and the nullable weight and freight are passed
                // as given.
                SQLiteParameter[] parameters = new[] { new SQLiteParameter("@PACKAGEID", DbType.Int64) { Value = packageId }, new SQLiteParameter("@TRACKINGNUMBER", DbType.String, 100) { Value = trackingNumber }, new SQLiteParameter("@THIRDPARTY_LOGISTICS", DbType.String, 100) { Value = logisticsCompany }, new SQLiteParameter("@LOGISTICS_DISPLAY_NAME", DbType.String, 100) { Value = logisticsWayDisplayName }, new SQLiteParameter("@LOGISTICS_SERVICE_NAME", DbType.String, 100) { Value = logisticsWayServiceName },new SQLiteParameter("@MEMO", DbType.String, 500) { Value = logisticsMemo },  new SQLiteParameter("@TRACKING_WEBSITE", DbType.String, 1000) { Value = trackingWebsite }, new SQLiteParameter("@WEIGHT", DbType.Double) { Value = weight }, new SQLiteParameter("@FREIGHT", DbType.Double) { Value = freight },new SQLiteParameter("@DeclareValue", DbType.Double) { Value = declareValue }, new SQLiteParameter("@PostAccountId", DbType.String, 50) { Value = postAccountId }, new SQLiteParameter("@PostAccountName", DbType.String, 200) { Value = postAccountName }, new SQLiteParameter("@PostAccountAddress", DbType.String, 500) { Value = postAccountAddress }, new SQLiteParameter("@ReturnPostOffice", DbType.String, 200) { Value = returnPostOffice }, new SQLiteParameter("@PACKAGE_CODE", DbType.String) { Value = packageCode },new SQLiteParameter("@PACKAGE_CODE1", DbType.String) { Value = packageCode + "101" } };

                // Returns true when at least one row matched; a wrong id or code gives false
                // rather than an exception.
                return SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sql, parameters) > 0;
            }
        }


        /// <summary>
        /// 更新物流渠道发货称重
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="packageId"></param>
        /// <param name="packageCode">包裹条码</param>
        /// <param name="weight">重量</param>
        /// <returns></returns>
        public bool UpdatePackageWeight(OnlineShop currentShop, long packageId, string packageCode, double? weight)
        {
            lock (currentShop)
            {
                // Uses the same two-way code match as UpdatePackageInfo, but writes only WEIGHT.
                string sql = "update ALI_ORDER_PACKET set WEIGHT=@WEIGHT where PACKAGEID=@PACKAGEID and (PACKAGE_CODE=@PACKAGE_CODE or PACKAGE_CODE=@PACKAGE_CODE1) ";

                SQLiteParameter[] parameters = new[] { new SQLiteParameter("@PACKAGEID", DbType.Int64) { Value = packageId },new SQLiteParameter("@WEIGHT", DbType.Double) { Value = weight }, new SQLiteParameter("@PACKAGE_CODE", DbType.String) { Value = packageCode },new SQLiteParameter("@PACKAGE_CODE1", DbType.String) { Value = packageCode + "101" } };

                return SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sql, parameters) > 0;
            }
        }
        /// <summary>
        /// 保存物流妥投时间
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="packageId"></param>
        /// <param name="deliveryTime"></param>
        /// <returns></returns>
        public bool UpdatePackageLogisticsDeliveryTime(OnlineShop currentShop, long packageId, DateTime deliveryTime)
        {
            lock (currentShop)
            {
                // Unlike the weight and info updates, this matches on PACKAGEID alone, with no
                // package-code check.
                string sql = "update ALI_ORDER_PACKET set LOGISTICS_ONLINEDELIVERYTIME=@LOGISTICS_ONLINEDELIVERYTIME where PACKAGEID=@PACKAGEID  ";

                // The delivery time is stored as passed; no time-zone conversion happens here.
                SQLiteParameter[] parameters = new[] { new SQLiteParameter("@PACKAGEID", DbType.Int64) { Value = packageId },new SQLiteParameter("@LOGISTICS_ONLINEDELIVERYTIME", DbType.DateTime) { Value = deliveryTime } };

                return SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sql, parameters) > 0;
            }
        }
        /// <summary>
        /// 更新订单多订单处理相关的状态和信息（资源释放，PUBLIC等方法执行）
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="parentOrder"></param>
        /// <param name="mergerOrderList"></param>
        /// <returns></returns>
        public bool UpdateOrderForMerger(OnlineShop currentShop, AliOrder parentOrder, AliOrder[] mergerOrderList)
        {
            // The lock is held for the whole transaction, so other locked calls for this shop wait
            // until commit or rollback.
            lock (currentShop)
            {
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    // Every statement below runs through this transaction, so the merge is applied
                    // as a whole or not at all.
                    using (SQLiteTransaction transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            // The parent row is inserted first so that its generated ID exists for
                            // the children's OWNID and for the ORDER_AUTOID of the parent's
                            // packages below; the ID is stored on parentOrder before commit.
                            parentOrder.ID = addBasicOrder(parentOrder, transaction);  /*新增父订单*/
                            foreach (AliOrder mergerOrder in mergerOrderList)
                            {
                                // Each merged order's packages are removed by PackageID, product
                                // rows first and then the package row; the parent's package list
                                // can then recreate those packages under the parent's ID through
                                // savePackageList.
                                foreach (OrderPacketInfo packageInfo in mergerOrder.OrderPacketInfoList)
                                {
                                    SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, string.Format("delete from ALI_PACKET_PRODUCT where PACKET_ID = {0}", packageInfo.PackageID));
                                    SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, string.Format("delete from ALI_ORDER_PACKET where PACKAGEID = {0}", packageInfo.PackageID));
                                }
                                // Only orders flagged MergeFlag lose their ALI_ORDER_INFO row;
                                // other merged orders keep their row and only lose their packages.
                                if (mergerOrder.MergeFlag)
                                {
                                    SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, string.Format("delete from ALI_ORDER_INFO where [ID] = {0}", mergerOrder.ID));/*删除的时自己,不是所属订单*/
                                }
                            }
                            // Each child of the new parent is pointed at it through OWNID, which
                            // is the link GetOrder follows to find a merged order's owner.
                            foreach (AliOrder childOrder in parentOrder.ChildOrders)
                            {
                                SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, string.Format("update ALI_ORDER_INFO set [OWNID] = {1} where [ID] = {0}", childOrder.ID, parentOrder.ID));/*新增父订单ID到OWNID*/
                            }
                            // This runs last so it follows the deletions above; packages with a
                            // PackageID above zero are written back with REPLACE and keep that id,
                            // while new ones get fresh ids.
                            savePackageList(parentOrder.ID, parentOrder.OrderPacketInfoList, transaction);
                            transaction.Commit();
                            return true;
                        }
                        catch
                        {
                            // Any failure, including the ArgumentNullException that
                            // savePackageList throws for a package without a code, undoes every
                            // delete, insert and update above before the exception reaches the
                            // caller.
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 更新订单多订单处理相关的状态和信息（资源释放，PUBLIC等方法执行）
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="parentOrder"></param>
        /// <returns></returns>
        public bool UpdateOrderForSplit(OnlineShop currentShop, AliOrder parentOrder)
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
                            // This reverses a merge: the merged parent's packages and their
                            // product rows are deleted first, then the parent's own row.
                            foreach (OrderPacketInfo packageInfo in parentOrder.OrderPacketInfoList)
                            {
                                SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, string.Format("delete from ALI_PACKET_PRODUCT where PACKET_ID = {0}", packageInfo.PackageID));
                                SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, string.Format("delete from ALI_ORDER_PACKET where PACKAGEID = {0}", packageInfo.PackageID));
                            }
                            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, string.Format("delete from ALI_ORDER_INFO where [ID] = {0}", parentOrder.ID));
                            // Each child is detached both in the table (OWNID set to null) and in
                            // memory (OwnOrder set to null), then its own package list is saved
                            // under its ID, so packages move from the parent back to the children.
                            foreach (AliOrder order in parentOrder.ChildOrders)
                            {
                                SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, string.Format("update ALI_ORDER_INFO set [OWNID] = null where [ID] = {0}", order.ID));
                                order.OwnOrder = null;
                                // savePackageList first clears any packets still filed under the
                                // child's ID, so the child ends up with exactly the packages in
                                // its OrderPacketInfoList.
                                savePackageList(order.ID, order.OrderPacketInfoList, transaction);
                            }
                            // Commits only after every child is saved; an exception midway leaves
                            // the parent and children as they were.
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
        /// 更新订单ERP的货品sku key:value格式
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="orderProductSqlId"></param>
        /// <param name="skuString"></param>
        /// <returns></returns>
        public bool UpdateOrderProductForSku(OnlineShop currentShop, int orderProductSqlId, string skuString)
        {
            lock (currentShop)
            {
                // Opens its own connection and passes it to the connection overload, so no
                // transaction is involved; the using block closes the connection after the single
                // update.
                using (SQLiteConnection conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    StringBuilder sql = new StringBuilder();
                    sql.Append("update ALI_ORDER_PRODUCT set ");
                    sql.Append(" SKU = @SKU");
                    sql.Append(" where ID=@ID ");
                    // The int id goes into an Int64 parameter; the method returns true only when a
                    // product row with that ID exists.
                    SQLiteParameter[] parameters ={
                            new SQLiteParameter("@ID", DbType.Int64,8){Value = orderProductSqlId    },
                            new SQLiteParameter("@SKU",DbType.String,1000){Value = skuString},
                        };
                    return SqliteHelper.ExecuteNonQuery(conn, CommandType.Text, sql.ToString(), parameters) > 0;
                }
            }
        }

        /// <summary>
        /// 获取单一订单
        /// </summary>
        /// <param name="marks">订单标记定义列表</param>
        /// <param name="logisticsWays">物流方式定义列表</param>
        /// <param name="orderId">订单ID</param>
        /// <returns></returns>
        public AliOrder GetOrder(OnlineShop currentShop, MemberMark[] marks, MemberAliLogisticsWay[] logisticsWays, long orderId)
        {
            lock (currentShop)
            {
                // Reads the owner id of this order; ifnull turns a missing owner into 0, so 0
                // means a standalone order. A null scalar, as when no row has this order_id, leads
                // to a null result.
                object obj = SqliteHelper.ExecuteScalar(currentShop.OrderConnectionString, CommandType.Text, "select ifnull(OWNID,0) from ali_order_info where order_id = " + orderId);
                if (obj != null)
                {
                    int ownId = Convert.ToInt32(obj);/*根据ID获取合并订单的首个订单ID（这样下面查询的合并订单分解出来的子订单列表才正确）*/
                    if (ownId > 0)
                    {
                        // For example, order_id 5001 with OWNID 12 loads the order whose Id is 12,
                        // and then the child with OrderID 5001 is picked from its ChildOrders; a
                        // child missing from that list gives null.
                        AliOrder[] ss = getOrderList(currentShop, marks, logisticsWays, " where info.[Id] =" + ownId, false);
                        if (ss.Length > 0)
                        {
                            // If the owner row exists but is not flagged as merged, this branch
                            // returns nothing and the method ends in null.
                            if (ss[0].MergeFlag)/*如果是合并的订单则获取再查找对应的子订单信息*/
                            {
                                return ss[0].ChildOrders.FirstOrDefault(c => c.OrderID == orderId);
                            }
                            /*此处可能由于物理删除真实订单所属的合并订单后，该订单关系还保留*/
                        }
                    }
                    else
                    {
                        /*根据ID获取真实订单信息	*/
                        return getOrderList(currentShop, marks, logisticsWays, " where info.[order_id] =" + orderId, false).FirstOrDefault();
                    }
                }
                // Reached when the scalar is null, when the owner row is not found, or when the
                // owner is not flagged as merged.
                return null;

            }

        }
        /// <summary>
        /// 更新留言数量
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="orderId"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public bool UpdateOrderMsgCount(OnlineShop currentShop, long orderId, int count, int readCount)
        {
            lock (currentShop)
            {
                // Both counters are overwritten, not incremented; every row with that ORDER_ID is
                // set.
                string sql = "update ALI_ORDER_INFO set MsgCount=@MsgCount,MsgReadCount=@MsgReadCount where ORDER_ID=@OrderId;";
                SQLiteParameter[] parameters ={
                        new SQLiteParameter("@OrderId", DbType.Int64) { Value = orderId },
                        new SQLiteParameter("@MsgCount", DbType.Int64) { Value = count },
                        new SQLiteParameter("@MsgReadCount", DbType.Int64) { Value = readCount },
                    };

                // False means no order has that ORDER_ID.
                return SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sql, parameters) > 0;
            }
        }
        /// <summary>
        /// 更新买家留言数量
        /// </summary>
        /// <param name="currentShop"></param>
        /// <param name="buyerId"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public bool UpdateBuyerMsgCount(OnlineShop currentShop, string buyerId, int count, int readCount)
        {
            lock (currentShop)
            {
                // Matches LOGINID exactly as given; unlike GetBuyer, this method does not trim the
                // id.
                string sql = "update ALI_BUYER_PERSONINFO set MsgCount=@MsgCount,MsgReadCount=@MsgReadCount where LOGINID=@LoginId;";
                SQLiteParameter[] parameters ={
                        new SQLiteParameter("@LoginId", DbType.String,50) { Value = buyerId },
                        new SQLiteParameter("@MsgCount", DbType.Int64) { Value = count },
                        new SQLiteParameter("@MsgReadCount", DbType.Int64) { Value = readCount },
                    };

                return SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sql, parameters) > 0;
            }
        }
        #region PRIVATE

        /// <summary>
        /// Rewrites all packages of one order inside the caller's transaction. It first deletes
        /// every ALI_ORDER_PACKET row whose ORDER_AUTOID equals orderSeqID, then writes each listed
        /// package back and rebuilds that package's product rows. It takes no lock of its own and
        /// relies on the caller's lock and transaction.
        /// </summary>
        private void savePackageList(long orderSeqID, IList<OrderPacketInfo> packageList, SQLiteTransaction transaction)
        {
            /*删除之前的包裹*/
            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, string.Format("delete from ALI_ORDER_PACKET where ORDER_AUTOID = {0}", orderSeqID));
            foreach (OrderPacketInfo packageInfo in packageList)
            {
                // A package without a code stops the whole save with ArgumentNullException;
                // packages before it have already been written, so only the caller's rollback
                // undoes them.
                if (string.IsNullOrEmpty(packageInfo.PackageCode))
                {
                    throw new ArgumentNullException("PackageCode");
                }
                // A null Logistics gives empty display and service names. GENERATE_DATETIME is
                // taken from DateTime.Now at save time, so a package gets a new generate time
                // every time it is rewritten, for example on each merge or split.
                SQLiteParameter[] parameters ={
                            new SQLiteParameter("@PACKAGEID",DbType.Int64){Value = packageInfo.PackageID},
                            new SQLiteParameter("@ORDER_AUTOID", DbType.Int64){Value = orderSeqID },
                            new SQLiteParameter("@PACKAGE_CODE",DbType.String,100){Value = packageInfo.PackageCode},
                            new SQLiteParameter("@LOGISTICS_DISPLAY_NAME",DbType.String,100){Value = packageInfo.Logistics==null?string.Empty:packageInfo.Logistics.DisplayName},
                            new SQLiteParameter("@LOGISTICS_SERVICE_NAME",DbType.String,100){Value = packageInfo.Logistics==null?string.Empty:packageInfo.Logistics.ServiceName},
                            new SQLiteParameter("@GOODSSENDTIME",DbType.DateTime){Value = packageInfo.GoodsSendTime},
                            new SQLiteParameter("@TRACKINGNUMBER",DbType.String,100){Value = packageInfo.TrackingNumber},
                            new SQLiteParameter("@TRACKING_WEBSITE",DbType.String,1000){Value = packageInfo.TrackingWebsite},
                            new SQLiteParameter("@RECEIVESTATUS",DbType.String,100){Value = packageInfo.ReceiveStatus},
                            new SQLiteParameter("@GmtReceived",DbType.DateTime){Value =packageInfo.GmtReceived},
                            new SQLiteParameter("@GENERATE_DATETIME",DbType.DateTime){Value = DateTime.Now},
                            new SQLiteParameter("@MEMO",DbType.String,500){Value = packageInfo.Memo},
                            new SQLiteParameter("@THIRDPARTY_LOGISTICS",DbType.String,100){Value = packageInfo.ThirdpartyLogistics},
                            new SQLiteParameter("@ERROR_MESSAGE",DbType.String,500){Value = packageInfo.ErrorMessage},
                            new SQLiteParameter("@SUBMIT_SUCCESS_ORDERS",DbType.String,500){Value = packageInfo.SubmitSuccessOrders},
                            new SQLiteParameter("@ISSUBMIT",DbType.Boolean){Value = packageInfo.IsSubmit},
                            new SQLiteParameter("@WEIGHT",DbType.Double){Value = packageInfo.Weight},
                            new SQLiteParameter("@FREIGHT",DbType.Double){Value = packageInfo.Freight},
                            new SQLiteParameter("@DeclareValue",DbType.String,200){Value = packageInfo.DeclareValue},
                            new SQLiteParameter("@PostAccountId",DbType.String,500){Value = packageInfo.PostAccountId},
                            new SQLiteParameter("@PostAccountName",DbType.String,200){Value = packageInfo.PostAccountName},
                            new SQLiteParameter("@PostAccountAddress",DbType.String,500){Value = packageInfo.PostAccountAddress},
                            new SQLiteParameter("@ReturnPostOffice",DbType.String,200){Value = packageInfo.ReturnPostOffice},
                            new SQLiteParameter("@DeliveryCount",DbType.Int32){Value = packageInfo.DeliveryCount},
                            new SQLiteParameter("@LogisticsJson",DbType.String,1000){Value = packageInfo.GetPackageLogisticsJsonString()},
                            new SQLiteParameter("@LogisticsCompany",DbType.Int32){Value = (int)packageInfo.LogisticsCompany},
                            new SQLiteParameter("@LogisticsClientAccountId",DbType.Int64){Value = packageInfo.LogisticsClientAccountId},
                            new SQLiteParameter("@LogisticsChannel",DbType.String){Value = packageInfo.LogisticsChannel},
                        };

                // A PackageID above zero means the package already has an id; REPLACE INTO writes
                // the row with that id, so the id stays stable when a package moves between
                // orders.
                if (packageInfo.PackageID > 0)/*更新已有的包裹*/
                {
                    StringBuilder sql = new StringBuilder();
                    sql.AppendLine("REPLACE INTO [ALI_ORDER_PACKET]");
                    sql.AppendLine("    ([PACKAGEID], [ORDER_AUTOID], [PACKAGE_CODE], [LOGISTICS_DISPLAY_NAME], [LOGISTICS_SERVICE_NAME], [GOODSSENDTIME], [TRACKINGNUMBER], [TRACKING_WEBSITE], [RECEIVESTATUS], [GmtReceived], [GENERATE_DATETIME], [MEMO], [THIRDPARTY_LOGISTICS], [ERROR_MESSAGE], [SUBMIT_SUCCESS_ORDERS], [ISSUBMIT], [WEIGHT], [FREIGHT], [DeclareValue], [PostAccountId], [PostAccountName], [PostAccountAddress],[ReturnPostOffice],[DeliveryCount],[LogisticsJson],[LogisticsCompany],[LogisticsClientAccountId],[LogisticsChannel])");
                    sql.AppendLine(" VALUES ");
                    sql.AppendLine("    (@PACKAGEID , @ORDER_AUTOID , @PACKAGE_CODE , @LOGISTICS_DISPLAY_NAME , @LOGISTICS_SERVICE_NAME , @GOODSSENDTIME , @TRACKINGNUMBER , @TRACKING_WEBSITE , @RECEIVESTATUS , @GmtReceived, @GENERATE_DATETIME , @MEMO , @THIRDPARTY_LOGISTICS , @ERROR_MESSAGE , @SUBMIT_SUCCESS_ORDERS , @ISSUBMIT , @WEIGHT , @FREIGHT , @DeclareValue , @PostAccountId , @PostAccountName , @PostAccountAddress , @ReturnPostOffice ,@DeliveryCount,@LogisticsJson,@LogisticsCompany,@LogisticsClientAccountId,@LogisticsChannel );");
                    SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, sql.ToString(), parameters);
                }
                else /*新增包裹*/
                {
                    // A zero or negative id inserts a new row and lets SQLite assign PACKAGEID.
                    StringBuilder sql = new StringBuilder();
                    sql.AppendLine("INSERT INTO [ALI_ORDER_PACKET]");
                    sql.AppendLine("    ([ORDER_AUTOID], [PACKAGE_CODE], [LOGISTICS_DISPLAY_NAME], [LOGISTICS_SERVICE_NAME], [GOODSSENDTIME], [TRACKINGNUMBER], [TRACKING_WEBSITE], [RECEIVESTATUS], [GmtReceived],[GENERATE_DATETIME], [MEMO], [THIRDPARTY_LOGISTICS], [ERROR_MESSAGE], [SUBMIT_SUCCESS_ORDERS], [ISSUBMIT], [WEIGHT], [FREIGHT], [DeclareValue], [PostAccountId], [PostAccountName], [PostAccountAddress],[ReturnPostOffice],[DeliveryCount],[LogisticsJson])");
                    sql.AppendLine(" VALUES ");
                    sql.AppendLine("    (@ORDER_AUTOID , @PACKAGE_CODE , @LOGISTICS_DISPLAY_NAME , @LOGISTICS_SERVICE_NAME , @GOODSSENDTIME , @TRACKINGNUMBER , @TRACKING_WEBSITE , @RECEIVESTATUS , @GmtReceived, @GENERATE_DATETIME , @MEMO , @THIRDPARTY_LOGISTICS , @ERROR_MESSAGE , @SUBMIT_SUCCESS_ORDERS , @ISSUBMIT , @WEIGHT , @FREIGHT , @DeclareValue , @PostAccountId , @PostAccountName , @PostAccountAddress , @ReturnPostOffice,@DeliveryCount,@LogisticsJson );");
                    // The trailing select runs in the same command; last_insert_rowid() has the
                    // same value on every returned row, so the scalar is the new package id.
                    sql.AppendLine("select last_insert_rowid() from ALI_ORDER_PACKET;");
                    object packageID = SqliteHelper.ExecuteScalar(transaction, CommandType.Text, sql.ToString(), parameters);
                    // For example, an insert that gets rowid 57 sets PackageID to 57, and the
                    // products below are then saved with PACKET_ID 57.
                    packageInfo.PackageID = long.Parse(packageID.ToString());
                }
                /*先删除再插入发货货品列表*/
                savePackageProductList(packageInfo.PackageID, packageInfo.PacketOrderProductList, transaction);
            }
        }
        /// <summary>
        /// Replaces the product rows of one package. It deletes all rows with this PACKET_ID, then
        /// inserts each product and writes the new row id back into orderProduct.ID. A null or
        /// empty list leaves the package with no product rows.
        /// </summary>
        private void savePackageProductList(long pacakgeId, PacketOrderProduct[] packageProductList, SQLiteTransaction transaction)
        {
            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, string.Format("delete from ALI_PACKET_PRODUCT where PACKET_ID = {0}", pacakgeId));
            if (packageProductList != null)
            {
                // The statement text is built once and reused for every product.
                StringBuilder sql = new StringBuilder();
                sql.AppendLine("INSERT INTO [ALI_PACKET_PRODUCT] (");
                sql.AppendLine("    [PACKET_ID], [ORDER_ID], [PRODUCTID], [STORECODE], [SKU], [QUANTITY], [OUTOFSTOCK_NUM]");
                sql.AppendLine(") VALUES (");
                sql.AppendLine("    @PACKET_ID , @ORDER_ID , @PRODUCTID , @STORECODE , @SKU , @QUANTITY , @OUTOFSTOCK_NUM );");
                sql.AppendLine("select last_insert_rowid() from ALI_PACKET_PRODUCT;");
                SQLiteParameter[] parameters ={
                        new SQLiteParameter("@PACKET_ID",DbType.Int64),
                        new SQLiteParameter("@ORDER_ID",DbType.Int64),
                        new SQLiteParameter("@PRODUCTID",DbType.Int64),
                        new SQLiteParameter("@STORECODE",DbType.String,500),
                        new SQLiteParameter("@SKU",DbType.String,1000),
                        new SQLiteParameter("@QUANTITY",DbType.Int32),
                        new SQLiteParameter("@OUTOFSTOCK_NUM",DbType.Int32),
                    };
                // PACKET_ID stays fixed for the whole loop; the other six values are overwritten
                // on the same parameter objects before each insert.
                parameters[0].Value = pacakgeId;
                foreach (PacketOrderProduct orderProduct in packageProductList)
                {
                    parameters[1].Value = orderProduct.OrderID;
                    parameters[2].Value = orderProduct.ProductID;
                    parameters[3].Value = orderProduct.StoreCode;
                    parameters[4].Value = orderProduct.SKU;
                    parameters[5].Value = orderProduct.Quantity;
                    parameters[6].Value = orderProduct.OutOfStockNum;
                    // The scalar comes from the trailing last_insert_rowid() select, so each
                    // product learns its new ID; because the old rows were deleted first, these
                    // are new ids rather than the old ones.
                    orderProduct.ID = long.Parse(SqliteHelper.ExecuteScalar(transaction, CommandType.Text, sql.ToString(), parameters).ToString());
                }
            }
        }
        /// <summary>
        /// Overwrites BlackListCount with reportTotalCount for the buyer whose LOGINID matches the
        /// untrimmed id; returns true only when such a row exists.
        /// </summary>
        public bool UpdateBuyerBlackListCount(OnlineShop currentShop, string buyerId, int reportTotalCount)
        {
            lock (currentShop)
            {
                string sql = "update ALI_BUYER_PERSONINFO set BlackListCount=@BlackListCount where LOGINID=@LoginId;";
                SQLiteParameter[] parameters ={
                        new SQLiteParameter("@LoginId", DbType.String,50) { Value = buyerId },
                        new SQLiteParameter("@BlackListCount", DbType.Int64) { Value = reportTotalCount },
                    };

                return SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sql, parameters) > 0;
            }
        }
        /// <summary>
        /// Stores buyerGroupId in GroupId for the matching buyer without checking the group id
        /// here; false means no buyer has that LOGINID.
        /// </summary>
        public bool SetBuyerGroup(OnlineShop currentShop, string buyerId, long buyerGroupId)
        {
            lock (currentShop)
            {
                string sql = "update ALI_BUYER_PERSONINFO set GroupId=@GroupId where LOGINID=@LoginId;";
                SQLiteParameter[] parameters ={
                        new SQLiteParameter("@LoginId", DbType.String,50) { Value = buyerId },
                        new SQLiteParameter("@GroupId", DbType.Int64) { Value = buyerGroupId },
                    };

                return SqliteHelper.ExecuteNonQuery(currentShop.OrderConnectionString, CommandType.Text, sql, parameters) > 0;
            }
        }
        #endregion
    }
}
