/*
 * Fetches every custom detail module of the current shop through the Qimen Cloud API; Current
 * returns this class only when AppContext.ApiVersion is QimenCloud or Both, otherwise the base
 * ProductDetailModule. GetAll queries the tbd, auditing and approved statuses in turn, paging
 * through each and mapping every page with DetailMapping.
 */
using System.Collections.Generic;
using System.Linq;
using JSON.GTA.Ali.Entity;
using JSON.GTA.API.Contract;
using JSON.GTA.Entity;
using QimenCloud.Api.scene6h9hgk3463.Request;

namespace JSON.GTA.Ali.API
{
	/// <summary>
	/// 奇门API详情模块操作
	/// </summary>
	public class ProductDetailModuleQmApi : ProductDetailModule, IProductDetailModule, IMustHaveShopInfo
	{
		private ProductDetailModuleQmApi(OnlineShop currentShop)
			: base(currentShop)
		{
			CurrentShop = currentShop;
		}

		public OnlineShop CurrentShop { get; }

		public static IProductDetailModule Current(OnlineShop shop)
		{
			if (AppContext.ApiVersion == ApiVersion.QimenCloud || AppContext.ApiVersion == ApiVersion.Both)
			{
				return new ProductDetailModuleQmApi(shop);
			}
			return new ProductDetailModule(shop);
		}

		/// <summary>
		/// 取回非模版上所有自定义模块
		/// </summary>
		/// <returns></returns>
		public IList<ProductDetailModuleInfo> GetAll()
		{
			var states = new[] {"tbd", "auditing", "approved"};
			var results = new List<ProductDetailModuleInfo>();
			foreach (var item in states)
			{
				long pageCount = 1;
				// pageCount starts at 1 and is replaced by each response's TotalPage, so a
				// TotalPage of 3 fetches pages 1 to 3, while 0 stops after the first page.
				for (long i = 1; i <= pageCount; i++)
				{
					var request = new AliexpressPostproductFinddetailmodulelistbyqureyRequest
					{
						Id = CurrentShop.ShopIdentity,
						PageIndex = i,
						ModuleStatus = item
					};
					var respone = ApiHelper.GetQmApi(CurrentShop).PostproductFinddetailmodulelistbyqurey(request);
					ApiHelper.LoggerInfo(request.GetApiName(), request.GetParameters(), respone);
					ApiHelper.HandleError(respone);
					pageCount = respone.Result.TotalPage;
					results.AddRange(respone.Mapping());
				}
			}
			return results.ToList();
		}
	}
}
