/*
 * Maps product entries into SoldaLioOrderProduct records for a logistics order, producing one
 * element per input in the same order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using JSON.GTA.API.Contract;

namespace JSON.GTA.Logistics.SoldaLio
{
	public static class ProductInfoExMethod
	{
		public static IList<SoldaLioOrderProduct> ConverterToListLogisticsOrderPro(this ObservableCollection<ProductInfo> listPro)
		{
			IList<SoldaLioOrderProduct> listLogisticsPro = new List<SoldaLioOrderProduct>();
			// An empty collection yields an empty list.
			foreach (var i in listPro)
			{
				listLogisticsPro.Add(i.ConverterToLogisticsOrderPro());
			}
			return listLogisticsPro;
		}

		public static SoldaLioOrderProduct ConverterToLogisticsOrderPro(this ProductInfo pro)
		{
			// Declaration names come from the Chinese and English names, and HsCode becomes the
			// customs code. The battery flag and positions are fixed to false and null instead of
			// being taken from the product.
			return new SoldaLioOrderProduct
				{
					CreateTime = DateTime.Now,
					CustomsCode = pro.HsCode,
					DeclareNameCn = pro.CnName,
					DeclareNameEn = pro.EnName,
					IsBattery = false,
					OrderNo = pro.OrderId,
					Positions = null,
					ProductId = pro.ProductId,
					ProductImageUri = pro.ImagUrl,
					ProductName = pro.Subject,
					Properties = pro.SkuProperties,
					Quantity = pro.Count,
					Remark = pro.Remark,
					Sku = pro.Sku,
					UpdateTime = DateTime.Now
				};
		}
	}
}
