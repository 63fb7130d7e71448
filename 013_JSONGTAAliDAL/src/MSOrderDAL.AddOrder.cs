/*
 * Maps SQLite data rows to packet, buyer and packet-product entities, and inserts a new order with
 * its packets, buyer and product lines inside one SQLite transaction. AddOrder locks on the shop
 * object and skips a non-merge order whose OrderID already exists. Otherwise it writes the order
 * row through addBasicOrder, whose returned row id becomes order.ID and is then the parent key for
 * the package and product inserts. Any exception rolls the whole transaction back and is rethrown.
 * The row-mapping helpers mostly treat a column whose text is empty, including DBNull, as absent
 * and leave the entity's default.
 */
using JSON.GTA.Ali.Entity;

using JSON.GTA.Entity;
using System.Collections.Generic;

using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using JSON.GTA.Entity.Warehouse;
using JSON.GTA.Logistics;

namespace JSON.GTA.Ali.DAL
{
    public partial class MSOrderDAL : IMSOrderDAL
    {
        #region 工具方法

        /// <summary>
        /// Builds a packet for the given order. When dr is null it returns a packet holding only
        /// the order context. Logistics is resolved in three steps: first an entry matching both
        /// DisplayName and ServiceName case-insensitively, then a system entry matching ServiceName
        /// alone, and otherwise a new system entry built from the row. For example, with display
        /// "X" and service "S", a non-system entry with service "S" and display "Y" does not match,
        /// so a new entry is created.
        /// </summary>
        private OrderPacketInfo getEntityOrderPacket(DataRow dr, AliOrder order,
            IList<API.Contract.MemberAliLogisticsWay> logistics)
        {
            var entity = new OrderPacketInfo(order);
            if (dr != null)
            {
                // An empty PACKAGEID leaves PackageID at its default. Non-numeric text makes
                // long.Parse throw.
                if (dr["PACKAGEID"].ToString() != "")
                    entity.PackageID = long.Parse(dr["PACKAGEID"].ToString());

                entity.PackageCode = dr["PACKAGE_CODE"].ToString();
                entity.ThirdpartyLogistics = dr["THIRDPARTY_LOGISTICS"].ToString();
                var displayName = dr["LOGISTICS_DISPLAY_NAME"].ToString();
                var serviceName = dr["LOGISTICS_SERVICE_NAME"].ToString();
                // When the service name is empty or no logistics list is passed, Logistics is left
                // unset, even if a display name is present.
                if (!string.IsNullOrEmpty(serviceName) && logistics != null)
                {
                    var memberLogistic = logistics.FirstOrDefault(s => string.Compare(s.DisplayName, displayName, true) == 0 && string.Compare(s.ServiceName, serviceName, true) == 0);
                    if (memberLogistic == null)
                    {
                        // This fallback ignores the display name and considers only entries
                        // flagged IsSystem.
                        memberLogistic = logistics.FirstOrDefault(s => s.IsSystem && string.Compare(s.ServiceName, serviceName, true) == 0);
                    }

                    if (memberLogistic == null)
                    {
                        // The created entry is only attached to this packet. It is not added to
                        // the logistics list.
                        entity.Logistics = new API.Contract.MemberAliLogisticsWay
                        {
                            ServiceName = serviceName,
                            DisplayName = displayName,
                            IsSystem = true
                        };
                    }
                    else
                    {
                        entity.Logistics = memberLogistic;
                    }
                }

                // DBNull gives an empty string here, so null skips the cast. A non-empty value
                // must already be a DateTime, or the cast throws.
                if (dr["GOODSSENDTIME"].ToString() != "")
                    entity.GoodsSendTime = (DateTime)dr["GOODSSENDTIME"];
                entity.TrackingNumber = dr["TRACKINGNUMBER"].ToString();
                entity.TrackingWebsite = dr["TRACKING_WEBSITE"].ToString();
                entity.ReceiveStatus = dr["RECEIVESTATUS"].ToString();
                if (dr["GmtReceived"] != DBNull.Value && dr["GmtReceived"].ToString() != "")
                    entity.GmtReceived = (DateTime)dr["GmtReceived"];
                entity.Memo = dr["MEMO"].ToString();
                entity.Freight = dr["FREIGHT"].ToDouble();
                entity.DeclareValue = dr["DeclareValue"].ToDouble();
                entity.Weight = dr["WEIGHT"].ToDouble();
                entity.PostAccountId = dr["PostAccountId"].ToString();
                entity.PostAccountName = dr["PostAccountName"].ToString();
                entity.PostAccountAddress = dr["PostAccountAddress"].ToString();
                entity.ReturnPostOffice = dr["ReturnPostOffice"].ToString();
                entity.ErrorMessage = dr["ERROR_MESSAGE"].ToString();
                entity.SubmitSuccessOrders = dr["SUBMIT_SUCCESS_ORDERS"].ToString();

                entity.DeliveryCount = dr["DeliveryCount"].ToInt32();
                entity.LogisticsChannel = dr["LogisticsChannel"].ToString();
                if (dr["LogisticsCompany"] != DBNull.Value && !string.IsNullOrWhiteSpace(dr["LogisticsCompany"].ToString()))
                {
                    // Enum.Parse accepts a member name or a numeric string, is case-sensitive, and
                    // throws on an unknown name.
                    entity.LogisticsCompany = (LogisticsCompany)Enum.Parse(typeof(LogisticsCompany), dr["LogisticsCompany"].ToString());
                }
                entity.LogisticsClientAccountId = dr["LogisticsClientAccountId"].ToInt64();
                // When LogisticsJson has text, SetPackageForJsonString takes its place, and the
                // columns from PreferredChannel through RefundAddress are not read at all. They
                // are read only when the JSON is missing or empty.
                if (dr["LogisticsJson"] is DBNull || dr["LogisticsJson"].ToString() == "")
                {
                    if (dr["PreferredChannel"].ToString() != "")
                        entity.PreferredChannel = dr["PreferredChannel"].ToString();

                    if (dr["EstimateFreight"].ToString() != "")
                        entity.EstimateFreight = Convert.ToDouble(dr["EstimateFreight"]);

                    entity.DomesticTrackingNo = dr["DomesticTrackingNo"].ToString();
                    // Unlike its neighbours, this column is skipped only for DBNull or null. An
                    // empty string would reach Convert.ToInt64 and throw.
                    if (dr["DomesticLogisticsCompanyId"] != DBNull.Value && dr["DomesticLogisticsCompanyId"] != null)
                        entity.DomesticLogisticsCompanyId = Convert.ToInt64(dr["DomesticLogisticsCompanyId"]);

                    entity.DomesticLogisticsCompany = dr["DomesticLogisticsCompany"].ToString();

                    // IsRefund is stored as an UndeliverableDecision name or number and parsed
                    // back to that enum.
                    if (!(dr["IsRefund"] is DBNull) && dr["IsRefund"].ToString() != "")
                        entity.IsRefund = (WarehouseOrder.UndeliverableDecision)Enum.Parse(typeof(WarehouseOrder.UndeliverableDecision), dr["IsRefund"].ToString());

                    // Each flag is set only when its column has text, so an empty column keeps the
                    // entity's default instead of becoming false.
                    if (dr["IsPickup"].ToString() != "")
                        entity.IsPickup = dr["IsPickup"].ToBoolean();

                    if (dr["IsContainsBattery"].ToString() != "")
                        entity.IsContainsBattery = dr["IsContainsBattery"].ToBoolean();
                    if (dr["IsBreakable"].ToString() != "")
                        entity.IsBreakable = dr["IsBreakable"].ToBoolean();
                    if (dr["IsAneroidMarkup"].ToString() != "")
                        entity.IsAneroidMarkup = dr["IsAneroidMarkup"].ToBoolean();
                    if (dr["IsOnlyBattery"].ToString() != "")
                        entity.IsOnlyBattery = dr["IsOnlyBattery"].ToBoolean();
                    // SenderAddress, PickUpAddress and RefundAddress are read as numeric ids. Any
                    // non-empty text must convert to Int64.
                    if (dr["SenderAddress"].ToString() != "")
                        entity.SenderAddress = Convert.ToInt64(dr["SenderAddress"]);

                    if (dr["PickUpAddress"].ToString() != "")
                        entity.PickUpAddress = Convert.ToInt64(dr["PickUpAddress"]);
                    if (dr["RefundAddress"].ToString() != "")
                        entity.RefundAddress = Convert.ToInt64(dr["RefundAddress"]);

                }
                else
                {
                    entity.SetPackageForJsonString(dr["LogisticsJson"].ToString());
                }

                // The online delivery time is read in both the JSON and column branches.
                if (dr["LOGISTICS_ONLINEDELIVERYTIME"] != DBNull.Value && dr["LOGISTICS_ONLINEDELIVERYTIME"].ToString() != "")
                    entity.LogisticsOnlineDeliveryTime = (DateTime)dr["LOGISTICS_ONLINEDELIVERYTIME"];
            }
            return entity;
        }

