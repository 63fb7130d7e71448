/*
 * Loads Ali orders from each shop's SQLite database and writes archive rows and buyer trade
 * statistics back to it. Each public list method builds a WHERE fragment and passes it to
 * getOrderList. That method reuses the same fragment for the product, packet and buyer queries, so
 * every result set covers the same orders. Most public methods lock on the shop object, so
 * database work for one shop runs one call at a time. _lastLoadOrderDateMap keeps one date per
 * shop: the first GetOrderList overload records it, GetFinishAndSendOffOrderList uses it as an
 * upper bound and then replaces it, and GetLastTimeLoadOrderDate reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using JSON.GTA.Entity;
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;
using JSON.GTA.DAL;

namespace JSON.GTA.Ali.DAL
{
    public partial class MSOrderDAL : IMSOrderDAL
    {
        #region IMSOrderDAL 成员

        public bool Exist(OnlineShop currentShop, long orderId)
        {
            lock (currentShop)
            {
                // ExecuteScalar returns null when the query yields no row, so the result is true
                // only when some row has this order_id.
                return SqliteHelper.ExecuteScalar(currentShop.OrderConnectionString, CommandType.Text, "select order_id from ali_order_info where order_id = " + orderId) != null;
            }
        }

        /// <summary>
        /// whereSql is appended directly after queries that alias ALI_ORDER_INFO as info, so it
        /// must begin with " where" and refer to info columns. With isChildren true, only orders
        /// and their products are loaded; merged-order children, packets and buyers are skipped.
        /// The recursive call passes true, so recursion stops after one level.
        /// </summary>
        private AliOrder[] getOrderList(OnlineShop currentShop, MemberMark[] marks, MemberAliLogisticsWay[] logisticsWays, string whereSql,bool isChildren=false)
        {
            AliOrder[] orderList;
            string sql = "select * from ALI_ORDER_INFO info" + whereSql;
            string sqlSub;
            using (var dt = SqliteHelper.ExecuteDataTable(currentShop.OrderConnectionString, CommandType.Text, sql))
            {
                // The array is sized from the row count, so its slots match the table rows one to
                // one.
                orderList = new AliOrder[dt.Rows.Count];
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        orderList[i] = this.getEntity(currentShop, dt.Rows[i], null, marks);
                    }
                }
            }

            //订单商品数据
            sqlSub = "select pro.*,info.ID order_seqID from ali_order_product pro left join ali_order_info info on pro.order_id=info.order_id" + whereSql;
            // Product rows are joined to info so the same whereSql filters them. Each row carries
            // the order's internal ID as order_seqID, and rows are matched on that ID, not on the
            // marketplace order_id. For example, the order with ID 12 receives every product row
            // whose order_seqID is 12.
            using (var dtPro = SqliteHelper.ExecuteDataTable(currentShop.OrderConnectionString, CommandType.Text, sqlSub))
            {
                foreach (var item in orderList)
                {
                    IList<AliOrderProduct> pros = new List<AliOrderProduct>();
                    foreach (var row in dtPro.Select("order_seqID=" + item.ID))
                    {
                        pros.Add(this.getEntityProduct(row,item,logisticsWays));
                    }
                    // An order with no product rows gets an empty array rather than null, which
                    // the loops over OrderProducts below rely on.
                    item.OrderProducts = pros.ToArray();
                }
            }

            
            //附属订单查询
            if (!isChildren)
            {
                // A merged order owns child rows whose OWNID equals the parent's internal ID. The
                // public callers exclude those children from the top level with ifnull(OWNID,0) ==
                // 0, so they are fetched here instead.
                AliOrder[] orderSubList = orderList.Where(o => o.MergeFlag).ToArray();
                if (orderSubList.Length > 0)
                {
                    // For merged parents with IDs 5 and 9, the child filter is " where info.OWNID
                    // in (5,9)". Passing true stops a second level of recursion.
                    var childList = getOrderList(currentShop, marks, logisticsWays, string.Format(" where info.OWNID in ({0})", string.Join(",", orderSubList.Select(o => o.ID))), true);
                    foreach (AliOrder itemSub in orderSubList)
                    {
                        var childs = childList.Where(o => o.OwnID == itemSub.ID).ToArray();
                        List<AliOrderProduct> orderProdList = new List<AliOrderProduct>();
                        foreach (var item in childs)
                        {
                            // Each child gets a back reference to its parent, and its products are
                            // gathered for the parent.
                            item.OwnOrder = itemSub;
                            orderProdList.AddRange(item.OrderProducts);
                        }
                        // The parent's product list is replaced by the concatenation of its
                        // children's products, so any product rows loaded for the parent itself
                        // above are dropped. Two children with 2 and 3 products give the parent 5.
                        itemSub.OrderProducts = orderProdList.ToArray();
                        itemSub.ChildOrders = childs;
                    }
                }

                #region 订单包裹信息

                // The left join starts from info, so each matched order yields at least one row
                // even without a packet. In that case the packet columns are null, and
                // setOrderPacketInfoList receives that row.
                sql = "select info.ID,packet.* from ALI_ORDER_INFO info left join ali_order_packet packet on info.id= packet.ORDER_AUTOID" + whereSql;
                using (var dtPacket = SqliteHelper.ExecuteDataTable(currentShop.OrderConnectionString, CommandType.Text, sql))
                {
                    foreach (var item in orderList)
                    {
                        var drs = dtPacket.Select("ID='" + item.ID + "'");
                        this.setOrderPacketInfoList(item, drs, logisticsWays);
                    }
                }

                //订单商品包裹信息
                List<long> packetIdList = new List<long>();
                // Builds a distinct list of package IDs across all orders for a single IN query.
                // Null entries in a packet list are skipped.
                foreach (AliOrder itemOrder in orderList)
                {
                    foreach (var item in itemOrder.OrderPacketInfoList)
                    {
                        if (item != null && !packetIdList.Contains(item.PackageID))
                            packetIdList.Add(item.PackageID);
                    }
                }
                // With package IDs 3 and 7 this becomes "packet_id in (3,7)".
                sql = string.Format("select * from ali_packet_product where packet_id in ({0})", string.Join(",", packetIdList));

                using (DataSet dsPacketProduct = SqliteHelper.ExecuteDataSet(currentShop.OrderConnectionString, CommandType.Text, sql))
                {
                    DataTable dtPacketProduct = dsPacketProduct.Tables[0];
                    foreach (AliOrder itemOrder in orderList)
                    {
                        foreach (var package in itemOrder.OrderPacketInfoList)
                        {
                            // Package product rows are matched to each package by ID and resolved
                            // against the order's products. For a merged parent, those are the
                            // children's combined products.
                            var rows = dtPacketProduct.Select("packet_id='" + package.PackageID + "'");
                            package.PacketOrderProductList = this.getPacketOrderProduct(currentShop, package, rows, itemOrder.OrderProducts).ToArray();
                        }
                    }
                }

                #endregion

                #region 买家信息
                // The join filters buyer records through the same order condition, so only buyers
                // of the matched orders are read.
                sql = "select person.* from  ali_buyer_personinfo person left join ALI_ORDER_INFO info on info.BUYER_LOGINID= person.LOGINID" + whereSql;
                using (DataTable dtBuyer = SqliteHelper.ExecuteDataTable(currentShop.OrderConnectionString, CommandType.Text, sql))
                {
                    foreach (AliOrder item in orderList)
                    {
                        // The existing BuyerInfo supplies the login ID used as the lookup key. If
                        // a record is found, it is replaced by the full record from the table.
                        if (item.BuyerInfo == null)
                            continue;

                        // When several rows share a LOGINID, the first is used.
                        var dr = dtBuyer.Select("LOGINID='" + item.BuyerInfo.LoginId + "'");
                        if (dr.Length > 0)
                        {
                            item.BuyerInfo = this.getEntityPersonInfo(currentShop, dr[0]);
                            //如果是合并订单，设置子订单买家信息
                            if (item.MergeFlag)
                            {
                                // Every child of a merged order shares the same BuyerInfo instance
                                // as its parent.
                                foreach (var child in item.ChildOrders)
                                {
                                    child.BuyerInfo = item.BuyerInfo;
                                }
                            }
                        }
                    }
                }
                #endregion
                
            }
            return orderList.ToArray();
        }

        /// <summary>
        /// Records lastLoadOrderDate as the shop's load date before querying. Returns top-level
        /// orders that are not yet paid (LOCALSTATE below PaySuccess) or that carry an issue,
        /// frozen or exception flag. Only when the date is not today does it also return any order
        /// starting on or after that date, whatever its state.
        /// </summary>
        public IList<AliOrder> GetOrderList(OnlineShop currentShop, MemberMark[] marks, MemberAliLogisticsWay[] logisticsWays, DateTime lastLoadOrderDate)
        {
            lock (_lastLoadOrderDateMap)
            {
                _lastLoadOrderDateMap[currentShop.ShopId] = lastLoadOrderDate;
            }

            //初始化未完结订单查询条件 或者 取消的异常订单
            StringBuilder whereSql = new StringBuilder();
            whereSql.AppendFormat(
                "  where ifnull(OWNID,0) == 0 and (info.LOCALSTATE < {0} or info.IssueStatus = 1 or info.FROZENSTATUS = 1 or info.IsException = 1 ",
                (int) AliOrderLocalState.PaySuccess);
            // Dates are compared as yyyy-MM-dd text, so the time of day is ignored. If
            // lastLoadOrderDate is three days ago, orders from that day onward are included. If it
            // is today, the date clause is left out.
            if (DateTime.Now.Date.ToString("yyyy-MM-dd") != lastLoadOrderDate.ToString("yyyy-MM-dd"))
            {
                whereSql.AppendFormat("or info.ORDER_DATE_BEGIN>= '{0}'", lastLoadOrderDate.ToString("yyyy-MM-dd"));
            }
            // Closes the parenthesis opened by the state condition, so the optional date clause is
            // ORed with the flag tests.
            whereSql.Append(");");
            lock (currentShop)
            {
                return getOrderList(currentShop, marks, logisticsWays, whereSql.ToString());
            }
        }

        /// <summary>
        /// Returns paid, top-level, non-exception orders. isArchiveEndOrder raises the minimum
        /// LOCALSTATE from PaySuccess to PartFullfilled. A null IsException counts as no exception.
        /// A given date adds a strict upper bound on ORDER_DATE_BEGIN. This overload neither reads
        /// nor changes _lastLoadOrderDateMap.
        /// </summary>
        public IList<AliOrder> GetOrderList(OnlineShop currentShop, MemberMark[] marks,
            MemberAliLogisticsWay[] logisticsWays, DateTime? lastLoadOrderDate, bool isArchiveEndOrder)
        {
            lock (currentShop)
            {
                var localState = isArchiveEndOrder ? AliOrderLocalState.PartFullfilled : AliOrderLocalState.PaySuccess;
                StringBuilder whereSql = new StringBuilder();
                whereSql.AppendFormat(
                    "  where ifnull(OWNID,0)==0 and (info.IsException<>1 or info.IsException is null) and info.LOCALSTATE>={0}", (int)localState);
                if (lastLoadOrderDate.HasValue)
                {
                    whereSql.AppendFormat(" AND info.ORDER_DATE_BEGIN< '{0}'",
                                      lastLoadOrderDate.Value.ToString("yyyy-MM-dd"));
                }
                whereSql.Append(";");

                return getOrderList(currentShop, marks, logisticsWays, whereSql.ToString());
            }
        }

        public AliOrder[] GetOrderList(OnlineShop currentShop, MemberMark[] marks, MemberAliLogisticsWay[] logisticsWays, string buyerLoginId)
        {
            lock (currentShop)
            {
                // Returns only top-level orders for the buyer. Children of merged orders are
                // attached by getOrderList.
                return getOrderList(currentShop, marks, logisticsWays, string.Format(" where [BUYER_LOGINID] = {0} and ifnull(OWNID,0) == 0", buyerLoginId.ToSqlValue()));
            }
        }

        /// <summary>
        /// Returns paid, top-level orders that have no issue, frozen or exception flag. The lower
        /// bound is orderBiginDate unless that is today. The upper bound is the shop's previously
        /// stored date, if one exists. orderBiginDate then becomes the stored date, so successive
        /// calls step backwards: after a stored D, a call with D-7 covers D-7 up to D, and a
        /// following call with D-14 covers D-14 up to D-7.
        /// </summary>
        public IList<AliOrder> GetFinishAndSendOffOrderList(OnlineShop currentShop, MemberMark[] marks, MemberAliLogisticsWay[] logisticsWays, DateTime orderBiginDate)
        {
            //构建查询条件：查询已经付款的订单（即订单日期在已支付已发货之后的订单）
            StringBuilder whereSql = new StringBuilder();
            whereSql.Append(
                " where ifnull(OWNID,0) == 0 and ifnull(info.IssueStatus,0) != 1 and ifnull(info.FROZENSTATUS,0) != 1 and ifnull(info.IsException,0) != 1 and info.LOCALSTATE >= ");
            whereSql.Append((int)AliOrderLocalState.PaySuccess);
            if (orderBiginDate.ToString("yyyy-MM-dd") != DateTime.Now.Date.ToString("yyyy-MM-dd"))
                whereSql.AppendFormat(" and info.ORDER_DATE_BEGIN>='{0}'", orderBiginDate.ToString("yyyy-MM-dd"));
            // The map lock is released before the shop lock is taken, so the two locks are never
            // held together here.
            lock (_lastLoadOrderDateMap)
            {
                DateTime dateStart;
                if (_lastLoadOrderDateMap.TryGetValue(currentShop.ShopId, out dateStart))
                    whereSql.AppendFormat(" and info.ORDER_DATE_BEGIN<'{0}'", dateStart.ToString("yyyy-MM-dd"));
                //设置最后一次获取的时间
                _lastLoadOrderDateMap[currentShop.ShopId] = orderBiginDate.Date;
            }
            lock (currentShop)
            {
                return getOrderList(currentShop, marks, logisticsWays, whereSql.ToString());
            }
        }

        public void UpdateBuyer(OnlineShop currentShop, BuyerPersonInfo buyer)
        {
            lock (currentShop)
            {
                // Opens a dedicated connection under the shop lock and hands it to
                // addOrUpdateBuyer without a transaction object.
                using (var conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    addOrUpdateBuyer(buyer, conn, null);
                    
                }
            }
        }

        public DateTime GetLastTimeLoadOrderDate(OnlineShop currentShop)
        {
            lock (_lastLoadOrderDateMap)
            {
                DateTime lastDate;
                // If the shop has never recorded a date, TryGetValue leaves lastDate as
                // default(DateTime), which is DateTime.MinValue.
                _lastLoadOrderDateMap.TryGetValue(currentShop.ShopId, out lastDate);
                return lastDate;
            }
        }

        /// <summary>
        /// Copies each buyer's trade statistics onto every order row with that buyer's login ID,
        /// all inside one transaction. An empty array commits without changes. Any failure rolls
        /// back every buyer's update and rethrows.
        /// </summary>
        public void UpdateOrderTradeInfo(OnlineShop currentShop, SmtBuyer[] buyers)
        {
            lock (currentShop)
            {
                using (var conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    using (var tran = conn.BeginTransaction())
                    {
                        try
                        {
                            foreach (var item in buyers)
                            {
                                // The statement matches on BUYER_LOGINID, so one buyer can update
                                // many order rows, or none.
                                string sql =
                                    "Update [ALI_ORDER_INFO] set [IssueCount]=@IssueCount ,[IssueAmount]=@IssueAmount ,[PayCount]=@PayCount ,[TotalCount]=@TotalCount ,[TotalAmount]=@TotalAmount ,[BuyerPayAmount]=@BuyerPayAmount where [BUYER_LOGINID]=@BUYER_LOGINID;";
                                var paras = new SQLiteParameter[]
                                                    {
                                                        new SQLiteParameter("@IssueCount", DbType.Int32){Value=item.IssueCount},
                                                         new SQLiteParameter("@IssueAmount", DbType.Decimal){Value=item.IssueAmount},
                                                          new SQLiteParameter("@PayCount", DbType.Int32){Value=item.PayCount},
                                                           new SQLiteParameter("@TotalCount", DbType.Int32){Value=item.TotalCount},
                                                            new SQLiteParameter("@TotalAmount", DbType.Decimal){Value=item.TotalAmount},
                                                            new SQLiteParameter("@BUYER_LOGINID", DbType.String, 100){Value=item.BuyerLoginId},  
                                                            new SQLiteParameter("@BuyerPayAmount", DbType.Decimal){Value=item.PayAmount},                                                            
                                            };
                                using (var cmd = new SQLiteCommand(sql, tran.Connection, tran))
                                {
                                    cmd.CommandType = CommandType.Text;
                                    cmd.Parameters.AddRange(paras);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            tran.Commit();
                            
                        }
                        catch (Exception)
                        {
                            tran.Rollback();
                            throw;

                        }

                    }
                }
            }
        }

        /// <summary>
        /// Runs without the shop lock. Returns customs details from the first product row whose
        /// ChildId matches, or null when no row matches. A declared weight or value that is zero,
        /// negative or missing falls back to UnitWeight or UNITPRICE. For example, DeclaredWeight 0
        /// with UnitWeight 0.2 gives 0.2.
        /// </summary>
        public AliProductRefrence GetProductRefrenceByProductId(OnlineShop currentShop, long childOrderID)
        {
            using (var conn = new SQLiteConnection(currentShop.OrderConnectionString))
            {
                conn.Open();
                try
                {
                    using (
                        var cmd =
                            new SQLiteCommand(
                                string.Format(
                                    "select ENDeclareName,CHDeclareName,DeclaredWeight,DeclaredValue,UNITPRICE,UnitWeight,QUANTITY,UnitCost from [ALI_ORDER_PRODUCT] where ChildId={0}",
                                    childOrderID), conn))
                    {
                        cmd.CommandType = CommandType.Text;
                        using (var dataReader = cmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                var re = new AliProductRefrence();
                                re.TradeName = SqliteHelper.GetString(dataReader, "ENDeclareName");
                                re.TradeNameCN = SqliteHelper.GetString(dataReader, "CHDeclareName");
                                re.DeclareWeight = SqliteHelper.GetValue<double>(dataReader, "DeclaredWeight", 0);
                                if (re.DeclareWeight <= 0)
                                    re.DeclareWeight = SqliteHelper.GetValue<double>(dataReader, "UnitWeight", 0);
                                re.DeclarePrice = SqliteHelper.GetValue<double>(dataReader, "DeclaredValue", 0);
                                if (re.DeclarePrice <= 0)
                                    re.DeclarePrice = SqliteHelper.GetValue<double>(dataReader, "UNITPRICE", 0);
                                re.CostPrice = SqliteHelper.GetValue<decimal>(dataReader, "UnitCost",0m);
                                
                                // Only the first matching row is read; returning here ends the
                                // loop.
                                return re;
                            }
                        }
                        return null;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                
            }
        }

        /// <summary>
        /// Archives each order, and each child of a merged order, within one transaction. All rows
        /// written by one call share the same CreateTime. Returns true once committed; on any
        /// failure it rolls back the whole batch and rethrows.
        /// </summary>
        public bool AddOrderArchive(OnlineShop currentShop, params AliOrder[] models)
        {
            lock (currentShop)
            {
                using (var conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    using (var tran = conn.BeginTransaction())
                    {
                        try
                        {
                            var time = DateTime.Now;
                            foreach (var item in models)
                            {
                                AddOrderArchive(tran, item, time);
                                if (item.MergeFlag)
                                {
                                    foreach (var c in item.ChildOrders)
                                    {
                                        AddOrderArchive(tran, c, time);
                                    }
                                }
                            }


                            tran.Commit();

                            return true;

                        }
                        catch (Exception)
                        {
                            tran.Rollback();
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A merged order is archived under its internal ID, because its children's OWNID refers to
        /// that ID. Other orders use the marketplace OrderID. Any exception for a single row is
        /// passed on to the caller, so the whole batch is rolled back.
        /// </summary>
        private void AddOrderArchive(SQLiteTransaction transaction, AliOrder item, DateTime time)
        {
            try
            {
                var sql =
                    "insert into [ALI_ORDER_Archive](OrderId,MERGEFLAG,OWNID,CountryCode,BuyerPersonName,CreateTime)values(@orderId,@MERGEFLAG,@OWNID,@countryCode,@buyerName,@time)";
                // A null BuyerInfo stores a null buyer name. OWNID is zero for top-level orders
                // and the parent's internal ID for children.
                var paras = new[]
                                {
                                    new SQLiteParameter("@orderId", DbType.Int64){Value=item.MergeFlag?item.ID:item.OrderID},
                                    new SQLiteParameter("@MERGEFLAG", DbType.Boolean){Value=item.MergeFlag},
                                    new SQLiteParameter("@OWNID", DbType.Int64){Value=item.OwnID},
                                    new SQLiteParameter("@countryCode", DbType.String){Value=item.CountryCode},
                                    new SQLiteParameter("@buyerName", DbType.String){Value=item.BuyerInfo==null?null:item.BuyerInfo.Name},
                                    new SQLiteParameter("@time", DbType.DateTime){Value=time}
                                };
                using (var cmd = new SQLiteCommand(sql, transaction.Connection, transaction))
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddRange(paras);
                    cmd.ExecuteNonQuery();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Pages through the archive with a 1-based pageIndex, then pulls in complete merged groups
        /// for the rows on the page. total counts every filtered row, not groups. For pageIndex 3
        /// and pageSize 20, the page query is "limit 40,20".
        /// </summary>
        public List<AliOrder> GetOrderArchive(OnlineShop currentShop, AliOrderArchiveSeach searchModel, int pageIndex, int pageSize, out int total)
        {
            lock (currentShop)
            {
                var list = new List<AliOrder>();
                using (var conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand("select count(1) from ALI_ORDER_Archive ", conn))
                    {
                        // "0=0" lets each optional filter start with " and".
                        StringBuilder sbSql = new StringBuilder(" where 0=0 ");
                        if (searchModel.OrderIds != null && searchModel.OrderIds.Length > 0)
                        {
                            sbSql.AppendFormat(" and OrderId in({0})", string.Join(",", searchModel.OrderIds));
                        }
                        if (!string.IsNullOrWhiteSpace(searchModel.CountryCode))
                        {
                            sbSql.AppendFormat(" and CountryCode=@countryCode");
                            cmd.Parameters.Add(new SQLiteParameter("@countryCode", searchModel.CountryCode));
                        }
                        if (!string.IsNullOrWhiteSpace(searchModel.BuyerName))
                        {
                            sbSql.Append(" and BuyerPersonName like @buyerName");
                            cmd.Parameters.Add(new SQLiteParameter("@buyerName", "%" + searchModel.BuyerName + "%"));
                        }

                        // The count query and the later page query share the same where text and
                        // bound parameters, because the same command object is reused.
                        cmd.CommandText+=sbSql.ToString();
                        total = Convert.ToInt32(cmd.ExecuteScalar());
                        cmd.CommandText = string.Format(
                            "select * from ALI_ORDER_Archive {2} order by CreateTime desc limit {0},{1}",
                            pageIndex * pageSize - pageSize, pageSize, sbSql.ToString());
                        var subOrders = new List<AliOrder>();
                        List<long> orderIds = new List<long>();
                        using (var dataReader = cmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                var model = SetOrderArchiveEntity(currentShop, dataReader);
                                // A row with no OWNID is top level. For merged parents, OrderId
                                // holds the internal ID written by AddOrderArchive, and that ID is
                                // collected for the group lookup. For a child, its parent's ID is
                                // collected instead.
                                if (model.OwnOrder == null)
                                {
                                    list.Add(model);
                                    if (model.MergeFlag)
                                        orderIds.Add(model.OrderID);
                                }
                                else
                                {
                                    subOrders.Add(model);
                                    orderIds.Add(model.OwnOrder.ID);
                                }
                            }
                        }

                        // Loads every archived parent and child belonging to the groups touched by
                        // the page, even those that fall outside the page.
                        cmd.CommandText = string.Format(
                            "select * from ALI_ORDER_Archive where OrderId in({0}) or OWNID in({0})",
                            string.Join(",", orderIds.Distinct()));
                        // The children found on the page are discarded and re-read here, so each
                        // group's child list is complete.
                        subOrders = new List<AliOrder>();
                        using (var dataReader = cmd.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                var model = SetOrderArchiveEntity(currentShop, dataReader);
                                if (model.MergeFlag)
                                {
                                    // A parent already on the page is not added twice. A parent
                                    // reached only through a child on the page is appended after
                                    // the paged rows.
                                    if (list.FirstOrDefault(o => o.OrderID == model.OrderID) == null)
                                        list.Add(model);
                                }
                                else
                                    subOrders.Add(model);
                            }
                        }
                        foreach (var item in list.Where(l => l.MergeFlag))
                        {
                            // A child's OwnOrder.ID is its OWNID, which equals the parent's
                            // archived OrderId.
                            item.ChildOrders = subOrders.Where(l => l.OwnOrder.ID == item.OrderID).ToArray();
                        }

                    }
                }
                return list;
            }
        }

        private AliOrder SetOrderArchiveEntity(OnlineShop currentShop, SQLiteDataReader reader)
        {
            // Rebuilds a partial AliOrder from an archive row. OrderId fills OrderID, which for
            // merged parents holds the internal ID. OWNID becomes a stub OwnOrder that carries
            // only an ID. The stored name fills FirstName of a new BuyerPersonInfo. CreateTime
            // becomes UpdateTime, falling back to the current time. A null ownId fails the lifted
            // "> 0" test, so such rows get no OwnOrder.
            var ownId = SqliteHelper.GetValue<long>(reader, "OWNID");
            var model = new AliOrder(currentShop)
                            {
                                OrderID = SqliteHelper.GetValue<long>(reader, "OrderId", 0),
                                MergeFlag = SqliteHelper.GetValue<bool>(reader, "MERGEFLAG", false),
                                OwnOrder = ownId > 0 ? new AliOrder(currentShop) { ID = ownId.Value } : null,
                                CountryCode = SqliteHelper.GetString(reader, "CountryCode"),
                                BuyerInfo = new BuyerPersonInfo(currentShop)
                                                {
                                                    FirstName = SqliteHelper.GetString(reader, "BuyerPersonName")
                                                },
                                UpdateTime = SqliteHelper.GetValue<DateTime>(reader, "CreateTime", DateTime.Now)
                            };
            return model;
        }

        #endregion
    }
}
