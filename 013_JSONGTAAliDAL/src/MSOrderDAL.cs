/*
 * Reads one online shop's orders from its SQLite order database, turns the rows into order,
 * product, packet and buyer objects, and writes buyer contact rows back. getOrder drives the load:
 * it maps ALI_ORDER_INFO rows with getEntity, attaches product rows built by getEntityProduct, and
 * folds child orders into their merged parents. It then adds packets, packet products and buyer
 * details, and finally drops the child orders from the returned list. English country names come
 * from a list the private constructor loads once, and GetCountrEnName looks them up. SaveBuyerInfo
 * locks on the shop object and hands off to addOrUpdateBuyer, which runs an update or an insert
 * depending on a count query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Entity;
using System.Data;
using System.Data.SQLite;
using JSON.GTA.API.Contract;
using System.Text.RegularExpressions;
using System.Threading;
using System.Globalization;


namespace JSON.GTA.Ali.DAL
{
    public partial class MSOrderDAL : IMSOrderDAL
    {
        /// <summary>
        /// Returns the shared _current instance. The constructor is private, so no code outside
        /// this class can create another MSOrderDAL.
        /// </summary>
        public static MSOrderDAL Current
        {
            get
            {
                return _current;
            }
        }
        private readonly Dictionary<long, DateTime> _lastLoadOrderDateMap = new Dictionary<long, DateTime>();
        /// <summary>
        /// Starts as an empty list so GetCountrEnName has something to scan before the constructor
        /// replaces it with the loaded country codes.
        /// </summary>
        IList<CountryCode> countryList = new List<CountryCode>();
        //读取国家英文名称
        private MSOrderDAL()
        {
            // Loads the country table once per instance. Every order row mapped later reads its
            // English country name from this in-memory list instead of querying again.
            countryList = JSON.GTA.DAL.CountryCodeDAL.CreateInstance().GetCountryCodes();
        }

        /// <summary>
        /// Builds every order whose OWNID column equals ownID, in fixed stages: orders, then
        /// products, then merging, packets, packet products and buyers, then removal of the
        /// children. Each stage relies on the one before it. For example, merging needs
        /// OrderProducts to be filled already, and the packet-product stage needs
        /// OrderPacketInfoList to be set on every order.
        /// </summary>
        IEnumerable<AliOrder> getOrder(OnlineShop currentShop, long ownID)
        {
            string sonSql = string.Format(" where OWNID ={0}", ownID), sql, proSql, packetSql, proPacketSql, personSql;
            sql = "select * from ALI_ORDER_INFO " + sonSql;
            DataTable dt = null;
            List<AliOrder> orderList = new List<AliOrder>();
            // First pass: one AliOrder per info row. Buyer data here is only a stub holding
            // LoginId, which the buyer stage near the end replaces.
            using (DataSet ds = SqliteHelper.ExecuteDataSet(currentShop.OrderConnectionString, CommandType.Text, sql))
            {
                dt = ds.Tables[0];
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        orderList.Add(this.getEntity(currentShop, dr));
                    }
                }
            }
            // The shop's logistics ways are read from the common database. They are passed only to
            // the packet mapper, not to getEntityProduct, so product Logistics entries stay as
            // placeholders here.
            var logisList = new DALLogistics
            {
                ConnectionString = currentShop.CommonDBConnStr
            }.GetAllLogistics().ToList();
            List<AliOrder> delList = new List<AliOrder>();
            sonSql = string.Format(" WHERE info.OWNID={0}", ownID);
            proSql = "select pro.*,info.ID order_seqID from ali_order_product pro left join ali_order_info info on pro.order_id=info.order_id" + sonSql;//增加info.ID
            using (DataSet pds = SqliteHelper.ExecuteDataSet(currentShop.OrderConnectionString, CommandType.Text, proSql))
            {
                DataTable proDT = pds.Tables[0];
                foreach (AliOrder order in orderList)
                {
                    IList<AliOrderProduct> plist = new List<AliOrderProduct>();
                    // Matches on the info row's ID that was joined into each product row, so every
                    // product lands on the order row it was joined through. An order with no
                    // product rows gets an empty array, not null.
                    foreach (DataRow pdr in proDT.Select("order_seqID=" + order.ID.ToString()))//字段改为info.ID
                    {
                        plist.Add(this.getEntityProduct(pdr, order));
                    }
                    order.OrderProducts = plist.ToArray();
                }
            }

            foreach (AliOrder item in orderList)
            {
                // Runs after the products are attached because a merged parent takes its product
                // list from its children.
                if (item.MergeFlag)
                {
                    //若是子订单的合并父订单
                    item.ChildOrders = orderList.Where(s => s.OwnID == item.ID).ToArray();
                    // The parent's own product rows are replaced by the concatenation of its
                    // children's products. For example, children holding 2 and 3 products leave
                    // the parent with 5, in child order.
                    var plist = new List<AliOrderProduct>();
                    foreach (var son in item.ChildOrders)
                    {
                        son.OwnOrder = item;
                        //洗掉子订单
                        delList.Add(son);
                        foreach (var product in son.OrderProducts)
                        {
                            plist.Add(product);
                        }
                    }
                    item.OrderProducts = plist.ToArray();
                }
            }
            // The left join keeps every order row even when it has no packet, so a packet-less
            // order still gets one row whose packet columns are empty. That row is passed to
            // getEntityOrderPacket like any other.
            packetSql = "select info.ID,packet.* from ALI_ORDER_INFO info left join ali_order_packet packet on info.id= packet.ORDER_AUTOID" + sonSql;
            using (DataSet packetDs = SqliteHelper.ExecuteDataSet(currentShop.OrderConnectionString, CommandType.Text, packetSql))
            {
                DataTable packetDt = packetDs.Tables[0];
                foreach (var order in orderList)
                {
                    var packetDr = packetDt.Select("ID='" + order.ID + "'");
                    //构造订单包裹信息
                    setOrderPacketInfoList(order, packetDr, logisList);
                }
            }
            //获取订单包裹包含商品
            IList<long> packetIDList = new List<long>();

            // Collects each distinct packet ID across all orders, skipping null entries, so the
            // next query fetches every packet product in a single round trip instead of one query
            // per packet.
            foreach (var item in orderList)
            {
                foreach (OrderPacketInfo packetInfo in item.OrderPacketInfoList)
                {
                    if (packetInfo != null && !packetIDList.Contains(packetInfo.PackageID))
                    {
                        packetIDList.Add(packetInfo.PackageID);
                    }
                }
            }
            // The IDs are joined as a comma-separated IN list. For example, IDs 5, 9 and 12
            // produce "in (5,9,12)". SQLite accepts an empty list, which matches no rows.
            proPacketSql = string.Format("select * from ali_packet_product where packet_id in ({0})", string.Join<long>(",", packetIDList));
            using (DataSet proPacketDs = SqliteHelper.ExecuteDataSet(currentShop.OrderConnectionString, CommandType.Text, proPacketSql))
            {
                DataTable proPacketDt = proPacketDs.Tables[0];

                foreach (var item in orderList)
                {
                    foreach (OrderPacketInfo packetInfo in item.OrderPacketInfoList)
                    {
                        var packetProDR = proPacketDt.Select("packet_id='" + packetInfo.PackageID + "'");
                        // Each packet's products are built with the order's final OrderProducts,
                        // which for a merged parent are the combined products of its children.
                        packetInfo.PacketOrderProductList = getPacketOrderProduct(currentShop, packetInfo, packetProDR, item.OrderProducts).ToArray();
                    }
                }
            }
            //获取买家联系方式和邮箱账号
            personSql = "select person.* from ali_buyer_personinfo person left join ALI_ORDER_INFO info on info.BUYER_LOGINID= person.LOGINID" + sonSql;
            DataTable personDt = SqliteHelper.ExecuteDataSet(currentShop.OrderConnectionString, CommandType.Text, personSql).Tables[0];
            foreach (AliOrder item in orderList)
            {
                if (item.BuyerInfo != null)
                {
                    // Only the first matching buyer row is used, and it replaces the LoginId-only
                    // stub from getEntity. Orders without a matching row keep the stub.
                    var personDrs = personDt.Select("LOGINID='" + item.BuyerInfo.LoginId + "'");
                    if (personDrs.Length > 0)
                    {
                        item.BuyerInfo = getEntityPersonInfo(currentShop, personDrs[0]);
                    }
                }
            }

            // Removed only after all enrichment, so the list returned holds parents and standalone
            // orders. Children stay reachable only through their parent's ChildOrders.
            foreach (AliOrder del in delList)
            {
                orderList.Remove(del);
            }
            return orderList;
        }

        /// <summary>
        /// Turns each packet row into an OrderPacketInfo. An empty row array gives an empty array
        /// rather than null, which the loops in getOrder rely on when they iterate
        /// OrderPacketInfoList.
        /// </summary>
        private void setOrderPacketInfoList(AliOrder order, DataRow[] drs, IList<MemberAliLogisticsWay> logisList)
        {
            List<OrderPacketInfo> packetList = new List<OrderPacketInfo>();
            foreach (DataRow dr in drs)
            {
                OrderPacketInfo packetInfo = getEntityOrderPacket(dr, order, logisList);
                packetList.Add(packetInfo);
            }
            order.OrderPacketInfoList = packetList.ToArray();
        }

        /// <summary>
        /// Maps each packet-product row against the order's products and keeps only non-null
        /// results, so rows the mapper rejects simply drop out of the packet.
        /// </summary>
        private List<PacketOrderProduct> getPacketOrderProduct(OnlineShop currentShop, OrderPacketInfo packet, DataRow[] drs, AliOrderProduct[] orderProducts)
        {
            var packetProList = new List<PacketOrderProduct>();
            foreach (DataRow dr in drs)
            {
                PacketOrderProduct packetPro = GetEntityPacketOrderProduct(currentShop, dr, packet, orderProducts);
                if (packetPro != null)
                {
                    packetProList.Add(packetPro);
                }
            }
            return packetProList;
        }

        /// <summary>
        /// Deletes every ALI_ORDER_ISSUEINFO row for the given order ID. It uses the caller's
        /// transaction, so the delete commits or rolls back together with the caller's other
        /// statements.
        /// </summary>
        private void deleteIssue(long orderID, SQLiteTransaction transaction)
        {
            //删除管理平台订单问题附件
            StringBuilder deleteSql = new StringBuilder();
            deleteSql.Append("delete from ALI_ORDER_ISSUEINFO ");
            deleteSql.Append(" where ORDERID=@ORDERID ");
            SQLiteParameter[] param = new SQLiteParameter[] 
                {
                    new SQLiteParameter("@ORDERID", DbType.Int64, 8)
                };
            param[0].Value = orderID;

            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, deleteSql.ToString(), param);
        }

        /// <summary>
        /// Upserts one buyer row keyed by LOGINID. A single command object first counts existing
        /// rows, then has its text swapped to an UPDATE or an INSERT while keeping the same
        /// parameter set. The transaction is optional: SaveBuyerInfo passes null, so the statements
        /// run on the connection without one.
        /// </summary>
        private void addOrUpdateBuyer(BuyerPersonInfo personInfo, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            try
            {
                // The AccountLevel value goes through ToSqlParamterValue before binding. The other
                // values are bound as they are and null-checked below.
                SQLiteParameter[] insertParam = new SQLiteParameter[] 
                {
                    new SQLiteParameter("@LOGINID",DbType.String,50){Value=personInfo.LoginId},
                    new SQLiteParameter("@FIRSTNAME",DbType.String,100){Value=personInfo.FirstName},
                    new SQLiteParameter("@LASTNAME",DbType.String,100){Value=personInfo.LastName},
                    new SQLiteParameter("@COUNTRY",DbType.String,100){Value=personInfo.CountryCode},
                    new SQLiteParameter("@EMAIL", DbType.String,100){Value=personInfo.Email},
                    new SQLiteParameter("@MsgCount", DbType.Int64){Value=personInfo.MsgCount},
                    new SQLiteParameter("@MsgReadCount", DbType.Int64){Value=personInfo.MsgReadCount},
                    new SQLiteParameter("@AccountLevel",DbType.String,63){ Value= JSON.GTA.SqliteHelper.ToSqlParamterValue(personInfo.AccountLevel)}
                };
                using (SQLiteCommand comm = new SQLiteCommand("select count(*) from ALI_BUYER_PERSONINFO where LOGINID = @LOGINID;", connection))
                {
                    if (transaction != null)
                    {
                        comm.Transaction = transaction;
                    }
                    foreach (SQLiteParameter sqlPara in insertParam)
                    {
                        // Null values become DBNull so that missing fields are written as SQL
                        // NULL.
                        if (sqlPara.Value == null)
                            sqlPara.Value = DBNull.Value;
                    }
                    comm.Parameters.AddRange(insertParam);
                    // SQLite returns count(*) as a 64-bit integer, which is why the scalar is
                    // unboxed as Int64.
                    var count = (Int64)comm.ExecuteScalar();
                    if (count > 0)
                    {
                        // The update leaves COUNTRY alone, so a buyer's country is stored only
                        // when the row is first inserted.
                        comm.CommandText = "update ALI_BUYER_PERSONINFO set FIRSTNAME=@FIRSTNAME, LASTNAME=@LASTNAME, EMAIL=@EMAIL,"
                                                            + "AccountLevel = @AccountLevel, MsgCount=@MsgCount, MsgReadCount=@MsgReadCount "
                                                            + " where LOGINID=@LOGINID;";
                    }
                    else
                    {
                        comm.CommandText = "insert into ALI_BUYER_PERSONINFO(LOGINID,FIRSTNAME,LASTNAME,COUNTRY,EMAIL,AccountLevel,MsgCount,MsgReadCount) "
                            + "values (@LOGINID,@FIRSTNAME,@LASTNAME,@COUNTRY,@EMAIL,@AccountLevel,@MsgCount,@MsgReadCount);";
                    }
                    comm.ExecuteNonQuery();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 保存买家信息
        /// </summary>
        /// <param name="personInfo"></param>
        public void SaveBuyerInfo(BuyerPersonInfo personInfo)
        {
            // Locks on the shop object, so buyer saves for the same shop run one at a time while
            // saves for different shops can overlap. The finally block always releases the lock,
            // even if opening the connection or the SQL throws.
            Monitor.Enter(personInfo.CurrentShop);
            try
            {
                // A new connection is opened for each save and disposed before the lock is
                // released.
                using (SQLiteConnection connection = new SQLiteConnection(personInfo.CurrentShop.OrderConnectionString))
                {
                    connection.Open();
                    addOrUpdateBuyer(personInfo, connection, null);
                }
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                Monitor.Exit(personInfo.CurrentShop);
            }
        }

        /// <summary>
        /// Maps one ALI_ORDER_INFO row onto either a new order or the order passed in, which is
        /// then filled in place. Nullable columns are tested with ToString() != "", because DBNull
        /// gives an empty string, so empty columns leave the existing property value untouched.
        /// Marks are filled only when a marks array is passed; getOrder passes none.
        /// </summary>
        AliOrder getEntity(OnlineShop currentShop, DataRow dr,AliOrder order =null, MemberMark[] marks = null)
        {
            AliOrder newEntity = null;
            if (order == null)
            {
                newEntity = new AliOrder(currentShop);
            }
            else
            {
                newEntity = order;
            }
            if (dr["ID"].ToString() != "")
            {
                newEntity.ID = long.Parse(dr["ID"].ToString());
            }

            // Only "1" or "true" in any letter case counts as merged. Any other non-empty text
            // sets false, and an empty column keeps the current flag.
            if (dr["MERGEFLAG"].ToString() != "")
            {
                if (dr["MERGEFLAG"].ToString() == "1" || (dr["MERGEFLAG"].ToString()).ToLower() == "true")
                {
                    newEntity.MergeFlag = true;
                }
                else
                {
                    newEntity.MergeFlag = false;
                }
            }
           
            if (!string.IsNullOrEmpty(dr["OWNID"].ToString()))
            {
                // The parent is a stub order carrying only its ID. getOrder links real parents
                // separately, by setting OwnOrder on each child.
                var ownOrder = new AliOrder(currentShop)
                {
                    ID = Convert.ToInt64(dr["OWNID"].ToString())
                };
                newEntity.OwnOrder = ownOrder;
            }
            if (dr["LOCALSTATE"].ToString() != "")
            {
                // The state is parsed as a byte before the enum cast, so a stored value above 255
                // throws OverflowException rather than producing an unknown state.
                newEntity.LocalState = (AliOrderLocalState)(Byte.Parse(dr["LOCALSTATE"].ToString()));
            }
            if (dr["EXCEPTIONINFO"].ToString() != "" && marks != null)
            {
                var arr = dr["EXCEPTIONINFO"].ToString();
                newEntity.Marks =new MarkCollection( ContractHelper.GetMarks(arr, marks));
            }
            if (dr["ORDER_ID"].ToString() != "")
            {
                newEntity.OrderID = long.Parse(dr["ORDER_ID"].ToString());
            }
            if (dr["PRODUCT_AMOUNT"].ToString() != "")
            {
                newEntity.ProductAmount = double.Parse(dr["PRODUCT_AMOUNT"].ToString());
            }

            if (dr["SHIPPING_COST"].ToString() != "")
            {
                newEntity.ShippingCost = double.Parse(dr["SHIPPING_COST"].ToString());
            }
            if (dr["EstimateFreight"].ToString() != "")
            {
                newEntity.EstimateFreight = double.Parse(dr["EstimateFreight"].ToString());
            }
            if (dr["CurrencyCode"].ToString() != "")
            {
                newEntity.CurrencyCode = dr["CurrencyCode"].ToString();
            }
            if (dr["ADJUST_PRICE"].ToString() != "")
            {
                newEntity.AdjustPrice = double.Parse(dr["ADJUST_PRICE"].ToString());
            }
            if (dr["ORDERAMOUNT"].ToString() != "")
            {
                newEntity.OrderAmount = double.Parse(dr["ORDERAMOUNT"].ToString());
            }
            if (dr["ESCROW_FEE"].ToString() != "")
            {
                newEntity.EscrowFee = double.Parse(dr["ESCROW_FEE"].ToString());
            }
            if (dr["PAID_TO_YOU"].ToString() != "")
            {
                newEntity.PayToYou = double.Parse(dr["PAID_TO_YOU"].ToString());
            }
            if (dr["RECEIVED_MONEY"].ToString() != "")
            {
                newEntity.PayAmount = double.Parse(dr["RECEIVED_MONEY"].ToString());
            }
            if (dr["LOANAMOUNT"].ToString() != "")
            {
                newEntity.LoanAmount = double.Parse(dr["LOANAMOUNT"].ToString());
            }
            newEntity.PaymentMethod = dr["PAYMENT_METHOD"].ToString();
            newEntity.IBAN = dr["IBAN"].ToString();
            if (dr["ORDER_DATE_BEGIN"].ToString() != "")
            {
                // Date columns are cast directly, so the data reader must return them as DateTime
                // values. Text stored in such a column would throw InvalidCastException.
                newEntity.OrderBeginDate = (DateTime)dr["ORDER_DATE_BEGIN"];
            }
            if (dr["PAYTIME"].ToString() != "")
            {
                newEntity.OrderPayTime = (DateTime)dr["PAYTIME"];
            }
            if (dr["REFUNDDATE"].ToString() != "")
            {
                newEntity.RefundDate = (DateTime)dr["REFUNDDATE"];
            }
            if (dr["EXPIREDDATE"].ToString() != "")
            {
                newEntity.ExpiredDate = (DateTime)dr["EXPIREDDATE"];
            }
            if (dr["REFUND_AMOUNT"].ToString() != "")
            {
                newEntity.RefundAmount = double.Parse(dr["REFUND_AMOUNT"].ToString());
            }
            newEntity.RefundRemark = dr["REFUND_REMARK"].ToString();

            if (dr["ORDER_ONLINE_STATUS"].ToString() != "")
            {
                newEntity.OrderState = (AliOrderState)(Byte.Parse(dr["ORDER_ONLINE_STATUS"].ToString()));
            }
            //order_state只保存除取消以外最新的状态，可选状态在JSON.GTA.Ali.Entity.AliOrderState
            newEntity.IsDelete = false;
            newEntity.DetailAddress = dr["DETAILADDRESS"].ToString();
            newEntity.DetailAddress1 = dr["DETAILADDRESS1"].ToString();
            newEntity.City = dr["CITY"].ToString();
            newEntity.CountryCode = dr["COUNTY_CODE"].ToString();
            // Derived from the stored country code. The result is null when the code is not in the
            // loaded country list.
            newEntity.Country = GetCountrEnName(newEntity.CountryCode);//获取英文国家名
            newEntity.Province = dr["PROVINCE"].ToString();
            newEntity.ZIP = dr["ZIP"].ToString();
            newEntity.ContactName = dr["CONTACTNAME"].ToString();
            newEntity.Mobile = dr["MOBILE"].ToString();
            newEntity.Fax = dr["FAX"].ToString();
            if (dr["INITORDERAMOUNT"].ToString() != "")
            {
                newEntity.InitOrderAmount = double.Parse(dr["INITORDERAMOUNT"].ToString());
            }
            // ConvertExt is called with 0 as the default argument, and the byte it returns is cast
            // to the enum.
            newEntity.FrozenStatus = (JSON.GTA.Ali.Entity.FrozenStatus)ConvertExt.ToByte(dr["FrozenStatus"], (byte)0);
            newEntity.IssueStatus = (JSON.GTA.Ali.Entity.IssueStatus)ConvertExt.ToByte(dr["IssueStatus"], (byte)0);
            if (dr["FUNDSTATUS"].ToString() != "")
            {
                // The text goes through Int32 first and then Byte. For example, "3" becomes 3,
                // then "3", then byte 3. Values above 255 overflow.
                newEntity.FundStatus = (MoneyState)Byte.Parse(Convert.ToInt32(dr["FUNDSTATUS"].ToString()).ToString());
            }
            newEntity.SellerOperatorLoginId = dr["SellerOperatorId"].ToString();
            newEntity.SellerOperator = dr["SellerOperator"].ToString();
            if (dr["SENDGOODSTIME"].ToString() != "")
            {
                newEntity.SendGoodsTime = (DateTime)dr["SENDGOODSTIME"];
            }
            if (dr["GmtTradeEnd"] != DBNull.Value && dr["GmtTradeEnd"].ToString() != "")
            {
                newEntity.GmtTradeEnd = (DateTime)dr["GmtTradeEnd"];
            }
            if (dr["GmtModified"] != DBNull.Value && dr["GmtModified"].ToString() != "")
            {
                newEntity.GmtModified = (DateTime)dr["GmtModified"];
            }
            // The memo property is read from the column named Mome.
            newEntity.Memo = dr["Mome"].ToString();
            if (dr["OrderGmtReceived"] != DBNull.Value && dr["OrderGmtReceived"].ToString() != "")
            {
                newEntity.OrderGmtReceived = (DateTime)dr["OrderGmtReceived"];
            }
            if (dr["OrderReceivedStatus"] != DBNull.Value)
            {
                newEntity.OrderReceivedStatus = dr["OrderReceivedStatus"].ToString();
            }
            //获取买家信息
            if (dr["BUYER_LOGINID"].ToString() != "")
            {
                // Only the login ID is set here. getOrder later swaps in the full buyer row when
                // ALI_BUYER_PERSONINFO has one.
                newEntity.BuyerInfo = new BuyerPersonInfo(currentShop) { LoginId = dr["BUYER_LOGINID"].ToString() };
            }
            newEntity.LocalRemark = dr["LOCAL_REMARK"].ToString();
            newEntity.PhoneCountry = dr["PHONE_COUNTRY"].ToString();
            newEntity.PhoneArea = dr["PHONE_AREA"].ToString();
            newEntity.PhoneNumber = dr["PHONE_NUMBER"].ToString();

            var strTemp = dr["MsgCount"].ToString();
            // Blank message counts reset to 0. The issue, pay and total fields below are left
            // unchanged when blank, which matters when an existing order is being refilled.
            if (!string.IsNullOrWhiteSpace(strTemp))
            {
                newEntity.MsgCount = Int32.Parse(strTemp);
            }
            else
            {
                newEntity.MsgCount = 0;
            }
            strTemp = dr["MsgReadCount"].ToString();
            if (!string.IsNullOrWhiteSpace(strTemp))
            {
                newEntity.MsgReadCount = Int32.Parse(strTemp);
            }
            else
            {
                newEntity.MsgReadCount = 0;
            }
            strTemp = dr["IssueCount"].ToString();
            if (!string.IsNullOrWhiteSpace(strTemp))
            {
                newEntity.IssueCount = Int32.Parse(strTemp);
            }
            strTemp = dr["IssueAmount"].ToString();
            if (!string.IsNullOrWhiteSpace(strTemp))
            {
                newEntity.IssueAmount = Decimal.Parse(strTemp);
            }
            strTemp = dr["PayCount"].ToString();
            if (!string.IsNullOrWhiteSpace(strTemp))
            {
                newEntity.PayCount = Int32.Parse(strTemp);
            }
            strTemp = dr["BuyerPayAmount"].ToString();
            if (!string.IsNullOrWhiteSpace(strTemp))
            {
                newEntity.BuyerPayAmount = Decimal.Parse(strTemp);
            }
            strTemp = dr["TotalCount"].ToString();
            if (!string.IsNullOrWhiteSpace(strTemp))
            {
                newEntity.TotalCount = Int32.Parse(strTemp);
            }
            strTemp = dr["TotalAmount"].ToString();
            if (!string.IsNullOrWhiteSpace(strTemp))
            {
                newEntity.TotalAmount = Decimal.Parse(strTemp);
            }
            return newEntity;
        }

        /// <summary>
        /// Parses one mark token after checking it against the given regex. A token longer than 10
        /// characters is split: the first 10 are a yyMMddHHmm time and the rest is the mark ID. For
        /// example, a 12-character token ending in "17" gives ID 17 with a time. A token of 10
        /// characters or fewer is parsed whole as the ID.
        /// </summary>
        private static void GetMrak(MemberMark[] marks, string markStr, IList<MemberMark> list, Regex g, bool isOnline)
        {
            var strtemp = markStr;
            if (g.IsMatch(strtemp))
            {
                var dateTime = String.Empty;
                var tempStr = String.Empty;
                Int32 markId;
                if (strtemp.Length > 10)
                {
                    dateTime = strtemp.Substring(0, 10);
                    tempStr = strtemp.Substring(10);
                    markId = Convert.ToInt32(tempStr);
                }
                else
                {
                    markId = Convert.ToInt32(strtemp);
                }
                // isOnline picks whether the ID is matched against SeqId or LocalSeqId. An ID with
                // no matching mark adds nothing to the list.
                var mark = isOnline ? marks.FirstOrDefault(s => s.SeqId == markId) : marks.FirstOrDefault(s => s.LocalSeqId == markId);
                if (mark != null)
                {
                    // The time is set on the Clone(false) result, and that clone is what gets
                    // added to the list.
                    var newMark = mark.Clone(false);
                    if (!string.IsNullOrEmpty(dateTime))
                    {
                        // The time is parsed with the current culture's calendar, so the two-digit
                        // year is expanded by that calendar's rules.
                        var dt = DateTime.ParseExact(dateTime, "yyMMddHHmm", CultureInfo.CurrentCulture);
                        newMark.MarkDateTime = dt;
                    }
                    list.Add(newMark);
                }
            }
        }
        /// <summary>
        /// Linear, case-insensitive scan that returns the first matching English name, for example
        /// "us" matching a stored "US". It returns null when the list is null or no code matches.
        /// </summary>
        public string GetCountrEnName(string countryCode)
        {
            if (countryList != null)
            {
                foreach (CountryCode model in countryList)
                {
                    if (string.Compare(model.Code, countryCode, true) == 0)
                        return model.EnName;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one order product. Unit price, total and quantity default to 0 when blank, and
        /// they are passed to the constructor together with the image URL and the custom flag. The
        /// remaining columns are then applied as properties.
        /// </summary>
        AliOrderProduct getEntityProduct(DataRow dr, AliOrder order, IList<MemberAliLogisticsWay> logistics = null)
        {
            double unitPrice = 0, amount = 0;
            int quanlity = 0;
            if (dr["UNITPRICE"].ToString() != "")
            {
                unitPrice = double.Parse(dr["UNITPRICE"].ToString());
            }
            if (dr["TOTAL_AMOUNT"].ToString() != "")
            {
                amount = double.Parse(dr["TOTAL_AMOUNT"].ToString());
            }
            if (dr["QUANTITY"].ToString() != "")
            {
                quanlity = int.Parse(dr["QUANTITY"].ToString());
            }
            if (dr["ORDER_ID"].ToString() != "")
            {
                var orderId = long.Parse(dr["ORDER_ID"].ToString());
            }
            var productImageUrl = dr["PRODUCT_IMAGE_URL"].ToString();
            bool isCustomOrderPro = false;
            // bool.Parse accepts only "True" or "False" text in any letter case. A stored "1" or
            // "0" would throw FormatException.
            if (!string.IsNullOrWhiteSpace(dr["isCustomOrderPro"].ToString()) && dr["IsCustomOrderPro"] != DBNull.Value)
            {
                isCustomOrderPro = bool.Parse(dr["IsCustomOrderPro"].ToString());
            }
            AliOrderProduct newEntity = new AliOrderProduct(order.CurrentShop, order,
                                                              unitPrice, amount, quanlity, productImageUrl, isCustomOrderPro);
            if (dr["ID"].ToString() != "")
            {
                newEntity.ID = int.Parse(dr["ID"].ToString());
            }
            if (dr["PRODUCT_ID"].ToString() != "")
            {
                newEntity.ProductID = long.Parse(dr["PRODUCT_ID"].ToString());
            }
            if (dr["FREIGHTCOMMITDAY"].ToString() != "")
            {
                newEntity.FreightCommitDay = int.Parse(dr["FREIGHTCOMMITDAY"].ToString());
            }
            newEntity.ProductRelativeImagePath = dr["PRODUCT_IMAGE_PATH"].ToString();
            newEntity.ProductName = dr["PRODUCT_NAME"].ToString();
            newEntity.StoreCode = dr["STORECODE"].ToString();
            newEntity.Remark = dr["REMARK"].ToString();
            if (dr["LOT_NUM"].ToString() != "")
            {
                newEntity.LotNum = int.Parse(dr["LOT_NUM"].ToString());
            }
            newEntity.ProductUnit = dr["PRODUCT_UNIT"].ToString();
            var logisitcsWay = dr["LOGISTICS_NAME"].ToString();
            // The plain air mail name is rewritten to the registered variant before matching, so
            // both spellings resolve to the same logistics way.
            if (logisitcsWay == "China Post Air Mail")
                logisitcsWay = "China Post Registered Air Mail";           //处理全球ID
            if (logistics != null)
            {
                // Only system logistics ways are considered, matched case-insensitively on either
                // ServiceName or DisplayName.
                newEntity.Logistics = logistics.FirstOrDefault(s => s.IsSystem && (string.Compare(s.ServiceName, logisitcsWay, true) == 0 || string.Compare(s.DisplayName, logisitcsWay, true) == 0));
            }
            if (newEntity.Logistics == null)
            {
                // With no list passed or no match found, a placeholder holding just the display
                // name keeps Logistics non-null.
                newEntity.Logistics = new MemberAliLogisticsWay { DisplayName = logisitcsWay };
            }
            newEntity.ProductSnapUrl = dr["PRODUCT_SNAPURL"].ToString();
            newEntity.DeliveryTime = dr["DELIVERYTIME"].ToString();
            newEntity.SKU = dr["SKU"].ToString();
            newEntity.ChildId = ConvertExt.ToInt64(dr["ChildId"], 0);
            newEntity.SellerOperator = dr["SellerOperator"].ToString();
            if (dr["CategoryId"].ToString() != "")
            {
                newEntity.CategoryId = Convert.ToInt64(dr["CategoryId"].ToString());
            }
            if (dr["UnitCost"].ToString() != "")
            {
                newEntity.UnitCost = Convert.ToDouble(dr["UnitCost"].ToString());
            }
            if (dr["UnitWeight"].ToString() != "")
            {
                newEntity.UnitWeight = double.Parse(dr["UnitWeight"].ToString());
            }
            else
            {
                // Weight defaults to 0 when blank, while the package dimensions below keep their
                // current values.
                newEntity.UnitWeight = 0;
            }
            if (dr["PackageWidth"].ToString() != "")
            {
                newEntity.PackageWidth = Convert.ToInt32(dr["PackageWidth"].ToString());
            }
            if (dr["PackageLength"].ToString() != "")
            {
                newEntity.PackageLength = Convert.ToInt32(dr["PackageLength"].ToString());
            }
            if (dr["PackageHeight"].ToString() != "")
            {
                newEntity.PackageHeight = Convert.ToInt32(dr["PackageHeight"].ToString());
            }
            if (dr["DeclaredValue"].ToString() != "")
            {
                double dv8;
                // TryParse lets the method report the bad text itself. For example, "abc" raises
                // InvalidCastException with that text included in the message.
                if (!double.TryParse(dr["DeclaredValue"].ToString(), out dv8))
                {
                    throw new InvalidCastException("can't convert to DeclaredValue:" + dr["DeclaredValue"].ToString());
                }
                newEntity.DeclaredValue = dv8;
            }

            if (dr["DeclaredWeight"].ToString() != "")
            {
                double dve;
                if (!double.TryParse(dr["DeclaredWeight"].ToString(), out dve))
                {
                    throw new InvalidCastException("can't convert to DeclaredValue:" + dr["DeclaredWeight"].ToString());
                }
                newEntity.DeclaredWeight = dve;
            }
            newEntity.CHDeclareName = dr["CHDeclareName"].ToString();
            newEntity.ENDeclareName = dr["ENDeclareName"].ToString();
            if (!(dr["DeclareJson"] is DBNull) && dr["DeclareJson"].ToString() != "")
            {
                // SetDeclare receives the raw JSON text only when the column is neither DBNull nor
                // empty.
                newEntity.SetDeclare(dr["DeclareJson"].ToString());
            }
            // Falls back to 0 through ConvertExt's default argument when the column cannot be read
            // as a byte.
            newEntity.SendGoodsOperator = (SendGoodsOperator)ConvertExt.ToByte(dr["SendGoodsOperator"], (byte)0);
            return newEntity;
        }


    }
}