        /// <summary>
        /// 获得买家
        /// </summary>
        private BuyerPersonInfo getEntityPersonInfo(OnlineShop currentShop, DataRow dr)
        {
            // A null row returns null rather than an empty buyer.
            if (dr != null)
            {
                long groupId;
                var entity = new BuyerPersonInfo(currentShop);
                entity.LoginId = dr["LOGINID"].ToString();
                entity.FirstName = dr["FIRSTNAME"].ToString();
                entity.LastName = dr["LASTNAME"].ToString();
                entity.CountryCode = dr["COUNTRY"].ToString();
                entity.Email = dr["EMAIL"].ToString();
                entity.AccountLevel = dr["AccountLevel"].ToString();
                int listIndex = 0;
                // TryParse leaves listIndex at 0 on failure. Because the assignment is guarded by
                // a non-blank check, "abc" sets BlackListCount to 0, while a blank value leaves
                // the default.
                int.TryParse(dr["BlackListCount"].ToString(), out listIndex);
                if (!string.IsNullOrWhiteSpace(dr["BlackListCount"].ToString()))
                    entity.BlackListCount = listIndex;

                // A blank count becomes 0. Non-blank, non-numeric text makes int.Parse throw.
                string countStr = dr["MsgCount"].ToString();
                if (!string.IsNullOrWhiteSpace(countStr))
                {
                    entity.MsgCount = int.Parse(countStr);
                }
                else
                {
                    entity.MsgCount = 0;
                }

                countStr = dr["MsgReadCount"].ToString();
                if (!string.IsNullOrWhiteSpace(countStr))
                {
                    entity.MsgReadCount = int.Parse(countStr);
                }
                else
                {
                    entity.MsgReadCount = 0;
                }

                // The group is looked up by GroupId in the Datas of the shop's BuyerGroupDAL
                // instance. An unparsable id, or an id with no matching group, leaves Group null.
                if (long.TryParse(dr["GroupId"].ToString(), out groupId))
                {
                    entity.Group = BuyerGroupDAL.CreateInstance(currentShop).Datas.FirstOrDefault(d => d.GroupId == groupId);
                }

                // The null case is replaced with AliBuyerGroup.Ungrouped, so a returned buyer
                // always has a Group.
                if (entity.Group == null)
                {
                    entity.Group = AliBuyerGroup.Ungrouped;
                }
                return entity;
            }
            return null;
        }

