/*
 * Maps the two order responses of the Qimen trade API onto AliOrder entities and their
 * AliOrderProduct children for one shop. The list mapping builds a light order per list entry. The
 * by-id mapping fills address, buyer, loan, refund and logistics data, then derives the escrow fee
 * and net payout from amounts it has already mapped. Both use the AmountConver overloads to turn
 * money domains into doubles, and GetLogisticsWay, which reads the logistics ways of
 * AppContext.OnlineAccount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QimenCloud.Api.sceneqimen.Response;
using JSON.GTA.Entity;
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Ali.API
{
	/// <summary>
	///     请求订单API后数据映射
	/// </summary>
	public static class OrderMapping
	{
		/// <summary>
		///     请求订单列表API回复后的数据映射
		/// </summary>
		/// <param name="shop">当前商铺</param>
		/// <param name="respone">回复对象</param>
		/// <returns></returns>
		public static AliOrder[] Mapping(this AliexpressTradeFindorderlistqueryResponse respone,
			OnlineShop shop)
		{
			// An empty array is returned when the response, its result or its order list is null
			// or empty.
			var orders = new List<AliOrder>();
			if (respone != null)
			{
				if (respone.Result != null && respone.Result.OrderList != null && respone.Result.OrderList.Any())
				{
					foreach (var item in respone.Result.OrderList)
					{
						var order = new AliOrder(shop)
						{
							PayAmount = item.PayAmount.AmountConver(0.01),
							OrderID = item.OrderId,
							OrderBeginDate = item.GmtCreate.ToDateTime(DateTime.Now),
							OrderState = item.OrderStatus.ToEmun<AliOrderState>(AliOrderState.WAIT_SELLER_SEND_GOODS),
							OrderPayTime = item.GmtPayTime.ToDateTime()
						};

						// TimeoutLeftTime counts milliseconds, so 86,400,000 sets ExpiredDate one
						// day after the current local time; zero or negative leaves ExpiredDate
						// untouched.
						if (item.TimeoutLeftTime > 0)
						{
							order.ExpiredDate = DateTime.Now.AddMilliseconds(item.TimeoutLeftTime);
						}
						// Each product line becomes a child tied back to this order; a null or
						// non-positive price becomes 0.01, the count falls back to 1, and the
						// operator is the signer's first and last name joined by a space.
						var ap = item.ProductList.Select(child => new AliOrderProduct(shop,
							order,
							child.ProductUnitPrice.AmountConver(0.01),
							child.TotalProductAmount.AmountConver(0.01),
							child.ProductCount.ToInt32(1),
							child.ProductImgUrl)
						{
							ChildId = child.ChildId,
							DeliveryTime = child.DeliveryTime,
							FreightCommitDay = child.FreightCommitDay.ToInt32(0),
							IssueStatus = child.IssueStatus,
							Logistics = (GetLogisticsWay(child.LogisticsType, child.LogisticsServiceName)),
							Remark = child.Memo,
							ProductID = child.ProductId,
							ProductUnit = child.ProductUnit,
							ProductSnapUrl = child.ProductSnapUrl,
							ProductName = child.ProductName,
							SellerOperator = child.SellerSignerFirstName + " " + child.SellerSignerLastName,
							StoreCode = child.SkuCode

						});
						order.OrderProducts = ap.ToArray();
						orders.Add(order);
					}
				}
			}
			return orders.ToArray();
		}

		/// <summary>
		/// Expects Result, its ReceiptAddress, BuyerInfo and ChildOrderList to be present, since
		/// each is read without a null check.
		/// </summary>
		public static AliOrder Mapping(this AliexpressTradeFindorderbyidResponse respone,
			OnlineShop shop)
		{
			var order = new AliOrder(shop)
			{
				BuyerInfo = new BuyerPersonInfo(shop)
			};

			var detail = respone.Result;
			order.ExpiredDate = ConvertExt.ToDateTime(detail.OverTimeLeft).UsTimeToCnTimeConverter();
			order.OrderID = detail.Id;
			order.GmtTradeEnd = detail.GmtTradeEnd.ToDateTime();
			order.OrderBeginDate = detail.GmtCreate.ToDateTime(DateTime.Now);
			order.OrderPayTime = detail.GmtPaySuccess.ToDateTime();
			order.OrderState = detail.OrderStatus.ToEmun<AliOrderState>(AliOrderState.WAIT_SELLER_SEND_GOODS);
			order.SellerOperatorLoginId = detail.SellerOperatorLoginId;
			order.SellerOperator = detail.SellerSignerFullname;
			order.OrderAmount = detail.OrderAmount.AmountConver(0.01);
			order.CurrencyCode = respone.SettlementCurrency;
			order.InitOrderAmount = detail.InitOderAmount.AmountConver(0.01);
			order.PaymentMethod = detail.PaymentType;
			order.DetailAddress = detail.ReceiptAddress.DetailAddress;
			order.DetailAddress1 = detail.ReceiptAddress.Address2;
			order.City = detail.ReceiptAddress.City;
			order.Province = detail.ReceiptAddress.Province;
			order.Country = detail.ReceiptAddress.Country;
			order.CountryCode = detail.ReceiptAddress.Country;
			order.ZIP = detail.ReceiptAddress.Zip;
			order.ContactName = detail.ReceiptAddress.ContactPerson;
			order.Mobile = detail.ReceiptAddress.MobileNo;
			order.PhoneCountry = detail.ReceiptAddress.PhoneCountry;
			order.PhoneArea = detail.ReceiptAddress.PhoneArea;
			order.PhoneNumber = detail.ReceiptAddress.PhoneNumber;
			order.Fax = detail.ReceiptAddress.FaxNumber;
			order.BuyerInfo.LoginId = detail.BuyerInfo.LoginId;
			order.BuyerInfo.LastName = detail.BuyerInfo.LastName;
			order.BuyerInfo.FirstName = detail.BuyerInfo.FirstName;
			order.BuyerInfo.CountryCode = detail.BuyerInfo.Country;
			order.BuyerInfo.Country = JSON.GTA.BLL.CountryCodeBll.EnsureInstance()[detail.BuyerInfo.Country];
			order.IssueStatus = detail.IssueStatus.ToEmun<IssueStatus>(IssueStatus.no_issue);
			if (detail.RefundInfo != null)
			{
				order.RefundStatus = detail.RefundInfo.RefundStatus;
			}
			order.LoanAmount = detail.LoanInfo == null ? 0.01 : detail.LoanInfo.LoanAmount.AmountConver(0.01);
			order.LoanStatus = detail.LoanStatus.ToEmun<MoneyState>(MoneyState.NO);

			// PayAmount is read from the settlement-currency field with 0 as fallback, and the
			// escrow block below runs only when it is above 0.
			order.PayAmount = respone.PayAmountBySettlementCur.ToDouble(0d);
			order.FrozenStatus = detail.FrozenStatus.ToEmun<FrozenStatus>(FrozenStatus.normal);
			order.ShippingCost = detail.LogisticsAmount.AmountConver(0.01);
			order.IsPhone = detail.IsPhone;
			if (detail.GmtModified != null)
			{
				order.UpdateTime = detail.GmtModified.ToDateTime(DateTime.Now);
				order.GmtModified = detail.GmtModified.ToDateTime(DateTime.Now);
			}
			order.AliLogisticsStatus = detail.LogisticsStatus.ToEmun<AliLogisticsStatus>(AliLogisticsStatus.UNSEND);

			var childrens = new AliOrderProduct[detail.ChildOrderList.Count];
			for (var i = 0; i < childrens.Length; i++)
			{
				var orderChildItem = detail.ChildOrderList[i];
				// Without a snapshot path the placeholder no_photo.gif is used; otherwise
				// _50x50.jpg is appended, so abc.jpg becomes abc.jpg_50x50.jpg.
				var imgUrl = "no_photo.gif";
				if (!string.IsNullOrWhiteSpace(orderChildItem.SnapshotSmallPhotoPath))
				{
					imgUrl = string.Format("{0}_50x50.jpg", orderChildItem.SnapshotSmallPhotoPath);
				}

				childrens[i] = new AliOrderProduct(shop,
					order,
					orderChildItem.ProductPrice.AmountConver(0.01),
					orderChildItem.InitOrderAmt.AmountConver(0.01),
					orderChildItem.ProductCount.ToInt32(1),
					imgUrl)
				{
					ProductName = orderChildItem.ProductName,
					ProductID = orderChildItem.ProductId,
					ProductSnapUrl = string.Format("http://www.aliexpress.com/snapshot/null.html?orderId={0}", order.OrderID),
					ChildId = orderChildItem.ChildOrderId.ToInt64(0L),
					StoreCode = orderChildItem.SkuCode,
					ProductUnit = orderChildItem.ProductUnit,
					LotNum = orderChildItem.LotNum.ToInt32(0),
					IssueStatus = orderChildItem.IssueStatus,
					EscrowFeeRate = orderChildItem.EscrowFeeRate.ToDouble(0.05),
					Logistics = GetLogisticsWay(orderChildItem.LogisticsType, "")
				};
				order.ProductAmount += childrens[i].TotalAmount;
				SendGoodsOperator sgo;
				// When the operator text matches no SendGoodsOperator name, TryParse fails and the
				// child keeps its current operator value.
				if (Enum.TryParse(orderChildItem.SendGoodsOperator, out sgo))
				{
					childrens[i].SendGoodsOperator = sgo;
				}
				childrens[i].SKU = orderChildItem.ProductAttributes;
			}

			order.OrderProducts = childrens;
			//calculate escrow fee.
			if (order.PayAmount > 0)
			{
				// Worked example: shipping 10 gives 0.5, one product at 20 with quantity 2 and
				// rate 0.05 adds 2, total 2.5; with PayAmount 90 and OrderAmount 100, AdjustPrice
				// is -10, so the fee is scaled by 0.9 to 2.25 and PayToYou is 87.75.
				order.AdjustPrice = Convert.ToDouble(order.PayAmount - order.OrderAmount);
				//shipping cost * 0.05
				var escfee = (order.ShippingCost * 0.05);
				foreach (var prod in order.OrderProducts)
				{
					double amount = prod.ProductUnitPrice;
					escfee += amount * prod.Quantity * prod.EscrowFeeRate;
				}
				if (order.AdjustPrice < 0)
				{
					var i = order.PayAmount / order.OrderAmount;
					escfee *= i;
				}
				// Two decimals with midpoints away from zero, so 2.125 becomes 2.13.
				order.EscrowFee = Math.Round(escfee, 2, MidpointRounding.AwayFromZero);
				order.PayToYou = order.PayAmount - order.EscrowFee;
			}

			if (detail.LogisticInfoList != null)
			{
				List<OrderPacketInfo> packetInfos = new List<OrderPacketInfo>();
				foreach (var item in detail.LogisticInfoList)
				{
					// Only entries with a non-empty ReceiveStatus become packets, so the packet
					// list can be shorter than LogisticInfoList.
					if (!string.IsNullOrEmpty(item.ReceiveStatus))
					{
						packetInfos.Add(new OrderPacketInfo(order)
						{
							GmtReceived = item.GmtReceived.ToDateTime(),
							GoodsSendTime = item.GmtSend.ToDateTime(),
							Logistics = GetLogisticsWay(item.LogisticsTypeCode, item.LogisticsServiceName),
							TrackingNumber = item.LogisticsNo,
							ReceiveStatus = item.ReceiveStatus
						});
					}
				}
				order.OrderPacketInfoList = packetInfos.ToArray();
				// The order-level received and send times are the latest ones across all packets.
				order.OrderGmtReceived = order.OrderPacketInfoList.Max(p => p.GmtReceived);
				order.SendGoodsTime = order.OrderPacketInfoList.Max(p => p.GoodsSendTime);
				var os = order.OrderPacketInfoList.Select(p => p.ReceiveStatus).ToArray();
				// Whitespace-only statuses are dropped before joining, so statuses a and b give
				// a,b.
				if (os.Any())
				{
					//3.拆分包裹里，是根据收货状态而决定订单是否拆分，所以可能会有多个收货状态，
					order.OrderReceivedStatus = string.Join(",", os.Where(s => !string.IsNullOrWhiteSpace(s)));
				}
			}
			return order;
		}

		/// <summary>
		/// Returns the parsed Amount when it is positive; a null domain or a non-positive amount
		/// gives defaultAmount.
		/// </summary>
		private static double AmountConver(this AliexpressTradeFindorderlistqueryResponse.MoneyDomain money, double defaultAmount = 0.01)
		{
			if (money != null)
			{
				if (money.Amount.ToDouble() > 0)
				{
					return money.Amount.ToDouble(0.01);
				}
			}
			return defaultAmount;
		}

		/// <summary>
		/// Like the list overload, except a non-null domain with a non-positive Amount falls back
		/// to Cent divided by CentFactor, e.g. 1999 / 100 = 19.99; defaultAmount applies only to a
		/// null domain.
		/// </summary>
		private static double AmountConver(this AliexpressTradeFindorderbyidResponse.MoneyDomain money,
			double defaultAmount = 0.01)
		{
			if (money != null)
			{
				if (money.Amount.ToDouble() > 0)
				{
					return money.Amount.ToDouble(0.01);
				}
				return money.Cent/(double) money.CentFactor;
			}
			return defaultAmount;
		}

		/// <summary>
		/// Picks the account's system logistics way whose ServiceName equals the code; when none
		/// matches, a new system way is built from the code and display name, which the by-id
		/// mapping passes as an empty string.
		/// </summary>
		private static MemberAliLogisticsWay GetLogisticsWay(string serviceCode, string displayName)
		{
			var way = AppContext.OnlineAccount.AliLogisticsWays.FirstOrDefault(item => item.IsSystem && item.ServiceName == serviceCode);
			if (way == null)
			{
				way = new MemberAliLogisticsWay();
				way.IsSystem = true;
				way.DisplayName = displayName;
				way.ServiceName = serviceCode;
			}
			return way;
		}
	}
}
