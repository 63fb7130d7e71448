/*
 * Reads and writes one shop's eBay listings in a SQLite database, opening a fresh connection per
 * call through Helper.CreateProductConnection for CurrentShop. Saving a product replaces its main
 * EbayItemBusinessProduct row, takes the new rowid as ProLoadSeqID, then writes child rows
 * (variations, picture groups, picture details, return policy, package, shipping with its options)
 * keyed by that id. Reading runs the reverse: batched selects are mapped row by row, and child
 * rows are filtered in memory by id. Rows with ProLoadSeqID 0 hold shop-wide shipping and return
 * settings, and a separate set of template tables stores shipping templates keyed by
 * TemplateSeqID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Threading;
using JSON.GTA.Entity;
using JSON.GTA.Ebay.Entity;

namespace JSON.GTA.Ebay.DAL.Sqlite
{
    /// <summary>
    /// Implements IEbayProductDAL over SQLite for the shop held in CurrentShop. Public methods open
    /// their own connection and close it in finally, so no connection outlives a call. Multi-row
    /// writes run inside one SQLiteTransaction, so an exception part way through rolls back every
    /// row that call already wrote. Several write methods and GetShippingDetails also wait on a
    /// per-shop AutoResetEvent, so those calls run one at a time for a given shop nickname. The
    /// other methods do not take it.
    /// </summary>
    public class EbayProductDAL : IEbayProductDAL
    {
        /// <summary>
        /// Per-shop gate fetched from Helper by the shop's Nickname whenever a non-null shop is
        /// assigned. An AutoResetEvent lets one WaitOne through and then closes again until Set is
        /// called. The code between a WaitOne and its matching Set therefore runs for only one
        /// caller at a time. Each locked method fetches the event again through
        /// Helper.GetCurrentDBLock with the same nickname.
        /// </summary>
        private AutoResetEvent DBLock;

        #region 新添部分
        /// <summary>
        /// Image helper for the current shop. It resolves stored picture paths through
        /// GetAbsolutePath and transforms description text through ProccessDetailImage, once when
        /// saving and once when loading. It is rebuilt every time a non-null shop is assigned.
        /// </summary>
        private EbayImageDAL _imageDAL;
        private OnlineShop _currentShop;
        /// <summary>
        /// Assigns through the CurrentShop property rather than the field, so the image helper and
        /// lock are built at construction. If null is passed, both stay unset, and any later call
        /// that reads CurrentShop.Nickname or uses _imageDAL throws NullReferenceException.
        /// </summary>
        public EbayProductDAL(OnlineShop currentShop)
        {
            CurrentShop = currentShop;
        }
        public OnlineShop CurrentShop
        {
            get { return _currentShop; }
            set
            {
                _currentShop = value;
                // Setting null clears the shop but keeps the previous _imageDAL and DBLock,
                // because the rebuild runs only for a non-null value.
                if (value != null)
                {
                    _imageDAL = new EbayImageDAL(_currentShop);
                    DBLock = Helper.GetCurrentDBLock(value.Nickname);
                }
            }
        }

        /// <summary>
        /// 获取所有Ebay产品(页面展示使用)
        /// </summary>
        /// <returns></returns>
        public EbayProductBasicInfo[] GetEbayAllProduct()
        {
            // Loads the list-view summary of every product in the shop with one batch of four
            // selects. No shop lock is taken. Each main row is combined with the shop-wide picture
            // and variation tables by GetProductBasicInfo.
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                try
                {
                    using (SQLiteCommand cmd = connection.CreateCommand())
                    {

                        StringBuilder builder = new StringBuilder();
                        // The four queries go in one batch, and the results are read by position.
                        // Tables[0] to Tables[3] below follow the order of these four Append
                        // calls, so adding or moving a select shifts every index. Only the columns
                        // named here exist in the rows GetProductBasicInfo reads by name, so a new
                        // field needs its column added here too.
                        builder.Append("select ProLoadSeqID,ItemID,Title,StartTime,EndTime,Quantity,StartPrice,Site,BuyItNowPrice,LocalStatus,ListingStatus,ErrorMessage,ListingType,Currency,SKU,QuantityAvailable from EbayItemBusinessProduct;");
                        // Every picture-detail, picture and variation row in the shop is loaded
                        // once. Each product then filters them in memory with DataTable.Select,
                        // instead of issuing one query per product.
                        builder.Append("select PictureURL,ProLoadSeqID from EbayItemPictureDetails;");
                        builder.Append("select FullURL,SeqID from EbayPictures;");
                        // StatrPrice is the column name InsertItemVariation writes, and
                        // GetProductBasicInfo reads the same name when it computes the price
                        // range.
                        builder.Append("select ProLoadSeqID,StatrPrice,Sku from EbayItemVariation;");
                        using (DataSet set = Helper.GetDataSet(builder.ToString(), cmd, null, CommandType.Text))
                        {
                            using (DataTable table = set.Tables[0])
                            {
                                using (DataTable proPictureTable = set.Tables[1])
                                {
                                    using (DataTable picturesTable = set.Tables[2])
                                    {
                                        using (DataTable variationTable = set.Tables[3])
                                        {
                                            IList<EbayProductBasicInfo> products = new List<EbayProductBasicInfo>();
                                            // Produces one summary per main row, in the order the
                                            // database returns them. An empty table gives an empty
                                            // array, not null.
                                            foreach (DataRow dr in table.Rows)
                                            {
                                                products.Add(GetProductBasicInfo(dr, proPictureTable, picturesTable, variationTable));
                                            }
                                            return products.ToArray();
                                        }
                                    }
                                }
                            }
                        }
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
        /// Builds one list-view summary from a main row plus the shop-wide picture-detail, picture
        /// and variation tables. Each column is copied only when its guard passes, so a skipped
        /// column leaves the property at the value a new EbayProductBasicInfo starts with. The
        /// picture URL and price range come from the other tables, filtered by the SeqID read
        /// first, so that read must stay ahead of them.
        /// </summary>
        private EbayProductBasicInfo GetProductBasicInfo(DataRow dr, DataTable proPictureTable, DataTable picturesTable, DataTable variationTable)
        {
            EbayProductBasicInfo product = new EbayProductBasicInfo();
            // ProLoadSeqID is read first because both the picture lookup and the variation lookup
            // below filter on product.SeqID. A NULL id leaves SeqID at its starting value, and the
            // lookups then match rows carrying that value instead.
            if (dr["ProLoadSeqID"] != DBNull.Value)
            {
                product.SeqID = Convert.ToInt32(dr["ProLoadSeqID"]);
            }
            // ToString on a DBNull value gives an empty string, never null. This check therefore
            // lets a NULL ItemID through, and the summary gets an empty string rather than keeping
            // its starting value. Title and Site below behave the same way.
            if (dr["ItemID"].ToString() != null)
            {
                product.ItemID = dr["ItemID"].ToString();
            }
            if (dr["Title"].ToString() != null)
            {
                product.Title = dr["Title"].ToString();
            }
            // DBNull and an empty text value are both skipped, so StartTime keeps its starting
            // value for rows that never had a time. Any other text must parse as a date, or
            // Convert.ToDateTime throws and the whole list load fails.
            if (dr["StartTime"] != DBNull.Value && dr["StartTime"].ToString() != "")
            {
                product.StartTime = Convert.ToDateTime(dr["StartTime"]);
            }
            if (dr["EndTime"] != DBNull.Value && dr["EndTime"].ToString() != "")
            {
                product.EndTime = Convert.ToDateTime(dr["EndTime"]);
            }
            if (dr["Quantity"] != DBNull.Value)
            {
                product.Quantity = Convert.ToInt32(dr["Quantity"]);
            }
            if (dr["StartPrice"] != DBNull.Value)
            {
                product.StartPrice = Convert.ToDouble(dr["StartPrice"]);
            }
            if (dr["Site"].ToString() != null)
            {
                product.Site = dr["Site"].ToString();
            }
            if (dr["BuyItNowPrice"] != DBNull.Value)
            {
                product.BuyItNowPrice = Convert.ToDouble(dr["BuyItNowPrice"]);
            }
            if (dr["LocalStatus"] != DBNull.Value)
            {
                // ReplaceItemParam stores LocalStatus as a byte, so it comes back as a number, is
                // parsed as int and cast to the enum. ListingStatus below is stored as enum text
                // and parsed instead.
                product.LocalStatus = (ProductLocalStatus)int.Parse(dr["LocalStatus"].ToString());
            }
            if (dr["ListingStatus"] != DBNull.Value)
            {
                // Enum.Parse accepts either a member name or a numeric string. Any other text
                // throws ArgumentException, and nothing here catches it, so one bad row aborts the
                // whole GetEbayAllProduct call.
                product.ListingStatus = (ProductOnLineStatus)Enum.Parse(typeof(ProductOnLineStatus), dr["ListingStatus"].ToString());
            }
            if (dr["ErrorMessage"] != DBNull.Value && !string.IsNullOrWhiteSpace(dr["ErrorMessage"].ToString()))
            {
                product.ErrorMessage = dr["ErrorMessage"].ToString();
            }
            // A blank ListingType is skipped rather than parsed, because Enum.Parse would throw on
            // empty text.
            if (dr["ListingType"] != DBNull.Value && !string.IsNullOrWhiteSpace(dr["ListingType"].ToString()))
            {
                product.ListingType = (EbayListingTypeCode)Enum.Parse(typeof(EbayListingTypeCode), dr["ListingType"].ToString());
            }
            if (!string.IsNullOrWhiteSpace(dr["Currency"].ToString()))
            {
                product.Currency = dr["Currency"].ToString();
            }
            if (!string.IsNullOrWhiteSpace(dr["SKU"].ToString()))
            {
                product.Sku = dr["SKU"].ToString();
            }
            // A NULL column gives empty text, so IsNullOrWhiteSpace already rejects it.
            // QuantityAvailable stays unset for both NULL and blank columns.
            if (!string.IsNullOrWhiteSpace(dr["QuantityAvailable"].ToString()) && dr["QuantityAvailable"] != DBNull.Value)
            {
                product.QuantityAvailable = Convert.ToInt32(dr["QuantityAvailable"]);
            }
            // This Select is the in-memory DataTable filter, not SQL. With SeqID 42 the filter
            // text is "ProLoadSeqID = 42". If several picture-detail rows match, the loop keeps
            // the PictureURL of the last one.
            DataRow[] proPicture = proPictureTable.Select("ProLoadSeqID = " + product.SeqID);
            string proURLs = string.Empty;
            foreach (DataRow picItem in proPicture)
            {
                if (picItem["PictureURL"].ToString() != null)
                {
                    proURLs = picItem["PictureURL"].ToString();
                }
            }
            // PictureURL holds the comma-joined EbayPictures SeqIDs that InsertPictureDetails
            // writes, and only the first id is used. For "12,15,20" the summary shows picture 12.
            // A first entry that is not a whole number makes Convert.ToInt32 throw.
            if (!string.IsNullOrEmpty(proURLs))
            {
                string[] imgId = proURLs.Split(',');
                DataRow[] images = picturesTable.Select("SeqID=" + Convert.ToInt32(imgId[0]));

                foreach (DataRow picItem in images)
                {
                    if (picItem["FullURL"].ToString() != null)
                    {
                        // The stored FullURL goes through the image helper's GetAbsolutePath
                        // before it is shown. If several picture rows shared the SeqID, the last
                        // one would win.
                        product.PicturesUrl = _imageDAL.GetAbsolutePath(picItem["FullURL"].ToString());
                    }
                }
            }

            // For multi-variation listings the shown price becomes a range. HighPrice takes the
            // largest StatrPrice, and StartPrice is overwritten with the smallest, replacing the
            // main row's value read above. With variations priced 5.0, 7.5 and 3.2, StartPrice
            // becomes 3.2 and HighPrice 7.5. With no variations, StartPrice keeps the main row's
            // value and HighPrice its starting value.
            DataRow[] variation = variationTable.Select("ProLoadSeqID = " + product.SeqID);
            if (variation != null && variation.Length > 0)
            {
                product.HighPrice = Convert.ToDouble(variation.Max(v => v["StatrPrice"].ToDouble()));
                product.StartPrice = Convert.ToDouble(variation.Min(v => v["StatrPrice"].ToDouble()));

                // MergeSku joins the non-blank variation SKUs with semicolons, in row order. SKUs
                // "A", "" and "B" give "A;B". It is set only when at least one variation row
                // exists.
                product.MergeSku = string.Join(";",
                    variation.Where(m => !string.IsNullOrWhiteSpace(m["Sku"].ToString()))
                        .Select(m => m["Sku"] as object)
                        .ToArray());
            }
            return product;
        }

        // 保存EbayProduct
        public void SaveEbayProduct(EbayItemBusinessProduct item)
        {
            // Inserts or replaces one product and all its child rows in one transaction while
            // holding the shop lock. The item is changed in place: InsertEbayProduct stores the id
            // it gets back on item.ProLoadSeqID, so the caller sees the stored id after return.
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                // The connection opens before the lock is taken, so a failed Open leaves the lock
                // untouched and needs no Set.
                connection.Open();
                // The lock is taken before the transaction begins, and it is released if the
                // transaction cannot begin, otherwise in finally whether the commit succeeds or
                // fails. A missing Set would block every later locked call for this shop.
                AutoResetEvent e = Helper.GetCurrentDBLock(CurrentShop.Nickname);
                e.WaitOne();
                SQLiteTransaction transaction;
                try
                {
                    transaction = connection.BeginTransaction();
                }
                catch
                {
                    e.Set();
                    throw;
                }
                using (transaction)
                {
                    try
                    {
                        InsertEbayProduct(item, transaction);
                        // Commit comes only after every child insert has returned. Any exception
                        // from them goes to the Rollback below, so a failed save leaves no partial
                        // product behind.
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        e.Set();
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 批量新增Ebay产品
        /// </summary>
        /// <param name="item"></param>
        public void SaveEbayProducts(EbayItemBusinessProduct[] item)
        {
            // Saves many products in a single transaction under the shop lock. If the fifth of ten
            // fails, the first four are rolled back as well. An empty array still takes the lock
            // and commits an empty transaction.
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                AutoResetEvent e = Helper.GetCurrentDBLock(CurrentShop.Nickname);
                e.WaitOne();
                SQLiteTransaction transaction;
                try
                {
                    transaction = connection.BeginTransaction();
                }
                catch
                {
                    e.Set();
                    throw;
                }
                using (transaction)
                {
                    try
                    {
                        // Each product gets its own REPLACE and child inserts. Each product object
                        // receives its stored ProLoadSeqID as the loop goes.
                        foreach (EbayItemBusinessProduct product in item)
                        {
                            InsertEbayProduct(product, transaction);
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
                        e.Set();
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 插入Ebay产品
        /// </summary>
        /// <param name="item"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private EbayItemBusinessProduct InsertEbayProduct(EbayItemBusinessProduct item, SQLiteTransaction transaction)
        {
            try
            {
                StringBuilder builder;
                SQLiteParameter[] param;
                // ReplaceItemParam fills both outputs. The SQL text ends with a select of
                // last_insert_rowid(), so ExecuteScalar returns the rowid of the row just written
                // rather than a row count.
                ReplaceItemParam(item, out builder, out param);
                using (SQLiteCommand command = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                {
                    Helper.AddParameter(command, param);
                    // The code takes that rowid as the product's ProLoadSeqID and writes it back
                    // into item, and SaveOtherData keys every child row by it. The value from item
                    // is also what ReplaceItemParam bound as @ProLoadSeqID before this call.
                    item.ProLoadSeqID = Convert.ToInt32(command.ExecuteScalar());
                }
                // A zero result skips every child section. A product whose id comes back as 0
                // would be saved without variations, pictures, policy, package or shipping.
                if (item.ProLoadSeqID > 0)
                {
                    SaveOtherData(item, transaction);
                }
                return item;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Writes each child section of the product that is present, all under the caller's
        /// transaction and keyed by ProLoadSeqID. Null sections are skipped rather than cleared, so
        /// removing old children is the caller's job; updateProduct runs DeleteProduct before
        /// calling this. Shipping comes last here, and its service options are written inside
        /// InsertShippingDetails, because they need the shipping row's own new id.
        /// </summary>
        private void SaveOtherData(EbayItemBusinessProduct item, SQLiteTransaction transaction)
        {
            // Count() here is the LINQ extension. An empty collection writes nothing, just as null
            // does.
            if (item.VariationSpecificPicture != null && item.VariationSpecificPicture.Count() > 0)
            {
                foreach (EbayItemVariationSpecificPicture sp in item.VariationSpecificPicture)
                {
                    InsertSpecificPicture(sp, transaction, item.ProLoadSeqID);
                }
            }

            if (item.Variation != null && item.Variation.Count() > 0)
            {
                foreach (EbayItemVariation variation in item.Variation)
                {
                    InsertItemVariation(variation, transaction, item.ProLoadSeqID);
                }
            }
            if (item.PictureDetails != null)
            {
                InsertPictureDetails(item.PictureDetails, transaction, item.ProLoadSeqID);
            }
            if (item.ReturnPolicy != null)
            {
                InsertReturnPolicyDetails(item.ReturnPolicy, transaction, item.ProLoadSeqID);
            }
            if (item.ShippingPackageDetails != null)
            {
                InsertPackageDetails(item.ShippingPackageDetails, transaction, item.ProLoadSeqID);
            }
            if (item.ShippingDetails != null)
            {
                InsertShippingDetails(item.ShippingDetails, transaction, item.ProLoadSeqID);
            }
        }

        // 替换物品参数
        private void ReplaceItemParam(EbayItemBusinessProduct item, out StringBuilder sb, out SQLiteParameter[] param)
        {
            // Builds one REPLACE statement naming every stored column of EbayItemBusinessProduct,
            // plus the matching parameter array. Parameters are bound by name, so the array order
            // need not follow the column list; VariationSpecificsSet sits early in the array but
            // late in the columns. What must hold is that each @name in the values list has
            // exactly one entry in the array.
            sb = new StringBuilder();
            // In SQLite, REPLACE deletes any existing row that clashes on a unique key and inserts
            // the new one. The same text therefore serves both first saves and updateProduct's
            // rewrite. Because it is a delete plus an insert, any column left out of this list
            // returns to its default on every save rather than keeping its old value.
            sb.Append("replace into EbayItemBusinessProduct(");
            sb.Append("ProLoadSeqID,ItemName,ItemID,Title,SubTitle,Currency,AutoPay,LinkedPayPalAccount,DisableBuyerRequirements,MaximumBuyerPolicyViolationsCount,MaximumBuyerPolicyViolationsPeriod,MaximumItemCount,MaximumItemMinimumFeedbackScore,MaximumUnpaidItemStrikesInfoCount,MaximumUnpaidItemStrikesInfoPeriod,MinimumFeedbackScore,ShipToRegistrationCountry,VerifiedMinimumFeedbackScore,VerifiedUser,ZeroFeedbackScore,BuyItNowPrice,CeilingPrice,FloorPrice,ConditionID,ConditionDisplayName,ConditionDescription,Country,Description,DispatchTimeMax,HitCount,HitCounter,IntegratedMerchantCreditCardEnabled,BestOfferAutoAcceptPrice,MinimumBestOfferPrice,StartTime,EndTime,ViewItemURL,ListingDuration,ListingEnhancement,ListingType,Location,PostalCode,LotSize,PaymentMethods,PayPalEmailAddress,PrimaryCategoryId,PrimaryCategoryName,SecondaryCategoryID,SecondaryCategoryName,PrivateListing,PrivateNotes,SellerVacationNote,Quantity,QuantityAvailable,MinimumRemnantSet,MaximumQuantity,QuantityAvailableHint,StartPrice,ReservePrice,ReviseStatus,ScheduleTime,GetItFast,ShipToLocations,Site,SKU,timeLeft,TopRatedListing,UpdateReturnPolicy,UUID,WatchCount,OutOfStockControl,DaysToFullPayment,SellerProvidedTitle,SkypeContactOption,SkypeEnabled,SkypeID,TaxCategory,ItemSpecifics,VariationSpecificsSet,UseRecommendedProduct,UseTaxTable,UploadMessage,LocalUpdateTime,TotalFee,StoreCategory2ID,StoreCategoryID,SiteID,AdminEnded,BidCount,BidderCount,BidIncrement,ConvertedCurrentPrice,CurrentPrice,FinalValueFee,HighBidder,LeadCount,ListingStatus,MinimumToBid,QuantitySold,SoldAsBin,QuantitySoldByPickupInStore,ReserveMet,SecondChanceEligible,PromotionalOriginalPrice,PromotionalStartTime,PromotionalEndTime,LocalStatus,ErrorMessage,BestOfferEnabled,EAN,ISBN,UPC");
            sb.Append(") values(");
            sb.Append("@ProLoadSeqID,@ItemName,@ItemID,@Title,@SubTitle,@Currency,@AutoPay,@LinkedPayPalAccount,@DisableBuyerRequirements,@MaximumBuyerPolicyViolationsCount,@MaximumBuyerPolicyViolationsPeriod,@MaximumItemCount,@MaximumItemMinimumFeedbackScore,@MaximumUnpaidItemStrikesInfoCount,@MaximumUnpaidItemStrikesInfoPeriod,@MinimumFeedbackScore,@ShipToRegistrationCountry,@VerifiedMinimumFeedbackScore,@VerifiedUser,@ZeroFeedbackScore,@BuyItNowPrice,@CeilingPrice,@FloorPrice,@ConditionID,@ConditionDisplayName,@ConditionDescription,@Country,@Description,@DispatchTimeMax,@HitCount,@HitCounter,@IntegratedMerchantCreditCardEnabled,@BestOfferAutoAcceptPrice,@MinimumBestOfferPrice,@StartTime,@EndTime,@ViewItemURL,@ListingDuration,@ListingEnhancement,@ListingType,@Location,@PostalCode,@LotSize,@PaymentMethods,@PayPalEmailAddress,@PrimaryCategoryId,@PrimaryCategoryName,@SecondaryCategoryID,@SecondaryCategoryName,@PrivateListing,@PrivateNotes,@SellerVacationNote,@Quantity,@QuantityAvailable,@MinimumRemnantSet,@MaximumQuantity,@QuantityAvailableHint,@StartPrice,@ReservePrice,@ReviseStatus,@ScheduleTime,@GetItFast,@ShipToLocations,@Site,@SKU,@timeLeft,@TopRatedListing,@UpdateReturnPolicy,@UUID,@WatchCount,@OutOfStockControl,@DaysToFullPayment,@SellerProvidedTitle,@SkypeContactOption,@SkypeEnabled,@SkypeID,@TaxCategory,@ItemSpecifics,@VariationSpecificsSet,@UseRecommendedProduct,@UseTaxTable,@UploadMessage,@LocalUpdateTime,@TotalFee,@StoreCategory2ID,@StoreCategoryID,@SiteID,@AdminEnded,@BidCount,@BidderCount,@BidIncrement,@ConvertedCurrentPrice,@CurrentPrice,@FinalValueFee,@HighBidder,@LeadCount,@ListingStatus,@MinimumToBid,@QuantitySold,@SoldAsBin,@QuantitySoldByPickupInStore,@ReserveMet,@SecondChanceEligible,@PromotionalOriginalPrice,@PromotionalStartTime,@PromotionalEndTime,@LocalStatus,@ErrorMessage,@BestOfferEnabled,@EAN,@ISBN,@UPC");
            sb.Append(");");
            // The trailing select runs in the same command, and ExecuteScalar returns its first
            // value. With a FROM clause it yields one copy of the same rowid per table row, and
            // only the first is used.
            sb.Append("select last_insert_rowid() from EbayItemBusinessProduct;");

            // Enum fields are stored as their names through ToString, and GetProudct parses them
            // back with Enum.Parse. List fields such as ListingEnhancement, PaymentMethods,
            // ShipToLocations and SkypeContactOption are comma-joined and split again on reading.
            // LocalStatus is bound as a byte. Description passes through ProccessDetailImage with
            // false here; GetProudct applies the same method with true when loading it.
            param = new SQLiteParameter[] 
            {
                new SQLiteParameter("@ProLoadSeqID",DbType.Int32) {Value=item.ProLoadSeqID},
                new SQLiteParameter("@ItemName", DbType.String,80){Value=item.ItemName},
                new SQLiteParameter("@ItemID", DbType.String, 38){Value=item.ItemID},
                new SQLiteParameter("@Title", DbType.String, 80){Value=item.Title},
                new SQLiteParameter("@SubTitle", DbType.String, 55){Value=item.SubTitle},
                new SQLiteParameter("@Currency", DbType.String, 10){Value=item.Currency.ToString()},
                new SQLiteParameter("@AutoPay", DbType.Boolean){Value=item.AutoPay},
                new SQLiteParameter("@LinkedPayPalAccount", DbType.Boolean){Value=item.LinkedPayPalAccount},
                new SQLiteParameter("@DisableBuyerRequirements", DbType.Boolean){Value=item.DisableBuyerRequirements},
                new SQLiteParameter("@MaximumBuyerPolicyViolationsCount", DbType.Int32){Value=item.MaximumBuyerPolicyViolationsCount},
                new SQLiteParameter("@MaximumBuyerPolicyViolationsPeriod",DbType.String, 10){Value=item.MaximumBuyerPolicyViolationsPeriod.ToString()},
                new SQLiteParameter("@MaximumItemCount", DbType.Int32){Value=item.MaximumItemCount},
                new SQLiteParameter("@MaximumItemMinimumFeedbackScore", DbType.Int32){Value=item.MaximumItemMinimumFeedbackScore},
                new SQLiteParameter("@MaximumUnpaidItemStrikesInfoCount", DbType.Int32){Value=item.MaximumUnpaidItemStrikesInfoCount},
                new SQLiteParameter("@MaximumUnpaidItemStrikesInfoPeriod", DbType.String, 10){Value=item.MaximumUnpaidItemStrikesInfoPeriod.ToString()},
                new SQLiteParameter("@MinimumFeedbackScore", DbType.Int32){Value=item.MinimumFeedbackScore},
                new SQLiteParameter("@ShipToRegistrationCountry", DbType.Boolean){Value=item.ShipToRegistrationCountry},
                new SQLiteParameter("@VerifiedMinimumFeedbackScore", DbType.Int32){Value=item.VerifiedMinimumFeedbackScore},
                new SQLiteParameter("@VerifiedUser", DbType.Boolean){Value=item.VerifiedUser},
                new SQLiteParameter("@ZeroFeedbackScore", DbType.Boolean){Value=item.ZeroFeedbackScore},
                new SQLiteParameter("@BuyItNowPrice", DbType.Double){Value=item.BuyItNowPrice},
                new SQLiteParameter("@CeilingPrice", DbType.Double){Value=item.CeilingPrice},
                new SQLiteParameter("@FloorPrice", DbType.Double){Value=item.FloorPrice},
                new SQLiteParameter("@ConditionID", DbType.Int32){Value=item.ConditionID},
                new SQLiteParameter("@ConditionDisplayName", DbType.String, 50){Value=item.ConditionDisplayName},
                new SQLiteParameter("@ConditionDescription", DbType.String, 1000){Value=item.ConditionDescription},
                new SQLiteParameter("@Country", DbType.String, 2){Value=item.Country},
                new SQLiteParameter("@Description", DbType.String){Value=_imageDAL.ProccessDetailImage(item.Description,false)},
                new SQLiteParameter("@DispatchTimeMax", DbType.Int32){Value=item.DispatchTimeMax},
                new SQLiteParameter("@HitCount", DbType.Int32){Value=item.HitCount},
                new SQLiteParameter("@HitCounter",DbType.String, 20){Value=item.HitCounter.ToString()},
                new SQLiteParameter("@IntegratedMerchantCreditCardEnabled", DbType.Boolean){Value=item.IntegratedMerchantCreditCardEnabled},
                new SQLiteParameter("@BestOfferAutoAcceptPrice", DbType.Double){Value=item.BestOfferAutoAcceptPrice},
                new SQLiteParameter("@MinimumBestOfferPrice", DbType.Double){Value=item.MinimumBestOfferPrice},
                new SQLiteParameter("@StartTime", DbType.DateTime){Value=item.StartTime},
                new SQLiteParameter("@EndTime", DbType.DateTime){Value=item.EndTime},
                new SQLiteParameter("@VariationSpecificsSet",DbType.String, 3000){Value=JSON.GTA.Ebay.DAL.Sqlite.Helper.ItemAttr(item.VariationSpecificsSet)},
                new SQLiteParameter("@ViewItemURL", DbType.String, 255){Value=item.ViewItemURL},
                new SQLiteParameter("@ListingDuration", DbType.String, 20){Value=item.ListingDuration},
                new SQLiteParameter("@ListingEnhancement",DbType.String,25){Value=item.ListingEnhancement==null?null:string.Join(",",item.ListingEnhancement)},
                new SQLiteParameter("@ListingType", DbType.String,20){Value=item.ListingType.ToString()},
                new SQLiteParameter("@Location", DbType.String, 45){Value=item.Location},
                new SQLiteParameter("@PostalCode", DbType.String, 32){Value=item.PostalCode},
                new SQLiteParameter("@ItemSpecifics", DbType.String,2000){Value=JSON.GTA.Ebay.DAL.Sqlite.Helper.ItemAttr(item.ItemSpecifics)},
                new SQLiteParameter("@LotSize", DbType.Int32){Value=item.LotSize},
                new SQLiteParameter("@PaymentMethods", DbType.String, 50){Value=item.PaymentMethods!=null?string.Join(",",item.PaymentMethods):null},
                new SQLiteParameter("@PayPalEmailAddress", DbType.String, 255){Value=item.PayPalEmailAddress},
                new SQLiteParameter("@PrimaryCategoryId", DbType.String, 10){Value=item.PrimaryCategoryId},
                new SQLiteParameter("@PrimaryCategoryName", DbType.String, 255){Value=item.PrimaryCategoryName},
                new SQLiteParameter("@SecondaryCategoryID", DbType.String, 10){Value=item.SecondaryCategoryID},
                new SQLiteParameter("@SecondaryCategoryName", DbType.String, 255){Value=item.SecondaryCategoryName},
                new SQLiteParameter("@PrivateListing", DbType.Boolean){Value=item.PrivateListing},
                new SQLiteParameter("@PrivateNotes", DbType.String, 500){Value=item.PrivateNotes},
                new SQLiteParameter("@SellerVacationNote", DbType.String,500){Value=item.SellerVacationNote},
                new SQLiteParameter("@Quantity", DbType.Int32){Value=item.Quantity},
                new SQLiteParameter("@QuantityAvailable",DbType.Int32){Value=item.QuantityAvailable}, 
                new SQLiteParameter("@MinimumRemnantSet",DbType.Int32){Value=item.MinimumRemnantSet},
                new SQLiteParameter("@MaximumQuantity",DbType.Int32){Value=item.MaximumQuantity},
                new SQLiteParameter("@QuantityAvailableHint", DbType.String, 50){Value=item.QuantityAvailableHint.ToString()},
                new SQLiteParameter("@StartPrice", DbType.Double){Value=item.StartPrice},
                new SQLiteParameter("@ReservePrice", DbType.Double){Value=item.ReservePrice},
                new SQLiteParameter("@ReviseStatus", DbType.Boolean){Value=item.ReviseStatus},
                new SQLiteParameter("@ScheduleTime", DbType.DateTime){Value=item.ScheduleTime},
                new SQLiteParameter("@GetItFast", DbType.Boolean){Value=item.GetItFast},
                new SQLiteParameter("@ShipToLocations", DbType.String, 1000){Value=item.ShipToLocations==null?null:string.Join(",",item.ShipToLocations)},
                new SQLiteParameter("@Site",DbType.String, 15){Value=item.Site.ToString()},
                new SQLiteParameter("@SKU",DbType.String, 50){Value=item.SKU},
                new SQLiteParameter("@timeLeft",DbType.String, 50){Value=item.TimeLeft},
                new SQLiteParameter("@TopRatedListing",DbType.Boolean){Value=item.TopRatedListing},
                new SQLiteParameter("@UpdateReturnPolicy", DbType.Boolean){Value=item.UpdateReturnPolicy},
                new SQLiteParameter("@UUID",DbType.String, 32){Value=item.UUID},
                new SQLiteParameter("@WatchCount", DbType.Int32){Value=item.WatchCount},
                new SQLiteParameter("@OutOfStockControl",DbType.Boolean){Value=item.OutOfStockControl},
                new SQLiteParameter("@DaysToFullPayment", DbType.Int32){Value=item.DaysToFullPayment},
                new SQLiteParameter("@SellerProvidedTitle", DbType.String, 80){Value=item.SellerProvidedTitle},
                new SQLiteParameter("@SkypeContactOption",DbType.String,10){Value=item.SkypeContactOption==null?null:string.Join(",",item.SkypeContactOption)},
                new SQLiteParameter("@SkypeEnabled", DbType.Boolean){Value=item.SkypeEnabled},
                new SQLiteParameter("@SkypeID", DbType.String, 32){Value=item.SkypeID},
                new SQLiteParameter("@TaxCategory", DbType.String, 100){Value=item.TaxCategory},
                new SQLiteParameter("@UseRecommendedProduct", DbType.Boolean){Value=item.UseRecommendedProduct},
                new SQLiteParameter("@UseTaxTable", DbType.Boolean){Value=item.UseTaxTable},
                new SQLiteParameter("@UploadMessage", DbType.String, 500){Value=item.UploadMessage.ToString()},
                new SQLiteParameter("@LocalUpdateTime",DbType.DateTime){Value=item.LocalUpdateTime},
                new SQLiteParameter("@TotalFee",DbType.Double){Value=item.TotalFee}, 
                new SQLiteParameter("@StoreCategory2ID",DbType.Int64){Value=item.StoreCategory2ID},
                new SQLiteParameter("@StoreCategoryID",DbType.Int64){Value=item.StoreCategoryID},
                new SQLiteParameter("@SiteID",DbType.Int32){Value=item.SiteID},
                new SQLiteParameter("@AdminEnded", DbType.Boolean){Value=item.AdminEnded},
                new SQLiteParameter("@BidCount", DbType.Int32){Value=item.BidCount},
                new SQLiteParameter("@BidderCount", DbType.Int64){Value=item.BidderCount},
                new SQLiteParameter("@BidIncrement",DbType.Double){Value=item.BidIncrement},
                new SQLiteParameter("@ConvertedCurrentPrice", DbType.Double){Value=item.ConvertedCurrentPrice},
                new SQLiteParameter("@CurrentPrice",DbType.Double){Value=item.CurrentPrice},
                new SQLiteParameter("@FinalValueFee", DbType.Double){Value=item.FinalValueFee},
                new SQLiteParameter("@HighBidder", DbType.String, 255){Value=item.HighBidder},
                new SQLiteParameter("@LeadCount", DbType.Int32){Value=item.LeadCount},
                new SQLiteParameter("@ListingStatus", DbType.String, 100){Value=item.ListingStatus.ToString()},
                new SQLiteParameter("@MinimumToBid", DbType.Double){Value=item.MinimumToBid}, 
                new SQLiteParameter("@QuantitySold", DbType.Int32){Value=item.QuantitySold},
                new SQLiteParameter("@SoldAsBin", DbType.Boolean){Value=item.SoldAsBin},
                new SQLiteParameter("@QuantitySoldByPickupInStore",DbType.Int32){Value=item.QuantitySoldByPickupInStore},
                new SQLiteParameter("@ReserveMet",DbType.Boolean){Value=item.ReserveMet},
                new SQLiteParameter("@SecondChanceEligible",DbType.Boolean){Value=item.SecondChanceEligible},
                new SQLiteParameter("@PromotionalOriginalPrice",DbType.Double){Value=item.PromotionalOriginalPrice},
                new SQLiteParameter("@PromotionalStartTime",DbType.DateTime){Value=item.PromotionalStartTime}, 
                new SQLiteParameter("@PromotionalEndTime",DbType.DateTime){Value=item.PromotionalEndTime},
                new SQLiteParameter("@LocalStatus",DbType.Byte){Value=(byte)item.LocalStatus},
                new SQLiteParameter("@ErrorMessage",DbType.String,1000){Value=item.ErrorMessage},
                new SQLiteParameter("@BestOfferEnabled",DbType.Boolean){Value=item.BestOfferEnabled},
                new SQLiteParameter("@EAN",DbType.String,13){Value=item.EAN},
                new SQLiteParameter("@ISBN",DbType.String,13){Value=item.ISBN},
                new SQLiteParameter("@UPC",DbType.String,12){Value=item.UPC}
            };
        }

        private void InsertSpecificPicture(EbayItemVariationSpecificPicture item, SQLiteTransaction transaction, int proLoadSeqID)
        {
            try
            {
                // Writes one variation-specific picture group, then its value rows. The value rows
                // point back to this group's own rowid through SpPictureID, not to the product.
                StringBuilder builder = new StringBuilder();
                builder.Append("replace into EbayItemVariationSpecificPicture(");
                builder.Append("VariationSpecificName,ProLoadSeqID");
                builder.Append(") values(");
                builder.Append("@VariationSpecificName,@ProLoadSeqID");
                builder.Append(");");
                // With no FROM, the table name after last_insert_rowid() acts as a column alias.
                // The select yields exactly one row holding the id of the group row just written.
                builder.Append("select last_insert_rowid() EbayItemVariationSpecificPicture;");
                SQLiteParameter[] param = new SQLiteParameter[]{
                    new SQLiteParameter("@VariationSpecificName",DbType.String,40){Value=item.VariationSpecificName},
                    new SQLiteParameter("@ProLoadSeqID", DbType.Int32){Value=proLoadSeqID} 
                };
                int seqID;
                using (SQLiteCommand command = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                {
                    Helper.AddParameter(command, param);
                    seqID = Convert.ToInt32(command.ExecuteScalar());
                }
                // VariationSpecificPictureSet is enumerated without a null check, so a group with
                // a null set throws and the whole save rolls back. An empty set writes the group
                // row alone.
                if (seqID > 0)
                {
                    foreach (EbayVariationSpecificPictureSet picture in item.VariationSpecificPictureSet)
                    {
                        InsertVariationSpecificPicture(picture, transaction, seqID);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InsertVariationSpecificPicture(EbayVariationSpecificPictureSet item, SQLiteTransaction transaction, int spPictureID)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("replace into EbayVariationSpecificPictureSet(");
                builder.Append("SpPictureID,VariationSpecificValue,PictureURL");
                builder.Append(") values(");
                builder.Append("@SpPictureID,@VariationSpecificValue,@PictureURL");
                builder.Append(");");
                // PictureURL stores the SeqIDs of the attached pictures, joined by commas:
                // pictures 12 and 15 give "12,15". A null Picture list stores NULL. DeleteProduct
                // later parses this list through URL to remove those EbayPictures rows.
                SQLiteParameter[] param = new SQLiteParameter[]{
                    new SQLiteParameter("@SpPictureID", DbType.Int32){Value=spPictureID},
                    new SQLiteParameter("@VariationSpecificValue",DbType.String,50){Value=item.VariationSpecificValue}, 
                    new SQLiteParameter("@PictureURL", DbType.String,2000){Value=item.Picture==null?null:string.Join(",",item.Picture.Select(p => p.SeqID))}
                };
                using (SQLiteCommand command = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                {
                    Helper.AddParameter(command, param);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InsertItemVariation(EbayItemVariation item, SQLiteTransaction transaction, int seqID)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("replace into EbayItemVariation(");
                // Delete is an SQL keyword, hence the square brackets around the column name. The
                // parameter name @Delete needs none.
                builder.Append("ProLoadSeqID,[Delete],Quantity,QuantitySold,SKU,SoldOffeBay,SoldOneBay,OriginalRetailPrice,MinimumAdvertisedPriceExposure,MinimumAdvertisedPrice,MadeForOutletComparisonPrice,StatrPrice,VariationSpecifics,ISBN,EAN,UPC");
                builder.Append(") values(");
                builder.Append("@ProLoadSeqID,@Delete,@Quantity,@QuantitySold,@SKU,@SoldOffeBay,@SoldOneBay,@OriginalRetailPrice,@MinimumAdvertisedPriceExposure,@MinimumAdvertisedPrice,@MadeForOutletComparisonPrice,@StatrPrice,@VariationSpecifics,@ISBN,@EAN,@UPC");
                builder.Append(");");
                // Each variation row links to its product only through ProLoadSeqID, so all of a
                // product's variations are found again by that id. VariationSpecifics is
                // serialised by the one-argument Helper.ItemAttr and read back by the overload
                // that also takes the product.
                SQLiteParameter[] param = new SQLiteParameter[] 
                {
                    new SQLiteParameter("@ProLoadSeqID", DbType.Int32){Value=seqID},
                    new SQLiteParameter("@Delete", DbType.Boolean){Value=item.Delete},
                    new SQLiteParameter("@Quantity", DbType.Int32){Value=item.Quantity},
                    new SQLiteParameter("@QuantitySold", DbType.Int32){Value=item.QuantitySold},
                    new SQLiteParameter("@SKU",DbType.String, 40){Value=item.SKU},
                    new SQLiteParameter("@SoldOffeBay", DbType.Boolean){Value=item.SoldOffeBay},
                    new SQLiteParameter("@SoldOneBay", DbType.Boolean){Value=item.SoldOneBay},
                    new SQLiteParameter("@OriginalRetailPrice",DbType.Double){Value=item.OriginalRetailPrice},
                    new SQLiteParameter("@MinimumAdvertisedPriceExposure",DbType.String,30){Value=item.MinimumAdvertisedPriceExposure.ToString()},
                    new SQLiteParameter("@MinimumAdvertisedPrice",DbType.Double){Value=item.MinimumAdvertisedPrice},
                    new SQLiteParameter("@MadeForOutletComparisonPrice",DbType.Double){Value=item.MadeForOutletComparisonPrice},
                    new SQLiteParameter("@StatrPrice",DbType.Double){Value=item.StatrPrice},
                    new SQLiteParameter("@VariationSpecifics", DbType.String, 200){Value=JSON.GTA.Ebay.DAL.Sqlite.Helper.ItemAttr(item.VariationSpecifics)},
                    new SQLiteParameter("@ISBN",DbType.String,20){Value=item.ISBN},
                    new SQLiteParameter("@UPC",DbType.String,20){Value=item.UPC},
                    new SQLiteParameter("@EAN",DbType.String,20){Value=item.EAN}
                };
                using (SQLiteCommand command = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                {
                    Helper.AddParameter(command, param);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InsertPictureDetails(EbayItemPictureDetails item, SQLiteTransaction transaction, int seqID)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("replace into EbayItemPictureDetails(");
                builder.Append("ProLoadSeqID,GalleryDuration,GalleryErrorInfo,GalleryStatus,GalleryType,GalleryURL,PhotoDisplay,PictureSource,PictureURL");
                builder.Append(") values(");
                builder.Append("@ProLoadSeqID,@GalleryDuration,@GalleryErrorInfo,@GalleryStatus,@GalleryType,@GalleryURL,@PhotoDisplay,@PictureSource,@PictureURL");
                builder.Append(");");
                // PictureURL again holds the comma-joined SeqIDs of item.Picture.
                // GetProductBasicInfo splits this list to pick the first picture, and
                // DeleteProduct parses it to delete pictures. Enum fields are saved by name so
                // GetPicutureDetails can Enum.Parse them.
                SQLiteParameter[] param = new SQLiteParameter[] 
                {
                    new SQLiteParameter("@ProLoadSeqID", DbType.Int32){Value=seqID},
                    new SQLiteParameter("@GalleryDuration",DbType.String, 15){Value=item.GalleryDuration.ToString()},
                    new SQLiteParameter("@GalleryErrorInfo",DbType.String, 500){Value=item.GalleryErrorInfo},
                    new SQLiteParameter("@GalleryStatus",DbType.String, 35){Value=item.GalleryStatus},
                    new SQLiteParameter("@GalleryType",DbType.String, 15){Value=item.GalleryType.ToString()},
                    new SQLiteParameter("@GalleryURL",DbType.String,1024){Value=item.GalleryURL},
                    new SQLiteParameter("@PhotoDisplay", DbType.String, 32){Value=item.PhotoDisplay.ToString()},
                    new SQLiteParameter("@PictureSource", DbType.String, 10){Value=item.PictureSource},
                    new SQLiteParameter("@PictureURL", DbType.String, 500){Value=item.Picture==null?null:string.Join(",",item.Picture.Select(p => p.SeqID))}
                };
                using (SQLiteCommand command = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                {
                    Helper.AddParameter(command, param);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InsertReturnPolicyDetails(EbayItemReturnPolicyDetails item, SQLiteTransaction transaction, int seqID)
        {
            try
            {
                // Writes one return policy row. ProLoadSeqID links it to a product, or is 0 when
                // SaveReturnPolicy stores a shop-wide policy that GetReturnPolicyDetails later
                // lists.
                StringBuilder builder = new StringBuilder();
                builder.Append("replace into EbayItemReturnPolicyDetails(");
                builder.Append("ProLoadSeqID,ReturnPolicyName,Description,EAN,Refund,RefundOption,ReturnsWithin,ReturnsWithinOption,ShippingCostPaidBy,ShippingCostPaidByOption,RestockingFeeValue,RestockingFeeValueOption,ReturnsAccepted,ReturnsAcceptedOption,WarrantyDurationOption,WarrantyOfferedOption,WarrantyTypeOption");
                builder.Append(") values(");
                builder.Append("@ProLoadSeqID,@ReturnPolicyName,@Description,@EAN,@Refund,@RefundOption,@ReturnsWithin,@ReturnsWithinOption,@ShippingCostPaidBy,@ShippingCostPaidByOption,@RestockingFeeValue,@RestockingFeeValueOption,@ReturnsAccepted,@ReturnsAcceptedOption,@WarrantyDurationOption,@WarrantyOfferedOption,@WarrantyTypeOption");
                builder.Append(");");
                SQLiteParameter[] param = new SQLiteParameter[] 
                {
                    new SQLiteParameter("@ProLoadSeqID", DbType.Int32){Value=seqID},
                    new SQLiteParameter("@ReturnPolicyName", DbType.String, 80){Value=item.ReturnPolicyName},
                    new SQLiteParameter("@Description", DbType.String, 5000){Value=item.Description},
                    new SQLiteParameter("@EAN", DbType.String,50){Value=item.EAN},
                    new SQLiteParameter("@Refund", DbType.String, 100){Value=item.Refund},
                    new SQLiteParameter("@RefundOption", DbType.String, 100){Value=item.RefundOption},
                    new SQLiteParameter("@ReturnsWithin",DbType.String, 50){Value=item.ReturnsWithin},
                    new SQLiteParameter("@ReturnsWithinOption", DbType.String, 50){Value=item.ReturnsWithinOption},
                    new SQLiteParameter("@ShippingCostPaidBy", DbType.String, 15){Value=item.ShippingCostPaidBy},
                    new SQLiteParameter("@ShippingCostPaidByOption",DbType.String, 15){Value=item.ShippingCostPaidByOption}, 
                    new SQLiteParameter("@RestockingFeeValue", DbType.String, 15){Value=item.RestockingFeeValue},
                    new SQLiteParameter("@RestockingFeeValueOption", DbType.String, 15){Value=item.RestockingFeeValueOption},
                    new SQLiteParameter("@ReturnsAccepted", DbType.String, 50){Value=item.ReturnsAccepted},
                    new SQLiteParameter("@ReturnsAcceptedOption", DbType.String, 50){Value=item.ReturnsAcceptedOption},
                    new SQLiteParameter("@WarrantyDurationOption", DbType.String, 15){Value=item.WarrantyDurationOption},
                    new SQLiteParameter("@WarrantyOfferedOption", DbType.String, 50){Value=item.WarrantyOfferedOption},
                    new SQLiteParameter("@WarrantyTypeOption", DbType.String, 50){Value=item.WarrantyTypeOption}
                };
                using (SQLiteCommand command = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                {
                    Helper.AddParameter(command, param);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InsertPackageDetails(EbayItemPackageDetails item, SQLiteTransaction transaction, int seqID)
        {
            try
            {
                // Writes one package row for the product. Dimensions and weights are bound as
                // Decimal and read back with Convert.ToDecimal in GetPackageDetails.
                // MeasurementUnit is saved by name for Enum.Parse on reading.
                StringBuilder builder = new StringBuilder();
                builder.Append("replace into EbayItemPackageDetails(");
                builder.Append("ProLoadSeqID,MeasurementUnit,PackageDepth,PackageLength,PackageWidth,ShippingIrregular,ShippingPackage,WeightMajor,WeightMinor");
                builder.Append(") values(");
                builder.Append("@ProLoadSeqID,@MeasurementUnit,@PackageDepth,@PackageLength,@PackageWidth,@ShippingIrregular,@ShippingPackage,@WeightMajor,@WeightMinor");
                builder.Append(");");
                SQLiteParameter[] param = new SQLiteParameter[] 
                {
                    new SQLiteParameter("@ProLoadSeqID", DbType.Int32){Value=seqID},
                    new SQLiteParameter("@MeasurementUnit", DbType.String, 15){Value=item.MeasurementUnit.ToString()},
                    new SQLiteParameter("@PackageDepth", DbType.Decimal){Value=item.PackageDepth},
                    new SQLiteParameter("@PackageLength", DbType.Decimal){Value=item.PackageLength},
                    new SQLiteParameter("@PackageWidth", DbType.Decimal){Value=item.PackageWidth},
                    new SQLiteParameter("@ShippingIrregular", DbType.Boolean){Value=item.ShippingIrregular},
                    new SQLiteParameter("@ShippingPackage", DbType.String, 50){Value=item.ShippingPackage},
                    new SQLiteParameter("@WeightMajor", DbType.Decimal){Value=item.WeightMajor},
                    new SQLiteParameter("@WeightMinor", DbType.Decimal){Value=item.WeightMinor}
                };
                using (SQLiteCommand command = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                {
                    Helper.AddParameter(command, param);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InsertShippingDetails(EbayItemShippingDetails item, SQLiteTransaction transaction, int seqID)
        {
            try
            {
                // Writes the shipping row, takes its new rowid as item.SeqID, then writes the
                // domestic and international options keyed by that id through ShippingSeqID. The
                // options hang off the shipping row, not the product, so DeleteProduct removes
                // them by ShippingDetails.SeqID, and readers find them by the shipping row's id.
                StringBuilder builder = new StringBuilder();
                builder.Append("replace into EbayItemShippingDetails(");
                builder.Append("ProLoadSeqID,ShippingName,ApplyShippingDiscount,CODCost,ExcludeShipToLocation,GlobalShipping,SellerExcludeShipToLocationsPreference,ShippingType,InsuranceFee,InsuranceOption,InternationalPromotionalShippingDiscount,InternationalPackagingHandlingCosts,MeasurementUnit,OriginatingPostalCode,PackageDepth,PackageLength,PackageWidth,PackagingHandlingCosts,ShippingIrregular,ShippingPackage,WeightMajor,WeightMinor,PaymentInstructions,PromotionalShippingDiscount,DomesticRateTable,InternationalRateTable,SalesTaxPercent,SalesTaxState,ShippingIncludedInTax,ShippingDiscountProfileID");
                builder.Append(") values(");
                builder.Append("@ProLoadSeqID,@ShippingName,@ApplyShippingDiscount,@CODCost,@ExcludeShipToLocation,@GlobalShipping,@SellerExcludeShipToLocationsPreference,@ShippingType,@InsuranceFee,@InsuranceOption,@InternationalPromotionalShippingDiscount,@InternationalPackagingHandlingCosts,@MeasurementUnit,@OriginatingPostalCode,@PackageDepth,@PackageLength,@PackageWidth,@PackagingHandlingCosts,@ShippingIrregular,@ShippingPackage,@WeightMajor,@WeightMinor,@PaymentInstructions,@PromotionalShippingDiscount,@DomesticRateTable,@InternationalRateTable,@SalesTaxPercent,@SalesTaxState,@ShippingIncludedInTax,@ShippingDiscountProfileID");
                builder.Append(");");
                // Same rowid pattern as the main product. ExecuteScalar takes the first value of
                // this trailing select as the shipping row's id.
                builder.Append("select last_insert_rowid() from EbayItemShippingDetails;");
                SQLiteParameter[] param = new SQLiteParameter[] 
                {
                    new SQLiteParameter("@ProLoadSeqID", DbType.Int32){Value=seqID},
                    new SQLiteParameter("@ShippingName", DbType.String, 80){Value=item.ShippingName},
                    new SQLiteParameter("@ApplyShippingDiscount",DbType.Boolean){Value=item.ApplyShippingDiscount}, 
                    new SQLiteParameter("@CODCost", DbType.Double){Value=item.CODCost},
                    new SQLiteParameter("@ExcludeShipToLocation", DbType.String, 500){Value=item.ExcludeShipToLocation==null?null:string.Join(",",item.ExcludeShipToLocation)},
                    new SQLiteParameter("@GlobalShipping", DbType.Boolean){Value=item.GlobalShipping},
                    new SQLiteParameter("@SellerExcludeShipToLocationsPreference", DbType.Boolean){Value=item.SellerExcludeShipToLocationsPreference},
                    new SQLiteParameter("@ShippingType",DbType.String, 50){Value=item.ShippingType.ToString()},
                    new SQLiteParameter("@InsuranceFee", DbType.Double){Value=item.InsuranceFee},
                    new SQLiteParameter("@InsuranceOption",DbType.String, 50){Value=item.InsuranceOption.ToString()},
                    new SQLiteParameter("@InternationalPromotionalShippingDiscount", DbType.Boolean){Value=item.InternationalPromotionalShippingDiscount},
                    new SQLiteParameter("@InternationalPackagingHandlingCosts",DbType.Double){Value=item.InternationalPackagingHandlingCosts},
                    new SQLiteParameter("@MeasurementUnit",DbType.String,20){Value=item.MeasurementUnit.ToString()},
                    new SQLiteParameter("@OriginatingPostalCode", DbType.String, 32){Value=item.OriginatingPostalCode},
                    new SQLiteParameter("@PackageDepth", DbType.Decimal){Value=item.PackageDepth},
                    new SQLiteParameter("@PackageLength", DbType.Decimal){Value=item.PackageLength},
                    new SQLiteParameter("@PackageWidth", DbType.Decimal){Value=item.PackageWidth},
                    new SQLiteParameter("@PackagingHandlingCosts",DbType.Double){Value=item.PackagingHandlingCosts},
                    new SQLiteParameter("@ShippingIrregular",DbType.Boolean){Value=item.ShippingIrregular},
                    new SQLiteParameter("@ShippingPackage",DbType.String, 50){Value=item.ShippingPackage},
                    new SQLiteParameter("@WeightMajor", DbType.Decimal){Value=item.WeightMajor},
                    new SQLiteParameter("@WeightMinor",DbType.Decimal){Value=item.WeightMinor},
                    new SQLiteParameter("@PaymentInstructions", DbType.String, 1000){Value=item.PaymentInstructions},
                    new SQLiteParameter("@PromotionalShippingDiscount", DbType.Boolean){Value=item.PromotionalShippingDiscount},
                    new SQLiteParameter("@DomesticRateTable", DbType.String, 50){Value=item.DomesticRateTable},
                    new SQLiteParameter("@InternationalRateTable", DbType.String, 50){Value=item.InternationalRateTable},
                    new SQLiteParameter("@SalesTaxPercent", DbType.Double){Value=item.SalesTaxPercent},
                    new SQLiteParameter("@SalesTaxState",DbType.String, 100){Value=item.SalesTaxState},
                    new SQLiteParameter("@ShippingIncludedInTax", DbType.Boolean){Value=item.ShippingIncludedInTax},
                    new SQLiteParameter("@ShippingDiscountProfileID", DbType.String, 100){Value=item.ShippingDiscountProfileID}
                };
                using (SQLiteCommand command = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                {
                    Helper.AddParameter(command, param);
                    // item.SeqID is overwritten on the caller's object. After SaveShipping, the
                    // details passed in carry the id of the row just written.
                    item.SeqID = Convert.ToInt32(command.ExecuteScalar());
                }
                // With an id of 0, no options are written. Null option lists are skipped, and an
                // empty array writes nothing.
                if (item.SeqID > 0)
                {
                    if (item.ShippingServiceOptions != null)
                    {
                        foreach (EbayItemShippingServiceOptions serviceOption in item.ShippingServiceOptions)
                        {
                            InsertShippingServiceOptions(serviceOption, transaction, item.SeqID);
                        }
                    }
                    if (item.InternationalShippingServiceOption != null)
                    {
                        foreach (EbayItemInternationalShippingServiceOptions shipping in item.InternationalShippingServiceOption)
                        {
                            InsertInternationalShipping(shipping, transaction, item.SeqID);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InsertShippingServiceOptions(EbayItemShippingServiceOptions item, SQLiteTransaction transaction, int seqID)
        {
            try
            {
                // Writes one domestic option row. seqID is the parent shipping row's id and is
                // stored in ShippingSeqID, the column GetShippingServices filters on when reading.
                StringBuilder builder = new StringBuilder();
                builder.Append("replace into EbayShippingServiceOptions(");
                builder.Append("ShippingSeqID,ExpeditedService,FreeShipping,ImportCharge,LocalPickup,ShippingInsuranceCost,ShippingService,ShippingServiceAdditionalCost,ShippingServiceCost,ShippingServicePriority,ShippingSurcharge,ShippingTimeMax,ShippingTimeMin");
                builder.Append(") values(");
                builder.Append("@ShippingSeqID,@ExpeditedService,@FreeShipping,@ImportCharge,@LocalPickup,@ShippingInsuranceCost,@ShippingService,@ShippingServiceAdditionalCost,@ShippingServiceCost,@ShippingServicePriority,@ShippingSurcharge,@ShippingTimeMax,@ShippingTimeMin");
                builder.Append(");");
                SQLiteParameter[] param = new SQLiteParameter[] 
                {
                    new SQLiteParameter("@ShippingSeqID", DbType.Int32){Value=seqID},
                    new SQLiteParameter("@ExpeditedService", DbType.Boolean){Value=item.ExpeditedService},
                    new SQLiteParameter("@FreeShipping", DbType.Boolean){Value=item.FreeShipping}, 
                    new SQLiteParameter("@ImportCharge", DbType.Double){Value=item.ImportCharge},
                    new SQLiteParameter("@LocalPickup", DbType.Boolean){Value=item.LocalPickup},
                    new SQLiteParameter("@ShippingInsuranceCost", DbType.Double){Value=item.ShippingInsuranceCost},
                    new SQLiteParameter("@ShippingService", DbType.String, 225){Value=item.ShippingService},
                    new SQLiteParameter("@ShippingServiceAdditionalCost", DbType.Double){Value=item.ShippingServiceAdditionalCost},
                    new SQLiteParameter("@ShippingServiceCost", DbType.Double){Value=item.ShippingServiceCost},
                    new SQLiteParameter("@ShippingServicePriority", DbType.Int32){Value=item.ShippingServicePriority},
                    new SQLiteParameter("@ShippingSurcharge", DbType.Double){Value=item.ShippingSurcharge},
                    new SQLiteParameter("@ShippingTimeMax", DbType.Int32){Value=item.ShippingTimeMax},
                    new SQLiteParameter("@ShippingTimeMin", DbType.Int32){Value=item.ShippingTimeMin}
                };
                using (SQLiteCommand command = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                {
                    Helper.AddParameter(command, param);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InsertInternationalShipping(EbayItemInternationalShippingServiceOptions item, SQLiteTransaction transaction, int seqID)
        {
            try
            {
                // ShipToLocation objects are flattened to their ShippingLocation strings, joined
                // by commas: locations "US" and "CA" become "US,CA". GetInternationShipping splits
                // that text back into one EbayShippingLocationDetails per entry.
                StringBuilder builder = new StringBuilder();
                builder.Append("replace into InternationalShippingServiceOption(");
                builder.Append("ShippingSeqID,ImportCharge,ShippingInsuranceCost,ShippingService,ShippingServiceAdditionalCost,ShippingServiceCost,ShippingServicePriority,ShipToLocation");
                builder.Append(") values(");
                builder.Append("@ShippingSeqID,@ImportCharge,@ShippingInsuranceCost,@ShippingService,@ShippingServiceAdditionalCost,@ShippingServiceCost,@ShippingServicePriority,@ShipToLocation");
                builder.Append(");");
                SQLiteParameter[] param = new SQLiteParameter[] 
                {
                    new SQLiteParameter("@ShippingSeqID", DbType.Int32){Value=seqID},
                    new SQLiteParameter("@ImportCharge", DbType.Double){Value=item.ImportCharge}, 
                    new SQLiteParameter("@ShippingInsuranceCost", DbType.Double){Value=item.ShippingInsuranceCost},
                    new SQLiteParameter("@ShippingService", DbType.String, 225){Value=item.ShippingService},
                    new SQLiteParameter("@ShippingServiceAdditionalCost", DbType.Double){Value=item.ShippingServiceAdditionalCost},
                    new SQLiteParameter("@ShippingServiceCost", DbType.Double){Value=item.ShippingServiceCost},
                    new SQLiteParameter("@ShippingServicePriority", DbType.Int32){Value=item.ShippingServicePriority},
                    new SQLiteParameter("@ShipToLocation", DbType.String, 2000){Value=item.ShipToLocation==null?null:string.Join(",",item.ShipToLocation.Select(val => val.ShippingLocation))}
                };
                using (SQLiteCommand command = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                {
                    Helper.AddParameter(command, param);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 修改Ebay产品
        /// </summary>
        /// <param name="product"></param>
        public EbayItemBusinessProduct UpdateEbayProduct(EbayItemBusinessProduct product)
        {
            // Rewrites one product and all its child rows in a single transaction under the shop
            // lock. It returns the same object, with LocalUpdateTime refreshed by updateProduct.
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                AutoResetEvent e = Helper.GetCurrentDBLock(CurrentShop.Nickname);
                e.WaitOne();
                SQLiteTransaction transaction;
                try
                {
                    transaction = connection.BeginTransaction();
                }
                catch
                {
                    e.Set();
                    throw;
                }
                using (transaction)
                {
                    try
                    {
                        // updateProduct reads the old product, replaces the main row, clears the
                        // old children and writes the new ones, all within this transaction.
                        updateProduct(product, transaction);
                        transaction.Commit();
                        return product;
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        e.Set();
                        connection.Close();
                    }
                }
            }
        }

        private void updateProduct(EbayItemBusinessProduct product, SQLiteTransaction transaction)
        {
            // The timestamp is set on the caller's object before ReplaceItemParam reads it, so the
            // stored LocalUpdateTime and the returned product hold the same value.
            product.LocalUpdateTime = DateTime.Now;
            bool deleted = false;
            // The stored product must be loaded before the REPLACE, because DeleteProduct needs
            // its old child ids, such as the shipping row's SeqID and the picture id lists, which
            // the new object may not carry. If no row has this ProLoadSeqID, GetProduct returns
            // null, DeleteProduct throws on it, and the transaction rolls back.
            EbayItemBusinessProduct oldProduct = GetProduct(product.ProLoadSeqID, transaction.Connection, GetShippAndVarTable(transaction.Connection));
            StringBuilder builder;
            SQLiteParameter[] param;
            ReplaceItemParam(product, out builder, out param);
            using (SQLiteCommand command = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
            {
                Helper.AddParameter(command, param);
                // The returned rowid is discarded. The product keeps the ProLoadSeqID it arrived
                // with.
                Convert.ToInt32(command.ExecuteScalar());
            }
            // Child rows are cleared only after the main row is rewritten, and the new children
            // are written only after the clear. The order replace, delete, insert keeps the old
            // and new child rows from mixing.
            using (SQLiteCommand command = new SQLiteCommand(DeleteProduct(oldProduct).ToString(), transaction.Connection, transaction))
            {
                deleted = command.ExecuteNonQuery() > 0;
            }
            // The new child data is written only when the delete batch reports affected rows. When
            // it reports none, this call writes no child rows for the product.
            if (deleted)
            {
                SaveOtherData(product, transaction);
            }
        }

        /// <summary>
        /// 批量修改抓取的数据
        /// </summary>
        /// <param name="products"></param>
        public void UpdateEbayProducts(EbayItemBusinessProduct[] products)
        {
            // Runs updateProduct for each product in one transaction under the shop lock. The
            // first failure rolls back every product already rewritten in this call. An empty
            // array commits nothing.
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                AutoResetEvent e = Helper.GetCurrentDBLock(CurrentShop.Nickname);
                e.WaitOne();
                SQLiteTransaction transaction;
                try
                {
                    transaction = connection.BeginTransaction();
                }
                catch
                {
                    e.Set();
                    throw;
                }
                using (transaction)
                {
                    try
                    {
                        foreach (EbayItemBusinessProduct product in products)
                        {
                            updateProduct(product, transaction);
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
                        e.Set();
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 修改Ebay产品
        /// </summary>
        /// <param name="product"></param>
        public void UpdateEbayOnlyProduct(EbayProductBasicInfo product)
        {
            // Changes only ListingStatus, LocalUpdateTime, Sku and EndTime of the main row for
            // product.SeqID, leaving child rows as they are. This method waits on the lock before
            // creating the connection. It runs a single statement without a transaction, and its
            // finally releases the lock.
            AutoResetEvent e = Helper.GetCurrentDBLock(CurrentShop.Nickname);
            e.WaitOne();
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                try
                {
                    connection.Open();
                    // UpdateTime is set on the caller's object and then stored as LocalUpdateTime,
                    // so the caller sees the same value the row holds.
                    product.UpdateTime = DateTime.Now;
                    StringBuilder builder = new StringBuilder();
                    builder.Append("update EbayItemBusinessProduct set ");
                    builder.Append("ListingStatus=@ListingStatus,");
                    builder.Append("LocalUpdateTime=@LocalUpdateTime,");
                    builder.Append("Sku=@Sku,");
                    builder.Append("EndTime=@EndTime ");
                    // If no row has this SeqID, the update changes nothing and no error is raised.
                    builder.Append(" where ProLoadSeqID=@ProLoadSeqID;");
                    SQLiteParameter[] param = new SQLiteParameter[] 
					{
                        new SQLiteParameter("@ListingStatus", DbType.String, 100){Value=product.ListingStatus.ToString()},
                        new SQLiteParameter("@LocalUpdateTime", DbType.DateTime){Value=product.UpdateTime},
                        new SQLiteParameter("@Sku", DbType.String){Value=product.Sku},
                        new SQLiteParameter("@EndTime", DbType.DateTime){Value=product.EndTime},
                        new SQLiteParameter("@ProLoadSeqID",DbType.Int32){Value=product.SeqID}
					};
                    using (SQLiteCommand command = connection.CreateCommand())
                    {
                        command.CommandType = CommandType.Text;
                        command.CommandText = builder.ToString();
                        Helper.AddParameter(command, param);
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    e.Set();
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Builds, without running, the SQL text that removes a product's child rows. The main row
        /// is left alone; the delete methods append that statement themselves, and updateProduct
        /// keeps the main row. Every id comes from the product object passed in, so the object must
        /// reflect what is stored; updateProduct and the array delete reload it for that reason.
        /// Integer ids are formatted straight into the text, and picture id lists pass through
        /// ToSeqIDList first.
        /// </summary>
        private static StringBuilder DeleteProduct(EbayItemBusinessProduct product)
        {
            StringBuilder builder = new StringBuilder();
            // Variation-specific picture groups and their sets are removed only for FixedPriceItem
            // listings. For other listing types, any such rows stay.
            if (product.ListingType == EbayListingTypeCode.FixedPriceItem)
            {
                builder.AppendFormat("delete from EbayItemVariationSpecificPicture where ProLoadSeqID={0};",
                    product.ProLoadSeqID);
                if (product.VariationSpecificPicture != null && product.VariationSpecificPicture.Count() > 0)
                {
                    // Group SeqIDs are joined into one IN list: groups 4 and 9 give "in(4,9)".
                    var seqIDs = string.Join(",", product.VariationSpecificPicture.Select(v => v.SeqID));
                    builder.AppendFormat("delete from EbayVariationSpecificPictureSet where SpPictureID in({0});",
                        seqIDs);
                    foreach (EbayItemVariationSpecificPicture set in product.VariationSpecificPicture)
                    {
                        foreach (EbayVariationSpecificPictureSet item in set.VariationSpecificPictureSet)
                        {
                            // Each value row's URL holds the comma-joined EbayPictures SeqIDs that
                            // InsertVariationSpecificPicture wrote, so those picture records are
                            // removed together with the value rows. A group whose
                            // VariationSpecificPictureSet is null makes this loop throw.
                            builder.AppendFormat("delete from EbayPictures where SeqID in({0});", ToSeqIDList(item.URL));
                        }
                    }
                }
            }
            // The picture-detail URL list points at EbayPictures rows too. An empty or unparsable
            // list becomes "in()", which SQLite accepts and which matches nothing.
            if (product.PictureDetails != null)
            {
                builder.AppendFormat("delete from EbayPictures where SeqID in({0});",
                    ToSeqIDList(product.PictureDetails.URL));
            }
            // The remaining child tables are cleared by the product's ProLoadSeqID, one statement
            // each, in the same batch.
            builder.AppendFormat("delete from EbayItemVariation where ProLoadSeqID={0};",
                product.ProLoadSeqID);
            builder.AppendFormat("delete from EbayItemPictureDetails where ProLoadSeqID={0};",
                product.ProLoadSeqID);
            builder.AppendFormat("delete from EbayItemReturnPolicyDetails where ProLoadSeqID={0};",
                product.ProLoadSeqID);
            builder.AppendFormat("delete from EbayItemPackageDetails where ProLoadSeqID={0};",
                product.ProLoadSeqID);
            // Service options are deleted only when ShippingDetails is set. A product loaded by
            // GetProudct from a database with no shipping row leaves ShippingDetails unset.
            if (product.ShippingDetails != null)
            {
                builder.AppendFormat("delete from EbayShippingServiceOptions where ShippingSeqID={0};",
                    product.ShippingDetails.SeqID);
                builder.AppendFormat("delete from InternationalShippingServiceOption where ShippingSeqID={0};",
                    product.ShippingDetails.SeqID);
            }
            // The shipping row is deleted after its options, whose statements above still use the
            // shipping row's SeqID taken from the object.
            builder.AppendFormat("delete from EbayItemShippingDetails where ProLoadSeqID={0};",
                product.ProLoadSeqID);
            return builder;
        }

        /// <summary>
        /// Keeps only the comma-separated entries that parse as int, so the result can be pasted
        /// into SQL. "12,abc, 15" gives "12,15", because int.TryParse allows surrounding spaces.
        /// Null or empty input gives an empty string.
        /// </summary>
        private static string ToSeqIDList(string ids)
        {
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string id in ids.Split(','))
                {
                    int value;
                    if (int.TryParse(id, out value))
                    {
                        list.Add(value.ToString());
                    }
                }
            }
            return string.Join(",", list);
        }

        /// <summary>
        /// 删除Ebay产品
        /// </summary>
        /// <param name="item"></param>
        public void DeleteEbayProduct(EbayItemBusinessProduct item)
        {
            // Deletes the child rows described by the passed object, without reloading it, then
            // the main row, all in one transaction. No shop lock is taken.
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        StringBuilder builder = DeleteProduct(item);
                        // The main-row delete is appended after the child statements, so it runs
                        // last in the same batch.
                        builder.AppendFormat("delete from EbayItemBusinessProduct where ProLoadSeqID={0};", item.ProLoadSeqID);
                        using (SQLiteCommand cmd = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                        {
                            cmd.CommandType = CommandType.Text;
                            cmd.ExecuteNonQuery();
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
        /// 批量删除Ebay产品
        /// </summary>
        /// <param name="item"></param>
        public void DeleteEbayProduct(EbayProductBasicInfo[] item)
        {
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        foreach (EbayProductBasicInfo simpleProduct in item)
                        {
                            // Each product is reloaded inside the loop, so the stored child ids
                            // drive the delete. The shared option and picture-set tables are also
                            // reloaded for every entry. A SeqID with no row makes GetProduct
                            // return null and DeleteProduct throw, which rolls back the whole
                            // batch.
                            EbayItemBusinessProduct product = GetProduct(simpleProduct.SeqID, connection,
                                GetShippAndVarTable(transaction.Connection));
                            StringBuilder builder = DeleteProduct(product);
                            builder.AppendFormat("delete from EbayItemBusinessProduct where ProLoadSeqID={0};", product.ProLoadSeqID);
                            using (SQLiteCommand cmd = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                            {
                                cmd.CommandType = CommandType.Text;
                                cmd.ExecuteNonQuery();
                            }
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
        /// 保存设置的帮助
        /// </summary>
        /// <param name="shipping"></param>
        public void SaveShipping(EbayItemShippingDetails shipping)
        {
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                try
                {
                    using (SQLiteTransaction transaction = connection.BeginTransaction())
                    {
                        // A ProLoadSeqID of 0 marks a shop-wide shipping setting rather than a
                        // product's; GetShippingDetails reads back exactly those rows. If
                        // InsertShippingDetails throws, the using block disposes the uncommitted
                        // transaction, which rolls it back.
                        InsertShippingDetails(shipping, transaction, 0);
                        transaction.Commit();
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
        /// 保存退货策略
        /// </summary>
        /// <param name="returnPolicy"></param>
        public void SaveReturnPolicy(EbayItemReturnPolicyDetails returnPolicy)
        {
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                try
                {
                    using (SQLiteTransaction transaction = connection.BeginTransaction())
                    {
                        // The policy is stored with ProLoadSeqID 0, the rows
                        // GetReturnPolicyDetails returns. A failure rolls back through disposal of
                        // the uncommitted transaction.
                        InsertReturnPolicyDetails(returnPolicy, transaction, 0);
                        transaction.Commit();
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
        /// 获取设置物流
        /// </summary>
        public EbayItemShippingDetails[] GetShippingDetails()
        {
            // Reads the shop-wide shipping settings while holding the shop lock.
            // GetReturnPolicyDetails reads its rows without it.
            AutoResetEvent e = Helper.GetCurrentDBLock(CurrentShop.Nickname);
            e.WaitOne();
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                try
                {
                    connection.Open();
                    using (SQLiteCommand cmd = connection.CreateCommand())
                    {
                        StringBuilder builder = new StringBuilder();
                        // Only shop-wide shipping rows, those with ProLoadSeqID 0, are read. Every
                        // domestic and international option row in the shop is loaded too, and
                        // GetShippingDetail filters them in memory by each shipping row's id.
                        builder.Append("select * from EbayItemShippingDetails where ProLoadSeqID=0;");
                        builder.Append("select * from EbayShippingServiceOptions;");
                        builder.Append("select * from InternationalShippingServiceOption;");

                        using (DataSet set = Helper.GetDataSet(builder.ToString(), cmd, null, System.Data.CommandType.Text))
                        {
                            using (DataTable table = set.Tables[0])
                            {
                                using (DataTable inlandTable = set.Tables[1])
                                {
                                    using (DataTable internationTable = set.Tables[2])
                                    {
                                        IList<EbayItemShippingDetails> shipMethods = new List<EbayItemShippingDetails>();
                                        foreach (DataRow dr in table.Rows)
                                        {
                                            shipMethods.Add(GetShippingDetail(dr, inlandTable, internationTable));
                                        }
                                        return shipMethods.ToArray();
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    e.Set();
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Copies one shipping row into EbayItemShippingDetails and, when the row's id is not 0,
        /// attaches its options from the two option tables. Boolean columns are skipped when NULL
        /// or empty. Numeric and enum columns go straight to Convert or Enum.Parse, so a NULL in
        /// one of them throws and fails the load.
        /// </summary>
        private EbayItemShippingDetails GetShippingDetail(DataRow dr, DataTable inlandTable, DataTable internationTable)
        {
            EbayItemShippingDetails shipMethods = new EbayItemShippingDetails();
            if (dr["ApplyShippingDiscount"].ToString() != "" && dr["ApplyShippingDiscount"] != DBNull.Value)
            {
                shipMethods.ApplyShippingDiscount = Convert.ToBoolean(dr["ApplyShippingDiscount"]);
            }
            if (dr["CODCost"].ToString() != null)
            {
                shipMethods.CODCost = Convert.ToDouble(dr["CODCost"]);
            }
            if (dr["DomesticRateTable"].ToString() != null)
            {
                shipMethods.DomesticRateTable = dr["DomesticRateTable"].ToString();
            }
            if (dr["ExcludeShipToLocation"].ToString() != null && dr["ExcludeShipToLocation"].ToString() != "")
            {
                // ExcludeShipToLocation is comma-joined text; "A,B" becomes the two-element array
                // { "A", "B" }. An empty column leaves the property unset.
                shipMethods.ExcludeShipToLocation = dr["ExcludeShipToLocation"].ToString().Split(',');
            }
            if (dr["GlobalShipping"].ToString() != "" && dr["GlobalShipping"] != DBNull.Value)
            {
                shipMethods.GlobalShipping =Convert.ToBoolean(dr["GlobalShipping"]);
            }
            if (dr["InsuranceFee"].ToString() != null)
            {
                shipMethods.InsuranceFee = Convert.ToDouble(dr["InsuranceFee"]);
            }
            if (dr["InsuranceOption"].ToString() != null)
            {
                // InsuranceOption is stored by name in InsertShippingDetails and parsed back here.
                // Empty text makes Enum.Parse throw.
                shipMethods.InsuranceOption = (InsuranceOptionCodeType)Enum.Parse(typeof(InsuranceOptionCodeType), dr["InsuranceOption"].ToString());
            }
            if (dr["InternationalPackagingHandlingCosts"].ToString() != null)
            {
                shipMethods.InternationalPackagingHandlingCosts = Convert.ToDouble(dr["InternationalPackagingHandlingCosts"]);
            }
            if (dr["InternationalPromotionalShippingDiscount"] != DBNull.Value && dr["InternationalPromotionalShippingDiscount"].ToString() != "")
            {
                shipMethods.InternationalPromotionalShippingDiscount = Convert.ToBoolean(dr["InternationalPromotionalShippingDiscount"]);
            }
            if (dr["InternationalRateTable"].ToString() != null)
            {
                shipMethods.InternationalRateTable = dr["InternationalRateTable"].ToString();
            }
            if (dr["MeasurementUnit"].ToString() != null)
            {
                shipMethods.MeasurementUnit = (EbayMeasurementSystemCode)Enum.Parse(typeof(EbayMeasurementSystemCode), dr["MeasurementUnit"].ToString());
            }
            if (dr["OriginatingPostalCode"].ToString() != null)
            {
                shipMethods.OriginatingPostalCode = dr["OriginatingPostalCode"].ToString();
            }
            if (dr["PackageDepth"].ToString() != null)
            {
                shipMethods.PackageDepth = Convert.ToDecimal(dr["PackageDepth"]);
            }
            if (dr["PackageLength"].ToString() != null)
            {
                shipMethods.PackageLength = Convert.ToDecimal(dr["PackageLength"]);
            }
            if (dr["PackageWidth"].ToString() != null)
            {
                shipMethods.PackageWidth = Convert.ToDecimal(dr["PackageWidth"]);
            }
            if (dr["PackagingHandlingCosts"].ToString() != null)
            {
                shipMethods.PackagingHandlingCosts = Convert.ToDouble(dr["PackagingHandlingCosts"]);
            }
            if (dr["PaymentInstructions"].ToString() != null)
            {
                shipMethods.PaymentInstructions = dr["PaymentInstructions"].ToString();
            }
            if (dr["PromotionalShippingDiscount"].ToString() != "" && dr["PromotionalShippingDiscount"] != DBNull.Value)
            {
                shipMethods.PromotionalShippingDiscount = Convert.ToBoolean(dr["PromotionalShippingDiscount"]);
            }
            if (dr["SalesTaxPercent"].ToString() != null)
            {
                shipMethods.SalesTaxPercent = Convert.ToDouble(dr["SalesTaxPercent"]);
            }
            if (dr["SalesTaxState"].ToString() != null)
            {
                shipMethods.SalesTaxState = dr["SalesTaxState"].ToString();
            }
            if (dr["SellerExcludeShipToLocationsPreference"].ToString() != "" && dr["SellerExcludeShipToLocationsPreference"] != DBNull.Value)
            {
                shipMethods.SellerExcludeShipToLocationsPreference = Convert.ToBoolean(dr["SellerExcludeShipToLocationsPreference"]);
            }
            // The key column is ShippingSeqID, the rowid that InsertShippingDetails wrote back as
            // SeqID. The option rows point at this value.
            if (dr["ShippingSeqID"].ToString() != null)
            {
                shipMethods.SeqID = Convert.ToInt32(dr["ShippingSeqID"]);
            }
            if (dr["ShippingDiscountProfileID"].ToString() != null)
            {
                shipMethods.ShippingDiscountProfileID = dr["ShippingDiscountProfileID"].ToString();
            }
            if (dr["ShippingIncludedInTax"].ToString() != "" && dr["ShippingIncludedInTax"] != DBNull.Value)
            {
                shipMethods.ShippingIncludedInTax = Convert.ToBoolean(dr["ShippingIncludedInTax"]);
            }
            if (dr["ShippingIrregular"].ToString() != null && dr["ShippingIrregular"] != DBNull.Value)
            {
                shipMethods.ShippingIrregular = Convert.ToBoolean(dr["ShippingIrregular"]);
            }
            if (dr["ShippingName"].ToString() != null)
            {
                shipMethods.ShippingName = dr["ShippingName"].ToString();
            }
            if (dr["ShippingPackage"].ToString() != "" && dr["ShippingPackage"] != DBNull.Value)
            {
                shipMethods.ShippingPackage = dr["ShippingPackage"].ToString();
            }
            if (dr["ShippingType"].ToString() != null)
            {
                shipMethods.ShippingType = (EbayShippingTypeCode)Enum.Parse(typeof(EbayShippingTypeCode), dr["ShippingType"].ToString());
            }
            if (dr["WeightMajor"].ToString() != null)
            {
                shipMethods.WeightMajor = Convert.ToDecimal(dr["WeightMajor"]);
            }
            if (dr["WeightMinor"].ToString() != null)
            {
                shipMethods.WeightMinor = Convert.ToDecimal(dr["WeightMinor"]);
            }
            // A zero id skips the option lookup. Both option arrays then keep their starting
            // values, which are not guaranteed to be empty arrays.
            if (shipMethods.SeqID != 0)
            {
                GetShippingServices(inlandTable, shipMethods);
                GetInternationShippings(internationTable, shipMethods);
            }

            return shipMethods;
        }

        //获取国内物流方式
        private void GetShippingServices(DataTable inlandTable, EbayItemShippingDetails shipping)
        {
            IList<EbayItemShippingServiceOptions> serviceOptions = new List<EbayItemShippingServiceOptions>();
            // DataTable.Select filter text such as "ShippingSeqID = 7" keeps only this shipping
            // row's options, in table order. No match gives an empty array.
            foreach (DataRow dr in inlandTable.Select("ShippingSeqID = " + shipping.SeqID))
            {
                serviceOptions.Add(GetShippingService(dr));
            }

            shipping.ShippingServiceOptions = serviceOptions.ToArray();
        }

        //获取国际物流方式
        private void GetInternationShippings(DataTable internationTable, EbayItemShippingDetails shipping)
        {
            IList<EbayItemInternationalShippingServiceOptions> internationalSerices = new List<EbayItemInternationalShippingServiceOptions>();
            // Same filter for international options: id 7 gives "ShippingSeqID=7", and no match
            // gives an empty array.
            foreach (DataRow dr in internationTable.Select("ShippingSeqID=" + shipping.SeqID))
            {
                internationalSerices.Add(GetInternationShipping(dr));
            }
            shipping.InternationalShippingServiceOption = internationalSerices.ToArray();
        }

        private EbayItemInternationalShippingServiceOptions GetInternationShipping(DataRow dr)
        {
            EbayItemInternationalShippingServiceOptions internationalService = new EbayItemInternationalShippingServiceOptions();
            if (dr["ImportCharge"].ToString() != null)
            {
                internationalService.ImportCharge = Convert.ToDouble(dr["ImportCharge"]);
            }
            if (dr["ShippingInsuranceCost"].ToString() != null)
            {
                internationalService.ShippingInsuranceCost = Convert.ToDouble(dr["ShippingInsuranceCost"]);
            }
            if (dr["ShippingService"].ToString() != null)
            {
                internationalService.ShippingService = dr["ShippingService"].ToString();
            }
            if (dr["ShippingServiceAdditionalCost"].ToString() != null)
            {
                internationalService.ShippingServiceAdditionalCost = Convert.ToDouble(dr["ShippingServiceAdditionalCost"]);
            }
            if (dr["ShippingServiceCost"].ToString() != null)
            {
                internationalService.ShippingServiceCost = Convert.ToDouble(dr["ShippingServiceCost"]);
            }
            if (dr["ShippingServicePriority"].ToString() != null)
            {
                internationalService.ShippingServicePriority = Convert.ToInt32(dr["ShippingServicePriority"]);
            }
            if (dr["ShipToLocation"].ToString() != null)
            {
                List<EbayShippingLocationDetails> locationDetailList = new List<EbayShippingLocationDetails>();
                // Split always returns at least one element. An empty column therefore gives one
                // location with an empty ShippingLocation, not an empty list.
                string[] ss = dr["ShipToLocation"].ToString().Split(',');
                foreach (var s in ss)
                {
                    locationDetailList.Add(new EbayShippingLocationDetails() { ShippingLocation = s });
                }
                internationalService.ShipToLocation = locationDetailList.ToArray();
            }
            return internationalService;
        }

        private EbayItemShippingServiceOptions GetShippingService(DataRow dr)
        {
            // Maps one domestic option row. The boolean columns are guarded against DBNull, while
            // the numeric ones are converted without such a guard.
            EbayItemShippingServiceOptions serviceOption = new EbayItemShippingServiceOptions();
            if (dr["ExpeditedService"].ToString() != null && dr["ExpeditedService"] != DBNull.Value)
            {
                serviceOption.ExpeditedService = Convert.ToBoolean(dr["ExpeditedService"]);
            }
            if (dr["FreeShipping"].ToString() != null && dr["FreeShipping"] != DBNull.Value)
            {
                serviceOption.FreeShipping = Convert.ToBoolean(dr["FreeShipping"]);
            }
            if (dr["ImportCharge"].ToString() != null)
            {
                serviceOption.ImportCharge = Convert.ToDouble(dr["ImportCharge"]);
            }
            if (dr["LocalPickup"].ToString() != null && dr["LocalPickup"] != DBNull.Value)
            {
                serviceOption.LocalPickup = Convert.ToBoolean(dr["LocalPickup"]);
            }
            if (dr["ShippingInsuranceCost"].ToString() != null)
            {
                serviceOption.ShippingInsuranceCost = Convert.ToDouble(dr["ShippingInsuranceCost"]);
            }
            if (dr["ShippingService"].ToString() != null)
            {
                serviceOption.ShippingService = dr["ShippingService"].ToString();
            }
            if (dr["ShippingServiceAdditionalCost"].ToString() != null)
            {
                serviceOption.ShippingServiceAdditionalCost = Convert.ToDouble(dr["ShippingServiceAdditionalCost"]);
            }
            if (dr["ShippingServiceCost"].ToString() != null)
            {
                serviceOption.ShippingServiceCost = Convert.ToDouble(dr["ShippingServiceCost"]);
            }
            if (dr["ShippingServicePriority"].ToString() != null)
            {
                serviceOption.ShippingServicePriority = Convert.ToInt32(dr["ShippingServicePriority"]);
            }
            if (dr["ShippingSurcharge"].ToString() != null)
            {
                serviceOption.ShippingSurcharge = Convert.ToDouble(dr["ShippingSurcharge"]);
            }
            if (dr["ShippingTimeMax"].ToString() != null)
            {
                serviceOption.ShippingTimeMax = Convert.ToInt32(dr["ShippingTimeMax"]);
            }
            if (dr["ShippingTimeMin"].ToString() != null)
            {
                serviceOption.ShippingTimeMin = Convert.ToInt32(dr["ShippingTimeMin"]);
            }

            return serviceOption;
        }
        /// <summary>
        /// 获取所有退货策略
        /// </summary>
        public EbayItemReturnPolicyDetails[] GetReturnPolicyDetails()
        {
            // Returns the shop-wide return policies (ProLoadSeqID 0), one per row, without taking
            // the shop lock. An empty table gives an empty array.
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                try
                {
                    using (SQLiteCommand cmd = connection.CreateCommand())
                    {
                        using (DataSet set = Helper.GetDataSet("select * from EbayItemReturnPolicyDetails where ProLoadSeqID=0", cmd, null, System.Data.CommandType.Text))
                        {
                            using (DataTable table = set.Tables[0])
                            {
                                IList<EbayItemReturnPolicyDetails> returnPolicies = new List<EbayItemReturnPolicyDetails>();
                                foreach (DataRow dr in table.Rows)
                                {
                                    returnPolicies.Add(GetPolicy(dr));
                                }
                                return returnPolicies.ToArray();
                            }
                        }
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
        /// Public so other code can map a policy row. Each column is copied when it is not DBNull,
        /// and EAN, RestockingFeeValueOption and the three warranty columns also need non-empty
        /// text. An empty string in one of the other columns therefore comes through as an empty
        /// string.
        /// </summary>
        public EbayItemReturnPolicyDetails GetPolicy(DataRow dr)
        {
            EbayItemReturnPolicyDetails returnPolicy = new EbayItemReturnPolicyDetails();
            if (dr["Description"] != DBNull.Value && dr["Description"].ToString() != null)
            {
                returnPolicy.Description = dr["Description"].ToString();
            }
            if (dr["EAN"] != DBNull.Value && dr["EAN"].ToString() != "")
            {
                returnPolicy.EAN = dr["EAN"].ToString();
            }
            if (dr["Refund"] != DBNull.Value && dr["Refund"].ToString() != null)
            {
                returnPolicy.Refund = dr["Refund"].ToString();
            }
            if (dr["RefundOption"] != DBNull.Value && dr["RefundOption"].ToString() != null)
            {
                returnPolicy.RefundOption = dr["RefundOption"].ToString();
            }
            if (dr["RestockingFeeValue"] != DBNull.Value && dr["RestockingFeeValue"].ToString() != null)
            {
                returnPolicy.RestockingFeeValue = dr["RestockingFeeValue"].ToString();
            }
            if (dr["RestockingFeeValueOption"] != DBNull.Value && dr["RestockingFeeValueOption"].ToString() != "")
            {
                returnPolicy.RestockingFeeValueOption = dr["RestockingFeeValueOption"].ToString();
            }
            if (dr["ReturnPolicyName"] != DBNull.Value && dr["ReturnPolicyName"].ToString() != null)
            {
                returnPolicy.ReturnPolicyName = dr["ReturnPolicyName"].ToString();
            }
            if (dr["ReturnsAccepted"] != DBNull.Value && dr["ReturnsAccepted"].ToString() != null)
            {
                returnPolicy.ReturnsAccepted = dr["ReturnsAccepted"].ToString();
            }
            if (dr["ReturnsAcceptedOption"] != DBNull.Value && dr["ReturnsAcceptedOption"].ToString() != null)
            {
                returnPolicy.ReturnsAcceptedOption = dr["ReturnsAcceptedOption"].ToString();
            }
            if (dr["ReturnsWithin"] != DBNull.Value && dr["ReturnsWithin"].ToString() != null)
            {
                returnPolicy.ReturnsWithin = dr["ReturnsWithin"].ToString();
            }
            if (dr["ReturnsWithinOption"] != DBNull.Value && dr["ReturnsWithinOption"].ToString() != null)
            {
                returnPolicy.ReturnsWithinOption = dr["ReturnsWithinOption"].ToString();
            }
            if (dr["ShippingCostPaidBy"] != DBNull.Value && dr["ShippingCostPaidBy"].ToString() != null)
            {
                returnPolicy.ShippingCostPaidBy = dr["ShippingCostPaidBy"].ToString();
            }
            if (dr["ShippingCostPaidByOption"] != DBNull.Value && dr["ShippingCostPaidByOption"].ToString() != null)
            {
                returnPolicy.ShippingCostPaidByOption = dr["ShippingCostPaidByOption"].ToString();
            }
            if (dr["WarrantyTypeOption"] != DBNull.Value && !string.IsNullOrEmpty(dr["WarrantyTypeOption"].ToString()))
            {
                returnPolicy.WarrantyTypeOption = dr["WarrantyTypeOption"].ToString();
            }
            if (dr["WarrantyOfferedOption"] != DBNull.Value && !string.IsNullOrEmpty(dr["WarrantyOfferedOption"].ToString()))
            {
                returnPolicy.WarrantyOfferedOption = dr["WarrantyOfferedOption"].ToString();
            }
            if (dr["WarrantyDurationOption"] != DBNull.Value && !string.IsNullOrEmpty(dr["WarrantyDurationOption"].ToString()))
            {
                returnPolicy.WarrantyDurationOption = dr["WarrantyDurationOption"].ToString();
            }
            return returnPolicy;
        }

        // 打开订单的编辑详情页面时，读取这个产品的信息
        public EbayItemBusinessProduct GetOneItem(int seqID)
        {
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                try
                {
                    // Loads the shared option and picture-set tables, then the one product. It
                    // returns null when no main row has seqID.
                    return GetProduct(seqID, connection, GetShippAndVarTable(connection));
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
        /// 获取单个或多个物品详细信息
        /// </summary>
        /// <param name="seqID"></param>
        /// <returns></returns>
        public EbayItemBusinessProduct[] GetDetailProductList(int[] seqID)
        {
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                try
                {
                    // Null or empty input returns null, not an empty array.
                    if (seqID != null && seqID.Length > 0)
                    {
                        IList<EbayItemBusinessProduct> products = new List<EbayItemBusinessProduct>();
                        // The option and picture-set tables are loaded once and shared by every
                        // GetProduct call in the loop. An id with no main row adds a null entry to
                        // the result, in the same position as its id.
                        DataSet set=GetShippAndVarTable(connection);
                        foreach (int id in seqID)
                        {
                            products.Add(GetProduct(id,connection, set));
                        }
                        return products.ToArray();
                    }
                    return null;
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
        /// Loads every row of the three tables that hang off shipping rows or picture groups rather
        /// than directly off a product: domestic options, international options and variation
        /// picture sets. GetProduct reads them by position, Tables[0] to Tables[2], so this order
        /// must match its reads.
        /// </summary>
        private DataSet GetShippAndVarTable(SQLiteConnection connection)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select * from EbayShippingServiceOptions;");
            builder.Append("select * from InternationalShippingServiceOption;");
            builder.Append("select * from EbayVariationSpecificPictureSet;");
            using (SQLiteCommand cmd = connection.CreateCommand())
            {
                using (DataSet set = Helper.GetDataSet(builder.ToString(), cmd, null, System.Data.CommandType.Text))
                {
                    return set;
                }
            }
        }
        /// <summary>
        /// Runs seven selects for one product id in a single batch and hands the first main row,
        /// its child tables and the shared tables from set to GetProudct. Tables[0] to Tables[6]
        /// follow the AppendFormat order. seqID is an int, so the formatted filter holds only
        /// digits.
        /// </summary>
        private EbayItemBusinessProduct GetProduct(int seqID, SQLiteConnection connection, DataSet set)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("select * from EbayItemBusinessProduct where ProLoadSeqID={0};", seqID);
            builder.AppendFormat("select * from EbayItemPackageDetails where ProLoadSeqID={0};", seqID);
            builder.AppendFormat("select * from EbayItemPictureDetails where ProLoadSeqID={0};", seqID);
            builder.AppendFormat("select * from EbayItemReturnPolicyDetails where ProLoadSeqID={0};", seqID);
            builder.AppendFormat("select * from EbayItemShippingDetails where ProLoadSeqID={0};", seqID);
            builder.AppendFormat("select * from EbayItemVariation where ProLoadSeqID={0};", seqID);
            builder.AppendFormat("select * from EbayItemVariationSpecificPicture where ProLoadSeqID={0};", seqID);
            using (SQLiteCommand cmd = connection.CreateCommand())
            {
                using (DataSet sets = Helper.GetDataSet(builder.ToString(), cmd, null, System.Data.CommandType.Text))
                {
                    using (DataTable table = sets.Tables[0])
                    {
                        using (DataTable packageTable = sets.Tables[1])
                        {
                            using (DataTable pictureTable = sets.Tables[2])
                            {
                                using (DataTable returnTable = sets.Tables[3])
                                {
                                    using (DataTable shippingTable = sets.Tables[4])
                                    {
                                        using (DataTable variationTable = sets.Tables[5])
                                        {
                                            using (DataTable specificpictureTable = sets.Tables[6])
                                            {
                                                using (DataTable shippingOtionTable = set.Tables[0])
                                                {
                                                    using (DataTable interiationTable = set.Tables[1])
                                                    {
                                                        using (DataTable SpecificPictureTable = set.Tables[2])
                                                        {
                                                            // The loop returns on its first row, so at most one
                                                            // product comes back. With no row, the method
                                                            // returns null.
                                                            foreach (DataRow dr in table.Rows)
                                                            {
                                                                return GetProudct(dr,
                                                                    packageTable,
                                                                    pictureTable,
                                                                    returnTable,
                                                                    shippingTable,
                                                                    variationTable,
                                                                    specificpictureTable,
                                                                    shippingOtionTable,
                                                                    interiationTable,
                                                                    SpecificPictureTable);
                                                            }
                                                            return null;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a full main row and its child tables to an EbayItemBusinessProduct tied to
        /// CurrentShop. Single-valued sections (package, picture details, return policy, shipping)
        /// take the last matching row when several exist. Variations and picture groups take every
        /// row. Comma-joined columns written by ReplaceItemParam are split back into arrays here.
        /// </summary>
        private EbayItemBusinessProduct GetProudct(DataRow dr, DataTable packageTable, DataTable pictureTable, DataTable returnTable, DataTable shippingTable, DataTable variationTable, DataTable specificpictureTable, DataTable shippingOtionTable, DataTable interiationTable, DataTable SpecificPictureTable)
        {
            EbayItemBusinessProduct product = new EbayItemBusinessProduct(CurrentShop);
            // Each comma entry must be a member name of the enum, as ReplaceItemParam joined them.
            // A text of two names gives two codes, and an unknown name makes Enum.Parse throw.
            if (dr["ListingEnhancement"] != DBNull.Value && dr["ListingEnhancement"].ToString() != "")
            {
                IList<EbayListingEnhancementsCode> enhancements = new List<EbayListingEnhancementsCode>();
                foreach (string enhancement in dr["ListingEnhancement"].ToString().Split(','))
                {
                    enhancements.Add((EbayListingEnhancementsCode)Enum.Parse(typeof(EbayListingEnhancementsCode), enhancement));
                }
                product.ListingEnhancement = enhancements.ToArray();
            }
            if (dr["PaymentMethods"] != DBNull.Value && dr["PaymentMethods"].ToString() != "")
            {
                IList<string> paymentMethods = new List<string>();
                // Payment methods stay strings, split on commas without trimming, so they return
                // exactly as they were joined.
                foreach (string paymentMethod in dr["PaymentMethods"].ToString().Split(','))
                {
                    paymentMethods.Add(paymentMethod);
                }
                product.PaymentMethods = paymentMethods.ToArray();
            }
            if (dr["SkypeContactOption"] != DBNull.Value && dr["SkypeContactOption"].ToString() != "")
            {
                IList<EbaySkypeContactOptionCode> skyes = new List<EbaySkypeContactOptionCode>();
                foreach (string skye in dr["SkypeContactOption"].ToString().Split(','))
                {
                    skyes.Add((EbaySkypeContactOptionCode)Enum.Parse(typeof(EbaySkypeContactOptionCode), skye));
                }
                product.SkypeContactOption = skyes.ToArray();
            }

            if (dr["ProLoadSeqID"].ToString() != null)
            {
                product.ProLoadSeqID = Convert.ToInt32(dr["ProLoadSeqID"]);
            }
            if (dr["ItemName"].ToString() != null)
            {
                product.ItemName = dr["ItemName"].ToString();
            }
            if (dr["ItemID"] != DBNull.Value && dr["ItemID"].ToString() != "")
            {
                product.ItemID = dr["ItemID"].ToString();
            }
            if (dr["Title"].ToString() != null)
            {
                product.Title = dr["Title"].ToString();
            }
            if (dr["SubTitle"] != DBNull.Value && dr["SubTitle"].ToString() != "")
            {
                product.SubTitle = dr["SubTitle"].ToString();
            }
            if (dr["Currency"] != DBNull.Value && dr["Currency"].ToString() != "")
            {
                product.Currency = dr["Currency"].ToString();
            }
            if (dr["AutoPay"] != DBNull.Value)
            {
                product.AutoPay = Convert.ToBoolean(dr["AutoPay"]);
            }
            if (dr["LinkedPayPalAccount"] != DBNull.Value)
            {
                product.LinkedPayPalAccount = Convert.ToBoolean(dr["LinkedPayPalAccount"]);
            }
            if (dr["DisableBuyerRequirements"] != DBNull.Value)
            {
                product.DisableBuyerRequirements = Convert.ToBoolean(dr["DisableBuyerRequirements"]);
            }
            // Numeric columns like this one are converted without a DBNull guard. A NULL in the
            // row makes Convert throw, and the whole product load fails.
            if (dr["MaximumBuyerPolicyViolationsCount"].ToString() != null)
            {
                product.MaximumBuyerPolicyViolationsCount = Convert.ToInt32(dr["MaximumBuyerPolicyViolationsCount"]);
            }
            if (dr["MaximumBuyerPolicyViolationsPeriod"].ToString() != null)
            {
                // The period was stored by name through ToString in ReplaceItemParam, so it is
                // parsed back by name here.
                product.MaximumBuyerPolicyViolationsPeriod = (EbayPeriodCode)Enum.Parse(typeof(EbayPeriodCode), dr["MaximumBuyerPolicyViolationsPeriod"].ToString());
            }
            if (dr["MaximumItemCount"].ToString() != null)
            {
                product.MaximumItemCount = Convert.ToInt32(dr["MaximumItemCount"]);
            }
            if (dr["MaximumItemMinimumFeedbackScore"].ToString() != null)
            {
                product.MaximumItemMinimumFeedbackScore = Convert.ToInt32(dr["MaximumItemMinimumFeedbackScore"]);
            }
            if (dr["MaximumUnpaidItemStrikesInfoCount"].ToString() != null)
            {
                product.MaximumUnpaidItemStrikesInfoCount = Convert.ToInt32(dr["MaximumUnpaidItemStrikesInfoCount"]);
            }
            if (dr["MaximumUnpaidItemStrikesInfoPeriod"].ToString() != null)
            {
                product.MaximumUnpaidItemStrikesInfoPeriod = (EbayPeriodCode)Enum.Parse(typeof(EbayPeriodCode), dr["MaximumUnpaidItemStrikesInfoPeriod"].ToString());
            }
            if (dr["MinimumFeedbackScore"].ToString() != null)
            {
                product.MinimumFeedbackScore = Convert.ToInt32(dr["MinimumFeedbackScore"]);
            }
            if (dr["ShipToRegistrationCountry"] != DBNull.Value)
            {
                product.ShipToRegistrationCountry = Convert.ToBoolean(dr["ShipToRegistrationCountry"]);
            }
            if (dr["VerifiedMinimumFeedbackScore"].ToString() != null)
            {
                product.VerifiedMinimumFeedbackScore = Convert.ToInt32(dr["VerifiedMinimumFeedbackScore"]);
            }
            if (dr["VerifiedUser"] != DBNull.Value)
            {
                product.VerifiedUser = Convert.ToBoolean(dr["VerifiedUser"]);
            }
            if (dr["ZeroFeedbackScore"] != DBNull.Value)
            {
                product.ZeroFeedbackScore = Convert.ToBoolean(dr["ZeroFeedbackScore"]);
            }
            if (dr["BuyItNowPrice"].ToString() != null)
            {
                product.BuyItNowPrice = Convert.ToDouble(dr["BuyItNowPrice"]);
            }
            if (dr["CeilingPrice"].ToString() != null)
            {
                product.CeilingPrice = Convert.ToDouble(dr["CeilingPrice"]);
            }
            if (dr["FloorPrice"].ToString() != null)
            {
                product.FloorPrice = Convert.ToDouble(dr["FloorPrice"]);
            }
            if (dr["ConditionID"].ToString() != null)
            {
                product.ConditionID = Convert.ToInt32(dr["ConditionID"]);
            }
            if (dr["ConditionDisplayName"].ToString() != null)
            {
                product.ConditionDisplayName = dr["ConditionDisplayName"].ToString();
            }
            if (dr["ConditionDescription"].ToString() != null)
            {
                product.ConditionDescription = dr["ConditionDescription"].ToString();
            }
            if (dr["Description"].ToString() != null)
            {
                // The stored description goes back through ProccessDetailImage with true, the
                // counterpart of the false pass applied when ReplaceItemParam saved it.
                product.Description = _imageDAL.ProccessDetailImage(dr["Description"].ToString(),true);
            }
            if (dr["Country"].ToString() != null)
            {
                product.Country = dr["Country"].ToString();
            }
            if (dr["DispatchTimeMax"] != DBNull.Value && dr["DispatchTimeMax"].ToString() != null)
            {
                product.DispatchTimeMax = Convert.ToInt32(dr["DispatchTimeMax"]);
            }
            if (dr["HitCount"].ToString() != null)
            {
                product.HitCount = Convert.ToInt32(dr["HitCount"]);
            }
            if (dr["HitCounter"].ToString() != null)
            {
                product.HitCounter = (EbayHitCounterCodeType)Enum.Parse(typeof(EbayHitCounterCodeType), dr["HitCounter"].ToString());
            }
            if (dr["IntegratedMerchantCreditCardEnabled"] != DBNull.Value)
            {
                product.IntegratedMerchantCreditCardEnabled = Convert.ToBoolean(dr["IntegratedMerchantCreditCardEnabled"]);
            }
            if (dr["BestOfferAutoAcceptPrice"].ToString() != null)
            {
                product.BestOfferAutoAcceptPrice = Convert.ToDouble(dr["BestOfferAutoAcceptPrice"]);
            }
            if (dr["MinimumBestOfferPrice"].ToString() != null)
            {
                product.MinimumBestOfferPrice = Convert.ToDouble(dr["MinimumBestOfferPrice"]);
            }
            if (dr["StartTime"].ToString() != null && dr["StartTime"] != DBNull.Value)
            {
                product.StartTime = Convert.ToDateTime(dr["StartTime"]);
            }
            if (dr["EndTime"].ToString() != null && dr["EndTime"] != DBNull.Value)
            {
                product.EndTime = Convert.ToDateTime(dr["EndTime"]);
            }
            if (dr["ViewItemURL"].ToString() != null)
            {
                product.ViewItemURL = dr["ViewItemURL"].ToString();
            }
            if (dr["ListingDuration"].ToString() != null)
            {
                product.ListingDuration = dr["ListingDuration"].ToString();
            }
            if (dr["ListingType"].ToString() != null)
            {
                // The ListingType parsed here later decides, in DeleteProduct, whether
                // variation-specific picture rows are deleted.
                product.ListingType = (EbayListingTypeCode)Enum.Parse(typeof(EbayListingTypeCode), dr["ListingType"].ToString());
            }
            if (dr["Location"].ToString() != null)
            {
                product.Location = dr["Location"].ToString();
            }
            if (dr["PostalCode"].ToString() != null)
            {
                product.PostalCode = dr["PostalCode"].ToString();
            }
            if (dr["LotSize"].ToString() != null)
            {
                product.LotSize = Convert.ToInt32(dr["LotSize"]);
            }
            if (dr["PayPalEmailAddress"].ToString() != null)
            {
                product.PayPalEmailAddress = dr["PayPalEmailAddress"].ToString();
            }
            if (dr["PrimaryCategoryId"].ToString() != null)
            {
                product.PrimaryCategoryId = dr["PrimaryCategoryId"].ToString();
            }
            if (dr["PrimaryCategoryName"].ToString() != null)
            {
                product.PrimaryCategoryName = dr["PrimaryCategoryName"].ToString();
            }
            if (dr["SecondaryCategoryID"].ToString() != null)
            {
                product.SecondaryCategoryID = dr["SecondaryCategoryID"].ToString();
            }
            if (dr["SecondaryCategoryName"].ToString() != null)
            {
                product.SecondaryCategoryName = dr["SecondaryCategoryName"].ToString();
            }
            if (dr["PrivateListing"] != DBNull.Value)
            {
                product.PrivateListing = Convert.ToBoolean(dr["PrivateListing"]);
            }
            if (dr["PrivateNotes"].ToString() != null)
            {
                product.PrivateNotes = dr["PrivateNotes"].ToString();
            }
            if (dr["SellerVacationNote"].ToString() != null)
            {
                product.SellerVacationNote = dr["SellerVacationNote"].ToString();
            }
            if (dr["Quantity"].ToString() != null)
            {
                product.Quantity = Convert.ToInt32(dr["Quantity"]);
            }
            if (dr["QuantityAvailable"].ToString() != null)
            {
                product.QuantityAvailable = Convert.ToInt32(dr["QuantityAvailable"]);
            }
            if (dr["MinimumRemnantSet"].ToString() != null)
            {
                product.MinimumRemnantSet = Convert.ToInt32(dr["MinimumRemnantSet"]);
            }
            if (dr["MaximumQuantity"].ToString() != null)
            {
                product.MaximumQuantity = Convert.ToInt32(dr["MaximumQuantity"]);
            }
            if (dr["QuantityAvailableHint"].ToString() != null)
            {
                product.QuantityAvailableHint = (EbayQuantityAvailableHintCode)Enum.Parse(typeof(EbayQuantityAvailableHintCode), dr["QuantityAvailableHint"].ToString());
            }
            if (dr["StartPrice"].ToString() != null)
            {
                product.StartPrice = Convert.ToDouble(dr["StartPrice"]);
            }
            if (dr["ReservePrice"].ToString() != null)
            {
                product.ReservePrice = Convert.ToDouble(dr["ReservePrice"]);
            }
            if (dr["ReviseStatus"] != DBNull.Value)
            {
                product.ReviseStatus = Convert.ToBoolean(dr["ReviseStatus"]);
            }
            if (dr["ScheduleTime"].ToString() != "" && dr["ScheduleTime"] != DBNull.Value)
            {
                product.ScheduleTime = Convert.ToDateTime(dr["ScheduleTime"]);
            }
            if (dr["GetItFast"] != DBNull.Value)
            {
                product.GetItFast = Convert.ToBoolean(dr["GetItFast"]);
            }
            if (dr["ShipToLocations"].ToString() != "" && dr["ShipToLocations"] != DBNull.Value)
            {
                // ShipToLocations is split back into the array that ReplaceItemParam joined with
                // commas. An empty or NULL column leaves it unset.
                product.ShipToLocations = dr["ShipToLocations"].ToString().Split(',');
            }
            if (dr["Site"].ToString() != null)
            {
                product.Site = (EbaySiteCodeType)Enum.Parse(typeof(EbaySiteCodeType), dr["Site"].ToString());
            }
            if (dr["SKU"].ToString() != null)
            {
                product.SKU = dr["SKU"].ToString();
            }
            if (dr["TopRatedListing"] != DBNull.Value)
            {
                product.TopRatedListing = Convert.ToBoolean(dr["TopRatedListing"]);
            }
            if (dr["UpdateReturnPolicy"] != DBNull.Value)
            {
                product.UpdateReturnPolicy = Convert.ToBoolean(dr["UpdateReturnPolicy"]);
            }
            if (dr["UUID"].ToString() != null)
            {
                product.UUID = dr["UUID"].ToString();
            }
            if (dr["WatchCount"].ToString() != null)
            {
                product.WatchCount = Convert.ToInt32(dr["WatchCount"]);
            }
            if (dr["OutOfStockControl"] != DBNull.Value)
            {
                product.OutOfStockControl = Convert.ToBoolean(dr["OutOfStockControl"]);
            }
            if (dr["DaysToFullPayment"].ToString() != null)
            {
                product.DaysToFullPayment = Convert.ToInt32(dr["DaysToFullPayment"]);
            }
            if (dr["SellerProvidedTitle"].ToString() != null)
            {
                product.SellerProvidedTitle = dr["SellerProvidedTitle"].ToString();
            }
            if (dr["SkypeEnabled"] != DBNull.Value)
            {
                product.SkypeEnabled = Convert.ToBoolean(dr["SkypeEnabled"]);
            }
            if (dr["SkypeID"].ToString() != null)
            {
                product.SkypeID = dr["SkypeID"].ToString();
            }
            if (dr["TaxCategory"].ToString() != null)
            {
                product.TaxCategory = dr["TaxCategory"].ToString();
            }
            if (dr["ItemSpecifics"].ToString() != null)
            {
                // Helper.ItemAttr with a product parses the text that the one-argument
                // Helper.ItemAttr produced when saving.
                product.ItemSpecifics = Helper.ItemAttr(dr["ItemSpecifics"].ToString(), product);
            }
            if (dr["VariationSpecificsSet"].ToString() != null)
            {
                product.VariationSpecificsSet = Helper.ItemAttr(dr["VariationSpecificsSet"].ToString(), product);
            }
            if (dr["UseRecommendedProduct"] != DBNull.Value)
            {
                product.UseRecommendedProduct = Convert.ToBoolean(dr["UseRecommendedProduct"]);
            }
            if (dr["UseTaxTable"] != DBNull.Value)
            {
                product.UseTaxTable = Convert.ToBoolean(dr["UseTaxTable"]);
            }
            if (dr["UploadMessage"].ToString() != null)
            {
                product.UploadMessage = (UploadMessageType)Enum.Parse(typeof(UploadMessageType), dr["UploadMessage"].ToString());
            }
            if (dr["LocalUpdateTime"].ToString() != "" && dr["LocalUpdateTime"] != DBNull.Value)
            {
                product.LocalUpdateTime = Convert.ToDateTime(dr["LocalUpdateTime"]);
            }
            if (dr["TotalFee"].ToString() != null)
            {
                product.TotalFee = Convert.ToDouble(dr["TotalFee"]);
            }
            if (dr["StoreCategory2ID"] != DBNull.Value)
            {
                product.StoreCategory2ID = Convert.ToInt64(dr["StoreCategory2ID"]);
            }
            if (dr["StoreCategoryID"] != DBNull.Value)
            {
                product.StoreCategoryID = Convert.ToInt64(dr["StoreCategoryID"]);
            }
            if (dr["SiteID"].ToString() != null)
            {
                product.SiteID = Convert.ToInt32(dr["SiteID"]);
            }
            if (dr["AdminEnded"] != DBNull.Value)
            {
                product.AdminEnded = Convert.ToBoolean(dr["AdminEnded"]);
            }
            if (dr["BidCount"].ToString() != null)
            {
                product.BidCount = Convert.ToInt32(dr["BidCount"]);
            }
            if (dr["BidderCount"] != DBNull.Value)
            {
                product.BidderCount = Convert.ToInt64(dr["BidderCount"]);
            }
            if (dr["BidIncrement"].ToString() != null)
            {
                product.BidIncrement = Convert.ToDouble(dr["BidIncrement"]);
            }
            if (dr["ConvertedCurrentPrice"].ToString() != null)
            {
                product.ConvertedCurrentPrice = Convert.ToDouble(dr["ConvertedCurrentPrice"]);
            }
            if (dr["CurrentPrice"].ToString() != null)
            {
                product.CurrentPrice = Convert.ToDouble(dr["CurrentPrice"]);
            }
            if (dr["FinalValueFee"].ToString() != null)
            {
                product.FinalValueFee = Convert.ToDouble(dr["FinalValueFee"]);
            }
            if (dr["HighBidder"].ToString() != null)
            {
                product.HighBidder = dr["HighBidder"].ToString();
            }
            if (dr["LeadCount"].ToString() != null)
            {
                product.LeadCount = Convert.ToInt32(dr["LeadCount"]);
            }
            if (dr["ListingStatus"].ToString() != null)
            {
                product.ListingStatus = (ProductOnLineStatus)Enum.Parse(typeof(ProductOnLineStatus), dr["ListingStatus"].ToString());
            }
            if (dr["MinimumToBid"].ToString() != null)
            {
                product.MinimumToBid = Convert.ToDouble(dr["MinimumToBid"]);
            }
            if (dr["QuantitySold"].ToString() != null)
            {
                product.QuantitySold = Convert.ToInt32(dr["QuantitySold"]);
            }
            if (dr["SoldAsBin"] != DBNull.Value)
            {
                product.SoldAsBin = Convert.ToBoolean(dr["SoldAsBin"]);
            }
            if (dr["QuantitySoldByPickupInStore"].ToString() != null)
            {
                product.QuantitySoldByPickupInStore = Convert.ToInt32(dr["QuantitySoldByPickupInStore"]);
            }
            if (dr["ReserveMet"] != DBNull.Value)
            {
                product.ReserveMet = Convert.ToBoolean(dr["ReserveMet"]);
            }
            if (dr["SecondChanceEligible"] != DBNull.Value)
            {
                product.SecondChanceEligible = Convert.ToBoolean(dr["SecondChanceEligible"]);
            }
            if (dr["PromotionalOriginalPrice"].ToString() != null)
            {
                product.PromotionalOriginalPrice = Convert.ToDouble(dr["PromotionalOriginalPrice"]);
            }
            if (dr["PromotionalStartTime"].ToString() != null && dr["PromotionalStartTime"] != DBNull.Value)
            {
                product.PromotionalStartTime = Convert.ToDateTime(dr["PromotionalStartTime"]);
            }
            if (dr["LocalStatus"] != DBNull.Value && dr["LocalStatus"].ToString() != "")
            {
                // LocalStatus was written as a byte, so its text is a number, parsed as int and
                // cast to the enum.
                product.LocalStatus = (ProductLocalStatus)int.Parse(dr["LocalStatus"].ToString());
            }
            if (dr["PromotionalEndTime"].ToString() != null && dr["PromotionalEndTime"] != DBNull.Value)
            {
                product.PromotionalEndTime = Convert.ToDateTime(dr["PromotionalEndTime"]);
            }
            if (dr["ErrorMessage"] != DBNull.Value && !string.IsNullOrWhiteSpace(dr["ErrorMessage"].ToString()))
            {
                product.ErrorMessage = dr["ErrorMessage"].ToString();
            }
            if (dr["BestOfferEnabled"] != DBNull.Value && !string.IsNullOrWhiteSpace(dr["BestOfferEnabled"].ToString()))
            {
                product.BestOfferEnabled = Convert.ToBoolean(dr["BestOfferEnabled"]);
            }
            if (!string.IsNullOrWhiteSpace(dr["EAN"].ToString()))
            {
                product.EAN = dr["EAN"].ToString();
            }
            if (!string.IsNullOrWhiteSpace(dr["ISBN"].ToString()))
            {
                product.ISBN = dr["ISBN"].ToString();
            }
            if (!string.IsNullOrWhiteSpace(dr["UPC"].ToString()))
            {
                product.UPC = dr["UPC"].ToString();
            }
            // If several rows match, each iteration overwrites the previous one, so the last row
            // wins. With none, the section stays at its starting value. Picture details and return
            // policy below follow the same rule.
            foreach (DataRow shipperPackageRow in packageTable.Rows)
            {
                product.ShippingPackageDetails = GetPackageDetails(shipperPackageRow);
            }
            foreach (DataRow picutreRow in pictureTable.Rows)
            {
                product.PictureDetails = GetPicutureDetails(picutreRow);
            }
            foreach (DataRow returnRow in returnTable.Rows)
            {
                product.ReturnPolicy = GetPolicy(returnRow);
            }

            // Variations always end up as an array, empty when no rows match, unlike the
            // single-valued sections above.
            IList<EbayItemVariation> variations = new List<EbayItemVariation>();
            foreach (DataRow variationRow in variationTable.Rows)
            {
                variations.Add(GetVariation(variationRow, product));
            }
            product.Variation = variations.ToArray();

            IList<EbayItemVariationSpecificPicture> pictures = new List<EbayItemVariationSpecificPicture>();
            foreach (DataRow picureRow in specificpictureTable.Rows)
            {
                // Each group row gathers its value rows from the shared picture-set table, using
                // the group's own SeqID.
                pictures.Add(GetVariationSpecific(picureRow, SpecificPictureTable));
            }
            product.VariationSpecificPicture = pictures.ToArray();

            foreach (DataRow shippingRow in shippingTable.Rows)
            {
                // Shipping is mapped through GetShippingDetail, which also attaches that row's
                // options from the shared tables. DeleteProduct relies on the SeqID set here to
                // remove those options.
                product.ShippingDetails = GetShippingDetail(shippingRow, shippingOtionTable, interiationTable);
            }
            return product;
        }

        /// <summary>
        /// Maps one picture-detail row. Enum columns are parsed only when non-empty, so a blank
        /// column leaves the property at its starting value.
        /// </summary>
        private EbayItemPictureDetails GetPicutureDetails(DataRow dr)
        {
            EbayItemPictureDetails pictureDetail = new EbayItemPictureDetails();
            if (dr["ExternalPictureURL"] != DBNull.Value && dr["ExternalPictureURL"].ToString() != "")
            {
                // The external picture list is comma-joined text, split back into an array.
                pictureDetail.ExternalPictureURL = dr["ExternalPictureURL"].ToString().Split(',');
            }
            if (dr["GalleryDuration"] != DBNull.Value && dr["GalleryDuration"].ToString() != "")
            {
                pictureDetail.GalleryDuration = (EbayListingEnhancementDurationCode)Enum.Parse(typeof(EbayListingEnhancementDurationCode), dr["GalleryDuration"].ToString());
            }
            if (dr["GalleryErrorInfo"] != DBNull.Value && dr["GalleryErrorInfo"].ToString() != "")
            {
                pictureDetail.GalleryErrorInfo = dr["GalleryErrorInfo"].ToString();
            }
            if (dr["GalleryStatus"] != DBNull.Value && dr["GalleryStatus"].ToString() != "")
            {
                pictureDetail.GalleryStatus = dr["GalleryStatus"].ToString();
            }
            if (dr["GalleryType"] != DBNull.Value && dr["GalleryType"].ToString() != "")
            {
                pictureDetail.GalleryType = (EbayGalleryTypeCode)Enum.Parse(typeof(EbayGalleryTypeCode), dr["GalleryType"].ToString());
            }
            if (dr["GalleryURL"] != DBNull.Value && dr["GalleryURL"].ToString() != "")
            {
                pictureDetail.GalleryURL = dr["GalleryURL"].ToString();
            }
            if (dr["PhotoDisplay"] != DBNull.Value && dr["PhotoDisplay"].ToString() != "")
            {
                pictureDetail.PhotoDisplay = (EbayPhotoDisplayCode)Enum.Parse(typeof(EbayPhotoDisplayCode), dr["PhotoDisplay"].ToString());
            }
            if (dr["PictureSource"] != DBNull.Value && dr["PictureSource"].ToString() != "")
            {
                pictureDetail.PictureSource = dr["PictureSource"].ToString();
            }
            if (dr["PictureURL"] != DBNull.Value && dr["PictureURL"].ToString() != "")
            {
                // The PictureURL column goes into URL. It holds the comma-joined picture SeqIDs
                // that DeleteProduct parses with ToSeqIDList, not a web address.
                pictureDetail.URL = dr["PictureURL"].ToString();
            }
            return pictureDetail;
        }

        /// <summary>
        /// Maps one variation row. The product is passed only so it can be handed to
        /// Helper.ItemAttr when parsing VariationSpecifics.
        /// </summary>
        private EbayItemVariation GetVariation(DataRow dr, EbayItemBusinessProduct product)
        {
            EbayItemVariation variation = new EbayItemVariation();
            if (dr["Delete"] != DBNull.Value)
            {
                variation.Delete = Convert.ToBoolean(dr["Delete"]);
            }
            if (dr["Quantity"].ToString() != null)
            {
                variation.Quantity = Convert.ToInt32(dr["Quantity"]);
            }
            if (dr["QuantitySold"].ToString() != null)
            {
                variation.QuantitySold = Convert.ToInt32(dr["QuantitySold"]);
            }
            if (dr["SKU"] != DBNull.Value && dr["SKU"].ToString() != "")
            {
                variation.SKU = dr["SKU"].ToString();
            }
            if (dr["SoldOffeBay"] != DBNull.Value)
            {
                variation.SoldOffeBay = Convert.ToBoolean(dr["SoldOffeBay"]);
            }
            if (dr["SoldOneBay"] != DBNull.Value)
            {
                variation.SoldOneBay = Convert.ToBoolean(dr["SoldOneBay"]);
            }
            if (dr["OriginalRetailPrice"] != DBNull.Value && dr["OriginalRetailPrice"].ToString() != "")
            {
                variation.OriginalRetailPrice = Convert.ToDouble(dr["OriginalRetailPrice"]);
            }
            if (dr["MinimumAdvertisedPriceExposure"] != DBNull.Value && dr["MinimumAdvertisedPriceExposure"].ToString() != "")
            {
                variation.MinimumAdvertisedPriceExposure = (EbayMinimumAdvertisedPriceExposureCodeType)Enum.Parse(typeof(EbayMinimumAdvertisedPriceExposureCodeType), dr["MinimumAdvertisedPriceExposure"].ToString());
            }
            if (dr["MinimumAdvertisedPrice"] != DBNull.Value && dr["MinimumAdvertisedPrice"].ToString() != "")
            {
                variation.MinimumAdvertisedPrice = Convert.ToDouble(dr["MinimumAdvertisedPrice"]);
            }
            if (dr["MadeForOutletComparisonPrice"] != DBNull.Value && dr["MadeForOutletComparisonPrice"].ToString() != "")
            {
                variation.MadeForOutletComparisonPrice = Convert.ToDouble(dr["MadeForOutletComparisonPrice"]);
            }
            if (dr["StatrPrice"].ToString() != null)
            {
                // StatrPrice is read without a DBNull guard. GetProductBasicInfo uses the same
                // column for its price range.
                variation.StatrPrice = Convert.ToDouble(dr["StatrPrice"]);
            }
            if (dr["VariationSpecifics"] != DBNull.Value && dr["VariationSpecifics"].ToString() != "")
            {
                variation.VariationSpecifics = Helper.ItemAttr(dr["VariationSpecifics"].ToString(), product);
            }
            if (dr["ISBN"] != DBNull.Value && dr["ISBN"].ToString() != "")
            {
                variation.ISBN = dr["ISBN"].ToString();
            }
            if (dr["UPC"] != DBNull.Value && dr["UPC"].ToString() != "")
            {
                variation.UPC = dr["UPC"].ToString();
            }
            if (dr["EAN"] != DBNull.Value && dr["EAN"].ToString() != "")
            {
                variation.EAN = dr["EAN"].ToString();
            }
            return variation;
        }

        private EbayItemVariationSpecificPicture GetVariationSpecific(DataRow dr, DataTable SpecificPictureTable)
        {
            EbayItemVariationSpecificPicture variationSpecificPicture = new EbayItemVariationSpecificPicture();
            // SeqID is the group's own rowid, which InsertSpecificPicture stored in SpPictureID of
            // its value rows. GetVarPictures finds them by it.
            if (dr["SeqID"].ToString() != null)
            {
                variationSpecificPicture.SeqID = Convert.ToInt32(dr["SeqID"]);
            }
            if (dr["VariationSpecificName"] != DBNull.Value && dr["VariationSpecificName"].ToString() != "")
            {
                variationSpecificPicture.VariationSpecificName = dr["VariationSpecificName"].ToString();
            }
            GetVarPictures(SpecificPictureTable, variationSpecificPicture);
            return variationSpecificPicture;
        }
        private void GetVarPictures(DataTable SpecificPictureTable, EbayItemVariationSpecificPicture specific)
        {
            IList<EbayVariationSpecificPictureSet> pictures = new List<EbayVariationSpecificPictureSet>();
            // Filter text such as "SpPictureID=4" keeps this group's value rows from the shared
            // table. No match leaves an empty array.
            foreach (DataRow pictureRow in SpecificPictureTable.Select("SpPictureID=" + specific.SeqID))
            {
                pictures.Add(GetVarPicture(pictureRow));
            }
            specific.VariationSpecificPictureSet = pictures.ToArray();
        }
        private EbayVariationSpecificPictureSet GetVarPicture(DataRow dr)
        {
            EbayVariationSpecificPictureSet VariationSpecificPictureSet = new EbayVariationSpecificPictureSet();
            if (dr["VariationSpecificValue"] != DBNull.Value && dr["VariationSpecificValue"].ToString() != "")
            {
                VariationSpecificPictureSet.VariationSpecificValue = dr["VariationSpecificValue"].ToString();
            }
            if (dr["PictureURL"] != DBNull.Value && dr["PictureURL"].ToString() != "")
            {
                // The PictureURL text goes into URL unchanged. It is the picture id list that
                // DeleteProduct parses.
                VariationSpecificPictureSet.URL = dr["PictureURL"].ToString();
            }
            return VariationSpecificPictureSet;
        }
        private EbayItemPackageDetails GetPackageDetails(DataRow dr)
        {
            EbayItemPackageDetails packageDetails = new EbayItemPackageDetails();
            // MeasurementUnit has no DBNull guard. A NULL column gives empty text, and Enum.Parse
            // throws on it.
            if (dr["MeasurementUnit"].ToString() != null)
            {
                packageDetails.MeasurementUnit = (EbayMeasurementSystemCode)Enum.Parse(typeof(EbayMeasurementSystemCode), dr["MeasurementUnit"].ToString());
            }
            if (dr["PackageDepth"] != DBNull.Value)
            {
                packageDetails.PackageDepth = Convert.ToDecimal(dr["PackageDepth"]);
            }
            if (dr["PackageLength"] != DBNull.Value)
            {
                packageDetails.PackageLength = Convert.ToDecimal(dr["PackageLength"]);
            }
            if (dr["PackageWidth"] != DBNull.Value)
            {
                packageDetails.PackageWidth = Convert.ToDecimal(dr["PackageWidth"]);
            }
            if (dr["ShippingIrregular"] != DBNull.Value)
            {
                packageDetails.ShippingIrregular = Convert.ToBoolean(dr["ShippingIrregular"]);
            }
            if (dr["ShippingPackage"].ToString() != "" && dr["ShippingPackage"] != DBNull.Value)
            {
                packageDetails.ShippingPackage = dr["ShippingPackage"].ToString();
            }
            if (dr["WeightMajor"] != DBNull.Value)
            {
                packageDetails.WeightMajor = Convert.ToDecimal(dr["WeightMajor"]);
            }
            if (dr["WeightMinor"] != DBNull.Value)
            {
                packageDetails.WeightMinor = Convert.ToDecimal(dr["WeightMinor"]);
            }
            return packageDetails;
        }

        /// <summary>
        /// Applies the same status change to many products in one transaction, without the shop
        /// lock. Each product's UpdateTime is set to now just before its row is updated, so the
        /// caller's objects carry the stored stamp afterwards. The first failure rolls back every
        /// row already changed.
        /// </summary>
        public void UpdateStatus(EbayProductBasicInfo[] item, ProductLocalStatus? localStatus, ProductOnLineStatus? onLineStatus)
        {
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        foreach (EbayProductBasicInfo product in item)
                        {
                            product.UpdateTime = DateTime.Now;
                            updateStatus(product, localStatus, onLineStatus, transaction);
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

        private void updateStatus(EbayProductBasicInfo item, ProductLocalStatus? localStatus, ProductOnLineStatus? onLineStatus, SQLiteTransaction transaction)
        {
            // The SET clause lists only the statuses that have values, with LocalUpdateTime always
            // last, so no trailing comma is left. With only localStatus given, the text is "update
            // EbayItemBusinessProduct set
            // LocalStatus=@LocalStatus,LocalUpdateTime=@LocalUpdateTime where
            // ProLoadSeqID=@ProLoadSeqID;". With neither given, only LocalUpdateTime changes.
            StringBuilder builder = new StringBuilder();
            builder.Append("update EbayItemBusinessProduct set ");
            if (onLineStatus.HasValue)
            {
                builder.Append("ListingStatus=@ListingStatus,");
            }
            if (localStatus.HasValue)
            {
                builder.Append("LocalStatus=@LocalStatus,");
            }
            builder.Append("LocalUpdateTime=@LocalUpdateTime");
            builder.Append(" where ProLoadSeqID=@ProLoadSeqID;");
            // All four parameters are added whatever the SQL uses, and an absent status carries a
            // null value. LocalStatus is bound as a byte, as in ReplaceItemParam. The
            // ListingStatus value is the boxed enum itself, not its ToString text.
            SQLiteParameter[] param = new SQLiteParameter[] 
			{
                new SQLiteParameter("@ListingStatus", DbType.String, 20){Value=onLineStatus},
                new SQLiteParameter("@LocalStatus", DbType.Byte){Value=localStatus.HasValue ? (object)(byte)localStatus.Value : null},
                new SQLiteParameter("@ProLoadSeqID",DbType.Int32){Value=item.SeqID},
                new SQLiteParameter("@LocalUpdateTime", DbType.DateTime){Value=item.UpdateTime}
			};
            using (SQLiteCommand command = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
            {
                command.CommandType = CommandType.Text;
                Helper.AddParameter(command, param);
                command.ExecuteNonQuery();
            }
        }

        #endregion
        /// <summary>
        /// 抓取产品保存它的物流策略，以供Listing时使用
        /// </summary>
        /// <param name="shipping"></param>
        public void SaveShippingTemplate(ShipPingTemplate shipping)
        {
            // Stores one shipping template with its service options in a single transaction. No
            // shop lock is taken. A failure rolls back the template row and its options together.
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        InsertShippingDetailsTemplate(shipping, transaction);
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
        // 插入物流
        private void InsertShippingDetailsTemplate(ShipPingTemplate shippingTemplate, SQLiteTransaction transaction)
        {
            try
            {
                // Replaces the template row and takes the rowid as TemplateSeqID. It then deletes
                // every option row of that template and writes the current lists. After a
                // successful save, the stored options equal the lists on the object.
                StringBuilder builder = new StringBuilder();
                builder.Append("replace into EbayShipPingTemplate(");
                builder.Append("TemplateSeqID,TemplateName,SiteId,siteName,Currency,ExcludeShipToLocation,GlobalShipping,SellerExcludeShipToLocationsPreference,ShippingType,InternationalPackagingHandlingCosts,OriginatingPostalCode,PackagingHandlingCosts,PackageDepth,PackageLength,PackageWidth,ShippingIrregular,ShippingPackage,WeightMajor,WeightMinor");
                builder.Append(") values(");
                builder.Append("@TemplateSeqID,@TemplateName,@SiteId,@SiteName,@Currency,@ExcludeShipToLocation,@GlobalShipping,@SellerExcludeShipToLocationsPreference,@ShippingType,@InternationalPackagingHandlingCosts,@OriginatingPostalCode,@PackagingHandlingCosts,@PackageDepth,@PackageLength,@PackageWidth,@ShippingIrregular,@ShippingPackage,@WeightMajor,@WeightMinor");
                builder.Append(");");
                builder.Append("select last_insert_rowid() from EbayShipPingTemplate;");
                // The template's site is flattened into three columns, SiteId, SiteName and
                // Currency, which GetShippingDetailTemplate rebuilds into an EbaySiteDetails
                // before constructing the template.
                SQLiteParameter[] param = new SQLiteParameter[] 
                {
                    new SQLiteParameter("@TemplateSeqID", DbType.Int32){Value=shippingTemplate.TemplateSeqID},
                    new SQLiteParameter("@TemplateName", DbType.String){Value=shippingTemplate.TemplateName},
                    new SQLiteParameter("@SiteId", DbType.Int32){Value=shippingTemplate.Site.SiteID},
                     new SQLiteParameter("@SiteName", DbType.String){Value=shippingTemplate.Site.Site},
                     new SQLiteParameter("@Currency", DbType.String){Value=shippingTemplate.Site.Currency.ToString()},
                    new SQLiteParameter("@ExcludeShipToLocation", DbType.String, 500){Value=shippingTemplate.ExcludeShipToLocation==null?null:string.Join(",",shippingTemplate.ExcludeShipToLocation)},
                    new SQLiteParameter("@GlobalShipping", DbType.Boolean){Value=shippingTemplate.GlobalShipping},
                    new SQLiteParameter("@SellerExcludeShipToLocationsPreference", DbType.Boolean){Value=shippingTemplate.SellerExcludeShipToLocationsPreference},
                    new SQLiteParameter("@ShippingType",DbType.String, 50){Value=shippingTemplate.ShippingType},
                    new SQLiteParameter("@InternationalPackagingHandlingCosts",DbType.Double){Value=shippingTemplate.InternationalPackagingHandlingCosts},
                    new SQLiteParameter("@OriginatingPostalCode", DbType.String, 32){Value=shippingTemplate.OriginatingPostalCode},
                    new SQLiteParameter("@PackagingHandlingCosts",DbType.Double){Value=shippingTemplate.PackagingHandlingCosts},
                    new SQLiteParameter("@PackageDepth", DbType.Decimal){Value=shippingTemplate.PackageDepth},
                    new SQLiteParameter("@PackageLength", DbType.Decimal){Value=shippingTemplate.PackageLength},
                    new SQLiteParameter("@PackageWidth", DbType.Decimal){Value=shippingTemplate.PackageWidth},
                    new SQLiteParameter("@ShippingIrregular",DbType.Boolean){Value=shippingTemplate.ShippingIrregular},
                    new SQLiteParameter("@ShippingPackage",DbType.String, 50){Value=shippingTemplate.ShippingPackage},
                    new SQLiteParameter("@WeightMajor", DbType.Decimal){Value=shippingTemplate.WeightMajor},
                    new SQLiteParameter("@WeightMinor",DbType.Decimal){Value=shippingTemplate.WeightMinor}
                };
                using (SQLiteCommand command = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                {
                    Helper.AddParameter(command, param);
                    // TemplateSeqID is nullable, as the .Value reads below show, and is
                    // overwritten with the new rowid, so the caller's template carries its id
                    // after saving.
                    shippingTemplate.TemplateSeqID = Convert.ToInt32(command.ExecuteScalar());
                }
                if (shippingTemplate.TemplateSeqID > 0)
                {
                    // Old options of this template are cleared before the new ones are inserted,
                    // so options the caller removed do not survive. The id is formatted into the
                    // text directly from an int.
                    using (SQLiteCommand command = new SQLiteCommand(string.Format("delete from InternationalShippingServiceTemplate where TemplateSeqID={0};delete from EbayShippingServiceTemplate where TemplateSeqID={1};", shippingTemplate.TemplateSeqID, shippingTemplate.TemplateSeqID), transaction.Connection, transaction))
                    {
                        Helper.AddParameter(command, param);
                        command.ExecuteNonQuery();
                    }
                    if (shippingTemplate.ShippingServiceOptions != null)
                    {
                        foreach (EbayItemShippingServiceOptions serviceOption in shippingTemplate.ShippingServiceOptions)
                        {
                            InsertShippingServiceOptionsTemplate(serviceOption, transaction, shippingTemplate.TemplateSeqID.Value);
                        }
                    }
                    if (shippingTemplate.InternationalShippingServiceOption != null)
                    {
                        foreach (EbayItemInternationalShippingServiceOptions shipping in shippingTemplate.InternationalShippingServiceOption)
                        {
                            InsertInternationalShippingTemplate(shipping, transaction, shippingTemplate.TemplateSeqID.Value);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InsertShippingServiceOptionsTemplate(EbayItemShippingServiceOptions shippingServiceTemplate, SQLiteTransaction transaction, int seqID)
        {
            try
            {
                // Template option rows include the option's own SeqID column, which
                // GetShippingServiceTemplate reads back. TemplateSeqID links each row to its
                // template.
                StringBuilder builder = new StringBuilder();
                builder.Append("replace into EbayShippingServiceTemplate(");
                builder.Append("SeqID,TemplateSeqID,ExpeditedService,FreeShipping,ImportCharge,LocalPickup,ShippingInsuranceCost,ShippingService,ShippingServiceAdditionalCost,ShippingServiceCost,ShippingServicePriority,ShippingSurcharge,ShippingTimeMax,ShippingTimeMin");
                builder.Append(") values(");
                builder.Append("@SeqID,@TemplateSeqID,@ExpeditedService,@FreeShipping,@ImportCharge,@LocalPickup,@ShippingInsuranceCost,@ShippingService,@ShippingServiceAdditionalCost,@ShippingServiceCost,@ShippingServicePriority,@ShippingSurcharge,@ShippingTimeMax,@ShippingTimeMin");
                builder.Append(");");
                SQLiteParameter[] param = new SQLiteParameter[] 
                {
                    new SQLiteParameter("@SeqID", DbType.Int32){Value=shippingServiceTemplate.SeqID},
                    new SQLiteParameter("@TemplateSeqID", DbType.Int32){Value=seqID},
                    new SQLiteParameter("@ExpeditedService", DbType.Boolean){Value=shippingServiceTemplate.ExpeditedService},
                    new SQLiteParameter("@FreeShipping", DbType.Boolean){Value=shippingServiceTemplate.FreeShipping},
                    new SQLiteParameter("@ImportCharge", DbType.Double){Value=shippingServiceTemplate.ImportCharge},
                    new SQLiteParameter("@LocalPickup", DbType.Boolean){Value=shippingServiceTemplate.LocalPickup},
                    new SQLiteParameter("@ShippingInsuranceCost", DbType.Double){Value=shippingServiceTemplate.ShippingInsuranceCost},
                    new SQLiteParameter("@ShippingService", DbType.String, 225){Value=shippingServiceTemplate.ShippingService},
                    new SQLiteParameter("@ShippingServiceAdditionalCost", DbType.Double){Value=shippingServiceTemplate.ShippingServiceAdditionalCost},
                    new SQLiteParameter("@ShippingServiceCost", DbType.Double){Value=shippingServiceTemplate.ShippingServiceCost},
                    new SQLiteParameter("@ShippingServicePriority", DbType.Int32){Value=shippingServiceTemplate.ShippingServicePriority},
                    new SQLiteParameter("@ShippingSurcharge", DbType.Double){Value=shippingServiceTemplate.ShippingSurcharge},
                    new SQLiteParameter("@ShippingTimeMax", DbType.Int32){Value=shippingServiceTemplate.ShippingTimeMax},
                    new SQLiteParameter("@ShippingTimeMin", DbType.Int32){Value=shippingServiceTemplate.ShippingTimeMin}
                };
                using (SQLiteCommand command = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                {
                    Helper.AddParameter(command, param);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InsertInternationalShippingTemplate(EbayItemInternationalShippingServiceOptions internationalShippingServiceTemplate, SQLiteTransaction transaction, int seqID)
        {
            try
            {
                // Template international options flatten ShipToLocation to comma-joined
                // ShippingLocation strings, as InsertInternationalShipping does.
                StringBuilder builder = new StringBuilder();
                builder.Append("replace into InternationalShippingServiceTemplate(");
                builder.Append("SeqID,TemplateSeqID,ImportCharge,ShippingInsuranceCost,ShippingService,ShippingServiceAdditionalCost,ShippingServiceCost,ShippingServicePriority,ShipToLocation");
                builder.Append(") values(");
                builder.Append("@SeqID,@TemplateSeqID,@ImportCharge,@ShippingInsuranceCost,@ShippingService,@ShippingServiceAdditionalCost,@ShippingServiceCost,@ShippingServicePriority,@ShipToLocation");
                builder.Append(");");
                SQLiteParameter[] param = new SQLiteParameter[] 
                {
                    new SQLiteParameter("@SeqID", DbType.Int32){Value=internationalShippingServiceTemplate.SeqID},
                    new SQLiteParameter("@TemplateSeqID", DbType.Int32){Value=seqID},
                    new SQLiteParameter("@ImportCharge", DbType.Double){Value=internationalShippingServiceTemplate.ImportCharge},
                    new SQLiteParameter("@ShippingInsuranceCost", DbType.Double){Value=internationalShippingServiceTemplate.ShippingInsuranceCost},
                    new SQLiteParameter("@ShippingService", DbType.String, 225){Value=internationalShippingServiceTemplate.ShippingService},
                    new SQLiteParameter("@ShippingServiceAdditionalCost", DbType.Double){Value=internationalShippingServiceTemplate.ShippingServiceAdditionalCost},
                    new SQLiteParameter("@ShippingServiceCost", DbType.Double){Value=internationalShippingServiceTemplate.ShippingServiceCost},
                    new SQLiteParameter("@ShippingServicePriority", DbType.Int32){Value=internationalShippingServiceTemplate.ShippingServicePriority},
                    new SQLiteParameter("@ShipToLocation", DbType.String, 2000){Value=internationalShippingServiceTemplate.ShipToLocation==null?null:string.Join(",",internationalShippingServiceTemplate.ShipToLocation.Select(val => val.ShippingLocation))}
                };
                using (SQLiteCommand command = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                {
                    Helper.AddParameter(command, param);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取所有模板类里的模板
        /// </summary>
        /// <returns></returns>
        public ShipPingTemplate[] GetShipPingTemplateAll()
        {
            // Lists every stored template. For each template row it runs a further two-select
            // batch on the same command to load that template's options, so n templates cost 1 + n
            // queries. No shop lock is taken.
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                try
                {
                    using (SQLiteCommand cmd = connection.CreateCommand())
                    {
                        using (DataSet dataSet = Helper.GetDataSet("select * from EbayShipPingTemplate", cmd, null, System.Data.CommandType.Text))
                        {
                            List<ShipPingTemplate> templateList = new List<ShipPingTemplate>();
                            foreach (DataRow dr in dataSet.Tables[0].Rows)
                            {
                                StringBuilder builder = new StringBuilder();
                                // The row's TemplateSeqID is converted to int before formatting,
                                // so the filter text holds only digits. A NULL id throws here.
                                builder.AppendFormat("select * from EbayShippingServiceTemplate where TemplateSeqID ={0};",Convert.ToInt32(dr["TemplateSeqID"]));                              
                                builder.AppendFormat("select * from InternationalShippingServiceTemplate where TemplateSeqID ={0}", Convert.ToInt32(dr["TemplateSeqID"]));
                                using (DataSet set = Helper.GetDataSet(builder.ToString(), cmd, null, CommandType.Text))
                                {
                                    using (DataTable inlandTable = set.Tables[0])
                                    {
                                        using (DataTable internationTable = set.Tables[1])
                                        {
                                            templateList.Add(GetShippingDetailTemplate(dr, inlandTable, internationTable));
                                        }
                                    }
                                }
                            }
                            return templateList.ToArray();
                        }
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

        //获取物流模板
        public ShipPingTemplate GetShipPingTemplate(int templateSeqID)
        {
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                try
                {
                    using (SQLiteCommand cmd = connection.CreateCommand())
                    {
                        StringBuilder builder = new StringBuilder();
                        // One batch of three selects for one template and its two option tables.
                        // The method returns null when no template row has that id.
                        builder.AppendFormat("select * from EbayShipPingTemplate where TemplateSeqID={0};", templateSeqID);
                        builder.AppendFormat("select * from EbayShippingServiceTemplate where TemplateSeqID ={0};", templateSeqID);
                        builder.AppendFormat("select * from InternationalShippingServiceTemplate where TemplateSeqID ={0};", templateSeqID);
                        using (DataSet set = Helper.GetDataSet(builder.ToString(), cmd, null, System.Data.CommandType.Text))
                        {
                            using (DataTable shippingTable = set.Tables[0])
                            {
                                using (DataTable inlandTable = set.Tables[1])
                                {
                                    using (DataTable internationTable = set.Tables[2])
                                    {
                                        foreach (DataRow dr in shippingTable.Rows)
                                        {
                                            return GetShippingDetailTemplate(dr, inlandTable, internationTable);
                                        }
                                        return null;
                                    }
                                }
                            }
                        }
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
        /// Site details are assembled first because ShipPingTemplate takes them in its constructor.
        /// An empty SiteId, SiteName or Currency leaves that field at its starting value.
        /// </summary>
        private ShipPingTemplate GetShippingDetailTemplate(DataRow dr, DataTable inlandTable, DataTable internationTable)
        {
            EbaySiteDetails sitedetails = new EbaySiteDetails();
            if (dr["SiteId"].ToString() != null && dr["SiteId"].ToString() != "")
            {
                sitedetails.SiteID = Convert.ToInt32(dr["SiteId"]);
            }
            if (dr["SiteName"].ToString() != null && dr["SiteName"].ToString() != "")
            {
                sitedetails.Site = dr["SiteName"].ToString();
            }
            if (dr["Currency"].ToString() != null && dr["Currency"].ToString() != "")
            {
                sitedetails.Currency =(EbayCurrencyCodeType)Enum.Parse(typeof(EbayCurrencyCodeType), dr["Currency"].ToString());
            }
            ShipPingTemplate shipTemplates = new ShipPingTemplate(sitedetails);
            if (dr["TemplateSeqID"].ToString() != null && dr["TemplateSeqID"].ToString() != "")
            {
                shipTemplates.TemplateSeqID = Convert.ToInt32(dr["TemplateSeqID"]);
            }
            if (dr["TemplateName"].ToString() != null && dr["TemplateName"].ToString() != "")
            {
                shipTemplates.TemplateName = dr["TemplateName"].ToString();
            }
            if (dr["ExcludeShipToLocation"].ToString() != null && dr["ExcludeShipToLocation"].ToString() != "")
            {
                shipTemplates.ExcludeShipToLocation = dr["ExcludeShipToLocation"].ToString().Split(',');
            }
            if (dr["GlobalShipping"].ToString() != "" && dr["GlobalShipping"] != DBNull.Value)
            {
                shipTemplates.GlobalShipping = Convert.ToBoolean(dr["GlobalShipping"]);
            }
            if (dr["InternationalPackagingHandlingCosts"].ToString() != null)
            {
                shipTemplates.InternationalPackagingHandlingCosts = Convert.ToDouble(dr["InternationalPackagingHandlingCosts"]);
            }
            if (dr["OriginatingPostalCode"].ToString() != null)
            {
                shipTemplates.OriginatingPostalCode = dr["OriginatingPostalCode"].ToString();
            }
            if (dr["PackageDepth"].ToString() != null)
            {
                shipTemplates.PackageDepth = Convert.ToDecimal(dr["PackageDepth"]);
            }
            if (dr["PackageLength"].ToString() != null)
            {
                shipTemplates.PackageLength = Convert.ToDecimal(dr["PackageLength"]);
            }
            if (dr["PackageWidth"].ToString() != null)
            {
                shipTemplates.PackageWidth = Convert.ToDecimal(dr["PackageWidth"]);
            }
            if (dr["PackagingHandlingCosts"].ToString() != null)
            {
                shipTemplates.PackagingHandlingCosts = Convert.ToDouble(dr["PackagingHandlingCosts"]);
            }
            if (dr["SellerExcludeShipToLocationsPreference"].ToString() != "" && dr["SellerExcludeShipToLocationsPreference"] != DBNull.Value)
            {
                shipTemplates.SellerExcludeShipToLocationsPreference = Convert.ToBoolean(dr["SellerExcludeShipToLocationsPreference"]);
            }
            if (dr["ShippingIrregular"].ToString() != null && dr["ShippingIrregular"] != DBNull.Value)
            {
                shipTemplates.ShippingIrregular = Convert.ToBoolean(dr["ShippingIrregular"]);
            }
            if (dr["ShippingPackage"].ToString() != "" && dr["ShippingPackage"] != DBNull.Value)
            {
                shipTemplates.ShippingPackage = dr["ShippingPackage"].ToString();
            }
            if (dr["ShippingType"].ToString() != null)
            {
                shipTemplates.ShippingType = (EbayShippingTypeCode)Enum.Parse(typeof(EbayShippingTypeCode), dr["ShippingType"].ToString());
            }
            if (dr["WeightMajor"].ToString() != null)
            {
                shipTemplates.WeightMajor = Convert.ToDecimal(dr["WeightMajor"]);
            }
            if (dr["WeightMinor"].ToString() != null)
            {
                shipTemplates.WeightMinor = Convert.ToDecimal(dr["WeightMinor"]);
            }
            // Options are attached only for a template whose id is not 0.
            if (shipTemplates.TemplateSeqID != 0)
            {
                GetShippingServiceTemplates(inlandTable, shipTemplates);
                GetInternationShippingTemplates(internationTable, shipTemplates);
            }

            return shipTemplates;
        }

        //获取所有国内物流方式
        private void GetShippingServiceTemplates(DataTable inlandTable, ShipPingTemplate shipping)
        {
            IList<EbayItemShippingServiceOptions> serviceOptions = new List<EbayItemShippingServiceOptions>();
            // Filter text such as "TemplateSeqID = 3" keeps only this template's domestic options.
            // No match gives an empty array.
            foreach (DataRow dr in inlandTable.Select("TemplateSeqID = " + shipping.TemplateSeqID))
            {
                serviceOptions.Add(GetShippingServiceTemplate(dr));
            }

            shipping.ShippingServiceOptions = serviceOptions.ToArray();
        }

        //获取所有国际物流方式
        private void GetInternationShippingTemplates(DataTable internationTable, ShipPingTemplate shipping)
        {
            IList<EbayItemInternationalShippingServiceOptions> internationalSerices = new List<EbayItemInternationalShippingServiceOptions>();
            // Same filter for international template options.
            foreach (DataRow dr in internationTable.Select("TemplateSeqID=" + shipping.TemplateSeqID))
            {
                internationalSerices.Add(GetInternationShippingTemplate(dr));
            }
            shipping.InternationalShippingServiceOption = internationalSerices.ToArray();
        }

        /// <summary>
        /// Maps the same fields as GetInternationShipping, plus the option's SeqID and
        /// TemplateSeqID. An empty ShipToLocation still yields one location with empty text.
        /// </summary>
        private EbayItemInternationalShippingServiceOptions GetInternationShippingTemplate(DataRow dr)
        {
            EbayItemInternationalShippingServiceOptions internationalService = new EbayItemInternationalShippingServiceOptions();
            if (dr["SeqID"].ToString() != null && dr["SeqID"] != DBNull.Value)
            {
                internationalService.SeqID =Convert.ToInt32(dr["SeqID"]);
            }
            if (dr["TemplateSeqID"].ToString() != null && dr["TemplateSeqID"] != DBNull.Value)
            {
                internationalService.TemplateSeqID = Convert.ToInt32(dr["TemplateSeqID"]);
            }
            if (dr["ImportCharge"].ToString() != null)
            {
                internationalService.ImportCharge = Convert.ToDouble(dr["ImportCharge"]);
            }
            if (dr["ShippingInsuranceCost"].ToString() != null)
            {
                internationalService.ShippingInsuranceCost = Convert.ToDouble(dr["ShippingInsuranceCost"]);
            }
            if (dr["ShippingService"].ToString() != null)
            {
                internationalService.ShippingService = dr["ShippingService"].ToString();
            }
            if (dr["ShippingServiceAdditionalCost"].ToString() != null)
            {
                internationalService.ShippingServiceAdditionalCost = Convert.ToDouble(dr["ShippingServiceAdditionalCost"]);
            }
            if (dr["ShippingServiceCost"].ToString() != null)
            {
                internationalService.ShippingServiceCost = Convert.ToDouble(dr["ShippingServiceCost"]);
            }
            if (dr["ShippingServicePriority"].ToString() != null)
            {
                internationalService.ShippingServicePriority = Convert.ToInt32(dr["ShippingServicePriority"]);
            }
            if (dr["ShipToLocation"].ToString() != null)
            {
                List<EbayShippingLocationDetails> locationDetailList = new List<EbayShippingLocationDetails>();
                string[] ss = dr["ShipToLocation"].ToString().Split(',');
                foreach (var s in ss)
                {
                    locationDetailList.Add(new EbayShippingLocationDetails() { ShippingLocation = s });
                }
                internationalService.ShipToLocation = locationDetailList.ToArray();
            }
            return internationalService;
        }

        private EbayItemShippingServiceOptions GetShippingServiceTemplate(DataRow dr)
        {
            // Maps the same fields as GetShippingService, plus the option's own SeqID and
            // TemplateSeqID, which InsertShippingServiceOptionsTemplate wrote.
            EbayItemShippingServiceOptions serviceOption = new EbayItemShippingServiceOptions();
            if (dr["SeqID"].ToString() != null && dr["SeqID"] != DBNull.Value)
            {
                serviceOption.SeqID = Convert.ToInt32(dr["SeqID"]);
            }
            if (dr["TemplateSeqID"].ToString() != null && dr["TemplateSeqID"] != DBNull.Value)
            {
                serviceOption.TemplateSeqID = Convert.ToInt32(dr["TemplateSeqID"]);
            }
            if (dr["ExpeditedService"].ToString() != null && dr["ExpeditedService"] != DBNull.Value)
            {
                serviceOption.ExpeditedService = Convert.ToBoolean(dr["ExpeditedService"]);
            }
            if (dr["FreeShipping"].ToString() != null && dr["FreeShipping"] != DBNull.Value)
            {
                serviceOption.FreeShipping = Convert.ToBoolean(dr["FreeShipping"]);
            }
            if (dr["ImportCharge"].ToString() != null)
            {
                serviceOption.ImportCharge = Convert.ToDouble(dr["ImportCharge"]);
            }
            if (dr["LocalPickup"].ToString() != null && dr["LocalPickup"] != DBNull.Value)
            {
                serviceOption.LocalPickup = Convert.ToBoolean(dr["LocalPickup"]);
            }
            if (dr["ShippingInsuranceCost"].ToString() != null)
            {
                serviceOption.ShippingInsuranceCost = Convert.ToDouble(dr["ShippingInsuranceCost"]);
            }
            if (dr["ShippingService"].ToString() != null)
            {
                serviceOption.ShippingService = dr["ShippingService"].ToString();
            }
            if (dr["ShippingServiceAdditionalCost"].ToString() != null)
            {
                serviceOption.ShippingServiceAdditionalCost = Convert.ToDouble(dr["ShippingServiceAdditionalCost"]);
            }
            if (dr["ShippingServiceCost"].ToString() != null)
            {
                serviceOption.ShippingServiceCost = Convert.ToDouble(dr["ShippingServiceCost"]);
            }
            if (dr["ShippingServicePriority"].ToString() != null)
            {
                serviceOption.ShippingServicePriority = Convert.ToInt32(dr["ShippingServicePriority"]);
            }
            if (dr["ShippingSurcharge"].ToString() != null)
            {
                serviceOption.ShippingSurcharge = Convert.ToDouble(dr["ShippingSurcharge"]);
            }
            if (dr["ShippingTimeMax"].ToString() != null)
            {
                serviceOption.ShippingTimeMax = Convert.ToInt32(dr["ShippingTimeMax"]);
            }
            if (dr["ShippingTimeMin"].ToString() != null)
            {
                serviceOption.ShippingTimeMin = Convert.ToInt32(dr["ShippingTimeMin"]);
            }

            return serviceOption;
        }

        /// <summary>
        /// 删除一个模板
        /// </summary>
        /// <param name="item"></param>
        public void DeleteServiceTemplate(ShipPingTemplate item)
        {
            using (var connection = Helper.CreateProductConnection(CurrentShop))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    try
                    {
                        // The template row and both of its option tables are cleared in one batch
                        // inside a transaction, so a failure removes none of them. A template id
                        // with no rows deletes nothing and raises no error.
                        StringBuilder builder = new StringBuilder();
                        builder.AppendFormat("delete from EbayShipPingTemplate where TemplateSeqID={0};", item.TemplateSeqID);
                        builder.AppendFormat("delete from EbayShippingServiceTemplate where TemplateSeqID={0};", item.TemplateSeqID);
                        builder.AppendFormat("delete from InternationalShippingServiceTemplate where TemplateSeqID={0};", item.TemplateSeqID);
                        using (SQLiteCommand cmd = new SQLiteCommand(builder.ToString(), transaction.Connection, transaction))
                        {
                            cmd.CommandType = CommandType.Text;
                            cmd.ExecuteNonQuery();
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
        /// 获取本地产品最大LocalProId
        /// </summary>
        public int GetMaxProductLocalID()
        {
            // Returns the highest ProLoadSeqID stored for the shop: ids 3, 7 and 12 give 12.
            using (var connection = new SQLiteConnection(Helper.CreateProductConnection(CurrentShop)))
            {
                connection.Open();
                try
                {
                    using (SQLiteCommand cmd = new SQLiteCommand("select MAX(ProLoadSeqID) from EbayItemBusinessProduct", connection))
                    {
                        var num=cmd.ExecuteScalar();
                        // MAX over an empty table yields NULL, which arrives as DBNull, so an
                        // empty table returns 0.
                        if (num != null && num != DBNull.Value)
                        {
                            return Int32.Parse(num.ToString());
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
                finally
                {
                    connection.Close();
                }
            }
        }
    }
}
