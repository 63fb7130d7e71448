/*
 * Reads orders, evaluations, buyer levels and product data from a remote trade API and maps them
 * into local order objects. The list calls in GetOrders fetch one page of orders, then
 * syncSetOrderDetail re-fetches each order by ID and merges the two versions. setProductDeclare
 * then fills declaration, size and weight data from two caches, one for inventory products and one
 * for online products, which this instance keeps and shares across calls. Optional message counts
 * come from paging through the buyer's messages. Most calls log the request and response, run the
 * shared error check, and then apply their own extra error test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JSON.GTA.Entity;
using JSON.GTA.Ali.Entity;
using JSON.GTA.Exceptions;
using QimenCloud.Api;
using QimenCloud.Api.scene6h9hgk3463.Request;
using QimenCloud.Api.scene6h9hgk3463.Response;
using JSON.GTA.API.Contract;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JSON.GTA.Ali.API;
using TradeRequest = QimenCloud.Api.sceneqimen.Request;

namespace JSON.GTA.Ali.API
{
	public class OrderQmApi : OrderApi, IOrderApi
	{
		/// <summary>
		/// Current returns this single instance for the two FG versions, so every caller under
		/// those versions shares both caches.
		/// </summary>
		private static readonly OrderQmApi _current = new OrderQmApi();
		/// <summary>
		/// Keyed by product ID only. Failed lookups are not stored, so they are tried again on a
		/// later call.
		/// </summary>
		private readonly Dictionary<long, AliProduct> _onlineProduct = new Dictionary<long, AliProduct>();
		/// <summary>
		/// Keyed by store code. A failed inventory lookup is not stored, the same as for online
		/// products.
		/// </summary>
		private readonly Dictionary<string, JSON.GTA.API.Contract.Product2> _skuList = new Dictionary<string, JSON.GTA.API.Contract.Product2>();

		public new static IOrderApi Current
		{
			get
			{
				// The FG_Test and FG_Online versions use this class; any other version falls back
				// to the base implementation.
				if (AppContext.ApiVersion == ApiVersion.FG_Test)
				{
					return _current;
				}
				if (AppContext.ApiVersion == ApiVersion.FG_Online)
				{
					return _current;
				}
				return OrderApi.Current;
			}
		}
		public AliOrder[] GetOrderList(OnlineShop currentShop, AliOrderState? state, out int totalPage, int currentPage)
		{
			try
			{
				var request = new TradeRequest.AliexpressTradeFindorderlistqueryRequest() { Id = currentShop.ShopIdentity };
				var param = new TradeRequest.AliexpressTradeFindorderlistqueryRequest.OrderListRequestDomain();

				// UNKNOWN sends a null status instead of its name.
				param.OrderStatus = state == AliOrderState.UNKNOWN ? null : state.ToString();
				// The window is fixed to orders created in the last 30 days, whatever page is
				// asked for.
				param.CreateDateEnd = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				param.CreateDateStart = DateTime.Now.AddDays(-30).ToString("yyyy-MM-dd HH:mm:ss");
				param.Page = currentPage;
				param.PageSize = 10;
				request.Param1_ = param;

				var response = ApiHelper.GetQmApi(currentShop).TradeFindorderlistquery(request);
				ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
				ApiHelper.HandleError(response);
				// A response counts as failed here only when it has a message and its code is not
				// "0".
				if (!String.IsNullOrEmpty(response.ErrorMessage) && response.ErrorCode != "0")
				{
					throw new AliApiException(request.GetApiName(), response.ErrorCode, response.ErrorMessage);
				}

				// This is ceiling division, for example 25 items with page size 10 give (25 + 9) /
				// 10 = 3 pages.
				totalPage = Convert.ToInt32((response.Result.TotalItem + param.PageSize - 1) / param.PageSize);

				return OrderMapping.Mapping(response, currentShop);
			}
			catch (Exception ex)
			{
				ApiHelper.Logger.DebugException("同步订单失败", ex);
				throw;
			}
		}
		public AliOrder GetOrderByOrderId(OnlineShop currentShop, long orderId)
		{
			try
			{
				var request = new TradeRequest.AliexpressTradeFindorderbyidRequest() { Id = currentShop.ShopIdentity };
				var param = new TradeRequest.AliexpressTradeFindorderbyidRequest.TpOpenSingleOrderQueryDomain();
				param.OrderId = orderId;
				request.Param1_ = param;
				var response = ApiHelper.GetQmApi(currentShop).TradeFindorderbyid(request);
				ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
				ApiHelper.HandleError(response);
				// Unlike the list calls, this call has no extra error-code check after
				// HandleError.
				return OrderMapping.Mapping(response, currentShop);
			}
			catch (Exception ex)
			{
				ApiHelper.Logger.DebugException(string.Format("同步订单：{0} 失败", orderId), ex);
				throw;
			}
		}

		public AliOrder[] GetOrders(OnlineShop currentShop, long[] orderIds, AliOrderState? state, out int totalPage,
			int currentPage = 1, DateTime? start = null, DateTime? end = null, bool isLoadProduct = false, bool isSyncMsgCount = false,bool isHighSpeed=false)
		{

			// When explicit IDs are given, state, dates and the load flags are ignored, each order
			// is fetched on its own, and a single page is reported.
			if (orderIds != null && orderIds.Any())
			{
				var res = new List<AliOrder>();
				foreach (var orderId in orderIds)
				{
					res.Add(GetOrderByOrderId(currentShop, orderId));
				}
				totalPage = 1;
				return res.ToArray();
			}
			else
			{
				// A caller's start always wins. Otherwise high-speed mode looks back 30 days for
				// WAIT_SELLER_EVAL_PHONE and 45 days for other states, and the normal mode looks
				// back 179 days.
				if (isHighSpeed)
				{
					if (state == AliOrderState.WAIT_SELLER_EVAL_PHONE)
					{
						start = start ?? DateTime.Now.AddDays(-30);
					}
					else
					{
						start = start ?? DateTime.Now.AddDays(-45);
					}
				}
				else
				{
					start = start ?? DateTime.Now.AddDays(-179);
				}
				end = end ?? DateTime.Now;
				var errorTimes = 0;
				do
				{
					var param = new TradeRequest.AliexpressTradeFindorderlistqueryRequest.OrderListRequestDomain();
					param.OrderStatus = state == AliOrderState.UNKNOWN ? null : state.ToString();
					param.Page = currentPage;
					param.PageSize = 10;
					// High-speed mode filters by modified date and the normal mode filters by
					// creation date, so the same window can select different orders.
					if (isHighSpeed)
					{
						param.ModifiedDateStart = start == null ? null : start.Value.ToString("yyyy-MM-dd HH:mm:ss");
						param.ModifiedDateEnd = end == null ? null : end.Value.ToString("yyyy-MM-dd HH:mm:ss");
					}
					else
					{
						param.CreateDateStart = start == null ? null : start.Value.ToString("yyyy-MM-dd HH:mm:ss");
						param.CreateDateEnd = end == null ? null : end.Value.ToString("yyyy-MM-dd HH:mm:ss");
					}

					var request = new TradeRequest.AliexpressTradeFindorderlistqueryRequest()
					{
						Id = currentShop.ShopIdentity,
						Param1_ = param,
					};
					// This call sits outside the try, so an exception thrown by the call itself is
					// not retried. Only failures in the checks, the mapping or the detail merge
					// are retried.
					var response = ApiHelper.GetQmApi(currentShop).TradeFindorderlistquery(request);
					ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
					try
					{
						ApiHelper.HandleError(response);
						if (!String.IsNullOrEmpty(response.ErrorMessage) && response.ErrorCode != "0")
						{
							throw new AliApiException(request.GetApiName(), response.ErrorCode, response.ErrorMessage);
						}

						totalPage = Convert.ToInt32((response.Result.TotalItem + param.PageSize - 1) / param.PageSize);
						var orderList = OrderMapping.Mapping(response, currentShop);

						return syncSetOrderDetail(currentShop, isLoadProduct, isSyncMsgCount, orderList);
					}
					catch (Exception ex)
					{
						ApiHelper.Logger.DebugException("订单同步失败！", ex);
						// errorTimes starts at 0 and a retry happens while it is below 3, which
						// allows up to four attempts in all. Each retry resends the same page and
						// window, then the last failure is wrapped and thrown.
						if (errorTimes < 3)
						{
							errorTimes++;
							// In a do/while(true), continue jumps to the always-true condition, so
							// the whole request is rebuilt and sent again.
							continue;
						}
						throw new Exception("订单同步失败，请稍后重试！", ex);
					}
				} while (true);
			}
		}

		/// <summary>
		/// Each list order is re-fetched by ID inside a Multitask job. The lock on orders shows the
		/// jobs can add results at the same time, so the result order need not match orderList. An
		/// empty or null list gives an empty array.
		/// </summary>
		private AliOrder[] syncSetOrderDetail(OnlineShop currentShop, bool isLoadProduct, bool isSyncMsgCount, AliOrder[] orderList)
		{
			var orders = new List<AliOrder>();
			if (orderList != null && orderList.Any())
			{
				using (Multitask<AliOrder, AliOrder> tasks = new Multitask<AliOrder, AliOrder>(5, orderList, (order) =>
					{
						var ord = GetOrderByOrderId(currentShop, order.OrderID);

						// A payment amount of 0 on the detail order is replaced with the amount
						// from the list version.
						if (ord.PayAmount == 0)
						{
							ord.PayAmount = order.PayAmount;
						}
						for (var i = 0; i < ord.OrderProducts.Length; i++)
						{
							var orderProduct = ord.OrderProducts[i];
							// The list version of each product line, matched by ChildId, replaces
							// the detail version. First throws if no list line has that ChildId.
							ord.OrderProducts[i] = order.OrderProducts.First(p => p.ChildId == orderProduct.ChildId);
							var pro = ord.OrderProducts[i];
							// SKU, send-goods operator and lot number come from the detail
							// version. The detail seller operator is used only when the list
							// line's value is blank.
							pro.SKU = orderProduct.SKU;
							pro.SendGoodsOperator = orderProduct.SendGoodsOperator;
							pro.LotNum = orderProduct.LotNum;
							if (string.IsNullOrWhiteSpace(pro.SellerOperator))
							{
								pro.SellerOperator = orderProduct.SellerOperator;
							}
							setProductDeclare(currentShop, isLoadProduct, pro);
						}
						setOrderMsgCount(currentShop, isSyncMsgCount, ord);
						lock (orders)
						{
							orders.Add(ord);
						}
						return ord;
					}))
				{
					// The using block disposes the tasks only after every order has been
					// processed.
					tasks.WaitAll();
				}

			}
			return orders.ToArray();
		}

		private void setOrderMsgCount(OnlineShop currentShop, bool isSyncMsgCount, AliOrder ord)
		{
			// Any failure while counting is swallowed, and a null message list leaves both counts
			// unchanged.
			if (isSyncMsgCount)
			{
				try
				{
					var msgs = getMsgDetailResult(currentShop, ord.BuyerInfo.LoginId);
					if (msgs != null)
					{
						// MsgCount counts only order-type messages about this order, and the
						// buyer's count is every message from that buyer.
						ord.MsgCount = msgs.Count(o => o.MessageType == MsgTypes.Order && o.TypeId == ord.OrderID);
						ord.BuyerInfo.MsgCount = msgs.Count;
					}
				}
				catch
				{
				}
			}
		}

		private void setProductDeclare(OnlineShop currentShop, bool isLoadProduct, AliOrderProduct pro)
		{
			// With isLoadProduct, inventory data is applied first and online custom data second.
			// When the online custom config exists, it overwrites the declare names, unit cost,
			// value and weight set from inventory.
			if (isLoadProduct)
			{
				if (DeclareSetterInfo.GetInstance().DecalreReadWay == DeclareSetterInfo.DecalreReadType.FirstInventory && !string.IsNullOrWhiteSpace(pro.StoreCode))
				{
					// The lock is held across the remote lookup, so lookups from concurrent order
					// jobs run one at a time.
					lock (_skuList)
					{
						//根据skucode获取本地库存SKU
						JSON.GTA.API.Contract.Product2 product;
						if (!_skuList.TryGetValue(pro.StoreCode, out product))
						{
							try
							{
								product = ApiClient.GetInventoryClient().GetDeclareProduct(pro.StoreCode);
								_skuList[pro.StoreCode] = product;
							}
							catch
							{ }
						}
						else
						{
							// This lookup repeats the value TryGetValue has already put in
							// product.
							product = _skuList[pro.StoreCode];
						}

						if (product != null)
						{
							pro.ENDeclareName = product.ENDeclareName;
							pro.CHDeclareName = product.CHDeclareName;
							pro.UnitCost = (double)product.UnitCost;
							pro.IsBattery = product.Battery;
							pro.IsLiquid = product.IsLiquid;
							pro.IsPureBattery = product.IsPureBattery;
							pro.CustomsCode = product.CustomsCode;
							pro.InventoryName = product.Name;
							pro.InventoryPositions = product.Positions;
							pro.DeclaredWeight = product.Weight.ToDouble();
							var skudecvalu = product.DeclaredValue.ToDouble();
							pro.DeclaredValue = skudecvalu;
						}
					}
				}
				//获取商品自定义名称ID，重量，尺寸
				if (pro.ProductID > 0)
				{
					lock (_onlineProduct)
					{
						AliProduct onlineProduct;
						if (!_onlineProduct.TryGetValue(pro.ProductID, out onlineProduct))
						{
							// queried becomes true only if the product query returns without
							// throwing. Only that case is cached, so a placeholder built after a
							// failed query is used for this line and then dropped.
							bool queried = false;
							try
							{
								onlineProduct = QueryProductInfo(currentShop, pro.ProductID);
								queried = true;
							}
							catch { }
							#region 从线上商品接口中获取自定义数据
							// In StoreProduct mode, a placeholder product is created if the lookup
							// failed, so the custom declaration data is still attached.
							// An exception from this custom-data call is not caught here.
							if (DeclareSetterInfo.GetInstance().DecalreReadWay == DeclareSetterInfo.DecalreReadType.StoreProduct)
							{
								if (onlineProduct == null)
								{
									onlineProduct = new AliProduct();
								}
								var onlineProductDeclareInfo = ApiClient.GetProductClient()
									.GetCustomWithoutSource(currentShop.ShopId, pro.ProductID);

								onlineProduct.Parameter = onlineProductDeclareInfo;
							}
							#endregion
							if (queried) _onlineProduct[pro.ProductID] = onlineProduct;
						}
						else
						{
							onlineProduct = _onlineProduct[pro.ProductID];
						}
						if (onlineProduct != null)
						{
							pro.CategoryId = onlineProduct.CategoryId;
							pro.PackageWidth = onlineProduct.PackageWidth;
							pro.PackageLength = onlineProduct.PackageLength;
							pro.PackageHeight = onlineProduct.PackageHeight;
							var config = onlineProduct.Parameter as ProductCustom;
							if (config != null)
							{
								pro.CHDeclareName = config.TradeNameCN;
								pro.ENDeclareName = config.TradeName;
								pro.UnitCost = config.CostPrice.ToDouble();
								// A missing declare price or declare weight becomes 0, and a
								// weight of 0 is then replaced by the product's gross weight
								// below.
								pro.DeclaredValue = config.DeclarePrice ?? 0;
								pro.DeclaredWeight = config.DeclareWeight ?? 0;
							}
							// The gross weight is used when no positive declared weight has been
							// set, for example a declared weight of 0 takes the online gross
							// weight.
							if (pro.DeclaredWeight == null || pro.DeclaredWeight <= 0)
							{
								pro.DeclaredWeight = onlineProduct.GrossWeight;
							}
						}
					}
				}
			}
			else
			{
				// Without isLoadProduct, only category, package size and a fallback weight are
				// applied. Here the lookup runs even when ProductID is not positive.
				lock (_onlineProduct)
				{
					AliProduct onlineProduct;
					if (!_onlineProduct.TryGetValue(pro.ProductID, out onlineProduct))
					{
						try
						{
							onlineProduct = QueryProductInfo(currentShop, pro.ProductID);
							// The query result is cached even if it is null, so the product is not
							// queried again while this instance lives.
							_onlineProduct[pro.ProductID] = onlineProduct;
						}
						catch { }
					}
					else
					{
						onlineProduct = _onlineProduct[pro.ProductID];
					}
					if (onlineProduct != null)
					{
						pro.CategoryId = onlineProduct.CategoryId;
						pro.PackageWidth = onlineProduct.PackageWidth;
						pro.PackageLength = onlineProduct.PackageLength;
						pro.PackageHeight = onlineProduct.PackageHeight;
						if (pro.DeclaredWeight == null || pro.DeclaredWeight <= 0)
						{
							pro.DeclaredWeight = onlineProduct.GrossWeight;
						}
					}
				}
			}
		}

		/// <summary>
		/// The method pages through all of a buyer's messages, 100 at a time. Any exception
		/// discards the pages already collected and returns null.
		/// </summary>
		private List<MsgDetailResult> getMsgDetailResult(OnlineShop currentShop, string buyerLoginId)
		{
			try
			{
				var allMsgs = new List<MsgDetailResult>();
				var page = 1;
				var pageSize = 100;
				do
				{
					var msgs = MessageQmApi.Current.QueryMsgDetailByBuyerId(currentShop, buyerLoginId, page, pageSize);
					// A short or empty page ends the loop. For example, 250 messages take three
					// calls (100, 100, 50), and exactly 200 take a third call that returns 0.
					if (msgs.Length == 0)
					{
						break;
					}
					allMsgs.AddRange(msgs);
					if (msgs.Length < pageSize)
					{
						break;
					}
					page++;
				} while (true);
				return allMsgs;
			}
			catch (Exception)
			{ }
			return null;
		}

		/// <summary>
		/// 买家付款后，延长买家收货时间。
		/// </summary>
		public Boolean ExtendsBuyerAcceptGoodsTime(OnlineShop currentShop, long orderId, int day)
		{
			var request = new AliexpressTradeExtendsbuyeracceptgoodstimeRequest()
			{
				Id = currentShop.ShopIdentity,
				Param0 = orderId,
				Param1 = day
			};
			var response = ApiHelper.GetQmApi(currentShop).TradeExtendsbuyeracceptgoodstime(request);
			ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);

			ApiHelper.HandleError(response);
			// A non-blank Memo is treated as a failure, even when the shared error check passed.
			if (!string.IsNullOrWhiteSpace(response.Memo))
			{
				throw new AliApiException(request.GetApiName(), response.SubErrorCode.ToString(), response.Memo);
			}
			return response.IsSuccess;
		}

		/// <summary>
		/// 分页获取卖家评价列表中的订单编号
		/// </summary>
		public long[] GetSellerEvaluationOrderList(OnlineShop currentShop, int pageIndex, int pageSize, out int pageCount)
		{
			try
			{
				var request = new AliexpressAppraiseQuerysellerevaluatiRequest()
				{
					Id = currentShop.ShopIdentity,
					QueryDTO_ = new AliexpressAppraiseQuerysellerevaluatiRequest.SellerEvaluationOpenQueryDtoDomain()
					{
						CurrentPage = (long)pageIndex,
						PageSize = (long)pageSize
					}
				};
				var response = ApiHelper.GetQmApi(currentShop).AppraiseQuerysellerevaluati(request);
				ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);

				ApiHelper.HandleError(response);
				var totalItem = ConvertExt.ToInt32(response.Result.TotalItem, 0);
				// pageSize must be positive, because it is the divisor here. For example, 45 items
				// with page size 20 give 3 pages, and a missing total becomes 0 pages.
				pageCount = (totalItem + pageSize - 1) / pageSize;
				if (response.Result?.TotalItem > 0)
				{
					return response.Result.ResultList.Select(s =>
					{
						// Each result entry is a JSON string, and only its orderId value is kept.
						var json = JsonConvert.DeserializeObject<JObject>(s);
						return json.Value<long>("orderId");
					}).ToArray();
				}
				return new long[0];
			}
			catch (Exception e)
			{
				ApiHelper.Logger.DebugException("获取评价列表数据失败！", e);
				throw new Exception("获取评价列表数据失败,请稍后重试", e);
			}
		}

		public EvaluationOrder GetEvaluationOrder(OnlineShop currentShop, long orderId, bool isMsgOrderCount, bool isMsgCenterCount)
		{
			try
			{
				var res = new EvaluationOrder(orderId);
				var ord = this.GetOrderByOrderId(currentShop, orderId);
				if (ord != null)
				{
					res.BuyerLoginId = ord.BuyerInfo.LoginId;
					res.BuyerName = ord.BuyerInfo.Name;
					res.OrderAmout = (double)ord.OrderAmount;
					res.OrderPayTime = ord.OrderPayTime;
					res.SellerLoginId = ord.SellerOperatorLoginId;

					List<long> productIdList = new List<long>();
					// The loop stops at the first product whose status is not NO_ISSUE. For
					// example, with products A (NO_ISSUE), B (disputed) and C, the order is marked
					// as disputed and ProductIds holds only A and B.
					foreach (var product in ord.OrderProducts)
					{
						productIdList.Add(product.ProductID);
						if (product.IssueStatus != "NO_ISSUE")
						{
							res.IssueStatus = "纠纷订单";
							break;
						}
						else
						{
							res.IssueStatus = "未纠纷";
						}
					}
					res.ProductIds = productIdList.ToArray();
				}
				return res;
			}
			catch (Exception ex)
			{
				ApiHelper.Logger.DebugException(string.Format("同步订单：{0} 失败", orderId), ex);
				throw;
			}
		}
		public bool SaveSellerFeedback(OnlineShop currentShop, long orderId, int score, string feedbackContent)
		{
			var request = new AliexpressAppraiseSavesellerfeedbackRequest()
			{
				Id = currentShop.ShopIdentity,
				Param1_ = new AliexpressAppraiseSavesellerfeedbackRequest.EvaluationFeedbackDtoDomain()
				{
					FeedbackContent = feedbackContent,
					OrderId = orderId,
					Score = score
				}
			};
			var response = ApiHelper.GetQmApi(currentShop).AppraiseSavesellerfeedback(request);
			ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);

			ApiHelper.HandleError(response);
			// Any error message fails the call after the shared error check, whatever the error
			// code is.
			if (!string.IsNullOrEmpty(response.ErrorMessage))
			{
				throw new AliApiException(request.GetApiName(), response.SubErrorCode.ToString(), response.ErrorMessage);
			}
			return response?.IsSuccess ?? false;
		}

		/// <summary>
		/// Each buyer ID takes one remote call. The levels come back in input order, and no IDs
		/// give an empty array.
		/// </summary>
		public string[] QueryAccountLevel(OnlineShop currentShop, params string[] buyerId)
		{
			var levels = new List<string>();
			foreach (var s in buyerId)
			{
				var request = new AliexpressMemberQueryaccountlevelRequest()
				{
					Id = currentShop.ShopIdentity,
					LoginId = s,
				};
				var response = ApiHelper.GetQmApi(currentShop).MemberQueryaccountlevel(request);
				ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), response);
				ApiHelper.HandleError(response);
				levels.Add(response.Result.Level);
			}
			return levels.ToArray();
		}

		public AliProduct QueryProductInfo(OnlineShop currentShop, long productId)
		{
			// The lookup uses the product API instance for this shop, and this method is what both
			// product caches load through.
			return ProductQmApi.EnsureInstance(currentShop).GetProductCKG(productId, false);
		}
	}
}