        /// <summary>
        /// 填充明细定义
        /// </summary>
        private PacketOrderProduct GetEntityPacketOrderProduct(OnlineShop currentShop, DataRow dr, OrderPacketInfo packet, AliOrderProduct[] orderProducts)
        {
            // Maps a packet-product row onto an existing order product. It returns null for a null
            // row or for a row with no matching product.
            if (dr == null)
            {
                return null;
            }
            // An empty QUANTITY gives quantity 0.
            var quantity = 0;
            if (!string.IsNullOrEmpty(dr["QUANTITY"].ToString()))
                quantity = Convert.ToInt32(dr["QUANTITY"].ToString());


            // ORDER_ID and PRODUCTID must hold numeric text, or long.Parse throws.
            long orderID = long.Parse(dr["ORDER_ID"].ToString());
            long productID = long.Parse(dr["PRODUCTID"].ToString());
            string StoreCode = dr["STORECODE"].ToString();

            // The SKU text is deserialized so that product lines differing only by SKU can be told
            // apart in the match below.
            var analyzeSku = Entity.AliOrderProduct.SkuDeserialize(dr["SKU"].ToString());

            // A match needs the same order id, product id and store code, plus SKU equality by
            // SkuEntity.Compare. The first match wins when several qualify.
            var orderProduct = orderProducts.FirstOrDefault(s => s.OrderID == orderID
                && s.ProductID == productID && s.StoreCode == StoreCode
                && SkuEntity.Compare(s.AnalyzeSku, analyzeSku));

            if (orderProduct == null)
            {
                return null;
            }
            // The packet product is built from the matched order product, with the row's quantity.
            var entity = new PacketOrderProduct(currentShop, packet, orderProduct, quantity);
            // An empty ID leaves the entity's default id, which is the case for a row not yet
            // saved.
            if (dr["ID"].ToString() != "")
                entity.ID = long.Parse(dr["ID"].ToString());
            if (!string.IsNullOrEmpty(dr["OUTOFSTOCK_NUM"].ToString()))
                entity.OutOfStockNum = Convert.ToInt32(dr["OUTOFSTOCK_NUM"].ToString());

            return entity;
        }

