/*
 * Stores dispute records and their solution proposals in a SQLite database and rebuilds them as
 * entity objects. A save runs in one transaction: it replaces the dispute row in IssueInfo, clears
 * that dispute's rows in AliIssueProcessDTO, and writes the buyer, seller and platform solutions
 * again, so the stored set matches the object's lists. A load runs two queries in one batch and
 * then matches each dispute row to its solution rows in memory by issue ID and owner. Disputes can
 * be deleted one at a time or per shop, and buyer marks can be rewritten in bulk in one
 * transaction. Only SaveIssueInfo waits on the shared static DBLock; the other public methods open
 * their own connections without it.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using JSON.GTA.DAL;
using JSON.GTA.Entity;
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;
using JSON.GTA.Utilities;

namespace JSON.GTA.Ali.DAL
{
    /// <summary>
    /// 纠纷表操作SQLite类
    /// </summary>
    public class IssueDAL : IIssueDAL
    {
        /// <summary>
        /// Starts signaled, so the first WaitOne passes at once. Because it is static, one lock is
        /// shared by every instance in the process. As an auto-reset event, each WaitOne lets one
        /// thread through and leaves the event unsignaled until Set is called. Only SaveIssueInfo
        /// takes it, so loads, deletes and mark updates can run at the same time as a save.
        /// </summary>
        public static AutoResetEvent DBLock = new AutoResetEvent(true);
        #region... Interface Members ...

        /// <summary>
        /// 保存或修改一个纠纷
        /// @return 是否保存成功
        /// </summary>
        /// <param name="issue">一个纠纷</param>
        /// <returns></returns>
        public Boolean SaveIssueInfo(AliIssueInfo issue)
        {
            // Blocks until no other save holds the lock. The Set in the outer finally releases it
            // even when the transaction fails and the exception is rethrown.
            DBLock.WaitOne();
            try
            {
                // Each call opens its own connection to the issue database and does not reuse a
                // connection from another method.
                using (SQLiteConnection dbCon = new SQLiteConnection(DatabaseInfo.IssueDB.ConnectionString))
                {
                    dbCon.Open();
                    // The dispute row, the delete of its old solutions and the inserts of the new
                    // ones share this transaction, so either all of them are stored or none are.
                    using (SQLiteTransaction tran = dbCon.BeginTransaction())
                    {
                        try
                        {
                            // Writes the dispute and then resyncs its solution rows. Every
                            // statement runs on this transaction's connection.
                            this.SetIssueInfo(issue, tran);
                            // Commits before reporting success, so true means every row write has
                            // been committed.
                            tran.Commit();
                            return true;
                        }
                        catch (Exception ex)
                        {
                            // On any failure, the partial writes are rolled back and the exception
                            // goes back to the caller. The method reports failures only by
                            // throwing and never returns false.
                            tran.Rollback();
                            throw ex;
                        }
                        finally
                        {
                            // Runs after either the commit or the rollback. Disposing the
                            // connection in the enclosing using also closes it.
                            dbCon.Close();
                        }
                    }
                }
            }
            finally
            {
                // Lets the next waiting save proceed, whether the body returned or threw.
                DBLock.Set();
            }
        }

        /// <summary>
        /// Upserts one dispute into IssueInfo on the caller's transaction, then rewrites its
        /// solution rows. REPLACE removes any row that conflicts on a unique key and inserts the
        /// new one, so the stored row is overwritten with the current values, not merged with the
        /// old ones.
        /// </summary>
        private void SetIssueInfo(AliIssueInfo issue, SQLiteTransaction transaction)
        {
            StringBuilder builder = new StringBuilder();

            // The column list and the values list must keep the same names in the same order. The
            // parameter array may be in any order because parameters bind by name; ReceiptCountry,
            // for example, is last in the SQL but earlier in the array.
            builder.Append(@"REPLACE into IssueInfo(")
                   .Append(@"IssueID,ShopID,OrderID,ChildOrderID,IssueStatus,GmtModified,GmtCreate,LimitRefundAmount,LimitRefundLocalAmount,BuyerName,BuyerID,Country,CountryName,ProductID,ProductName,ProductImageURI,ProductURI,ProductAmount,ProductQuantity,SkuCode,SkuProperties,ProductSellerOperator,ProductUnit,LotNum,ReasonChinese,ReasonEnglish,LimitRefundAmountCurrencyCode,Mark,BuyerPhone,BuyerMobile,TrackNumber,LogisticsType,AfterSaleWarranty,BuyerReturnLogisticsCompany,BuyerReturnLogisticsLpNo,SendGoodsTime,ExpiredDate,ReceiptCountry")
                   .Append(@") values(")
                   .Append(@"@IssueID,@ShopID,@OrderID,@ChildOrderID,@IssueStatus,@GmtModified,@GmtCreate,@LimitRefundAmount,@LimitRefundLocalAmount,@BuyerName,@BuyerID,@Country,@CountryName,@ProductID,@ProductName,@ProductImageURI,@ProductURI,@ProductAmount,@ProductQuantity,@SkuCode,@SkuProperties,@ProductSellerOperator,@ProductUnit,@LotNum,@ReasonChinese,@ReasonEnglish,@LimitRefundAmountCurrencyCode,@Mark,@BuyerPhone,@BuyerMobile,@TrackNumber,@LogisticsType,@AfterSaleWarranty,@BuyerReturnLogisticsCompany,@BuyerReturnLogisticsLpNo,@SendGoodsTime,@ExpiredDate,@ReceiptCountry")
                   .Append(@");");
            // ShopID is read through issue.CurrentShop, so that shop must be set. Mark is built
            // from Marks with SeqId 8 removed. The null-conditional operator means a null Marks
            // list passes null to marksJion.
            SQLiteParameter[] parameters =
            {
                    new SQLiteParameter("@IssueID",DbType.Int64) { Value = issue.IssueID },
                    new SQLiteParameter("@ShopID",DbType.Int32){ Value=issue.CurrentShop.ShopId},
                    new SQLiteParameter("@OrderID",DbType.Int64){ Value=issue.OrderID},
                    new SQLiteParameter("@ChildOrderID",DbType.Int64){ Value=issue.ChildOrderID},
                    new SQLiteParameter("@IssueStatus",DbType.String,250){ Value=issue.IssueStatus},
                    new SQLiteParameter("@GmtModified",DbType.DateTime){Value=issue.GmtModified},
                    new SQLiteParameter("@GmtCreate",DbType.DateTime){Value=issue.GmtCreate},
                    new SQLiteParameter("@LimitRefundAmount",DbType.Double){ Value=issue.LimitRefundAmount},
                    new SQLiteParameter("@LimitRefundLocalAmount",DbType.Double){ Value=issue.LimitRefundLocalAmount},
                    new SQLiteParameter("@BuyerName",DbType.String,500){Value=issue.BuyerName},
                    new SQLiteParameter("@BuyerID",DbType.String,200){ Value=issue.BuyerID},
                    new SQLiteParameter("@Country",DbType.String,5){Value=issue.Country},
                    new SQLiteParameter("@ReceiptCountry",DbType.String,5){Value=issue.ReceiptCountry},
                    new SQLiteParameter("@CountryName",DbType.String,200){ Value=issue.CountryName},
                    new SQLiteParameter("@ProductID",DbType.Int64){ Value=issue.ProductID},
                    new SQLiteParameter("@ProductName",DbType.String,150){ Value=issue.ProductName},
                    new SQLiteParameter("@ProductImageURI",DbType.String,500){ Value=issue.ProductImageURI},
                    new SQLiteParameter("@ProductURI",DbType.String,500){ Value=issue.ProductURI},
                    new SQLiteParameter("@ProductAmount",DbType.Double){ Value=issue.ProductAmount},
                    new SQLiteParameter("@ProductQuantity",DbType.Int32){ Value=issue.ProductQuantity},
                    new SQLiteParameter("@SkuCode",DbType.String,225){ Value=issue.SkuCode},
                    new SQLiteParameter("@SkuProperties",DbType.String,500){ Value=issue.SkuProperties},
                    new SQLiteParameter("@ProductSellerOperator",DbType.String,225){ Value=issue.ProductSellerOperator},
                    new SQLiteParameter("@ProductUnit",DbType.String,30){ Value=issue.ProductUnit},
                    new SQLiteParameter("@LotNum",DbType.Int32){ Value=issue.LotNum},
                    new SQLiteParameter("@ReasonChinese",DbType.String,500){ Value=issue.ReasonChinese},
                    new SQLiteParameter("@ReasonEnglish",DbType.String,500){ Value=issue.ReasonEnglish},
                    new SQLiteParameter("@LimitRefundAmountCurrencyCode",DbType.String,500){ Value=issue.LimitRefundAmountCurrencyCode},
                    new SQLiteParameter("@Mark",DbType.String){ Value=ContractHelper.marksJion(issue.Marks?.Where(m=>m.SeqId!=8).ToArray())},
                    new SQLiteParameter("@BuyerPhone",DbType.String,128){Value=issue.BuyerPhone},
                    new SQLiteParameter("@BuyerMobile",DbType.String,128){Value=issue.BuyerMobile},
                    new SQLiteParameter("@TrackNumber",DbType.String,128){Value=issue.TrackNumber},
                    new SQLiteParameter("@LogisticsType",DbType.String,225){Value=issue.LogisticsType},
                    new SQLiteParameter("@BuyerReturnLogisticsCompany",DbType.String,128){Value=issue.BuyerReturnLogisticsCompany},
                    new SQLiteParameter("@BuyerReturnLogisticsLpNo",DbType.String,128){Value=issue.BuyerReturnLogisticsLpNo},
                    new SQLiteParameter("@AfterSaleWarranty",DbType.Boolean){Value=issue.AfterSaleWarranty },
                    new SQLiteParameter("@SendGoodsTime",DbType.DateTime){Value=issue.SendGoodsTime},
                    new SQLiteParameter("@ExpiredDate",DbType.DateTime){Value=issue.ExpiredDate}
            };

            // The solutions are rewritten only when the REPLACE reports at least one changed row.
            // If it reports zero, the existing solution rows stay as they were.
            if (SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, builder.ToString(), parameters) > 0)
            {
                //先删除当前纠纷已有的所有方案，再执行入库操作
                SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, string.Format("delete from AliIssueProcessDTO where IssueID={0};", issue.IssueID));

                // The three lists are enumerated directly, so each must be non-null. They are
                // written in this order: buyer, then seller, then platform. If two lists hold rows
                // that conflict on a key, REPLACE keeps the one written last.
                foreach (AliIssueProcessDTO process in issue.BuyerSolutionList)
                {
                    this.SetIssueProcessDTO(process, transaction);
                }

                foreach (AliIssueProcessDTO process in issue.SellerSolutionList)
                {
                    this.SetIssueProcessDTO(process, transaction);
                }

                foreach (AliIssueProcessDTO process in issue.PlatformSolutionList)
                {
                    this.SetIssueProcessDTO(process, transaction);
                }
            }
        }


        /// <summary>
        /// Upserts one solution row into AliIssueProcessDTO on the caller's transaction. The two
        /// money values are stored as JSON text, and GetProcessInfo reads them back through
        /// StringToAliIssueMoney.
        /// </summary>
        private void SetIssueProcessDTO(AliIssueProcessDTO issueProcess, SQLiteTransaction transaction)
        {

            StringBuilder builder = new StringBuilder();
            builder.Append(@"REPLACE into AliIssueProcessDTO (")
                   .Append(@"ProcessID,IssueID,GmtCreate,GmtModified,Version,BuyerAliid,SellerAliid,OrderId,RefundMoney,RefundMoneyPost,IsDefault,SolutionOwner,Content,LogisticsFeeBearRole,SolutionType,ReachedTime,Status,ReachedType,BuyerAcceptTime,SellerAcceptTime,LogisticsFeeAmount,LogisticsFeeAmountCurrency")
                   .Append(@") values(")
                   .Append(@"@ProcessID,@IssueID,@GmtCreate,@GmtModified,@Version,@BuyerAliid,@SellerAliid,@OrderId,@RefundMoney,@RefundMoneyPost,@IsDefault,@SolutionOwner,@Content,@LogisticsFeeBearRole,@SolutionType,@ReachedTime,@Status,@ReachedType,@BuyerAcceptTime,@SellerAcceptTime,@LogisticsFeeAmount,@LogisticsFeeAmountCurrency")
                   .Append(@");");
            // A null money object is stored as an empty string, not as NULL.
            string refundMoney = issueProcess.RefundMoney != null ? SerializeHelper.Serialize(issueProcess.RefundMoney, SerializeType.Json) : "";
            string refundMoneyPost = issueProcess.RefundMoneyPost != null ? SerializeHelper.Serialize(issueProcess.RefundMoneyPost, SerializeType.Json) : "";

            var parameters = new SQLiteParameter[]
            {
                                new SQLiteParameter("@ProcessID",DbType.Int64){ Value=issueProcess.Id},
                                new SQLiteParameter("@IssueID",DbType.Int64){ Value=issueProcess.IssueID},
                                new SQLiteParameter("@GmtCreate",DbType.DateTime){ Value=issueProcess.GmtCreate},
                                new SQLiteParameter("@GmtModified",DbType.DateTime){ Value=issueProcess.GmtModified},
                                new SQLiteParameter("@Version",DbType.Int64){ Value=issueProcess.Version},
                                new SQLiteParameter("@BuyerAliid",DbType.Int64){ Value=issueProcess.BuyerAliid},
                                new SQLiteParameter("@SellerAliid",DbType.Int64){Value=issueProcess.SellerAliid},
                                new SQLiteParameter("@OrderId",DbType.Int64){ Value=issueProcess.OrderId},
                                new SQLiteParameter("@RefundMoney",DbType.String){Value=refundMoney},
                                new SQLiteParameter("@RefundMoneyPost",DbType.String){Value=refundMoneyPost},
                                new SQLiteParameter("@IsDefault",DbType.Boolean){ Value=issueProcess.IsDefault},
                                new SQLiteParameter("@SolutionOwner",DbType.String,250){Value=issueProcess.SolutionOwner},
                                new SQLiteParameter("@Content",DbType.String,1000){Value=issueProcess.Content},
                                new SQLiteParameter("@LogisticsFeeBearRole",DbType.String,100){ Value=issueProcess.LogisticsFeeBearRole},
                                new SQLiteParameter("@SolutionType",DbType.String,100){ Value=issueProcess.SolutionType},
                                new SQLiteParameter("@ReachedTime",DbType.DateTime){ Value=issueProcess.ReachedTime},
                                new SQLiteParameter("@Status",DbType.String,100){ Value=issueProcess.Status},
                                new SQLiteParameter("@ReachedType",DbType.String,100){ Value=issueProcess.ReachedType},
                                new SQLiteParameter("@BuyerAcceptTime",DbType.DateTime){ Value=issueProcess.BuyerAcceptTime},
                                new SQLiteParameter("@SellerAcceptTime",DbType.DateTime){ Value=issueProcess.SellerAcceptTime},
                                new SQLiteParameter("@LogisticsFeeAmount",DbType.Int64){ Value=issueProcess.LogisticsFeeAmount},
                                new SQLiteParameter("@LogisticsFeeAmountCurrency",DbType.String,30){ Value=issueProcess.LogisticsFeeAmountCurrency}
            };

            // The affected-row count is not checked, so a write that changes nothing is not
            // reported.
            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, builder.ToString(), parameters);
        }

        /// <summary>
        /// Joins the entries with commas and returns null for a null array. For example,
        /// {"a.jpg","b.jpg"} gives "a.jpg,b.jpg", and an empty array gives an empty string.
        /// </summary>
        private string GetAttachments(string[] attachments)
        {
            if (attachments != null)
            {
                return string.Join(",", attachments);
            }
            return null;
        }

        /// <summary>
        /// 获得本地所有纠纷
        /// </summary>
        /// <param name="marks">买家标签</param>
        /// <returns></returns>
        public AliIssueInfo[] GetAllIssueInfo(MemberMark[] marks)
        {
            // Returns the disputes of the shops in AppContext.AssociatedShops, each with its
            // solution lists. Exceptions are caught and rethrown, so callers see every failure.
            try
            {
                var sqlBuider = new StringBuilder();

                var shopIds = AppContext.AssociatedShops.Select(s => s.ShopId).ToArray();

                // Two statements run as one batch. ExecuteDataSet gives one table per result set,
                // so Tables[0] holds this shop set's disputes and Tables[1] holds every solution
                // row, which GetProcessInfos then filters in memory. For example, shops 5 and 7
                // produce "ShopID in(5,7)".
                sqlBuider.AppendFormat(@"select * from IssueInfo where ShopID in({0});", String.Join(",", shopIds));
                sqlBuider.Append(@"select * from AliIssueProcessDTO;");

                IList<AliIssueInfo> issues = new List<AliIssueInfo>();

                using (var ds = SqliteHelper.ExecuteDataSet(DatabaseInfo.IssueDB.ConnectionString, CommandType.Text, sqlBuider.ToString()))
                using (var dtIssue = ds.Tables[0])
                using (var dtProcess = ds.Tables[1])
                {
                    foreach (DataRow dr in dtIssue.Rows)
                    {
                        // A row whose stored shop ID does not resolve through FindShop is skipped,
                        // so it does not stop the other disputes from loading.
                        var shop = AppContext.FindShop(Convert.ToInt64(dr["ShopID"]));
                        if (shop != null)
                        {
                            issues.Add(this.GetIssue(shop, dr, dtProcess, marks));
                        }
                    }
                }

                return issues.ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        private AliIssueInfo GetIssue(OnlineShop currentShop, DataRow dr, DataTable processTable, MemberMark[] marks)
        {
            var issue = new AliIssueInfo(currentShop);
            issue.IssueID = Convert.ToInt64(dr["IssueID"]);
            issue.OrderID = Convert.ToInt64(dr["OrderID"]);
            issue.ChildOrderID = Convert.ToInt64(dr["ChildOrderID"]);
            // Enum.Parse accepts a member name or a numeric string. Any other stored text throws
            // and stops the whole load.
            issue.IssueStatus = (AliIssueStatusEnum)Enum.Parse(typeof(AliIssueStatusEnum), dr["IssueStatus"].ToString());
            issue.GmtModified = Convert.ToDateTime(dr["GmtModified"]);
            issue.GmtCreate = Convert.ToDateTime(dr["GmtCreate"]);
            if (dr["SendGoodsTime"] != DBNull.Value)
                issue.SendGoodsTime = Convert.ToDateTime(dr["SendGoodsTime"]);
            if (dr["ExpiredDate"] != DBNull.Value)
                issue.ExpiredDate = Convert.ToDateTime(dr["ExpiredDate"]);
            issue.LimitRefundAmount = Convert.ToDouble(dr["LimitRefundAmount"]);
            issue.LimitRefundLocalAmount = Convert.ToDouble(dr["LimitRefundLocalAmount"]);
            issue.LimitRefundAmountCurrencyCode = dr["LimitRefundAmountCurrencyCode"].ToString();
            issue.BuyerName = dr["BuyerName"].ToString();
            issue.BuyerID = dr["BuyerID"].ToString();
            issue.ReceiptCountry = dr["ReceiptCountry"].ToString();
            issue.Country = dr["Country"].ToString();
            issue.CountryName = dr["CountryName"].ToString();
            issue.ProductID = Convert.ToInt64(dr["ProductID"]);
            issue.ProductName = dr["ProductName"].ToString();
            issue.ProductImageURI = dr["ProductImageURI"].ToString();
            issue.ProductURI = dr["ProductURI"].ToString();
            issue.ProductAmount = Convert.ToDouble(dr["ProductAmount"]);
            issue.ProductQuantity = Convert.ToInt32(dr["ProductQuantity"]);
            issue.SkuCode = dr["SkuCode"].ToString();
            issue.SkuProperties = dr["SkuProperties"].ToString();
            issue.ProductSellerOperator = dr["ProductSellerOperator"].ToString();
            issue.ProductUnit = dr["ProductUnit"].ToString();
            issue.LotNum = Convert.ToInt32(dr["LotNum"]);
            issue.ReasonChinese = dr["ReasonChinese"].ToString();
            issue.ReasonEnglish = dr["ReasonEnglish"].ToString();
            issue.BuyerPhone = dr["BuyerPhone"].ToString();
            issue.BuyerMobile = dr["BuyerMobile"].ToString();
            issue.TrackNumber = dr["TrackNumber"].ToString();
            issue.LogisticsType = dr["LogisticsType"].ToString();
            issue.AfterSaleWarranty = ConvertExt.ToBoolean(dr["AfterSaleWarranty"], false);
            issue.BuyerReturnLogisticsCompany = dr["BuyerReturnLogisticsCompany"].ToString();
            issue.BuyerReturnLogisticsLpNo = dr["BuyerReturnLogisticsLpNo"].ToString();

            // The marks are resolved against the caller's marks array. When that array is null or
            // the column is blank, Marks keeps whatever the AliIssueInfo constructor set.
            if (!String.IsNullOrWhiteSpace(dr["Mark"].ToString()) && marks != null)
            {
                String markstr = dr["Mark"].ToString();
                issue.Marks = new API.Contract.MarkCollection(ContractHelper.GetMarks(markstr, marks));
            }

            // Solutions are looked up only for positive IDs. The platform list uses
            // MenberType.TaobaoCustomer as its owner value.
            if (issue.IssueID > 0)
            {
                issue.BuyerSolutionList = this.GetProcessInfos(processTable, issue, MenberType.Buyer);
                issue.PlatformSolutionList = this.GetProcessInfos(processTable, issue, MenberType.TaobaoCustomer);
                issue.SellerSolutionList = this.GetProcessInfos(processTable, issue, MenberType.Seller);
            }

            return issue;
        }


        /// <summary>
        /// Filters the preloaded solution table with a DataTable.Select expression. The owner is
        /// compared as the enum's name in quotes; for IssueID 123 and Buyer the filter is
        /// "IssueID=123 And SolutionOwner='Buyer'". Only rows whose SolutionOwner text equals that
        /// name match.
        /// </summary>
        private AliIssueProcessDTO[] GetProcessInfos(DataTable processTable, AliIssueInfo issueInfo, MenberType solutionOwner)
        {
            IList<AliIssueProcessDTO> processDTO = new List<AliIssueProcessDTO>();

            foreach (DataRow dr in processTable.Select($"IssueID={issueInfo.IssueID} And SolutionOwner='{solutionOwner}'"))
            {
                processDTO.Add(this.GetProcessInfo(dr, issueInfo));

            }

            return processDTO.ToArray();
        }

        /// <summary>
        /// Maps one AliIssueProcessDTO row back to an object bound to its parent issue. The
        /// nullable time columns are guarded against DBNull, while ProcessID, IssueID, Version, the
        /// two Aliid columns and OrderId must be present, or Convert throws.
        /// </summary>
        private AliIssueProcessDTO GetProcessInfo(DataRow dr, AliIssueInfo issueInfo)
        {
            AliIssueProcessDTO processDTO = new AliIssueProcessDTO(issueInfo);
            processDTO.Id = Convert.ToInt64(dr["ProcessID"]);
            processDTO.IssueID = Convert.ToInt64(dr["IssueID"]);
            if (dr["GmtCreate"] != DBNull.Value)
                processDTO.GmtCreate = Convert.ToDateTime(dr["GmtCreate"]);
            if (dr["GmtModified"] != DBNull.Value)
                processDTO.GmtModified = Convert.ToDateTime(dr["GmtModified"]);
            processDTO.Version = Convert.ToInt32(dr["Version"]);
            processDTO.BuyerAliid = Convert.ToInt64(dr["BuyerAliid"]);
            processDTO.SellerAliid = Convert.ToInt64(dr["SellerAliid"]);
            processDTO.OrderId = Convert.ToInt64(dr["OrderId"]);
            if (dr["RefundMoney"] != null)
                processDTO.RefundMoney = this.StringToAliIssueMoney(dr["RefundMoney"].ToString());
            if (dr["RefundMoneyPost"] != DBNull.Value)
                processDTO.RefundMoneyPost = this.StringToAliIssueMoney(dr["RefundMoneyPost"].ToString());
            // Parses the text form of the value. Convert.ToBoolean(string) accepts only "True" or
            // "False", ignoring case, and throws on anything else.
            processDTO.IsDefault = Convert.ToBoolean(dr["IsDefault"].ToString());
            processDTO.Content = dr["Content"].ToString();
            if (dr["SolutionOwner"] != DBNull.Value)
            {
                processDTO.SolutionOwner = (MenberType)Enum.Parse(typeof(MenberType), dr["SolutionOwner"].ToString());
            }
            processDTO.Content = dr["Content"]?.ToString();
            // The text must be a MenberType name or a number. An empty value makes Enum.Parse
            // throw, and that failure ends the whole load.
            processDTO.LogisticsFeeBearRole = (MenberType)Enum.Parse(typeof(MenberType), dr["LogisticsFeeBearRole"].ToString());
            processDTO.SolutionType = dr["SolutionType"].ToString();
            if (dr["ReachedTime"] != DBNull.Value)
                processDTO.ReachedTime = Convert.ToDateTime(dr["ReachedTime"]);
            if (dr["Status"] != null)
                processDTO.Status = dr["Status"].ToString();

            if (dr["ReachedType"] != null)
                processDTO.ReachedType = dr["ReachedType"].ToString();

            // Converted through text, so the value's ToString form must be a date that the current
            // culture can parse.
            if (dr["BuyerAcceptTime"] != DBNull.Value)
                processDTO.BuyerAcceptTime = Convert.ToDateTime(dr["BuyerAcceptTime"].ToString());
            if (dr["SellerAcceptTime"] != DBNull.Value)
                processDTO.SellerAcceptTime = Convert.ToDateTime(dr["SellerAcceptTime"].ToString());

            // When the column is NULL, LogisticsFeeAmount keeps the value the constructor gave it.
            if (dr["LogisticsFeeAmount"] != DBNull.Value)
                processDTO.LogisticsFeeAmount = Convert.ToInt64(dr["LogisticsFeeAmount"].ToString());

            if (dr["LogisticsFeeAmountCurrency"] != DBNull.Value)
                processDTO.LogisticsFeeAmountCurrency = dr["LogisticsFeeAmountCurrency"].ToString();

            return processDTO;
        }

        /// <summary>
        /// Turns stored JSON back into an AliIssueMoney. It returns null for null input or for any
        /// deserialization error, and it discards the exception, so bad money text loads as a
        /// missing amount instead of failing the dispute.
        /// </summary>
        private AliIssueMoney StringToAliIssueMoney(String str)
        {
            try
            {
                if (str == null) return null;
                return SerializeHelper.DeserializeString<AliIssueMoney>(str, SerializeType.Json);
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// 根据纠纷ID删除纠纷
        /// </summary>
        /// <param name="issueID">纠纷ID</param>
        /// <returns></returns>
        public Boolean DeleteIssueInfo(Int64 issueID)
        {
            // Deletes the dispute and its solution rows. Both statements go to the helper in one
            // call.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.AppendFormat(@"delete from IssueInfo where IssueID={0};", issueID);
                strSql.AppendFormat(@"delete from AliIssueProcessDTO where IssueID={0};", issueID);
                // Returns true when the helper reports a positive count of changed rows, and false
                // when neither table had rows for this ID.
                return SqliteHelper.ExecuteNonQuery(DatabaseInfo.IssueDB.ConnectionString, CommandType.Text, strSql.ToString()) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据shopId删除所有纠纷
        /// </summary>
        /// <returns></returns>
        public bool DeleteAllIssureOrder(long shopId)
        {
            // The dispute IDs are collected first because solution rows are written without a shop
            // ID. They can be matched only through the IssueIDs of the shop's disputes.
            string strSql = string.Format("select * from IssueInfo where ShopID={0}", shopId);
            var idArray = new List<string>();
            using (var ds = SqliteHelper.ExecuteDataSet(DatabaseInfo.IssueDB.ConnectionString, CommandType.Text, strSql))
            using (var dt = ds.Tables[0])
            {
                foreach (DataRow dr in dt.Rows)
                {
                    idArray.Add(dr["IssueID"].ToString());
                }
            }
            // A shop with no stored disputes has nothing to delete and reports success.
            if (idArray.Count == 0) return true;

            strSql = string.Format("delete from IssueInfo where ShopID={0}", shopId);
   
            using (var dbCon = new SQLiteConnection(DatabaseInfo.IssueDB.ConnectionString))
            {
                dbCon.Open();
                using (SQLiteTransaction tran = dbCon.BeginTransaction())
                {
                    try
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(strSql, dbCon, tran))
                        {
                            // The solution rows are deleted only when the dispute delete removed
                            // rows. Otherwise the method leaves the using blocks without
                            // committing and still returns true at the end.
                            if (cmd.ExecuteNonQuery() > 0)
                            {

                                // The collected IDs form an IN list; IDs 11 and 12, for example,
                                // give "IssueID in (11,12)".
                                strSql = string.Format("delete from AliIssueProcessDTO where IssueID in ({0})", string.Join(",", idArray));
                                cmd.CommandText = strSql;
                                cmd.ExecuteNonQuery();
                                tran.Commit();
                                return true;
                            }
                        }
                    }
                    catch
                    {
                        // Any failure in either delete undoes both and is rethrown to the caller.
                        tran.Rollback();
                        throw;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Rewrites only the Mark column of one dispute. Marks with SeqId 8 are filtered out here
        /// too, so the text matches what SaveIssueInfo stores. A null list stores an empty string,
        /// which GetIssue treats as having no marks.
        /// </summary>
        private void setMark(Int64 Id, IEnumerable<MemberMark> markList, SQLiteTransaction transaction)
        {
            string temstr = string.Empty;
            if (markList != null)
            {
                temstr = ContractHelper.marksJion(markList.Where(m => m.SeqId != 8).ToArray());
            }

            // AppendFormat fills {0} with the issue ID, while the mark text is bound through the
            // @Mark parameter.
            string strSql = @"update IssueInfo set Mark=@Mark  where IssueID={0};";
            var strDelete = new StringBuilder();

            strDelete.AppendFormat(strSql, Id);

            SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, strDelete.ToString(), new SQLiteParameter[] { new SQLiteParameter("@Mark", DbType.String) { Value = temstr } });
        }


        /// <summary>
        /// Applies every dictionary entry in one transaction. A failure on any key rolls back all
        /// the updates and rethrows. An empty dictionary commits an empty transaction and returns
        /// true. An ID with no stored row changes nothing and raises no error.
        /// </summary>
        public Boolean SetMark(Dictionary<long, IList<MemberMark>> dict)
        {
            using (var dbCon = new SQLiteConnection(DatabaseInfo.IssueDB.ConnectionString))
            {
                dbCon.Open();
                using (SQLiteTransaction tran = dbCon.BeginTransaction())
                {
                    try
                    {
                        foreach (var kv in dict)
                        {
                            setMark(kv.Key, kv.Value, tran);
                        }

                        tran.Commit();
                        return true;
                    }
                    catch
                    {
                        tran.Rollback();
                        throw;
                    }
                }
            }
        }
        #endregion
    }
}
