/*
 * Reads and writes shop products in a per-shop SQLite database: the main ALI_PRODUCT row plus
 * child rows for category properties, custom properties, SKU properties, SKU prices, sources,
 * purchase references and daily business figures. Setting CurrentShop must come first, because it
 * supplies the connection string, the image helper that converts stored relative image paths to
 * absolute ones and back, and the shared wait handle that most writers take before opening a
 * connection. Writes replace data wholesale: the product row goes through REPLACE, and each child
 * list is deleted by product key and reinserted in list order inside one transaction. Reads load
 * the base rows first, then fill child collections with one query per table by grouping rows
 * ordered by product key, and finally resolve integer image ids through the Ali_Image table.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Threading;
using JSON.GTA;
using JSON.GTA.API.Contract;
using JSON.GTA.Ali.Entity;
using JSON.GTA.ComponentModel;
using JSON.GTA.Entity;
using JSON.GTA.Utilities;

namespace JSON.GTA.Ali.DAL
{
	/// <summary>
	/// 产品访问程序。
	/// </summary>
	public class ProductDAL : IProductDAL, IBaseDAL
	{
		/// <summary>
		/// 数据量线程锁。
		/// </summary>
		private AutoResetEvent DBLock;
		/// <summary>
		/// Backing field for CurrentShop. It stays null until a shop is assigned, and
		/// createSQLiteConnection dereferences it, so every database call needs the shop set first.
		/// </summary>
		private OnlineShop _currentShop;
		/// <summary>
		/// Built from the shop whenever CurrentShop is set to a non-null value. It converts between
		/// the relative image paths stored in the database and the absolute paths held by the
		/// entities, and it processes DETAIL text on the way in (false) and on the way out (true).
		/// </summary>
		private ImageHelper _imageHelper;
		/// <summary>
		/// Derives the product-level SKU code from the SKU price rows. It joins their non-blank
		/// codes with ';', so codes "A", " " and "B" give "A;B". Save calls it before writing, so
		/// SKU_CODE always reflects the SKU list as it is at save time.
		/// </summary>
		private void CalcSkuCode(AliProduct product)
		{
			// When HasSkuPriceList is false the existing SkuCode is left untouched, so a product
			// without SKU rows keeps whatever code it already carried.
			if(product.HasSkuPriceList)
				 product.SkuCode = string.Join( ";" ,product.SkuPriceList.Select(s => s.SkuCode).Where(i => !string.IsNullOrWhiteSpace(i)));
		}		
		
		/// <summary>
		///根据 产品毛重
		/// </summary>
		/// <param name="productId">产品Id。</param>
		public double GetGrossWeight(long productId)
		{
			// Local and online ids are positive in this code, so zero or a negative id is rejected
			// before any connection is opened.
			if (productId <= 0)
				throw new ArgumentOutOfRangeException("productId");
			using (SQLiteConnection connection = createSQLiteConnection())
			{
				connection.Open();
				using (SQLiteCommand cmd = new SQLiteCommand("select GROSS_WEIGHT from ALI_PRODUCT where PRODUCT_ID = @ProductId ".ToString(), connection))
				{
					cmd.Parameters.AddWithValue("@ProductId", productId);
					object result = cmd.ExecuteScalar();
					// ExecuteScalar returns null when no row matches, so an unknown product yields
					// weight 0. A found value is parsed from its text form.
					return result == null ? 0 : double.Parse(result.ToString());
				}
			}
		}		
		
		/// <summary>
		/// 添加或修改产品信息。
		/// </summary>
		/// <param name="product">产品。</param>
		/// <returns>保存成功返回true。</returns>
		public bool Save(AliProduct product)
		{
			// The local id is the key of the ALI_PRODUCT row and of every child table written
			// below, so it must be positive.
			if (product.ID <= 0)
				throw new ArgumentOutOfRangeException("product.Id");
			// Turns a non-positive online id into null. From here on, "ProductId > 0" means the
			// product has been published. Unpublished products keep their trade name, remark and
			// source in ALI_PRODUCT columns and skip the reference and source tables.
			if (product.ProductId <= 0)
				product.ProductId = null;
			
			//根据 SkuPriceList 计算 SkuCode。
			this.CalcSkuCode(product);
			//根据 SkuPriceList 计算 商品库存。
			CalcIpmSkuStock(product);

			// Takes the wait handle shared for this shop's nickname. Because the event is
			// auto-reset, only one caller that shares it passes WaitOne at a time, and the outer
			// finally always calls Set again, even when the write fails.
			DBLock.WaitOne();
			try
			{
				using (SQLiteConnection connection = createSQLiteConnection())
				{
					connection.Open();
					// The product row and all child-table rewrites run in one transaction. A
					// failure in any child save rolls back the product row as well.
					using (SQLiteTransaction transaction = connection.BeginTransaction())
					{
						try
						{
							StringBuilder sqlstring = new StringBuilder();
							// SQLite's REPLACE deletes any existing row that conflicts on a
							// uniqueness constraint and then inserts the new one. The same
							// statement therefore serves both first save and update, but columns
							// missing from the list would come back with their defaults.
							sqlstring.Append("REPLACE into ALI_PRODUCT(");
							sqlstring.Append(" PRO_LOCAL_ID, PRODUCT_ID, GroupIds, PRODUCT_PRICE, IpmSkuStock, TEMPLATE_ID, IMAGES, ImageURLs, PRODUCT_UNIT, PACKAGE_TYPE, LOT_NUM, PACKAGE_WIDTH, DETAIL, PACKAGE_HEIGHT, GROSS_WEIGHT, IS_PACK_SELL, BASE_UNIT, ADD_UNIT, ADD_WEIGHT, WS_VALID_NUM, BULK_ORDER, BULK_DISCOUNT, DELIVERY_TIME, CATEGORY_ID, SUBJECT, KEYWORD, MORE_KEYWORDS1, MORE_KEYWORDS2, IS_BULK, PACKAGE_LENGTH, SKU_CODE, ERROR_MESSAGE, LOCAL_STATE, ONLINE_STATE, WS_OFFLINE_DATE, GMT_CREATE, OFFLINE_REASON, IS_TAOBAO, UPDATE_DATE, MAX_PRICE, MIN_PRICE, SOURCE, REMARK, PROMISETEMPLATEID, NAME_OF_PART, SizeChartId,[ReduceStrategy],MediaId,Diagnosis,DRPID,MobileDetail,BrandName,ModelName,Mark,NationalQuoteJson,GmtModified");
							sqlstring.Append(") values (");
							sqlstring.Append("@PRO_LOCAL_ID,@PRODUCT_ID,@GroupIds,@PRODUCT_PRICE,@IpmSkuStock,@TEMPLATE_ID,@IMAGES,@ImageURLs,@PRODUCT_UNIT,@PACKAGE_TYPE,@LOT_NUM,@PACKAGE_WIDTH,@DETAIL,@PACKAGE_HEIGHT,@GROSS_WEIGHT,@IS_PACK_SELL,@BASE_UNIT,@ADD_UNIT,@ADD_WEIGHT,@WS_VALID_NUM,@BULK_ORDER,@BULK_DISCOUNT,@DELIVERY_TIME,@CATEGORY_ID,@SUBJECT,@KEYWORD,@MORE_KEYWORDS1,@MORE_KEYWORDS2,@IS_BULK,@PACKAGE_LENGTH,@SKU_CODE,@ERROR_MESSAGE,@LOCAL_STATE,@ONLINE_STATE,@WS_OFFLINE_DATE,@GMT_CREATE,@OFFLINE_REASON,@IS_TAOBAO,@UPDATE_DATE,@MAX_PRICE,@MIN_PRICE,@SOURCE,@REMARK,@PROMISETEMPLATEID,@NAME_OF_PART,@SizeChartId,@ReduceStrategy,@MediaId,@Diagnosis,@drpId,@MobileDetail,@BrandName,@ModelName,@MARK,@NationalQuoteJson,@GmtModified");
							sqlstring.Append("); ");

							// A null Diagnosis is stored as an empty string. The readers treat an
							// empty Diagnosis column as no diagnosis, so the value round-trips as
							// null.
							string diagnosis = string.Empty;
							if (product.Diagnosis != null)
							{
								diagnosis = SerializeHelper.Serialize(product.Diagnosis, SerializeType.Json);
							}
						
							// Marks are serialized by marksJion after marks with SeqId 8 are
							// filtered out. A null Marks collection stores an empty string, which
							// the readers skip.
							string mark= string.Empty;
							if (product.Marks != null)
							{
								mark = product.Marks.Where(m=>m.SeqId!=8).ToArray().marksJion();
							}

							// Several columns are derived rather than copied. IMAGES is always
							// written as null and ImageURLs holds newline-joined relative paths.
							// REMARK, NAME_OF_PART and SOURCE are filled only for unpublished
							// products. ONLINE_STATE is null when the state has no value,
							// UPDATE_DATE is replaced by the current time when unset, and MediaId
							// ids are comma-joined.
							SQLiteParameter[] param = new[]{
							  new SQLiteParameter("@PRO_LOCAL_ID",DbType.Int64){Value=product.ID},
							  new SQLiteParameter("@PRODUCT_ID",DbType.Int64){
								  Value=product.ProductId.ToSqlParamterValue()
							  },
							  new SQLiteParameter("@GroupIds",DbType.String){Value=this.getSqlParamterValueForGroupIds(product.GroupIds)},
							  new SQLiteParameter("@PRODUCT_PRICE",DbType.Double,8){Value=product.ProductPrice},
							  new SQLiteParameter("@IpmSkuStock",DbType.Int64){Value=product.IpmSkuStock},
							  new SQLiteParameter("@TEMPLATE_ID",DbType.Int64){Value=product.FreightTemplateId},
							  new SQLiteParameter("@IMAGES",DbType.String){Value=DBNull.Value},
							  new SQLiteParameter("@ImageURLs",DbType.String){Value=getSqlParamterValueForImages(product.Images)},
							  new SQLiteParameter("@PRODUCT_UNIT",DbType.Int64){Value=product.UnitID},
							  new SQLiteParameter("@PACKAGE_TYPE",DbType.Boolean,1){Value=product.PackageType},
							  new SQLiteParameter("@LOT_NUM",DbType.Int64){Value=product.LotNum},
							  new SQLiteParameter("@PACKAGE_WIDTH",DbType.Int64){Value=product.PackageWidth},
							  new SQLiteParameter("@DETAIL",DbType.String){Value=_imageHelper.ProccessDetailImage(product.Detail,false).ToSqlParamterValue()},
							  new SQLiteParameter("@PACKAGE_HEIGHT",DbType.Int64){Value=product.PackageHeight},
							  new SQLiteParameter("@GROSS_WEIGHT",DbType.Double,8){Value=product.GrossWeight},
							  new SQLiteParameter("@IS_PACK_SELL",DbType.Boolean,1){Value=product.IsPackSell},
							  new SQLiteParameter("@BASE_UNIT",DbType.Int64){Value=product.BaseUnit},
							  new SQLiteParameter("@ADD_UNIT",DbType.Int64){Value=product.AddUnit},
							  new SQLiteParameter("@ADD_WEIGHT",DbType.Double,8){Value=product.AddWeight},
							  new SQLiteParameter("@WS_VALID_NUM",DbType.Int64){Value=product.WsValidNum},
							  new SQLiteParameter("@BULK_ORDER",DbType.Int64){Value=product.BulkOrder},
							  new SQLiteParameter("@BULK_DISCOUNT",DbType.Int64){Value=product.BulkDiscount},
							  new SQLiteParameter("@DELIVERY_TIME",DbType.Int64){Value=product.DeliveryTime},
							  new SQLiteParameter("@CATEGORY_ID",DbType.Int64){Value=product.CategoryId},
							  new SQLiteParameter("@SUBJECT",DbType.String,128){Value=product.Subject.ToSqlParamterValue()},
							  new SQLiteParameter("@KEYWORD",DbType.String,50){Value=DBNull.Value},
							  new SQLiteParameter("@MORE_KEYWORDS1",DbType.String,50){Value=DBNull.Value},
							  new SQLiteParameter("@MORE_KEYWORDS2",DbType.String,50){Value=DBNull.Value},
							  new SQLiteParameter("@IS_BULK",DbType.Boolean,1){Value=product.IsBulk},
							  new SQLiteParameter("@PACKAGE_LENGTH",DbType.Int64){Value=product.PackageLength},
							  new SQLiteParameter("@SKU_CODE",DbType.String,20){Value=product.SkuCode.ToSqlParamterValue()},
							  new SQLiteParameter("@ERROR_MESSAGE",DbType.String){Value=product.ErrorMessage.ToSqlParamterValue()},
							  new SQLiteParameter("@LOCAL_STATE",DbType.Byte){Value=(byte)product.LocalState},
							  new SQLiteParameter("@SOURCE",DbType.String,500){Value=getSqlParamterValueForSource(product)},
							  new SQLiteParameter("@ONLINE_STATE",DbType.Byte){Value=getSqlParamterValueForOnlineStatus(product.OnlineState)},
							  new SQLiteParameter("@WS_OFFLINE_DATE",DbType.DateTime){Value=product.WsOfflineDate.ToSqlParamterValue()},
							  new SQLiteParameter("@GMT_CREATE",DbType.DateTime){Value=product.GmtCreate.ToSqlParamterValue()},
							  new SQLiteParameter("@OFFLINE_REASON",DbType.String,50){Value=product.OfflineReason},
							  new SQLiteParameter("@IS_TAOBAO",DbType.Boolean){Value=product.IsTaobao},
							  new SQLiteParameter("@UPDATE_DATE",DbType.DateTime){Value=getSqlParamterValueForUpdateTime(product.UpdateTime)},
							  new SQLiteParameter("@MAX_PRICE",DbType.Double,8){Value=product.MaxPrice},
							  new SQLiteParameter("@MIN_PRICE",DbType.Double,8){Value=product.MinPrice},
							  new SQLiteParameter("@REMARK",DbType.String,1000){Value=getSqlParamterValueForRemark(product.ProductId,product.ProductRefrence)},
							  new SQLiteParameter("@PROMISETEMPLATEID",DbType.Int64){Value=product.PromiseTemplateID},
							  new SQLiteParameter("@NAME_OF_PART",DbType.String,500){Value=getSqlParamterValueForTradeName(product.ProductId,product.ProductRefrence)},
							  new SQLiteParameter("@SizeChartId",DbType.Int64){Value=product.SizeChartId},
							  new SQLiteParameter("@ReduceStrategy",DbType.Byte){Value=(byte)product.ReduceStrategy},
							  new SQLiteParameter("@MediaId",DbType.String,500){Value=product.MediaId==null?string.Empty:string.Join(",", product.MediaId)},
							  new SQLiteParameter("@Diagnosis",DbType.String){Value=diagnosis},
							  new SQLiteParameter("@drpId",DbType.String){Value=product.DRPId},
							  new SQLiteParameter("@MobileDetail",DbType.String){Value=MobileDetail.ConvertTo(product.MobileDetail)},
							  new SQLiteParameter("@BrandName",DbType.String){Value=product.Brand},
							  new SQLiteParameter("@ModelName",DbType.String){Value=product.Model},
							  new SQLiteParameter("@MARK",DbType.String){Value=mark},
							  new SQLiteParameter("@NationalQuoteJson",DbType.String){Value=product.NationalQuoteConfiguration?.ToJsonString()},
							  new SQLiteParameter("@GmtModified",DbType.DateTime){Value=product.GmtModified.ToSqlParamterValue()}
						  };
							// The parameters are bound by name, so the order of the array does not
							// have to match the column order of the statement.
							using (SQLiteCommand cmd = new SQLiteCommand(sqlstring.ToString(), connection, transaction))
							{
								cmd.Parameters.AddRange(param);
								cmd.ExecuteNonQuery();
							}

							// Each helper deletes the product's existing child rows by local id
							// and then inserts the current list. Passing a null list therefore
							// clears that child table for the product.
							saveProductPropertyList(transaction, product.ID, product.PropertyList);
							saveProductCustomPropertyList(transaction, product.ID, product.CustomPropertyList);
							saveProductSkuPropertyList(transaction, product.ID, product.SkuPropertyList);
							saveProductSkuPriceList(transaction, product.ID, product.SkuPriceList);
							// The reference and source tables are keyed by the online id, so they
							// are written only for a published product. ProductId.Value is safe to
							// read here because a null id fails the comparison.
							if (product.ProductId > 0)
							{
								saveProductRefrence(transaction, product.ProductId.Value, product.ProductRefrence);
								saveProductSourceList(transaction, product.ProductId.Value, product.SourceList);
							}
							// The method returns true only after a successful commit. Every
							// failure path rethrows, so false is never returned.
							transaction.Commit();
							return true;
						}
						catch
						{
							// Rollback undoes the product row and every child table written so
							// far, and the original exception is then rethrown to the caller.
							transaction.Rollback();
							throw;
						}
						finally
						{
							// The connection is closed here inside the transaction scope, and the
							// handle is released in the outer finally, so the next waiting writer
							// starts only after the connection is closed.
							connection.Close();

						}
					}
				}
			}
			finally
			{
				// Releases the shop's handle on every exit path, including exceptions thrown
				// before the connection opened.
				DBLock.Set();
			}
		}

		/// <summary>
		/// 计算库存
		/// </summary>
		/// <param name="product"></param>
		private static void CalcIpmSkuStock(AliProduct product)
		{
			// Sums the per-SKU stock into the product stock. Two SKUs with stock 3 and 5 give
			// IpmSkuStock 8. With no SKU rows, the stock already on the product is kept.
			if (product.SkuPriceList != null && product.SkuPriceList.Count > 0)
			{
				product.IpmSkuStock = product.SkuPriceList.Sum(p => p.IpmSkuStock);
			}
		}

		/// <summary>
		/// 更新产品品牌
		/// </summary>
		/// <param name="product">产品对象。</param>
		public void UpdateBrandName(AliProduct product)
		{
			// Updates only the two brand columns of one row, matched by local id. No other columns
			// and no child tables change, and the SKU-derived columns are not recomputed.
			DBLock.WaitOne();
			try
			{
				using (SQLiteConnection connection = createSQLiteConnection())
				{
					connection.Open();

					using (SQLiteTransaction transaction = connection.BeginTransaction())
					{
						try
						{
							// If no row has this local id, the update affects nothing and the
							// method still completes normally, because the row count is not
							// checked.
							string sqlstring = "update ali_product set BrandName=@BrandName,ModelName=@ModelName where PRO_LOCAL_ID= @PRO_LOCAL_ID;";
							SQLiteParameter[] param = new[]{
							  new SQLiteParameter("@PRO_LOCAL_ID",DbType.Int64){Value=product.ID},
							  new SQLiteParameter("@BrandName",DbType.String){Value=product.Brand},
							  new SQLiteParameter("@ModelName",DbType.String){Value=product.Model}
						  };
							using (SQLiteCommand cmd = new SQLiteCommand(sqlstring.ToString(), connection, transaction))
							{
								cmd.Parameters.AddRange(param);
								cmd.ExecuteNonQuery();
							}
							transaction.Commit();
							return;
						}
						catch
						{
							transaction.Rollback();
							throw;
						}
						finally
						{
							connection.Close();
						}
					}
				}
			}
			finally
			{
				DBLock.Set();
			}
		}
		
		/// <summary>
		/// 更新产品分类属性。
		/// </summary>
		/// <param name="product">产品对象。</param>
		public void UpdateCategoryAndProperty(AliProduct product)
		{
			// Updates the category and brand columns and rewrites the four child tables keyed by
			// local id, all in one transaction. Unlike Save, it leaves other ALI_PRODUCT columns,
			// the source and reference tables, SKU_CODE and IpmSkuStock as they are.
			DBLock.WaitOne();
			try
			{
				using (SQLiteConnection connection = createSQLiteConnection())
				{
					connection.Open();

					using (SQLiteTransaction transaction = connection.BeginTransaction())
					{
						try
						{
							string sqlstring = "update ali_product set CATEGORY_ID = @CATEGORY_ID,BrandName=@BrandName,ModelName=@ModelName where PRO_LOCAL_ID= @PRO_LOCAL_ID;";
							SQLiteParameter[] param = new[]{
							  new SQLiteParameter("@PRO_LOCAL_ID",DbType.Int64){Value=product.ID},
							  new SQLiteParameter("@CATEGORY_ID",DbType.Int64){Value=product.CategoryId},
							  new SQLiteParameter("@BrandName",DbType.String){Value=product.Brand},
							  new SQLiteParameter("@ModelName",DbType.String){Value=product.Model}
						  };
							using (SQLiteCommand cmd = new SQLiteCommand(sqlstring.ToString(), connection, transaction))
							{
								cmd.Parameters.AddRange(param);
								cmd.ExecuteNonQuery();
							}
							// Each save deletes and reinserts its child rows, so the product's
							// property and SKU state afterwards equals exactly the lists carried
							// by the entity.
							saveProductPropertyList(transaction, product.ID, product.PropertyList);
							saveProductCustomPropertyList(transaction, product.ID, product.CustomPropertyList);
							saveProductSkuPropertyList(transaction, product.ID, product.SkuPropertyList);
							saveProductSkuPriceList(transaction, product.ID, product.SkuPriceList);
							transaction.Commit();
							return;
						}
						catch
						{
							transaction.Rollback();
							throw;
						}
						finally
						{
							connection.Close();
						}
					}
				}
			}
			finally
			{
				DBLock.Set();
			}
		}

		/// <summary>
		/// 判断产品是否存在。
		/// </summary>
		/// <param name="localId">产品本地编号。</param>
		/// <returns>存在返回true。</returns>
		public bool Exist(int localId)
		{
			// Opens a connection of its own and takes no wait handle, so it can run while a writer
			// holds the handle.
			using (SQLiteConnection connection = createSQLiteConnection())
			{
				connection.Open();
				try
				{
					// The int id is formatted straight into the statement. LIMIT 1 stops the scan
					// at the first match, and ExecuteScalar returns null when there is none.
					using (SQLiteCommand cmd = new SQLiteCommand(string.Format("select PRO_LOCAL_ID from ali_product where PRO_LOCAL_ID={0} limit 1;", localId), connection))
					{
						return cmd.ExecuteScalar() != null;
					}
				}
				finally
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		/// 根据产品编号删除产品。
		/// </summary>
		/// <param name="productIDList">产品编号数组。</param>
		/// <param name="shiftDelete">
		/// 是否永久删除。
		/// true：永久删除；false：修改产品状态为删除。
		/// </param>
		/// <returns>删除成功返回true。</returns>
		public bool DeleteProductList(int[] productIDList, bool shiftDelete)
		{
			// A null or empty id array returns false without touching the database. That is the
			// only path that returns false.
			if (productIDList == null || productIDList.Length == 0)
				return false;
			DBLock.WaitOne();
			try
			{
				using (SQLiteConnection sqliteconn = createSQLiteConnection())
				{
					sqliteconn.Open();
					using (SQLiteTransaction transaction = sqliteconn.BeginTransaction())
					{
						try
						{
							// Builds the IN list text, so ids 3 and 7 become "3,7".
							string ids = string.Join<int>(",", productIDList);
							if (shiftDelete)
							{
								StringBuilder sqlstring = new StringBuilder();
								// A hard delete sends six DELETE statements as one command text,
								// removing the rows keyed by these local ids from the property,
								// custom property, SKU, SKU property, product and daily business
								// tables. The enclosing transaction makes them succeed or fail
								// together.
								sqlstring.AppendFormat("delete from AliProductProperty where ProductLocalId in ({0});", ids);
								sqlstring.AppendFormat("delete from AliProductCustomProperty where ProductLocalId in ({0});", ids);
								sqlstring.AppendFormat("delete from ali_product_sku where PRO_LOCAL_ID in ({0});", ids);
								sqlstring.AppendFormat("delete from ali_sku_property where PRO_LOCAL_ID in ({0});", ids);
								sqlstring.AppendFormat("delete from ali_product where PRO_LOCAL_ID in ({0});", ids);
								sqlstring.AppendFormat("delete from ProEverydayBusiness where ProductLocalID in ({0});", ids);
								using (SQLiteCommand cmd = new SQLiteCommand(sqlstring.ToString(), sqliteconn, transaction))
								{
									cmd.ExecuteNonQuery();
								}
							}
							else
							{
								// A soft delete keeps every row and only sets LOCAL_STATE to
								// LocalState.Delete. Readers load these rows like any other and
								// can filter them by LocalState.
								using (SQLiteCommand cmd = new SQLiteCommand(
									string.Format("update ali_product set LOCAL_STATE={0} where PRO_LOCAL_ID in ({1})", (int)LocalState.Delete, string.Join<int>(",", productIDList)),
									sqliteconn,
									transaction))
								{
									cmd.ExecuteNonQuery();
								}
							}

							transaction.Commit();
							return true;
						}
						catch (Exception)
						{
							transaction.Rollback();
							throw;
						}
						finally
						{
							sqliteconn.Close();
						}
					}
				}
			}
			finally
			{
				DBLock.Set();
			}
		}

		/// <summary>
		/// 设置产品是否在线。
		/// </summary>
		/// <param name="product">产品。</param>
		/// <returns>success</returns>
		public bool SetProductForOnlineOrOffline(AliProductItem product)
		{
			// A null product or one without a positive online id returns false before the handle
			// is taken, because this update matches rows by PRODUCT_ID, not by local id.
			if (product != null && product.ProductId > 0)
			{
				DBLock.WaitOne();
				using (SQLiteConnection connection = createSQLiteConnection())
				{
					try
					{
						connection.Open();
						// This updates only the online-state columns. It runs without a
						// transaction, as a single statement.
						string _strSql = "update ali_product set ONLINE_STATE=@ONLINE_STATE,WS_OFFLINE_DATE=@WS_OFFLINE_DATE,OFFLINE_REASON=@OFFLINE_REASON  where PRODUCT_ID=@PRODUCT_ID";
						SQLiteParameter[] param = new[]{
							new SQLiteParameter("@PRODUCT_ID",DbType.Int64){Value=product.ProductId},
							new SQLiteParameter("@ONLINE_STATE",DbType.Int64){Value=(int)product.OnlineState},
							new SQLiteParameter("@WS_OFFLINE_DATE",DbType.DateTime){Value=product.WsOfflineDate.ToSqlParamterValue()},
							new SQLiteParameter("@OFFLINE_REASON",DbType.String,50){Value=product.OfflineReason.ToSqlParamterValue()}
						};
						using (SQLiteCommand cmd = new SQLiteCommand(_strSql, connection))
						{
							cmd.Parameters.AddRange(param);
							// Returns true when at least one row matched the online id.
							return cmd.ExecuteNonQuery() > 0;
						}
					}
					finally
					{
						// Releases the shop handle before closing the connection, on both the
						// success and the exception path.
						DBLock.Set();
						connection.Close();
					}
				}
			}
			return false;
		}

		/// <summary>
		/// 设置产品是否在线。
		/// </summary>
		/// <param name="productIds">产品编号数组。</param>
		/// <param name="onlineStatus">产品在线状态</param>
		public void SetProductForOnlineStatus(long[] productIds, ProductOnlineState onlineStatus)
		{
			// An empty array is rejected the same way as null, so callers must filter out empty
			// selections before calling.
			if (productIds == null || productIds.Length == 0)
				throw new ArgumentNullException("productIds");
			DBLock.WaitOne();
			using (SQLiteConnection connection = createSQLiteConnection())
			{
				try
				{
					connection.Open();
					// Every listed online id gets the same state in one statement, and the enum's
					// integer value is written directly, so state value 2 with ids 11 and 12 gives
					// "set online_state=2 where product_id in (11,12)".
					using (SQLiteCommand cmd = new SQLiteCommand(
						string.Format("update ali_product set online_state={0} where product_id in ({1})",
						(int)onlineStatus,
						string.Join<long>(",", productIds)).ToString(),
						connection))
					{
						cmd.ExecuteNonQuery();
					}
				}
				finally
				{
					DBLock.Set();
					connection.Close();
				}
			}
		}

		/// <summary>
		/// 根据本地产品编号集合获取该类产品使用到的自定义属性名称集合。
		/// </summary>
		/// <param name="localIds">本地编号集合。</param>
		/// <returns>自定义属性名称集合。</returns>
		public List<string> GetCustomPropertyNameListByLocalIds(int[] localIds)
		{
			// Null or empty input throws instead of returning an empty list.
			if (localIds == null || localIds.Length == 0)
				throw new ArgumentNullException("localIds");
			using (SQLiteConnection connection = createSQLiteConnection())
			{
				connection.Open();
				try
				{
					// DISTINCT makes a name used by several of the given products appear only
					// once. The order of the result is whatever SQLite returns.
					using (SQLiteCommand cmd = new SQLiteCommand(
						string.Format("select distinct AttrName from AliProductCustomProperty where ProductLocalId in ({0})", string.Join<int>(",", localIds)).ToString(),
						connection))
					{
						using (SQLiteDataReader dataReader = cmd.ExecuteReader())
						{
							List<string> result = new List<string>();
							while (dataReader.Read())
							{
								result.Add(SqliteHelper.GetString(dataReader, "AttrName"));
							}
							return result;
						}
					}
				}
				finally
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		///获取产品使用到的类目列表。
		/// </summary>
		/// <param name="localIds">本地编号数组。</param>
		/// <returns>类目列表。</returns>
		public List<long> GetUsedCategoryList(int[] localIds)
		{
			// Delegates with the given ids. Note that null here means all products, the same as
			// the parameterless overload.
			return getUsedCategoryList(localIds);
		}

		/// <summary>
		/// 获取所有产品使用到得类目列表。
		/// </summary>
		/// <returns>类目列表。</returns>
		public List<long> GetUsedCategoryList()
		{
			// Null tells getUsedCategoryList to omit the WHERE clause and scan every product.
			return getUsedCategoryList(null);
		}

		/// <summary>
		///获取产品使用到的细节列表。
		/// </summary>
		/// <param name="localIds">本地编号数组。</param>
		/// <returns>细节列表。</returns>
		public List<string> GetUsedDetailList(int[] localIds)
		{
			// Returns the processed DETAIL text of each matched product. The order follows the
			// query, not the order of the given ids.
			using (SQLiteConnection connection = createSQLiteConnection())
			{
				connection.Open();
				try
				{
					using (SQLiteCommand cmd = new SQLiteCommand(
						string.Format("select detail from ali_product where pro_local_id in ({0})", string.Join<int>(",", localIds)).ToString(),
						connection))
					{
						using (SQLiteDataReader dataReader = cmd.ExecuteReader())
						{
							List<string> result = new List<string>();
							while (dataReader.Read())
							{
								// Detail text is passed through the image helper in read mode
								// (true), the counterpart of the false mode used when Save writes
								// it.
								result.Add(this._imageHelper.ProccessDetailImage(SqliteHelper.GetString(dataReader, "detail"), true));
							}
							return result;
						}
					}
				}
				finally
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		/// 根据产品Id 查询产品来源。
		/// </summary>
		/// <param name="productId">产品Id</param>
		/// <returns>返回产品来源</returns>
		public AliProductSource[] GetProdcutSourceByProductId(long productId)
		{
			// Reads every source row stored for one online id. This is the same table that Save
			// fills for published products only.
			using (SQLiteConnection connection = createSQLiteConnection())
			{
				connection.Open();
				try
				{
					StringBuilder sqlstring = new StringBuilder();
					// The online id is formatted into the statement, and an id with no rows gives
					// an empty array rather than null.
					sqlstring.Append("select * FROM ALI_PRODUCT_SOURCE");
					sqlstring.AppendFormat(" where PRODUCTID={0};", productId);
					using (SQLiteCommand cmd = new SQLiteCommand(sqlstring.ToString(), connection))
					{
						using (SQLiteDataReader dataReader = cmd.ExecuteReader())
						{
							var list = new List<AliProductSource>();
							while (dataReader.Read())
							{
								list.Add(getProductSource(dataReader));
							}
							return list.ToArray();
						}
					}
				}
				finally
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		/// 根据产品Id 查询产品购买信息。
		/// </summary>
		/// <param name="productId">产品Id</param>
		/// <returns>返回产品购买信息</returns>
		public AliProductRefrence GetProductRefrenceByProductId(long productId)
		{
			// Returns the first reference row for the online id, or null when none is stored.
			using (SQLiteConnection connection = createSQLiteConnection())
			{
				connection.Open();
				try
				{
					StringBuilder strSql = new StringBuilder();
					strSql.Append("select * FROM ALI_PRODUCT_REFRENCE");
					strSql.AppendFormat(" where PRODUCT_ID={0} limit 1;", productId);
					using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), connection))
					{
						using (SQLiteDataReader dataReader = cmd.ExecuteReader())
						{
							// The loop body returns on the first row, so at most one row is ever
							// mapped even without LIMIT.
							while (dataReader.Read())
							{
								return getProductRefrence(dataReader);
							}
						}
					}
					return null;
				}
				finally
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		/// 根据产品编号保存产品来源和购买信息。
		/// </summary>
		/// <param name="productId">产品编号（产品在线编号）。</param>
		/// <param name="sources">产品来源。</param>
		/// <param name="productRefrence">产品购买信息。</param>
		public void SaveProductRefrence(long productId, AliProductSource[] sources, AliProductRefrence productRefrence)
		{
			// Writes the reference and rewrites the sources of one online id in a single
			// transaction under the shop handle, leaving the product row itself untouched.
			DBLock.WaitOne();
			try
			{
				using (SQLiteConnection sqliteconn = createSQLiteConnection())
				{
					sqliteconn.Open();
					using (SQLiteTransaction transaction = sqliteconn.BeginTransaction())
					{
						try
						{
							// saveProductRefrence throws for online id 0 or a null reference, and
							// the catch below rolls back so no source rows change either.
							saveProductRefrence(transaction, productId, productRefrence);
							saveProductSourceList(transaction, productId, sources);
							transaction.Commit();
							return;
						}
						catch
						{
							transaction.Rollback();
							throw;
						}
						finally
						{
							sqliteconn.Close();
						}
					}
				}
			}
			finally
			{
				DBLock.Set();
			}
		}

		/// <summary>
		/// 保存产品购买信息。
		/// </summary>
		/// <param name="productId">产品编号（产品在线编号）。</param>
		/// <param name="productRefrence">产品购买信息。</param>
		public bool SaveProductRefrence(long productId, AliProductRefrence productRefrence)
		{
			// Same locking and transaction pattern as the overload above, but only the reference
			// row is written.
			DBLock.WaitOne();
			try
			{
				using (SQLiteConnection sqliteconn = createSQLiteConnection())
				{
					sqliteconn.Open();
					using (SQLiteTransaction transaction = sqliteconn.BeginTransaction())
					{
						try
						{
							// The REPLACE row count is returned, so true means a row was written.
							bool result = saveProductRefrence(transaction, productId, productRefrence);
							transaction.Commit();
							return result;
						}
						catch
						{
							transaction.Rollback();
							throw;
						}
						finally
						{
							sqliteconn.Close();
						}
					}
				}
			}
			finally
			{
				DBLock.Set();
			}
		}

		/// <summary>
		/// 根据指定本地Id和指定的字段列表获取数据行。
		/// </summary>
		/// <param name="id">本地交易Id。</param>
		/// <param name="fields">字段列表。</param>
		/// <returns>返回DataRow</returns>
		public DataTable GetDataForFiled(int id, Field[] fields)
		{
			// Fetches only the requested columns of one product. Each Field contributes its
			// DBName, so fields SUBJECT and CATEGORY_ID for id 5 give "select SUBJECT,CATEGORY_ID
			// from ALI_PRODUCT where PRO_LOCAL_ID = 5 limit 1".
			using (SQLiteConnection connection = createSQLiteConnection())
			{
				connection.Open();
				try
				{
					using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(
							string.Format(
							  "select {1} from ALI_PRODUCT where PRO_LOCAL_ID = {0} limit 1",
							  id,
							  string.Join(",", fields.Select(f => f.DBName))),
							  connection))
					{
						using (DataTable result = new DataTable())
						{
							// Fill adds one column per requested field and at most one row, and an
							// unknown id leaves the table with no rows.
							adapter.Fill(result);
							return result;
						}
					}
				}
				finally
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		/// 获取已持久化产品的最大产品本地编号。
		/// 如果不存在，返回零。
		/// </summary>
		/// <returns>最大产品本地编号。</returns>
		public int GetMaxProductLocalId()
		{
			// Builds its connection from the shop's ProductConnectionString rather than through
			// createSQLiteConnection, so it depends on that property being set consistently with
			// Databases.
			using (SQLiteConnection sqliteconn = new SQLiteConnection(CurrentShop.ProductConnectionString))
			{
				sqliteconn.Open();
				try
				{
					using (SQLiteCommand cmd = new SQLiteCommand("select MAX(PRO_LOCAL_ID) from ALI_PRODUCT", sqliteconn))
					{
						object result = cmd.ExecuteScalar();
						// MAX over an empty table returns SQL NULL, which arrives as DBNull, so an
						// empty store yields 0 as the summary promises.
						if (result != null && result != DBNull.Value)
							return int.Parse(result.ToString());
						else
							return 0;
					}
				}
				finally
				{
					sqliteconn.Close();
				}
			}
		}
		/// <summary>
		/// 当前操作的商铺。
		/// </summary>
		public OnlineShop CurrentShop
		{
			get { return _currentShop; }
			set
			{
				// Assigning null only clears the shop. The previous image helper and wait handle
				// stay in place, while createSQLiteConnection would then fail on the null shop.
				_currentShop = value;
				if (value != null)
				{
					// The helper and the lock are rebuilt for the new shop, so switching shops
					// also switches which writers this instance serializes against, via the
					// nickname passed to CommonDAL.GetCurrentDBLock.
					_imageHelper = new ImageHelper(_currentShop);
					DBLock = CommonDAL.GetCurrentDBLock(value.Nickname);
				}
			}
		}
		private SQLiteConnection createSQLiteConnection()
		{
			// Every connection made by this helper targets the shop's AliProduct database entry.
			// Each public method opens and closes its own connection.
			return new SQLiteConnection(CurrentShop.Databases[DatabaseType.AliProduct].ConnectionString);
		}
		/// <summary>
		/// 获取产品列表。
		/// </summary>
		/// <returns>产品集合。</returns>
		public List<AliProductItem> GetProductList(MemberMark[] marks)
		{
			// Builds the lightweight list model: base rows first, then sources and daily business
			// data are attached to the same objects on the same open connection.
			using (SQLiteConnection connection = createSQLiteConnection())
			{
				connection.Open();
				try
				{
					// marks may be null, in which case no product gets a Marks collection.
					var result = getBasieProductList(connection, marks);
					getProdcutSourceList(connection, result);
					getAllProductBusinessInfo(connection, result);
					return result;
				}
				finally
				{
					connection.Close();
				}
			}
		}
		/// <summary>
		/// 获取产品列表。
		/// </summary>
		/// <param name="connection">本地数据库连接。</param>
		/// <returns>产品集合。</returns>
		private List<AliProductItem> getBasieProductList(SQLiteConnection connection, MemberMark[] marks)
		{

			StringBuilder sqlstring = new StringBuilder();
			// All products are read without a filter, newest local id first because of the
			// descending order.
			sqlstring.Append("SELECT PRO_LOCAL_ID,subject,GroupIds,WS_OFFLINE_DATE,PRODUCT_ID,CATEGORY_ID,IMAGES,ImageURLs,SOURCE,IS_TAOBAO,OFFLINE_REASON,LOCAL_STATE,ERROR_MESSAGE,ONLINE_STATE,UPDATE_DATE,MAX_PRICE,MIN_PRICE,IpmSkuStock,TEMPLATE_ID,IS_BULK,BULK_DISCOUNT,REMARK,SKU_CODE,DELIVERY_TIME,WS_VALID_NUM,GROSS_WEIGHT,Diagnosis,PRODUCT_UNIT,LOT_NUM,DRPID,BrandName,ModelName,Mark,GMT_CREATE,GmtModified from ali_product");
			
			sqlstring.Append(" order by PRO_LOCAL_ID desc;");
			
			return getProductSqlData(connection, sqlstring,marks);
		}



		/// <summary>
		/// 根据sql 数据基类 获取产品集合。
		/// </summary>
		/// <param name="connection">连接串。</param>
		/// <param name="sqlString">SQl语句。</param>
		/// <returns>产品集合。</returns>
		private List<AliProductItem> getProductSqlData(SQLiteConnection connection, StringBuilder sqlString, MemberMark[] marks)
		{
			// Maps each row of the query into an AliProductItem. The SQL text decides which
			// columns exist, so every column read here must appear in the SELECT built by the
			// caller.
			List<AliProductItem> result = new List<AliProductItem>();
			using (SQLiteCommand cmd = new SQLiteCommand(sqlString.ToString(), connection))
			{
				using (SQLiteDataReader dataReader = cmd.ExecuteReader())
				{
					while (dataReader.Read())
					{
						AliProductItem entity = new AliProductItem();
						// Local ids are stored as 64-bit integers and narrowed to int here, with 0
						// when the column is empty.
						entity.ID = (int)SqliteHelper.GetInt64(dataReader, "PRO_LOCAL_ID", 0);
						entity.Subject = SqliteHelper.GetString(dataReader, "subject");
						entity.ProductId = SqliteHelper.GetInt64(dataReader, "PRODUCT_ID");
						// GroupIds text such as "3,5" becomes a sorted read-only id collection, or
						// null when nothing parses.
						entity.GroupIds = this.getProductGroupIds(SqliteHelper.GetString(dataReader, "GroupIds"));
						// Images prefer the newline-separated ImageURLs column and fall back to
						// the older ';'-separated IMAGES column.
						entity.Images = this.getProductImages(SqliteHelper.GetString(dataReader, "ImageURLs"), SqliteHelper.GetString(dataReader, "IMAGES"));
						if (entity.Images != null && entity.Images.Length > 0)
						{
							// The first image's URI is exposed as the list thumbnail, and a null
							// first entry leaves Image null.
							entity.Image = entity.Images[0]?.ImageUri;
						}
						entity.WsOfflineDate = SqliteHelper.GetDateTime(dataReader, "WS_OFFLINE_DATE");
						entity.IsTaobao = SqliteHelper.GetBoolean(dataReader, "IS_TAOBAO", false);
						entity.Brand = SqliteHelper.GetString(dataReader, "BrandName");
						entity.Model = SqliteHelper.GetString(dataReader, "ModelName");
						entity.LocalState = (LocalState)SqliteHelper.GetByte(dataReader, "LOCAL_STATE", (byte)0);
						entity.ErrorMessage = SqliteHelper.GetString(dataReader, "ERROR_MESSAGE");
						// Only unpublished products read the SOURCE column. Published products get
						// their sources later from ALI_PRODUCT_SOURCE, matching how Save writes
						// them.
						if (entity.ProductId == null)
						{
							string sourceString = SqliteHelper.GetString(dataReader, "SOURCE");
							if (!string.IsNullOrWhiteSpace(sourceString))
							{
								Uri uri;
								// The raw text is first passed through CompletionUri. If it then
								// forms an absolute URI, the host becomes the title and the
								// normalized URI the link.
								if (Uri.TryCreate(sourceString.CompletionUri(), UriKind.Absolute, out uri))
								{
									entity.SourceList = new[] 
									{
										new AliProductSource
										{
											Title = uri.Host,
											Uri = uri.AbsoluteUri
										}
									};
								}
								else
								{
									// Text that cannot form an absolute URI is kept verbatim as
									// both title and link, so no source text is lost.
									entity.SourceList = new[] 
									{
										new AliProductSource
										{
											Title = sourceString,
											Uri = sourceString
										}
									};
								}
							}
						}
						entity.OfflineReason = SqliteHelper.GetString(dataReader, "OFFLINE_REASON");
						entity.SkuCode = SqliteHelper.GetString(dataReader, "SKU_CODE");
						// ONLINE_STATE is read only for published products, so unpublished ones
						// keep the entity's default state.
						if (entity.ProductId != null)
						{
							entity.OnlineState = (ProductOnlineState)SqliteHelper.GetByte(dataReader, "ONLINE_STATE", (byte)0);
						}
						entity.IpmSkuStock = SqliteHelper.GetInt64(dataReader, "IpmSkuStock", 0);
						entity.MaxPrice = SqliteHelper.GetDouble(dataReader, "MAX_PRICE", 0);
						entity.MinPrice = SqliteHelper.GetDouble(dataReader, "MIN_PRICE", 0);
						// An empty UPDATE_DATE becomes default(DateTime), the same
						// DateTime.MinValue that Save replaces with the current time.
						entity.UpdateTime = SqliteHelper.GetDateTime(dataReader, "UPDATE_DATE", default(DateTime));
						entity.IsBulk = SqliteHelper.GetBoolean(dataReader, "IS_BULK", false);
						entity.BulkDiscount = (int)SqliteHelper.GetInt64(dataReader, "BULK_DISCOUNT", 0);
						entity.FreightTemplateId = SqliteHelper.GetInt64(dataReader, "TEMPLATE_ID", 0);
						entity.CategoryId = SqliteHelper.GetInt64(dataReader, "CATEGORY_ID", 0);
						entity.WsValidNum = (int)SqliteHelper.GetInt64(dataReader, "WS_VALID_NUM", 0);
						entity.GrossWeight = SqliteHelper.GetDouble(dataReader, "GROSS_WEIGHT", 0);
						entity.DRPId = SqliteHelper.GetString(dataReader, "DRPID");
						entity.GmtModified = SqliteHelper.GetDateTime(dataReader, "GmtModified"); 
						entity.GmtCreate = SqliteHelper.GetDateTime(dataReader, "GMT_CREATE");
						string diagnosis = SqliteHelper.GetString(dataReader, "Diagnosis");
						// An empty PRODUCT_UNIT becomes -1 rather than 0, so "no unit" stays
						// distinct from a real unit id 0.
						entity.UnitID = (int)SqliteHelper.GetInt64(dataReader, "PRODUCT_UNIT", -1);
						entity.Lots = (uint)SqliteHelper.GetInt64(dataReader, "LOT_NUM", 0);
						entity.Diagnosis = null;
						// Diagnosis JSON that fails to deserialize is swallowed, leaving Diagnosis
						// null, so one bad row does not stop the whole list from loading.
						if (!string.IsNullOrEmpty(diagnosis))
						{
							try
							{
								entity.Diagnosis = SerializeHelper.DeserializeString<AliDiagnosis>(diagnosis, SerializeType.Json);
							}
							catch (Exception)
							{
							}
						}

						//Mark
						if (!string.IsNullOrWhiteSpace(SqliteHelper.GetString(dataReader, "Mark")) && marks!=null)
						{
							// The stored mark string is matched against the caller's marks by
							// ContractHelper.GetMarks. This is why marks must be supplied for any
							// Marks collection to appear.
							string markString = SqliteHelper.GetString(dataReader, "Mark").ToString();
							entity.Marks = new MarkCollection(ContractHelper.GetMarks(markString, marks));
						}
						long deliveryTime = SqliteHelper.GetInt64(dataReader, "DELIVERY_TIME", 0);
						
						// DELIVERY_TIME is clamped into the byte range: 300 becomes 255, -4
						// becomes 0 and 7 stays 7.
						if (deliveryTime > 255)
							entity.DeliveryTime = 255;
						else if (deliveryTime < 0)
							entity.DeliveryTime = 0;
						else
							entity.DeliveryTime = (byte)deliveryTime;

						result.Add(entity);
					}
				}
			}
			return result;
		}


		/// <summary>
		/// 添加 获取 产品来源，
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="productList"></param>
		private void getProdcutSourceList(SQLiteConnection connection, List<AliProductItem> productList)
		{
			// The early return for a single unpublished product keeps the source list built from
			// the SOURCE column, which the lookup below could not find anyway.
			if (productList == null
				|| productList.Count == 0
				|| (productList.Count == 1 && productList[0].ProductId == null))
				return;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select ID,TITLE,URI,REMARK,PRODUCTID FROM ALI_PRODUCT_SOURCE");
			// One product queries its own rows. Otherwise the whole table is read, ordered by
			// ProductId, so rows for the same product arrive next to each other.
			if (productList.Count == 1)
			{
				strSql.AppendFormat(" where PRODUCTID={0}", productList[0].ProductId);
			}
			else
			{
				strSql.Append(" order by ProductId");
			}
			using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), connection))
			{
				using (SQLiteDataReader dataReader = cmd.ExecuteReader())
				{
					AliProductItem product = null;
					List<AliProductSource> productSourceeList = null;
					while (dataReader.Read())
					{
						long productId = SqliteHelper.GetInt64(dataReader, "PRODUCTID", 0);
						if (productId > 0)
						{
							// A change of PRODUCTID closes the current group. Rows 10, 10, 12 give
							// product 10 two sources and product 12 one, and a product not found
							// in the list yields null, so its rows are gathered and dropped.
							if (product == null || product.ProductId != productId)
							{
								// The finished group is assigned only on a boundary or after the
								// loop, so a product's SourceList is replaced only when at least
								// one row belongs to it.
								if (product != null) product.SourceList = productSourceeList.ToArray();
								product = productList.FirstOrDefault(p => p.ProductId == productId);
								productSourceeList = new List<AliProductSource>();
							}
							productSourceeList.Add(getProductSource(dataReader));
						}
					}
					// Assigns the last group, which no boundary follows.
					if (product != null)
					{
						product.SourceList = productSourceeList.ToArray();
					}
					return;
				}
			}
		}

		/// <summary>
		/// 添加 获取运营信息
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="productList"></param>
		private void getAllProductBusinessInfo(SQLiteConnection connection, List<AliProductItem> productList)
		{
			// Loads the entire ProEverydayBusiness table once and then filters it in memory per
			// product, which avoids one query per product at the cost of reading all rows.
			List<AliProEverydayBusinessInfo> bus = getAllProBusinessInfo(connection);

			foreach(var pro in productList)
			{
				// Each product gets an array, possibly empty, of the daily rows whose local id
				// equals its ID.
				pro.ProductBusinessInfo = bus.Where(p => p.PorudctLocalID == pro.ID).ToArray();
			}

		}

		/// <summary>
		/// 获取产品列表。
		/// </summary>
		/// <param name="isSummary">是否只查询产品概述信息。即只查询产品集合中产品的主图和名称，不查询其他信息。</param>
		/// <param name="localIds">本地编号数组。</param>
		/// <param name="productId">产品在线编号。</param>
		/// <returns>产品集合。</returns>
		public List<AliProduct> GetProductList(bool isSummary, int[] localIds, long? productId, MemberMark[] marks)
		{
			using (SQLiteConnection connection = createSQLiteConnection())
			{
				connection.Open();
				try
				{
					// The filter comes from localIds first, then from a positive productId, and
					// otherwise the query returns all products.
					List<AliProduct> result = getBasieProductList(connection, isSummary, localIds, productId, marks);
					if (result.Count > 0)
					{
						getProdcutSourceList(connection, result);
						getAllProductBusinessInfo(connection, result);
						// Summary loads skip properties, references, custom properties and SKU
						// data. SKU properties must be loaded before SKU prices, because price
						// rows resolve their SKU property ids against the product's
						// SkuPropertyList.
						if (!isSummary)
						{
							getProductPropertyList(connection, result);
							getProductRefrenceList(connection, result);
							getProductCustomPropertyList(connection, result);
							getProdcutSkuProperiesList(connection, result);
							getProdcutSkuPriceList(connection, result);
						}
						// Image resolution runs last so it also sees the SKU property images
						// loaded above. In summary mode, each product is reduced to one resolved
						// main image.
						getProductListForImages(connection, result, isSummary);
					}
					return result;
				}
				finally
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		/// 获取产品列表。
		/// </summary>
		/// <returns>产品集合。</returns>
		public List<AliProduct> GetProductList(bool isSummary, ProductOnlineState state, MemberMark[] marks)
		{
			using (SQLiteConnection connection = createSQLiteConnection())
			{
				connection.Open();
				try
				{
					// This overload filters products by online state. Unlike the id-based
					// overload, it loads category properties even for summary results.
					List<AliProduct> result = getBasieProductList(connection, isSummary, state, marks);
					if (result.Count > 0)
					{
						getProdcutSourceList(connection, result);
						getAllProductBusinessInfo(connection, result);
						getProductPropertyList(connection, result);
						if (!isSummary)
						{
							getProductRefrenceList(connection, result);
							getProductCustomPropertyList(connection, result);
							getProdcutSkuProperiesList(connection, result);
							getProdcutSkuPriceList(connection, result);
						}
						getProductListForImages(connection, result, isSummary);
					}
					return result;
				}
				finally
				{
					connection.Close();
				}
			}
		}
		/// <summary>
		/// 添加 获取 产品运营信息，
		/// </summary>
		/// <param name="connection"></param>
		/// <param name="productList"></param>
		private void getAllProductBusinessInfo(SQLiteConnection connection, List<AliProduct> productList)
		{
			// Same as the AliProductItem overload: one full read of the daily table, filtered in
			// memory by local id.
			List<AliProEverydayBusinessInfo> bus = getAllProBusinessInfo(connection);

			foreach (var pro in productList)
			{
				pro.ProductBusinessInfo = bus.Where(p => p.PorudctLocalID == pro.ID).ToArray();
			}

		}

		/// <summary>
		/// 获取产品运营信息
		/// </summary>
		/// <param name="connection"></param>
		/// <returns></returns>
		private static List<AliProEverydayBusinessInfo> getAllProBusinessInfo(SQLiteConnection connection)
		{
			// Every daily row in the database is read, for all products and all days.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select * FROM ProEverydayBusiness;");

			List<AliProEverydayBusinessInfo> productList = new List<AliProEverydayBusinessInfo>();


			using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), connection))
			{
				using (SQLiteDataReader dataReader = cmd.ExecuteReader())
				{
					while (dataReader.Read())
					{
						AliProEverydayBusinessInfo pro = new AliProEverydayBusinessInfo();
						// Local id and the counters are read as 64-bit values and narrowed to int.
						// Rates and amounts stay double.
						pro.PorudctLocalID = (int)SqliteHelper.GetInt64(dataReader, "ProductLocalID");
						pro.ExpCnt = (int)SqliteHelper.GetInt64(dataReader, "ExpCnt");
						pro.AvgStayTime = (double)SqliteHelper.GetDouble(dataReader, "AvgStayTime");
						pro.ClickGwcByrCnt = (int)SqliteHelper.GetInt64(dataReader, "ClickGwcByrCnt");
						pro.ClickGwcCnt = (int)SqliteHelper.GetInt64(dataReader, "ClickGwcCnt");
						pro.ClickScjByrCnt = (int)SqliteHelper.GetInt64(dataReader, "ClickScjByrCnt");
						pro.ClickScjCnt = (int)SqliteHelper.GetInt64(dataReader, "ClickScjCnt");
						pro.CookieCnt = (int)SqliteHelper.GetInt64(dataReader, "CookieCnt");
						pro.OldVstCrtByrRate = (double)SqliteHelper.GetDouble(dataReader, "OldVstCrtByrRate");
						pro.RefundAmt = (double)SqliteHelper.GetDouble(dataReader, "RefundAmt");
						pro.OrderByrCnt = (int)SqliteHelper.GetInt64(dataReader, "OrderByrCnt");
						pro.OrderCnt = (int)SqliteHelper.GetInt64(dataReader, "OrderCnt");
						pro.PayAmt = (double)SqliteHelper.GetDouble(dataReader, "PayAmt");
						pro.RiskAmt = (double)SqliteHelper.GetDouble(dataReader, "RiskAmt");
						pro.SrhClickRate = (double)SqliteHelper.GetDouble(dataReader, "SrhClickRate");
						pro.StoreOldBuyerCnt = (int)SqliteHelper.GetInt64(dataReader, "StoreOldBuyerCnt");
						pro.StoreOldBuyerCrtCnt = (int)SqliteHelper.GetInt64(dataReader, "StoreOldBuyerCrtCnt");
						pro.StoreOldBuyerPayamt = (double)SqliteHelper.GetDouble(dataReader, "StoreOldBuyerPayamt");
						pro.StoreOldBuyerPayCnt = (int)SqliteHelper.GetInt64(dataReader, "StoreOldBuyerPayCnt");
						pro.StoreOldCookieCnt = (int)SqliteHelper.GetInt64(dataReader, "StoreOldCookieCnt");
						pro.StoreOldOrderBuyerCnt = (int)SqliteHelper.GetInt64(dataReader, "StoreOldOrderBuyerCnt");
						pro.TotalPv = (int)SqliteHelper.GetInt64(dataReader, "TotalPv");
						pro.VstCrtByrRate = (double)SqliteHelper.GetDouble(dataReader, "VstCrtByrRate");
						pro.Date = SqliteHelper.GetDateTime(dataReader, "Day").Value;
						productList.Add(pro);
					}
					return productList;
				}
			}
		}

		/// <summary>
		/// 获取产品列表。
		/// </summary>
		/// <param name="connection">本地数据库连接。</param>
		/// <param name="isSummary">是否只查询产品概述信息。即只查询产品集合中产品的主图和名称，不查询其他信息。</param>
		/// <param name="productId">产品在线编号。</param>
		/// <returns>产品集合。</returns>
		private List<AliProduct> getBasieProductList(SQLiteConnection connection, bool isSummary, int[] localIds, long? productId, MemberMark[] marks)
		{
			// Chooses the column set: summary queries omit DETAIL, MobileDetail, package fields
			// and others, which getProductSqlData then reads only when isSummary is false.
			StringBuilder sqlstring = new StringBuilder();
			if (isSummary)
			{
				sqlstring.Append("SELECT PRO_LOCAL_ID,subject,GroupIds,WS_OFFLINE_DATE,PRODUCT_ID,CATEGORY_ID,IMAGES,ImageURLs,SOURCE,IS_TAOBAO,GMT_CREATE,OFFLINE_REASON,LOCAL_STATE,ERROR_MESSAGE,ONLINE_STATE,UPDATE_DATE,PRODUCT_PRICE,IpmSkuStock,TEMPLATE_ID,IS_BULK,BULK_DISCOUNT,REMARK,SKU_CODE,DELIVERY_TIME,WS_VALID_NUM,GROSS_WEIGHT,Diagnosis,PRODUCT_UNIT,DRPID,BrandName,ModelName,Mark,GmtModified from ali_product");
			}
			else
			{
				sqlstring.Append("select PRO_LOCAL_ID,PRODUCT_ID,DETAIL,DELIVERY_TIME,CATEGORY_ID,SUBJECT,KEYWORD,MORE_KEYWORDS1,MORE_KEYWORDS2,GroupIds,PRODUCT_PRICE,IpmSkuStock,MAX_PRICE,MIN_PRICE,TEMPLATE_ID,IMAGES,ImageURLs,PRODUCT_UNIT,PACKAGE_TYPE,LOT_NUM,PACKAGE_LENGTH,PACKAGE_WIDTH,PACKAGE_HEIGHT,GROSS_WEIGHT,IS_PACK_SELL,BASE_UNIT,ADD_UNIT,ADD_WEIGHT,WS_VALID_NUM,BULK_ORDER,BULK_DISCOUNT,IS_BULK,CREATE_DATE,UPDATE_DATE,SKU_CODE,ERROR_MESSAGE,LOCAL_STATE,SOURCE,ONLINE_STATE,WS_OFFLINE_DATE,GMT_CREATE,OFFLINE_REASON,IS_TAOBAO,UPDATE_DATE,REMARK,PROMISETEMPLATEID,NAME_OF_PART,SizeChartId,ReduceStrategy,MediaId,Diagnosis,DRPID,MobileDetail,BrandName,ModelName,Mark,NationalQuoteJson,GmtModified  from ALI_PRODUCT");
			}
			// A single local id uses equality with LIMIT 1, and several ids use IN with newest
			// first. Ids 5 and 9 give "where PRO_LOCAL_ID in (5,9) order by PRO_LOCAL_ID desc".
			if (localIds != null && localIds.Length > 0)
			{
				if (localIds.Length == 1)
				{
					sqlstring.AppendFormat(" where PRO_LOCAL_ID={0} limit 1;", localIds.First());
				}
				else
				{
					sqlstring.AppendFormat(" where PRO_LOCAL_ID in ({0}) order by PRO_LOCAL_ID desc;", string.Join<int>(",", localIds));
				}
			}
			else if (productId != null && productId > 0)
			{
				// A positive online id is used only when no local ids were given, and it returns
				// at most one row.
				sqlstring.AppendFormat(" where PRODUCT_ID={0} limit 1;", productId);
			}
			else
			{
				// With neither filter, every product is returned, newest local id first.
				sqlstring.Append(" order by PRO_LOCAL_ID desc;");
			}
			return getProductSqlData(connection, sqlstring, marks, isSummary);
		}

		private List<AliProduct> getBasieProductList(SQLiteConnection connection, bool isSummary, ProductOnlineState state, MemberMark[] marks)
		{
			StringBuilder sqlstring = new StringBuilder();
			if (isSummary)
			{
				sqlstring.Append("SELECT PRO_LOCAL_ID,subject,GroupIds,WS_OFFLINE_DATE,PRODUCT_ID,CATEGORY_ID,IMAGES,ImageURLs,SOURCE,IS_TAOBAO,GMT_CREATE,OFFLINE_REASON,LOCAL_STATE,ERROR_MESSAGE,ONLINE_STATE,UPDATE_DATE,PRODUCT_PRICE,IpmSkuStock,TEMPLATE_ID,IS_BULK,BULK_DISCOUNT,REMARK,SKU_CODE,DELIVERY_TIME,WS_VALID_NUM,GROSS_WEIGHT,Diagnosis,PRODUCT_UNIT,DRPID,BrandName,ModelName,Mark,GmtModified from ali_product");
			}
			else
			{
				sqlstring.Append("select PRO_LOCAL_ID,PRODUCT_ID,DETAIL,DELIVERY_TIME,CATEGORY_ID,SUBJECT,KEYWORD,MORE_KEYWORDS1,MORE_KEYWORDS2,GroupIds,PRODUCT_PRICE,IpmSkuStock,MAX_PRICE,MIN_PRICE,TEMPLATE_ID,IMAGES,ImageURLs,PRODUCT_UNIT,PACKAGE_TYPE,LOT_NUM,PACKAGE_LENGTH,PACKAGE_WIDTH,PACKAGE_HEIGHT,GROSS_WEIGHT,IS_PACK_SELL,BASE_UNIT,ADD_UNIT,ADD_WEIGHT,WS_VALID_NUM,BULK_ORDER,BULK_DISCOUNT,IS_BULK,CREATE_DATE,UPDATE_DATE,SKU_CODE,ERROR_MESSAGE,LOCAL_STATE,SOURCE,ONLINE_STATE,WS_OFFLINE_DATE,GMT_CREATE,OFFLINE_REASON,IS_TAOBAO,UPDATE_DATE,REMARK,PROMISETEMPLATEID,NAME_OF_PART,SizeChartId,ReduceStrategy,MediaId,Diagnosis,DRPID,MobileDetail,BrandName,ModelName,Mark,NationalQuoteJson,GmtModified  from ALI_PRODUCT");
			}
			// The enum's integer value is compared with ONLINE_STATE. Rows whose state column is
			// NULL, as unpublished products are written, never match.
			sqlstring.AppendFormat(" where ONLINE_STATE={0}", (int)state);
			sqlstring.Append(" order by PRO_LOCAL_ID desc;");
			return getProductSqlData(connection, sqlstring, marks, isSummary);
		}

		/// <summary>
		/// 根据sql 数据基类 获取产品集合。
		/// </summary>
		/// <param name="connection">连接串。</param>
		/// <param name="sqlString">SQl语句。</param>
		/// <param name="isSummary">是否只查询产品概述信息。即只查询产品集合中产品的主图和名称，不查询其他信息。</param>
		/// <returns>产品集合。</returns>
		private List<AliProduct> getProductSqlData(SQLiteConnection connection, StringBuilder sqlString, MemberMark[] marks, bool isSummary)
		{
			// Maps rows to full AliProduct objects. The shared fields are read as in the
			// AliProductItem mapper, and the detail-level fields only when isSummary is false,
			// because only then does the SELECT include them.
			List<AliProduct> result = new List<AliProduct>();
			using (SQLiteCommand cmd = new SQLiteCommand(sqlString.ToString(), connection))
			{
				using (SQLiteDataReader dataReader = cmd.ExecuteReader())
				{
					while (dataReader.Read())
					{
						AliProduct entity = new AliProduct();
						entity.ID = (int)SqliteHelper.GetInt64(dataReader, "PRO_LOCAL_ID", 0);
						entity.Subject = SqliteHelper.GetString(dataReader, "subject");
						entity.ProductId = SqliteHelper.GetInt64(dataReader, "PRODUCT_ID");
						entity.GroupIds = this.getProductGroupIds(SqliteHelper.GetString(dataReader, "GroupIds"));
						entity.Images = this.getProductImages(SqliteHelper.GetString(dataReader, "ImageURLs"), SqliteHelper.GetString(dataReader, "IMAGES"));
						entity.WsOfflineDate = SqliteHelper.GetDateTime(dataReader, "WS_OFFLINE_DATE");
						entity.IsTaobao = SqliteHelper.GetBoolean(dataReader, "IS_TAOBAO", false);
						entity.Brand = SqliteHelper.GetString(dataReader, "BrandName");
						entity.Model = SqliteHelper.GetString(dataReader, "ModelName");
						entity.LocalState = (LocalState)SqliteHelper.GetByte(dataReader, "LOCAL_STATE", (byte)0);
						entity.ErrorMessage = SqliteHelper.GetString(dataReader, "ERROR_MESSAGE");
						// For unpublished products the SOURCE column is turned into a one-entry
						// source list, and published ones get theirs from ALI_PRODUCT_SOURCE
						// afterwards.
						if (entity.ProductId == null)
						{
							string sourceString = SqliteHelper.GetString(dataReader, "SOURCE");
							if (!string.IsNullOrWhiteSpace(sourceString))
							{
								Uri uri;
								if (Uri.TryCreate(sourceString.CompletionUri(), UriKind.Absolute, out uri))
								{
									entity.SourceList = new[] 
									{
										new AliProductSource
										{
											Title = uri.Host,
											Uri = uri.AbsoluteUri
										}
									};
								}
								else
								{
									entity.SourceList = new[] 
									{
										new AliProductSource
										{
											Title = sourceString,
											Uri = sourceString
										}
									};
								}
							}
						}
						entity.GmtCreate = SqliteHelper.GetDateTime(dataReader, "GMT_CREATE");
						entity.GmtModified = SqliteHelper.GetDateTime(dataReader, "GmtModified");
						entity.OfflineReason = SqliteHelper.GetString(dataReader, "OFFLINE_REASON");
						entity.SkuCode = SqliteHelper.GetString(dataReader, "SKU_CODE");
						// Online state is taken only for published rows, and unpublished products
						// keep the entity default.
						if (entity.ProductId != null)
						{
							entity.OnlineState = (ProductOnlineState)SqliteHelper.GetByte(dataReader, "ONLINE_STATE", (byte)0);
						}
						entity.ProductPrice = SqliteHelper.GetDouble(dataReader, "PRODUCT_PRICE", 0);
						entity.IpmSkuStock = SqliteHelper.GetInt64(dataReader, "IpmSkuStock", 0);
						entity.UpdateTime = SqliteHelper.GetDateTime(dataReader, "UPDATE_DATE", default(DateTime));
						entity.IsBulk = SqliteHelper.GetBoolean(dataReader, "IS_BULK", false);
						entity.BulkDiscount = (int)SqliteHelper.GetInt64(dataReader, "BULK_DISCOUNT", 0);
						entity.FreightTemplateId = SqliteHelper.GetInt64(dataReader, "TEMPLATE_ID", 0);
						entity.CategoryId = SqliteHelper.GetInt64(dataReader, "CATEGORY_ID", 0);
						entity.WsValidNum = (int)SqliteHelper.GetInt64(dataReader, "WS_VALID_NUM", 0);
						entity.GrossWeight = SqliteHelper.GetDouble(dataReader, "GROSS_WEIGHT", 0);
						entity.DRPId = SqliteHelper.GetString(dataReader, "DRPID");
						string diagnosis = SqliteHelper.GetString(dataReader, "Diagnosis");
						entity.UnitID = (int)SqliteHelper.GetInt64(dataReader, "PRODUCT_UNIT", -1);
						// Diagnosis is reset to null before parsing, so invalid or empty JSON both
						// leave it null.
						entity.Diagnosis=null;
                        if (!string.IsNullOrEmpty(diagnosis))
                        {
							try
							{
								entity.Diagnosis = SerializeHelper.DeserializeString<AliDiagnosis>(diagnosis, SerializeType.Json);
							}
							catch (Exception)
							{
							}
						}

						//Mark
						if (!string.IsNullOrWhiteSpace(SqliteHelper.GetString(dataReader, "Mark")) && marks != null)
						{
							string markString = SqliteHelper.GetString(dataReader, "Mark").ToString();
							entity.Marks = new MarkCollection(ContractHelper.GetMarks(markString, marks));
						}

						long deliveryTime = SqliteHelper.GetInt64(dataReader, "DELIVERY_TIME", 0);

						if (deliveryTime > 255)
							entity.DeliveryTime = 255;
						else if (deliveryTime < 0)
							entity.DeliveryTime = 0;
						else
							entity.DeliveryTime = (byte)deliveryTime;

						// These columns exist only in the full SELECT, so reading them in summary
						// mode would fail on missing columns.
						if (!isSummary)
						{
							entity.MobileDetail = MobileDetail.CreateInstance( SqliteHelper.GetString(dataReader, "MobileDetail"));
							var nationalQuoteJsonStr = SqliteHelper.GetString(dataReader, "NationalQuoteJson");
							if (!string.IsNullOrWhiteSpace(nationalQuoteJsonStr))
							{
								// Unlike Diagnosis, a malformed NationalQuoteJson is not caught.
								// JObject.Parse throws and aborts the whole load.
								var jobject = Newtonsoft.Json.Linq.JObject.Parse(nationalQuoteJsonStr);
								entity.NationalQuoteConfiguration = NationalQuoteConfiguration.Create(jobject);
							}

							entity.PromiseTemplateID = SqliteHelper.GetInt64(dataReader, "PROMISETEMPLATEID", 0);
							entity.PackageType = SqliteHelper.GetBoolean(dataReader, "PACKAGE_TYPE", false);
							entity.LotNum = (uint)SqliteHelper.GetInt64(dataReader, "LOT_NUM", 0);
							entity.PackageLength = (int)SqliteHelper.GetInt64(dataReader, "PACKAGE_LENGTH", 0);
							entity.PackageWidth = (int)SqliteHelper.GetInt64(dataReader, "PACKAGE_WIDTH", 0);
							entity.PackageHeight = (int)SqliteHelper.GetInt64(dataReader, "PACKAGE_HEIGHT", 0);
							entity.Detail = _imageHelper.ProccessDetailImage(SqliteHelper.GetString(dataReader, "DETAIL"), true);
							entity.IsPackSell = SqliteHelper.GetBoolean(dataReader, "IS_PACK_SELL", false);
							entity.AddWeight = SqliteHelper.GetDouble(dataReader, "ADD_WEIGHT", 0);
							entity.BulkDiscount = (int)SqliteHelper.GetInt64(dataReader, "BULK_DISCOUNT", 0);
							entity.BaseUnit = (int)SqliteHelper.GetInt64(dataReader, "BASE_UNIT", 0);
							entity.AddUnit = (int)SqliteHelper.GetInt64(dataReader, "ADD_UNIT", 0);
							entity.BulkOrder = (int)SqliteHelper.GetInt64(dataReader, "BULK_ORDER", 0);
							// REMARK and NAME_OF_PART hold data only for unpublished products. For
							// published ones, getProductRefrenceList later copies the values from
							// ALI_PRODUCT_REFRENCE into the same ProductRefrence.
							entity.ProductRefrence.Remark = SqliteHelper.GetString(dataReader, "REMARK");
							entity.ProductRefrence.TradeName = SqliteHelper.GetString(dataReader, "NAME_OF_PART");
							entity.SizeChartId = SqliteHelper.GetInt64(dataReader, "SizeChartId", 0);
							// An empty ReduceStrategy column falls back to byte value 2 before the
							// cast to AliReduceStrategy.
							entity.ReduceStrategy = (AliReduceStrategy)SqliteHelper.GetByte(dataReader, "ReduceStrategy", (byte)2);
							var mediaIdstr = SqliteHelper.GetString(dataReader, "MediaId");
							if (!string.IsNullOrWhiteSpace(mediaIdstr))
							{
								// MediaId is split on ',' to reverse the comma join used by Save.
								entity.MediaId = mediaIdstr.Split(',');
							}
						}
						result.Add(entity);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// 获取产品分类属性。
		/// </summary>
		/// <param name="connection">本地数据库连接。</param>
		/// <param name="productList">产品信息。</param>
		private void getProductPropertyList(SQLiteConnection connection, List<AliProduct> productList)
		{
			// Loads category properties for the given products. A single product filters by its
			// id, and several products read the whole table ordered by local id and SerialNumber,
			// so each product's rows are contiguous and in saved order.
			if (productList != null && productList.Count > 0)
			{
				StringBuilder sqlstring = new StringBuilder();
				sqlstring.Append("SELECT * from AliProductProperty");
				if (productList.Count == 1)
				{
					sqlstring.AppendFormat(" WHERE ProductLocalId = {0} order by SerialNumber", productList[0].ID);
				}
				else
				{
					sqlstring.Append(" order by ProductLocalId,SerialNumber");
				}
				using (SQLiteCommand cmd = new SQLiteCommand(sqlstring.ToString(), connection))
				{
					using (SQLiteDataReader dataReader = cmd.ExecuteReader())
					{
						AliProduct currentProduct = null;
						List<AliProductProperty> propertyList = null;
						while (dataReader.Read())
						{
							long localId = SqliteHelper.GetInt64(dataReader, "ProductLocalId", 0);
							if (localId > 0)
							{
								// A new local id closes the previous group, and a local id missing
								// from productList produces a null currentProduct, so its rows are
								// gathered but never assigned.
								if (currentProduct == null || currentProduct.ID != localId)
								{
									if (currentProduct != null) currentProduct.PropertyList = new ReadOnlyCollection<AliProductProperty>(propertyList);
									currentProduct = productList.FirstOrDefault(p => p.ID == localId);
									propertyList = new List<AliProductProperty>();
								}
								long attrNameId = SqliteHelper.GetInt64(dataReader, "AttrNameId", 0);
								// Rows without a positive AttrNameId are ignored. A positive
								// AttrValueId makes an id-valued property, otherwise the free-text
								// AttrValue is used, so row (10, 0, "cotton") becomes a text
								// property.
								if (attrNameId > 0)
								{
									long attrValueId = SqliteHelper.GetInt64(dataReader, "AttrValueId", 0);
									if (attrValueId > 0)
									{
										propertyList.Add(new AliProductProperty(attrNameId, attrValueId));
									}
									else
									{
										propertyList.Add(new AliProductProperty(attrNameId, SqliteHelper.GetString(dataReader, "AttrValue")));
									}
								}
							}
						}
						// Assigns the last group, which no boundary follows. Products with no rows
						// keep their previous PropertyList.
						if (currentProduct != null) currentProduct.PropertyList = new ReadOnlyCollection<AliProductProperty>(propertyList);
					}
				}
			}
		}

		/// <summary>
		/// 获取自定义产品属性。
		/// </summary>
		/// <param name="connection">本地数据库连接。</param>
		/// <param name="productList">产品信息。</param>
		private void getProductCustomPropertyList(SQLiteConnection connection, List<AliProduct> productList)
		{
			// Same grouping scheme as category properties, but each row simply becomes a
			// name/value pair in SerialNumber order.
			if (productList != null && productList.Count > 0)
			{
				StringBuilder sqlstring = new StringBuilder();
				sqlstring.Append("SELECT * from AliProductCustomProperty");
				if (productList.Count == 1)
				{
					sqlstring.AppendFormat(" WHERE ProductLocalId = {0} order by SerialNumber", productList[0].ID);
				}
				else
				{
					sqlstring.Append(" order by ProductLocalId,SerialNumber");
				}
				using (SQLiteCommand cmd = new SQLiteCommand(sqlstring.ToString(), connection))
				{
					using (SQLiteDataReader dataReader = cmd.ExecuteReader())
					{
						AliProduct product = null;
						List<AliProductCustomProperty> customPropertyList = null;
						while (dataReader.Read())
						{
							long localId = SqliteHelper.GetInt64(dataReader, "ProductLocalId", 0);
							if (localId > 0)
							{
								if (product == null || product.ID != localId)
								{
									if (product != null) product.CustomPropertyList = new ReadOnlyCollection<AliProductCustomProperty>(customPropertyList);
									product = productList.FirstOrDefault(p => p.ID == localId);
									customPropertyList = new List<AliProductCustomProperty>();
								}
								// No validation is applied, so rows with empty names or values are
								// kept as stored.
								customPropertyList.Add(new AliProductCustomProperty
								{
									Name = SqliteHelper.GetString(dataReader, "AttrName"),
									Value = SqliteHelper.GetString(dataReader, "AttrValue")
								});
							}
						}
						if (product != null) product.CustomPropertyList = new ReadOnlyCollection<AliProductCustomProperty>(customPropertyList);
					}
				}
			}
		}

		/// <summary>
		/// 获取产品来源。
		/// </summary>
		/// <param name="connection">本地数据库连接。</param>
		/// <param name="productList">产品集合。</param>
		private void getProdcutSourceList(SQLiteConnection connection, List<AliProduct> productList)
		{
			// Same logic as the AliProductItem overload: one query or a full ordered read, then
			// contiguous rows grouped by online id.
			if (productList == null
				|| productList.Count == 0
				|| (productList.Count == 1 && productList[0].ProductId == null))
				return;
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select ID,TITLE,URI,REMARK,PRODUCTID FROM ALI_PRODUCT_SOURCE");
			if (productList.Count == 1)
			{
				strSql.AppendFormat(" where PRODUCTID={0}", productList[0].ProductId);
			}
			else
			{
				strSql.Append(" order by ProductId");
			}
			using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), connection))
			{
				using (SQLiteDataReader dataReader = cmd.ExecuteReader())
				{
					AliProduct product = null;
					List<AliProductSource> productSourceeList = null;
					while (dataReader.Read())
					{
						long productId = SqliteHelper.GetInt64(dataReader, "PRODUCTID", 0);
						if (productId > 0)
						{
							if (product == null || product.ProductId != productId)
							{
								if (product != null) product.SourceList = productSourceeList.ToArray();
								product = productList.FirstOrDefault(p => p.ProductId == productId);
								productSourceeList = new List<AliProductSource>();
							}
							productSourceeList.Add(getProductSource(dataReader));
						}
					}
					if (product != null)
					{
						product.SourceList = productSourceeList.ToArray();
					}
					return;
				}
			}
		}

		/// <summary>
		/// Maps one ALI_PRODUCT_SOURCE row. An empty ID column gives Guid.Empty.
		/// </summary>
		private static AliProductSource getProductSource(SQLiteDataReader dataReader)
		{
			return new AliProductSource
			{
				Id = SqliteHelper.GetGuid(dataReader, "ID", Guid.Empty),
				Title = SqliteHelper.GetString(dataReader, "TITLE"),
				Uri = SqliteHelper.GetString(dataReader, "URI"),
				Remark = SqliteHelper.GetString(dataReader, "REMARK")
			};
		}

		/// <summary>
		/// 获取产品面料成分。
		/// </summary>
		/// <param name="connection">本地数据库连接。</param>
		/// <param name="productList">产品信息。</param>
		private void getProductRefrenceList(SQLiteConnection connection, List<AliProduct> productList)
		{
			// A single unpublished product has no reference row to look for, because references
			// are keyed by online id.
			if (productList == null
				|| productList.Count == 0
				|| (productList.Count == 1 && productList[0].ProductId == null))
			{
				return;
			}
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select * FROM ALI_PRODUCT_REFRENCE");
			if (productList.Count == 1)
			{
				// With one product at most one reference row is read, and otherwise every
				// reference row is scanned and matched by online id.
				strSql.AppendFormat(" where PRODUCT_ID={0} limit 1;", productList[0].ProductId);
			}
			else
			{
				strSql.Append(" order by PRODUCT_ID;");
			}
			using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), connection))
			{
				using (SQLiteDataReader dataReader = cmd.ExecuteReader())
				{
					while (dataReader.Read())
					{
						long productId = SqliteHelper.GetInt64(dataReader, "PRODUCT_ID", 0);
						if (productId > 0)
						{
							AliProduct product = productList.FirstOrDefault(p => p.ProductId == productId);
							if (product != null)
							{
								// Copy merges the stored values into the product's existing
								// ProductRefrence object instead of replacing it.
								product.ProductRefrence.Copy(getProductRefrence(dataReader));
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Maps one ALI_PRODUCT_REFRENCE row. These are the columns saveProductRefrence writes, and
		/// UPDATETIME holds the time of the last write.
		/// </summary>
		private AliProductRefrence getProductRefrence(SQLiteDataReader dataReader)
		{
			return new AliProductRefrence
			{
				TradeName = SqliteHelper.GetString(dataReader, "TRADE_NAME"),
				TradeNameCN = SqliteHelper.GetString(dataReader, "TRADENAMECN"),
				CostPrice = SqliteHelper.GetDecimal(dataReader, "COSTPRICE"),
				DeclarePrice = SqliteHelper.GetDouble(dataReader, "DECLARE_PRICE"),
				DeclareWeight = SqliteHelper.GetDouble(dataReader, "DECLARE_WEIGHT"),
				Remark = SqliteHelper.GetString(dataReader, "REMARK"),
				UpdateTime = SqliteHelper.GetDateTime(dataReader, "UPDATETIME")
			};
		}

		/// <summary>
		/// 获取产品SKU属性。
		/// </summary>
		/// <param name="connection">本地数据库连接。</param>
		/// <param name="productList">产品信息。</param>
		private void getProdcutSkuProperiesList(SQLiteConnection connection, List<AliProduct> productList)
		{
			// Loads SKU properties grouped by local id in ORDER_NUM order, the index that
			// saveProductSkuPropertyList stores.
			if (productList == null || productList.Count == 0)
			{
				return;
			}
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select * from ALI_SKU_PROPERTY");
			if (productList.Count == 1)
			{
				strSql.AppendFormat(" where PRO_LOCAL_ID={0} order by ORDER_NUM", productList[0].ID);
			}
			else
			{
				strSql.Append(" order by PRO_LOCAL_ID, ORDER_NUM");
			}
			using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), connection))
			{
				using (SQLiteDataReader dataReader = cmd.ExecuteReader())
				{
					AliProduct currentProduct = null;
					List<AliProductSkuProperty> skuPropertyList = null;
					while (dataReader.Read())
					{
						long localId = SqliteHelper.GetInt64(dataReader, "PRO_LOCAL_ID", 0);
						if (localId > 0)
						{
							if (currentProduct == null || currentProduct.ID != localId)
							{
								if (currentProduct != null && skuPropertyList != null)
								{
									currentProduct.SkuPropertyList = new ReadOnlyCollection<AliProductSkuProperty>(skuPropertyList);
								}
								currentProduct = productList.FirstOrDefault(p => p.ID == localId);
								skuPropertyList = new List<AliProductSkuProperty>();
							}

							// The SKU property Guid identifies the property, and SKU price rows
							// refer to it through their SKU_PROPERTIES list.
							Guid skuPropertyId = SqliteHelper.GetGuid(dataReader, "SKU_PROPERTY_ID", Guid.Empty);
							long attrid = SqliteHelper.GetInt64(dataReader, "ATTR_ID", 0);
							long propertyValueId = (SqliteHelper.GetInt64(dataReader, "PROPERTY_VALUE_ID", 0));

							var aliPro = new AliProductSkuProperty(skuPropertyId, attrid, propertyValueId);
							aliPro.CustomAttrValue = SqliteHelper.GetString(dataReader, "DEFINITION_NAME");
							var imagePath = SqliteHelper.GetString(dataReader, "SkuImageURL");
							// Rows written by the current save code have SkuImageURL, a relative
							// path made absolute here. Older rows fall back to the SKU_IMAGE
							// column, which the current save always leaves null.
							if (string.IsNullOrWhiteSpace(imagePath))
							{
								//兼容老版本的 SKU 属性图片，Image数据列。
								aliPro.CustomImage = AliProductImage.Create(SqliteHelper.GetString(dataReader, "SKU_IMAGE"));
							}
							else
							{//现在的版本是存储ImageURLs。
								aliPro.CustomImage = AliProductImage.Create(this._imageHelper.GetAbsolutePath(imagePath));
							}

							skuPropertyList.Add(aliPro);
						}
					}
					// Assigns the last group, which no boundary follows.
					if (currentProduct != null && skuPropertyList != null)
					{
						currentProduct.SkuPropertyList = new ReadOnlyCollection<AliProductSkuProperty>(skuPropertyList);
					}
				}
			}
		}

		/// <summary>
		/// 获取产品SKU价格。
		/// </summary>
		/// <param name="connection">本地数据库连接。</param>
		/// <param name="productList">产品信息。</param>
		private void getProdcutSkuPriceList(SQLiteConnection connection, List<AliProduct> productList)
		{
			// Loads SKU prices in ORDER_NUM order. It requires SKU properties to be loaded
			// already, because each price row refers to them by Guid.
			if (productList == null || productList.Count == 0)
			{
				return;
			}
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select * from ALI_PRODUCT_SKU");
			if (productList.Count == 1)
			{
				strSql.AppendFormat(" where PRO_LOCAL_ID={0} order by ORDER_NUM", productList[0].ID);
			}
			else
			{
				strSql.Append(" order by PRO_LOCAL_ID, ORDER_NUM");
			}
			using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), connection))
			{
				using (SQLiteDataReader dataReader = cmd.ExecuteReader())
				{
					AliProduct currentProduct = null;
					List<AliProductSkuPrice> skuPriceList = null;

					while (dataReader.Read())
					{
						long localId = SqliteHelper.GetInt64(dataReader, "PRO_LOCAL_ID", 0);
						if (localId > 0)
						{
							if (currentProduct == null || currentProduct.ID != localId)
							{
								if (skuPriceList != null && currentProduct != null)
								{
									currentProduct.SkuPriceList = new ReadOnlyCollection<AliProductSkuPrice>(skuPriceList);
								}
								currentProduct = productList.FirstOrDefault(p => p.ID == localId);
								skuPriceList = new List<AliProductSkuPrice>();
							}

							// Rows of products not in productList are skipped entirely.
							if (currentProduct != null)
							{
								string skuPropertiesIdString = SqliteHelper.GetString(dataReader, "SKU_PROPERTIES");

								if (!string.IsNullOrWhiteSpace(skuPropertiesIdString))
								{
									// SKU_PROPERTIES holds comma-separated Guids written by
									// saveProductSkuPriceList. "g1,g2", where only g1 exists on
									// the product, yields a price tied to g1 alone.
									string[] skuPropertiesIds = skuPropertiesIdString.Split(',');
									List<AliProductSkuProperty> skuPropertyList = new List<AliProductSkuProperty>();
									foreach (string i in skuPropertiesIds)
									{
										Guid skuPropertyId;
										// An id is kept only if it parses as a Guid and matches a
										// loaded SKU property. Unparsable or unknown ids are
										// dropped silently.
										if (Guid.TryParse(i, out skuPropertyId) &&
											currentProduct.SkuPropertyList?.FirstOrDefault(p => p.Id == skuPropertyId) is AliProductSkuProperty skuProperty)
										{
											skuPropertyList.Add(skuProperty);
										}
									}

									// A price row whose ids all fail to match is discarded rather
									// than kept with no properties.
									if (skuPropertyList.Count > 0)
									{
										var aliProSkuPrice = new AliProductSkuPrice(skuPropertyList);
										aliProSkuPrice.SkuPrice = SqliteHelper.GetDouble(dataReader, "SKU_PRICE", 0);
										aliProSkuPrice.SkuCode = SqliteHelper.GetString(dataReader, "SKU_CODE");
										aliProSkuPrice.IpmSkuStock = SqliteHelper.GetInt64(dataReader, "IpmSkuStock", 0);
										skuPriceList.Add(aliProSkuPrice);
									}
								}
							}
						}
					}
					if (skuPriceList != null && currentProduct != null)
					{
						currentProduct.SkuPriceList = new ReadOnlyCollection<AliProductSkuPrice>(skuPriceList);
					}
				}
			}
		}

		/// <summary>
		/// 获取产品的商品主图集合。
		/// </summary>
		/// <param name="imageURLs">主图URL，用换行分割。</param>
		/// <param name="oldImages">主图URL，用";"分割。</param>
		/// <returns></returns>
		private AliProductImage[] getProductImages(string imageURLs, string oldImages)
		{
			// Builds the main image list from the two stored formats, preferring the newer
			// ImageURLs column. It returns null when both columns are blank.
			string[] images;
			if (string.IsNullOrWhiteSpace(imageURLs))
			{
				if (!string.IsNullOrWhiteSpace(oldImages))
				{
					// Legacy IMAGES entries are split on ';' and kept as is, without path
					// conversion. Entries that are integers are later resolved through Ali_Image
					// by getProductListForImages.
					images = oldImages.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				}
				else
					return null;
			}
			else
			{
				// ImageURLs entries are separated by "\r\n", the same separator
				// getSqlParamterValueForImages writes, and each relative path is made absolute.
				images = imageURLs.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < images.Length; i++)
				{
					images[i] = this._imageHelper.GetAbsolutePath(images[i]);
				}
			}
			return AliProductImage.Create(images);
		}

		/// <summary>
		///  获取产品图片。
		/// </summary>
		/// <param name="connection">本地数据库连接。</param>
		/// <param name="productList">产品集合。</param>
		/// <param name="isSummary">是否只查询产品概述信息。即只查询产品集合中产品的主图和名称，不查询其他信息。</param>
		private void getProductListForImages(SQLiteConnection connection, List<AliProduct> productList, bool isSummary)
		{
			// Resolves image entries whose URI is an integer by looking the id up in Ali_Image.
			// Non-integer URIs are kept.
			int intId;
			// Summary mode keeps a single image. The first integer entry that resolves replaces
			// the whole Images array, and if none resolves the array is left unchanged.
			if (isSummary)
			{
				foreach (AliProduct item in productList)
				{
					if (item.Images == null || item.Images.Length == 0)
					{
						continue;
					}
					foreach (AliProductImage imgItem in item.Images)
					{
						if (int.TryParse(imgItem.ImageUri, out intId))
						{
							var result = AliProductImage.Create(getImageById(connection, intId));
							if (result != null)
							{
								item.Images = new[] { result };
								break;
							}
						}
					}
				}
			}
			else
			{
				// Full mode rebuilds the array in order: blank URIs are dropped, integer ids that
				// resolve are replaced by the resolved image, unresolved ids are dropped, and
				// other URIs stay unchanged.
				foreach (AliProduct item in productList)
				{
					if (item.Images != null && item.Images.Length > 0)
					{
						List<AliProductImage> images = new List<AliProductImage>();
						foreach (AliProductImage imgItem in item.Images)
						{
							if (!string.IsNullOrWhiteSpace(imgItem.ImageUri))
							{
								if (int.TryParse(imgItem.ImageUri, out intId))
								{
									var result = AliProductImage.Create(getImageById(connection, intId));
									if (result != null)
										images.Add(result);
								}
								else
								{
									images.Add(imgItem);
								}
							}
						}
						item.Images = images.ToArray();
					}
					// SKU property images with an integer URI are resolved the same way, each
					// replaced by the Create result of the lookup.
					if (item.SkuPropertyList != null)
					{
						foreach (AliProductSkuProperty pro in item.SkuPropertyList)
						{
							if (pro.CustomImage != null && int.TryParse(pro.CustomImage.ImageUri, out intId))
							{
								pro.CustomImage = AliProductImage.Create(getImageById(connection, intId));
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 根据图片Id获取图片。
		/// </summary>
		/// <param name="connection">本地数据库连接。</param>
		/// <param name="imgId">图片编号。</param>
		/// <returns>返回图片。</returns>
		private string getImageById(SQLiteConnection connection, int imgId)
		{
			// Ids of zero or below skip the query and return null.
			if (imgId > 0)
			{
				using (SQLiteCommand cmd = new SQLiteCommand(
					string.Format(
						"select * from Ali_Image where image_id={0} limit 1",
						imgId),
						connection))
				{
					using (SQLiteDataReader dataReader = cmd.ExecuteReader())
					{
						if (dataReader.Read())
						{
							Uri oldUri;
							// The URL column is used when it forms an absolute URI and, for a file
							// URI, the file still exists locally. A remote URI is returned without
							// any check.
							if (Uri.TryCreate(SqliteHelper.GetString(dataReader, "URL").CompletionUri(), UriKind.Absolute, out oldUri))
							{
								if (!oldUri.IsFile || System.IO.File.Exists(oldUri.LocalPath))
								{
									return oldUri.AbsoluteUri;
								}
							}

							// Otherwise the stored local file name is turned into an absolute path
							// through the image helper, and null is returned when that is blank
							// too.
							string localFileName = SqliteHelper.GetString(dataReader, "LOCAL_FILE_NAME");
							if (!string.IsNullOrWhiteSpace(localFileName))
							{
								return _imageHelper.GetAbsolutePath(localFileName);

							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// 根据字符串构造产品组对象。
		/// </summary>
		/// <param name="val">字符串值。可以为空或null。</param>
		/// <returns>产品组对象。如果输入的值为null，则返回值null。</returns>
		private SortReadOnlyCollection<long> getProductGroupIds(string val)
		{
			// Parses comma-separated group ids and skips entries that are not numbers, so "3,x,5"
			// yields 3 and 5.
			if (!string.IsNullOrEmpty(val))
			{
				string[] gids = val.Split(new char[] { ',' });
				List<long> target = new List<long>();
				long id;
				foreach (var item in gids)
				{
					if (long.TryParse(item, out id))
						target.Add(id);
				}
				// When no entry parses, null is returned rather than an empty collection, matching
				// the null that an empty column gives.
				if (target.Count > 0)
					return new SortReadOnlyCollection<long>(target);
			}
			return null;
		}

		/// <summary>
		/// 获取产品使用到的类目列表。
		/// </summary>
		/// <param name="localIds">本地编号数组。如果为null,则查询全部产品。</param>
		/// <returns>类目列表。</returns>
		private List<long> getUsedCategoryList(int[] localIds)
		{
			// Returns the distinct category ids in use. A missing category reads as 0 and can
			// appear in the list.
			List<long> result = new List<long>();
			using (SQLiteConnection connection = createSQLiteConnection())
			{
				connection.Open();
				try
				{
					string strSql = "select distinct category_id from ali_product";
					// Only null skips the filter. A non-null array always restricts the query to
					// its ids.
					if (localIds != null)
					{
						strSql += string.Format(" where pro_local_id in ({0})", string.Join<int>(",", localIds));
					}
					using (SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), connection))
					{
						using (SQLiteDataReader dataReader = cmd.ExecuteReader())
						{
							while (dataReader.Read())
							{
								result.Add(SqliteHelper.GetInt64(dataReader, "category_id", 0));
							}
							return result;
						}
					}
				}
				finally
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		/// 保存产品SKU价格信息。
		/// </summary>
		/// <param name="transaction">事务。</param>
		/// <param name="localId">产品本地编号。</param>
		/// <param name="skuPriceList">SKU价格集合。</param>
		private void saveProductSkuPriceList(SQLiteTransaction transaction, int localId, ReadOnlyCollection<AliProductSkuPrice> skuPriceList)
		{
			// Deletes the product's SKU price rows first, so the insert below leaves exactly the
			// given list. A null list leaves the product without SKU rows.
			using (SQLiteCommand cmd = new SQLiteCommand(
				string.Format("delete from ALI_PRODUCT_SKU where PRO_LOCAL_ID = {0};", localId),
				transaction.Connection,
				transaction))
			{
				cmd.ExecuteNonQuery();
				// The delete command is reused for the inserts: its text is replaced, the
				// parameters are added once, and their values are rebound per row.
				if (skuPriceList != null)
				{
					cmd.CommandText = "insert into ALI_PRODUCT_SKU (PRO_LOCAL_ID, SKU_PRICE, SKU_CODE, SKU_PROPERTIES,IpmSkuStock, ORDER_NUM) values (@PRO_LOCAL_ID, @SKU_PRICE, @SKU_CODE, @SKU_PROPERTIES, @IpmSkuStock, @ORDER_NUM)";
					cmd.Parameters.Add(new SQLiteParameter("@PRO_LOCAL_ID", DbType.Int64) { Value = localId });
					cmd.Parameters.Add(new SQLiteParameter("@SKU_PRICE", DbType.Double));
					cmd.Parameters.Add(new SQLiteParameter("@SKU_CODE", DbType.String, 20));
					cmd.Parameters.Add(new SQLiteParameter("@SKU_PROPERTIES", DbType.String, 500));
					cmd.Parameters.Add(new SQLiteParameter("@IpmSkuStock", DbType.Int64));
					cmd.Parameters.Add(new SQLiteParameter("@ORDER_NUM", DbType.Int64));
					for (int i = 0; i < skuPriceList.Count; i++)
					{
						cmd.Parameters["@SKU_PRICE"].Value = skuPriceList[i].SkuPrice;
						cmd.Parameters["@SKU_CODE"].Value = skuPriceList[i].SkuCode.ToSqlParamterValue();
						// The SKU property Guids are stored comma-joined. getProdcutSkuPriceList
						// splits them back and matches them against the saved SKU properties.
						cmd.Parameters["@SKU_PROPERTIES"].Value = string.Join(",", skuPriceList[i].SkuPropertyList.Select(pro => pro.Id.ToString()));
						cmd.Parameters["@IpmSkuStock"].Value = skuPriceList[i].IpmSkuStock;
						// ORDER_NUM is the list index, so reading by ORDER_NUM returns the list in
						// its saved order.
						cmd.Parameters["@ORDER_NUM"].Value = i;
						cmd.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// 保存产品SKU属性信息。
		/// </summary>
		/// <param name="transaction">事务。</param>
		/// <param name="localId">产品本地编号。</param>
		/// <param name="skuPropertyList">SKU属性集合。</param>
		private void saveProductSkuPropertyList(SQLiteTransaction transaction, int localId, ReadOnlyCollection<AliProductSkuProperty> skuPropertyList)
		{
			// Replaces the product's SKU property rows the same way, deleting then inserting with
			// ORDER_NUM set to the list index.
			using (SQLiteCommand cmd = new SQLiteCommand(
				string.Format("delete from ALI_SKU_PROPERTY where PRO_LOCAL_ID = {0};", localId),
				transaction.Connection,
				transaction))
			{
				cmd.ExecuteNonQuery();
				if (skuPropertyList != null)
				{
					cmd.CommandText = "insert into ALI_SKU_PROPERTY (PRO_LOCAL_ID, SKU_PROPERTY_ID, ATTR_ID, PROPERTY_VALUE_ID, DEFINITION_NAME, SKU_IMAGE, SkuImageURL, ORDER_NUM) values (@PRO_LOCAL_ID,@SKU_PROPERTY_ID,@ATTR_ID,@PROPERTY_VALUE_ID,@DEFINITION_NAME,@SKU_IMAGE,@SkuImageURL,@ORDER_NUM)";
					cmd.Parameters.Add(new SQLiteParameter("@PRO_LOCAL_ID", DbType.Int64) { Value = localId });
					cmd.Parameters.Add(new SQLiteParameter("@SKU_PROPERTY_ID", DbType.Guid));
					cmd.Parameters.Add(new SQLiteParameter("@ATTR_ID", DbType.Int64));
					cmd.Parameters.Add(new SQLiteParameter("@PROPERTY_VALUE_ID", DbType.Int64));
					cmd.Parameters.Add(new SQLiteParameter("@DEFINITION_NAME", DbType.String, 20));
					cmd.Parameters.Add(new SQLiteParameter("@SKU_IMAGE", DbType.String, 300));
					cmd.Parameters.Add(new SQLiteParameter("@SkuImageURL", DbType.String, 1000));
					cmd.Parameters.Add(new SQLiteParameter("@ORDER_NUM", DbType.Int64));
					for (int i = 0; i < skuPropertyList.Count; i++)
					{
						cmd.Parameters["@SKU_PROPERTY_ID"].Value = skuPropertyList[i].Id;
						cmd.Parameters["@ATTR_ID"].Value = skuPropertyList[i].AttrId;
						cmd.Parameters["@PROPERTY_VALUE_ID"].Value = skuPropertyList[i].AttrValueId;
						cmd.Parameters["@DEFINITION_NAME"].Value = skuPropertyList[i].CustomAttrValue.ToSqlParamterValue();
						// The legacy SKU_IMAGE column is always written as null. The image goes to
						// SkuImageURL as a relative path, which the reader prefers.
						cmd.Parameters["@SKU_IMAGE"].Value = DBNull.Value;

						if (skuPropertyList[i].CustomImage == null)
							cmd.Parameters["@SkuImageURL"].Value = DBNull.Value;
						else
							cmd.Parameters["@SkuImageURL"].Value = this._imageHelper.GetRelativePath(skuPropertyList[i].CustomImage.ImageUri);
						cmd.Parameters["@ORDER_NUM"].Value = i;
						cmd.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// 保存产品属性信息。
		/// </summary>
		/// <param name="transaction">事务。</param>
		/// <param name="localId">产品本地编号。</param>
		/// <param name="propertyList">产品属性集合。</param>
		private void saveProductPropertyList(SQLiteTransaction transaction, int localId, ReadOnlyCollection<AliProductProperty> propertyList)
		{
			// Replaces the category property rows. SerialNumber records the list position that the
			// reader orders by.
			using (SQLiteCommand cmd = new SQLiteCommand(
				string.Format("delete from AliProductProperty where ProductLocalId = {0};", localId),
				transaction.Connection,
				transaction))
			{
				cmd.ExecuteNonQuery();
				if (propertyList != null)
				{
					cmd.CommandText = "insert into AliProductProperty (ProductLocalId,SerialNumber,AttrNameId,AttrValueId,AttrValue) values (@ProductLocalId,@SerialNumber,@AttrNameId,@AttrValueId,@AttrValue)";
					cmd.Parameters.Add(new SQLiteParameter("@ProductLocalId", DbType.Int64) { Value = localId });
					cmd.Parameters.Add(new SQLiteParameter("@SerialNumber", DbType.Int64));
					cmd.Parameters.Add(new SQLiteParameter("@AttrNameId", DbType.Int64));
					cmd.Parameters.Add(new SQLiteParameter("@AttrValueId", DbType.Int64));
					cmd.Parameters.Add(new SQLiteParameter("@AttrValue", DbType.String, 100));
					for (int i = 0; i < propertyList.Count; i++)
					{
						cmd.Parameters["@SerialNumber"].Value = i;
						cmd.Parameters["@AttrNameId"].Value = propertyList[i].AttrId;
						// An id-valued property and a text-valued one share the row. The reader
						// chooses between them by whether AttrValueId is positive.
						cmd.Parameters["@AttrValueId"].Value = propertyList[i].AttrValueId.ToSqlParamterValue();
						cmd.Parameters["@AttrValue"].Value = propertyList[i].AttrValue.ToSqlParamterValue();
						cmd.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// 保存产品自定义属性信息。
		/// </summary>
		/// <param name="transaction">事务。</param>
		/// <param name="localId">产品本地编号。</param>
		/// <param name="customPropertyList">产品自定义属性集合。</param>
		private void saveProductCustomPropertyList(SQLiteTransaction transaction, int localId, ReadOnlyCollection<AliProductCustomProperty> customPropertyList)
		{
			// Replaces the custom property rows, with SerialNumber holding the list position.
			using (SQLiteCommand cmd = new SQLiteCommand(
				string.Format("delete from AliProductCustomProperty where ProductLocalId = {0};", localId),
				transaction.Connection,
				transaction))
			{
				cmd.ExecuteNonQuery();
				if (customPropertyList != null)
				{
					cmd.CommandText = "insert into AliProductCustomProperty (ProductLocalId,SerialNumber,AttrName,AttrValue) values (@ProductLocalId,@SerialNumber,@AttrName,@AttrValue)";
					cmd.Parameters.Add(new SQLiteParameter("@ProductLocalId", DbType.Int64) { Value = localId });
					cmd.Parameters.Add(new SQLiteParameter("@SerialNumber", DbType.Int64));
					cmd.Parameters.Add(new SQLiteParameter("@AttrName", DbType.String, 100));
					cmd.Parameters.Add(new SQLiteParameter("@AttrValue", DbType.String, 100));
					for (int i = 0; i < customPropertyList.Count; i++)
					{
						cmd.Parameters["@SerialNumber"].Value = i;
						cmd.Parameters["@AttrName"].Value = customPropertyList[i].Name;
						cmd.Parameters["@AttrValue"].Value = customPropertyList[i].Value;
						cmd.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// 保存产品来源。
		/// </summary>
		/// <param name="transaction">事务。</param>
		/// <param name="productSourceList">产品来源集合。</param>
		private void saveProductSourceList(SQLiteTransaction transaction, long productId, AliProductSource[] productSourceList)
		{
			// Source rows are keyed by online id and replaced wholesale, and a null array simply
			// removes them.
			using (SQLiteCommand cmd = new SQLiteCommand(
				string.Format("delete from ALI_PRODUCT_SOURCE where ProductId={0}", productId),
				transaction.Connection,
				transaction))
			{
				cmd.ExecuteNonQuery();
				if (productSourceList != null)
				{
					cmd.CommandText = "insert into ALI_PRODUCT_SOURCE(ID,TITLE,URI,REMARK,PRODUCTID) values (@ID,@TITLE,@URI,@REMARK,@PRODUCTID);";
					cmd.Parameters.Add(new SQLiteParameter("@ID", DbType.Guid));
					cmd.Parameters.Add(new SQLiteParameter("@TITLE", DbType.String, 500));
					cmd.Parameters.Add(new SQLiteParameter("@URI", DbType.String, 1000));
					cmd.Parameters.Add(new SQLiteParameter("@REMARK", DbType.String, 2000));
					cmd.Parameters.Add(new SQLiteParameter("@PRODUCTID", DbType.Int64) { Value = productId });
					for (int i = 0; i < productSourceList.Length; i++)
					{
						cmd.Parameters["@ID"].Value = productSourceList[i].Id;
						cmd.Parameters["@TITLE"].Value = productSourceList[i].Title.ToSqlParamterValue();
						cmd.Parameters["@URI"].Value = productSourceList[i].Uri.ToSqlParamterValue();
						cmd.Parameters["@REMARK"].Value = productSourceList[i].Remark.ToSqlParamterValue();
						cmd.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// 保存产品购买信息。
		/// </summary>
		/// <param name="transaction">事务。</param>
		/// <param name="productId">产品编号（产品在线编号）。</param>
		/// <param name="productRefrence">产品购买信息。</param>
		private bool saveProductRefrence(SQLiteTransaction transaction, long productId, AliProductRefrence productRefrence)
		{
			// Only zero is rejected here. The public callers pass the online id they were given,
			// while Save passes it only when it is positive.
			if (productId == 0)
				throw new ArgumentOutOfRangeException("productId");
			if (productRefrence == null)
				throw new ArgumentNullException("productRefrence");
			StringBuilder sqlstring = new StringBuilder();
			// REPLACE writes a single reference row per online id, overwriting any earlier values.
			sqlstring.Append("replace into ALI_PRODUCT_REFRENCE(");
			sqlstring.Append("PRODUCT_ID,TRADE_NAME,REMARK,UPDATETIME,COSTPRICE,DECLARE_PRICE,TRADENAMECN,DECLARE_WEIGHT)");
			sqlstring.Append(" values (");
			sqlstring.Append("@PRODUCT_ID,@TRADE_NAME,@REMARK,@UPDATETIME,@COSTPRICE,@DECLARE_PRICE,@TRADENAMECN,@DECLARE_WEIGHT)");
			// UPDATETIME is always set to the current local time, not to the reference's own
			// UpdateTime.
			SQLiteParameter[] param = new[]{
				new SQLiteParameter("@PRODUCT_ID",DbType.Int64,8){Value=productId},
				new SQLiteParameter("@TRADE_NAME",DbType.String,500){Value=productRefrence.TradeName.ToSqlParamterValue()},
				new SQLiteParameter("@REMARK",DbType.String,5000){Value=productRefrence.Remark.ToSqlParamterValue()},
				new SQLiteParameter("@UPDATETIME",DbType.Date){Value=DateTime.Now},
				new SQLiteParameter("@COSTPRICE",DbType.Decimal,8){Value=productRefrence.CostPrice.ToSqlParamterValue()},
				new SQLiteParameter("@DECLARE_PRICE",DbType.Decimal,8){Value=productRefrence.DeclarePrice.ToSqlParamterValue()},
				new SQLiteParameter("@TRADENAMECN",DbType.String,100){Value=productRefrence.TradeNameCN.ToSqlParamterValue()},
				new SQLiteParameter("@DECLARE_WEIGHT",DbType.Decimal,8){Value=productRefrence.DeclareWeight.ToSqlParamterValue()}
			};
			using (SQLiteCommand cmd = new SQLiteCommand(sqlstring.ToString(), transaction.Connection, transaction))
			{
				cmd.Parameters.AddRange(param);
				return cmd.ExecuteNonQuery() > 0;
			}
		}

		/// <summary>
		/// Published products keep the trade name in ALI_PRODUCT_REFRENCE, so the column gets null.
		/// A null or non-positive online id fails the comparison and stores the reference's value
		/// here.
		/// </summary>
		private object getSqlParamterValueForTradeName(long? productId, AliProductRefrence productRefrence)
		{
			if (productId > 0)
				return DBNull.Value;
			else
				return productRefrence.TradeName.ToSqlParamterValue();
		}

		/// <summary>
		/// Same rule as the trade name: the remark is stored in ALI_PRODUCT only while the product
		/// has no online id.
		/// </summary>
		private object getSqlParamterValueForRemark(long? productId, AliProductRefrence productRefrence)
		{
			if (productId > 0)
				return DBNull.Value;
			else
				return productRefrence.Remark.ToSqlParamterValue();
		}

		/// <summary>
		/// 获取更新时间。
		/// </summary>
		/// <param name="updateTime"></param>
		/// <returns></returns>
		private DateTime getSqlParamterValueForUpdateTime(DateTime updateTime)
		{
			// DateTime.MinValue marks an unset time and is replaced by the current time, so a new
			// product gets a real update date.
			if (updateTime == DateTime.MinValue)
				return DateTime.Now;
			return updateTime;
		}

		/// <summary>
		/// 获取非空的产品在线状态参数值。
		/// </summary>
		/// <param name="onlineStatus">产品在线状态。</param>
		/// <returns>产品在线状态。</returns>
		private object getSqlParamterValueForOnlineStatus(ProductOnlineState? onlineStatus)
		{
			// Converts the nullable state to its byte value, or to DBNull when it has no value, so
			// unpublished products store NULL and filters by state skip them.
			if (onlineStatus.HasValue)
				return (byte)onlineStatus.Value;
			else
				return DBNull.Value;
		}

		/// <summary>
		/// 获取产品来源。
		/// </summary>
		/// <param name="product">产品。</param>
		/// <returns>产品来源。</returns>
		private object getSqlParamterValueForSource(AliProduct product)
		{
			// Published products store no SOURCE text, since their sources live in
			// ALI_PRODUCT_SOURCE.
			if (product.ProductId > 0)
				return DBNull.Value;
			else if (product.SourceList != null && product.SourceList.Length > 0)
			{
				return product.SourceList[0].Uri;
			}
			// When there is no source list, Source is used only if it is a string, so any other
			// type is passed on as null.
			return SqliteHelper.ToSqlParamterValue(product.Source as string);
		}

		/// <summary>
		/// 获取产品分组。
		/// </summary>
		/// <param name="groupIds">产品分组。</param>
		/// <returns>产品分组字符串。</returns>
		private object getSqlParamterValueForGroupIds(SortReadOnlyCollection<long> groupIds)
		{
			// Joins the group ids with ',', the format getProductGroupIds parses. An empty or null
			// collection stores NULL.
			if (groupIds != null && groupIds.Count > 0)
			{
				return string.Join<long>(",", groupIds);
			}
			return DBNull.Value;
		}

		/// <summary>
		/// 获取产品主图的相对路径，用换行分割。
		/// </summary>
		/// <param name="imageUris">产品主图集合。</param>
		/// <returns>产品主图字符串。</returns>
		private object getSqlParamterValueForImages(AliProductImage[] imageUris)
		{
			// Joins the relative paths of the non-null images with "\r\n". Images a, null, b give
			// "a\r\nb".
			if (imageUris != null && imageUris.Length > 0)
			{
				StringBuilder target = new StringBuilder();
				// isFirst places the separator only between written entries and also detects that
				// nothing was written, in which case NULL is stored instead of an empty string.
				bool isFirst = true;
				string separator = "\r\n";
				foreach (AliProductImage image in imageUris)
				{
					if (image != null)
					{
						if (isFirst)
							isFirst = false;
						else
							target.Append(separator);
						target.Append(this._imageHelper.GetRelativePath(image.ImageUri));
					}
				}
				if (!isFirst)
					return target.ToString();
			}
			return DBNull.Value;
		}

		/// <summary>
		/// 获取指定的SKU的价格。
		/// </summary>
		/// <param name="product">产品</param>
		public void GetProductSkuPrice(AliProduct product, Field field)
		{
			// Refreshes the given product in place with its stored property lists. It uses a
			// one-item list so the same loaders as the bulk read can run.
			using (var connection = createSQLiteConnection())
			{
				connection.Open();
				try
				{
					List<AliProduct> products = new List<AliProduct> { product };
					this.getProductPropertyList(connection, products);
					this.getProductCustomPropertyList(connection, products);
					// When the field is "productCategoryAttributes", only the two property lists
					// are reloaded and the SKU data already on the product is kept.
					if (field.SmtName != "productCategoryAttributes")
					{
						this.getProdcutSkuProperiesList(connection, products);
						this.getProdcutSkuPriceList(connection, products);
					}
				}
				catch (Exception e)
				{
					throw e;
				}
				finally
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		/// 添加产品运营信息。
		/// </summary>
		/// <param name="product">产品对象。</param>
		public bool SaveProductBusinessInfo(AliProductItem product, AliProEverydayBusinessInfo[] model)
		{
			// Replaces all stored daily business rows of one product in a transaction. It does not
			// take the shop's wait handle.
			using (SQLiteConnection connection = createSQLiteConnection())
			{
				connection.Open();
				using (SQLiteTransaction transaction = connection.BeginTransaction())
				{ 
					try
					{
						// The delete removes the product's earlier days first, so afterwards the
						// table holds exactly the days in model.
						using (SQLiteCommand cmd = new SQLiteCommand(string.Format("delete from ProEverydayBusiness where ProductLocalID={0}", product.ID), connection, transaction))
						{
							cmd.CommandType = CommandType.Text;
							cmd.ExecuteNonQuery();
						}
					
						StringBuilder sqlstring = new StringBuilder();
						sqlstring.Append("REPLACE into ProEverydayBusiness(");
						sqlstring.Append("ProductLocalID, ProductID, Day, RefundAmt, ExpCnt, TotalPv, SrhClickRate, CookieCnt, StoreOldCookieCnt, AvgStayTime, OrderCnt, OrderByrCnt, VstCrtByrRate, PayAmt, StoreOldBuyerCrtCnt, StoreOldOrderBuyerCnt, OldVstCrtByrRate, StoreOldBuyerPayamt, PayOrderCnt, PayByrCnt, StoreOldBuyerPayCnt, StoreOldBuyerCnt, RiskAmt, ClickGwcCnt, ClickGwcByrCnt, ClickScjCnt, ClickScjByrCnt ");
						sqlstring.Append(") values (");
						sqlstring.Append("@ProductLocalID, @ProductID, @Day, @RefundAmt, @ExpCnt, @TotalPv, @SrhClickRate, @CookieCnt, @StoreOldCookieCnt, @AvgStayTime, @OrderCnt, @OrderByrCnt, @VstCrtByrRate, @PayAmt, @StoreOldBuyerCrtCnt, @StoreOldOrderBuyerCnt, @OldVstCrtByrRate, @StoreOldBuyerPayamt, @PayOrderCnt, @PayByrCnt, @StoreOldBuyerPayCnt, @StoreOldBuyerCnt, @RiskAmt, @ClickGwcCnt, @ClickGwcByrCnt, @ClickScjCnt, @ClickScjByrCnt ");
						sqlstring.Append("); ");

						// A new command with fresh parameters is built for each day. A duplicate
						// day is handled by REPLACE according to the table's uniqueness
						// constraints.
						foreach (var item in model)
						{
							SQLiteParameter[] param = new[]{
						  new SQLiteParameter("@ProductLocalID",DbType.Int32){Value=product.ID},
						  new SQLiteParameter("@ProductID",DbType.Int64){Value=product.ProductId},
						  new SQLiteParameter("@Day",DbType.DateTime){Value=item.Date},
						  new SQLiteParameter("@RefundAmt",DbType.Double){Value=item.RefundAmt},
						  new SQLiteParameter("@ExpCnt",DbType.Int32){Value=item.ExpCnt},
						  new SQLiteParameter("@TotalPv",DbType.Int32){Value=item.TotalPv},
						  new SQLiteParameter("@SrhClickRate",DbType.Double){Value=item.SrhClickRate},
						  new SQLiteParameter("@CookieCnt",DbType.Int32){Value=item.CookieCnt},
						  new SQLiteParameter("@StoreOldCookieCnt",DbType.Int32){Value=item.StoreOldCookieCnt},
						  new SQLiteParameter("@AvgStayTime",DbType.Double){Value=item.AvgStayTime},
						  new SQLiteParameter("@OrderCnt",DbType.Int32){Value=item.OrderCnt},
						  new SQLiteParameter("@OrderByrCnt",DbType.Int32){Value=item.OrderByrCnt},
						  new SQLiteParameter("@VstCrtByrRate",DbType.Double){Value=item.VstCrtByrRate},
						  new SQLiteParameter("@PayAmt",DbType.Double){Value=item.PayAmt},
						  new SQLiteParameter("@StoreOldBuyerCrtCnt",DbType.Int32){Value=item.StoreOldBuyerCrtCnt},
						  new SQLiteParameter("@StoreOldOrderBuyerCnt",DbType.Int32){Value=item.StoreOldOrderBuyerCnt},
						  new SQLiteParameter("@OldVstCrtByrRate",DbType.Double){Value=item.OldVstCrtByrRate},
						  new SQLiteParameter("@StoreOldBuyerPayamt",DbType.Double){Value=item.StoreOldBuyerPayamt},
						  new SQLiteParameter("@PayOrderCnt",DbType.Int32){Value=item.PayOrderCnt},
						  new SQLiteParameter("@PayByrCnt",DbType.Int32){Value=item.PayByrCnt},
						  new SQLiteParameter("@StoreOldBuyerPayCnt",DbType.Int32){Value=item.StoreOldBuyerPayCnt},
						  new SQLiteParameter("@StoreOldBuyerCnt",DbType.Int32){Value=item.StoreOldBuyerCnt},
						  new SQLiteParameter("@RiskAmt",DbType.Double){Value=item.RiskAmt},
						  new SQLiteParameter("@ClickGwcCnt",DbType.Int32){Value=item.ClickGwcCnt},
						  new SQLiteParameter("@ClickGwcByrCnt",DbType.Int32){Value=item.ClickGwcByrCnt},
						  new SQLiteParameter("@ClickScjCnt",DbType.Int32){Value=item.ClickScjCnt},
						  new SQLiteParameter("@ClickScjByrCnt",DbType.Int32){Value=item.ClickScjByrCnt}
						};
							using (SQLiteCommand cmd = new SQLiteCommand(sqlstring.ToString(), connection, transaction))
							{
								cmd.CommandType = CommandType.Text;
								cmd.Parameters.AddRange(param);
								cmd.ExecuteNonQuery();
							}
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
						connection.Close();
					}
				}
			}
		}

		/// <summary>
		/// 保存产品病症。
		/// </summary>
		/// <param name="product">产品。</param>
		public void SaveProductDiagnosis(AliProductItem product)
		{
			// Rewrites only the Diagnosis column of one product, under the shop handle and a
			// transaction.
			DBLock.WaitOne();
			try
			{
				using (SQLiteConnection connection = createSQLiteConnection())
				{
					connection.Open();
					using (SQLiteTransaction transaction = connection.BeginTransaction())
					{
						try
						{
							// A null diagnosis is stored as an empty string, which the readers
							// turn back into null.
							string diagnosis = product.Diagnosis == null ? "" : SerializeHelper.Serialize(product.Diagnosis, SerializeType.Json);
							string sqlstring = "update ali_product set Diagnosis = @Diagnosis where PRO_LOCAL_ID= @PRO_LOCAL_ID;";
							SQLiteParameter[] param = new[]{
							  new SQLiteParameter("@Diagnosis",DbType.String){Value=diagnosis},
							  new SQLiteParameter("@PRO_LOCAL_ID",DbType.Int64){Value=product.ID}
						  };
							using (SQLiteCommand cmd = new SQLiteCommand(sqlstring.ToString(), connection, transaction))
							{
								cmd.Parameters.AddRange(param);
								cmd.ExecuteNonQuery();
							}
							transaction.Commit();
							return;
						}
						catch
						{
							transaction.Rollback();
							throw;
						}
						finally
						{
							connection.Close();
						}
					}
				}
			}
			finally
			{
				DBLock.Set();
			}
		}

		/// <summary>
		/// 批量设置Mark
		/// </summary>
		/// <param name="currentShop"></param>
		/// <param name="dict"></param>
		/// <returns></returns>
		public bool SetMark(OnlineShop currentShop, Dictionary<long, IList<MemberMark>> dict)
		{
			// Serializes through a monitor on the given shop object instead of the DBLock handle.
			// It also writes to that shop's ProductConnectionString, not to this instance's
			// current shop.
			Monitor.Enter(currentShop);
			try
			{
				using (SQLiteConnection connection = new SQLiteConnection(currentShop.ProductConnectionString))
				{
					connection.Open();
					using (SQLiteTransaction transaction = connection.BeginTransaction())
					{
						try
						{
							// Every key is a local id and every value its mark list. All updates
							// commit together, and any failure rolls back the whole batch.
							foreach (var item in dict)
							{
								setMark(item.Key, item.Value, transaction);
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
			finally
			{
				Monitor.Exit(currentShop);
			}
		}

		private void setMark(long Id, IEnumerable<MemberMark> markList, SQLiteTransaction transaction)
		{
			string mark = string.Empty;
			if (markList != null)
			{
				// Marks with SeqId 8 are left out, as in Save, and a null list stores an empty
				// string that clears the product's marks.
				mark = markList.Where(m=>m.SeqId!=8).ToArray().marksJion();
			}

			const string updateProSql = "update ALI_PRODUCT set Mark=@Mark  where PRO_LOCAL_ID=@PRO_LOCAL_ID;";
			StringBuilder sqlstring = new StringBuilder();
			sqlstring.Append(updateProSql);

			SqliteHelper.ExecuteNonQuery(transaction, CommandType.Text, sqlstring.ToString(), new[]{
				new SQLiteParameter("@Mark", DbType.String){Value=mark},
				new SQLiteParameter("@PRO_LOCAL_ID", DbType.Int64){Value=Id}
			});
		}

		/// <summary>
		/// 保存产品国补Json
		/// </summary>
		/// <param name="localId">产品本地编号</param>
		/// <param name="data"></param>
		/// <returns></returns>
		public bool SaveNationalQuoteConfiguration(int localId,  NationalQuoteConfiguration data)
		{
			// Writes the national quote JSON and marks the product with LocalState.Upate in a
			// single update statement, without a transaction.
			DBLock.WaitOne();
			using (SQLiteConnection connection = createSQLiteConnection())
			{
				try
				{
					connection.Open();
					// Null data stores an empty string, which the full reader skips rather than
					// parsing.
					string referenceJson = data==null? "" : data.ToJsonString();
					string sqlstring = "update ali_product set NationalQuoteJson = @NationalQuoteJson,LOCAL_STATE=@LOCAL_STATE where PRO_LOCAL_ID= @PRO_LOCAL_ID;";
					SQLiteParameter[] param = new[]{
						  new SQLiteParameter("@NationalQuoteJson",DbType.String){Value=referenceJson},
						  new SQLiteParameter("@PRO_LOCAL_ID",DbType.Int64){Value=localId},
						  new SQLiteParameter("@LOCAL_STATE",DbType.Byte){Value=(byte)LocalState.Upate}
					  };
					using (SQLiteCommand cmd = new SQLiteCommand(sqlstring.ToString(), connection))
					{
						cmd.Parameters.AddRange(param);
						// Returns true only if a row with this local id existed and was updated.
						return cmd.ExecuteNonQuery() > 0;
					}
				}
				catch
				{
					throw;
				}
				finally
				{
					// Releases the shop handle before closing, on both success and failure.
					DBLock.Set();
					connection.Close();
				}
			}
		}
	}
}