        #endregion

        #region 插入数据
        /// <summary>
        /// 插入明细
        /// </summary>
        private void addOrderProduct(IList<AliOrderProduct> orderProducts, SQLiteTransaction transaction)
        {
            // Each product is inserted by the single-product overload, and the row id it returns
            // is written back into op.ID.
            foreach (var op in orderProducts)
            {
                op.ID = addOrderProduct(op, transaction);
            }
        }

        /// <summary>
        /// Inserts an order with its packets, buyer and products in one transaction. Returns true
        /// both when the order is inserted and when an existing non-merge order is skipped, so
        /// callers cannot tell these apart from the result.
        /// </summary>
        public bool AddOrder(OnlineShop currentShop, AliOrder order)
        {
            // Locking on the shop instance serializes calls that share that object. The existence
            // check and the insert then run without another such call in between.
            lock (currentShop)
            {
                // Merge orders skip the duplicate check and are always inserted.
                if (order != null && !order.MergeFlag && existOrderByOrderID(currentShop, order.OrderID))
                {
                    return true;
                }
                // Each call opens its own connection from the shop's order connection string.
                using (var conn = new SQLiteConnection(currentShop.OrderConnectionString))
                {
                    conn.Open();
                    using (var transaction = conn.BeginTransaction())
                    {
                        try
                        {
                            // order.ID is set before the child inserts because savePackageList
                            // receives it as the parent id.
                            order.ID = addBasicOrder(order, transaction);
                            // Packages are saved only when OwnID is null. An order with an owner
                            // id skips them.
                            if (order.OwnID == null)
                                savePackageList(order.ID, order.OrderPacketInfoList, transaction);
                            // The buyer insert or update receives the connection and transaction,
                            // so it commits or rolls back together with the order.
                            addOrUpdateBuyer(order.BuyerInfo, conn, transaction);
                            // Merge orders store no product lines of their own.
                            if (!order.MergeFlag && order.OrderProducts != null)
                            {
                                addOrderProduct(order.OrderProducts, transaction);
                            }
                            transaction.Commit();
                            return true;
                        }
                        catch
                        {
                            // Rollback removes every row written in this call. The ids already
                            // assigned to order.ID and to each product's ID stay set in memory.
                            transaction.Rollback();
                            throw;
                        }
                        finally
                        {
                            // Closing here runs on success and on failure. The using blocks then
                            // dispose the transaction and the connection.
                            conn.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts one ALI_ORDER_INFO row in the caller's transaction and returns its new rowid.
        /// Both statements run as one command text.
        /// </summary>
        private static long addBasicOrder(AliOrder order, SQLiteTransaction transaction)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into ALI_ORDER_INFO(");
            strSql.Append(" MERGEFLAG, OWNID, LOCALSTATE, EXCEPTIONINFO, IsException, ORDER_ID, PRODUCT_AMOUNT, SHIPPING_COST, ADJUST_PRICE, ORDERAMOUNT, ESCROW_FEE, PAID_TO_YOU, RECEIVED_MONEY, PAYMENT_METHOD, IBAN, ORDER_DATE_BEGIN, PAYTIME, REFUNDDATE, EXPIREDDATE, REFUND_AMOUNT, REFUND_REMARK, LOCAL_REMARK, IS_DELETE, SellerOperatorId, SellerOperator, LOANSTATUS, LOANTIME, LOANAMOUNT, DETAILADDRESS, DETAILADDRESS1, CITY, PROVINCE, COUNTY, COUNTY_CODE, PHONE_COUNTRY, PHONE_AREA, PHONE_NUMBER, ZIP, CONTACTNAME, MOBILE, FAX, INITORDERAMOUNT, FROZENSTATUS, IssueStatus, FUNDSTATUS, SENDGOODSTIME,OrderGmtReceived,OrderReceivedStatus, ORDER_ONLINE_STATUS, BUYER_LOGINID, MsgCount, MsgReadCount,GmtTradeEnd,EstimateFreight,CurrencyCode,GmtModified,Mome");
            strSql.Append(") values (");
            strSql.Append("@MERGEFLAG,@OWNID,@LOCALSTATE,@EXCEPTIONINFO,@IsException,@ORDER_ID,@PRODUCT_AMOUNT,@SHIPPING_COST,@ADJUST_PRICE,@ORDERAMOUNT,@ESCROW_FEE,@PAID_TO_YOU,@RECEIVED_MONEY,@PAYMENT_METHOD,@IBAN,@ORDER_DATE_BEGIN,@PAYTIME,@REFUNDDATE,@EXPIREDDATE,@REFUND_AMOUNT,@REFUND_REMARK,@LOCAL_REMARK,@IS_DELETE,@SellerOperatorId,@SellerOperator,@LOANSTATUS,@LOANTIME,@LOANAMOUNT,@DETAILADDRESS,@DETAILADDRESS1,@CITY,@PROVINCE,@COUNTY,@COUNTY_CODE,@PHONE_COUNTRY,@PHONE_AREA,@PHONE_NUMBER,@ZIP,@CONTACTNAME,@MOBILE,@FAX,@INITORDERAMOUNT,@FROZENSTATUS,@IssueStatus,@FUNDSTATUS,@SENDGOODSTIME,@OrderGmtReceived,@OrderReceivedStatus,@ORDER_ONLINE_STATUS,@BUYER_LOGINID,@MsgCount,@MsgReadCount,@GmtTradeEnd,@EstimateFreight,@CurrencyCode,@GmtModified,@Mome");
            strSql.Append("); ");
            // This select returns one row per table row, each holding the same last_insert_rowid
            // value. ExecuteScalar reads the first of them, which is the rowid just inserted.
            strSql.Append("select last_insert_rowid() from ALI_ORDER_INFO;");

            // Parameters are bound by name, so their order need not follow the column list. Enum
            // states are stored as integers, with FrozenStatus and IssueStatus cast to byte. Null
            // Marks are passed to marksJion as null, and a missing buyer stores an empty login id.
            // @COUNTY receives Country and @COUNTY_CODE receives CountryCode. The Mome column
            // holds Memo.
            SQLiteParameter[] parameters = {
                    new SQLiteParameter("@MERGEFLAG", DbType.Boolean,1){Value=order.MergeFlag},
                    new SQLiteParameter("@OWNID", DbType.Int64,8){Value=order.OwnID},
                    new SQLiteParameter("@EXCEPTIONINFO", DbType.String){Value=API.Contract.ContractHelper.marksJion(order.Marks==null?null:order.Marks.ToArray())},
                    new SQLiteParameter("@IsException", DbType.Boolean){Value=order.IsMarksContaiException},
                    new SQLiteParameter("@LOCALSTATE", DbType.Int64){Value=(int)order.LocalState},     
                    
                    new SQLiteParameter("@ORDER_ID", DbType.Int64,8){Value=order.OrderID},  
                    new SQLiteParameter("@PRODUCT_AMOUNT", DbType.Double){Value=order.ProductAmount},
                    new SQLiteParameter("@SHIPPING_COST", DbType.Double){Value=order.ShippingCost},
                    new SQLiteParameter("@ADJUST_PRICE", DbType.Double){Value=order.AdjustPrice},
                    new SQLiteParameter("@ORDERAMOUNT", DbType.Double){Value=order.OrderAmount},
                    new SQLiteParameter("@ESCROW_FEE", DbType.Double){Value=order.EscrowFee},
                    new SQLiteParameter("@PAID_TO_YOU", DbType.Double){Value=order.PayToYou},
                    new SQLiteParameter("@RECEIVED_MONEY", DbType.Double){Value=order.PayAmount},
                    new SQLiteParameter("@PAYMENT_METHOD", DbType.String,100){Value=order.PaymentMethod},
                    new SQLiteParameter("@IBAN", DbType.String,100){Value=order.IBAN},
                    new SQLiteParameter("@ORDER_DATE_BEGIN", DbType.DateTime){Value=order.OrderBeginDate},
                    new SQLiteParameter("@PAYTIME", DbType.DateTime){Value=order.OrderPayTime},
                    new SQLiteParameter("@REFUNDDATE", DbType.DateTime){Value=order.RefundDate},
                    new SQLiteParameter("@EXPIREDDATE", DbType.DateTime){Value=order.ExpiredDate},
                    new SQLiteParameter("@REFUND_AMOUNT", DbType.Double){Value=order.RefundAmount},
                    new SQLiteParameter("@REFUND_REMARK", DbType.String,100){Value=order.RefundRemark},
                    new SQLiteParameter("@ORDER_ONLINE_STATUS", DbType.Int64){Value=(int)order.OrderState},
                    new SQLiteParameter("@SellerOperatorId", DbType.String){Value=order.SellerOperatorLoginId},
                    new SQLiteParameter("@SellerOperator", DbType.String){Value=order.SellerOperator},
                    new SQLiteParameter("@LOANSTATUS", DbType.Int64){Value=(int)order.LoanStatus},
                    new SQLiteParameter("@LOANTIME", DbType.DateTime){Value=order.LoanTime},
                    new SQLiteParameter("@LOANAMOUNT", DbType.Double){Value=order.LoanAmount},
                    new SQLiteParameter("@DETAILADDRESS", DbType.String,500){Value=order.DetailAddress},
                    new SQLiteParameter("@DETAILADDRESS1", DbType.String,500){Value=order.DetailAddress1},
                    new SQLiteParameter("@CITY", DbType.String,100){Value=order.City},
                    new SQLiteParameter("@PROVINCE", DbType.String,100){Value=order.Province},
                    new SQLiteParameter("@COUNTY", DbType.String,100){Value=order.Country},
                    new SQLiteParameter("@ZIP", DbType.String,100){Value=order.ZIP},
                    new SQLiteParameter("@CONTACTNAME", DbType.String,500){Value=order.ContactName},
                    new SQLiteParameter("@MOBILE", DbType.String,500){Value=order.Mobile},
                    new SQLiteParameter("@FAX", DbType.String,500){Value=order.Fax},
                    new SQLiteParameter("@INITORDERAMOUNT", DbType.Double){Value=order.InitOrderAmount},
                    new SQLiteParameter("@FROZENSTATUS", DbType.Byte){Value=(byte)order.FrozenStatus},
                    new SQLiteParameter("@IssueStatus", DbType.Byte){Value=(byte)order.IssueStatus},
                    new SQLiteParameter("@FUNDSTATUS", DbType.Int64){Value=(int)order.FundStatus},
                    new SQLiteParameter("@SENDGOODSTIME", DbType.DateTime){Value=order.SendGoodsTime},
                   new SQLiteParameter("@OrderGmtReceived", DbType.DateTime){ Value = order.OrderGmtReceived },
                   new SQLiteParameter("@OrderReceivedStatus", DbType.String,300){ Value = order.OrderReceivedStatus },

                   new SQLiteParameter("@GmtTradeEnd", DbType.DateTime){Value=order.GmtTradeEnd},
                   new SQLiteParameter("@GmtModified", DbType.DateTime){Value=order.GmtModified},
                   new SQLiteParameter("@Mome", DbType.String){Value=order.Memo},

                   new SQLiteParameter("@BUYER_LOGINID", DbType.String,100){Value=order.BuyerInfo==null? string.Empty : order.BuyerInfo.LoginId},
                   new SQLiteParameter("@PHONE_COUNTRY", DbType.String,100){Value=order.PhoneCountry},
                   new SQLiteParameter("@PHONE_AREA", DbType.String,100){Value=order.PhoneArea},
                   new SQLiteParameter("@PHONE_NUMBER", DbType.String,100){Value=order.PhoneNumber},
                    new SQLiteParameter("@IS_DELETE", DbType.Boolean){Value=order.IsDelete},
                    new SQLiteParameter("@COUNTY_CODE", DbType.String,20){Value=order.CountryCode},
                    new SQLiteParameter("@MsgCount", DbType.Int64){Value=order.MsgCount},
                    new SQLiteParameter("@MsgReadCount", DbType.Int64){Value=order.MsgReadCount},
                    new SQLiteParameter("@LOCAL_REMARK", DbType.String){Value=order.LocalRemark},
                new SQLiteParameter("@EstimateFreight", DbType.Double){Value=order.EstimateFreight},
                new SQLiteParameter("@CurrencyCode", DbType.String){Value=order.CurrencyCode}};

            // The command uses the transaction's own connection, so the insert joins the caller's
            // transaction.
            using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), transaction.Connection, transaction))
            {
                cmd.Parameters.AddRange(parameters);
                // The scalar is the rowid that AddOrder assigns to order.ID.
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        #endregion
    }
}
