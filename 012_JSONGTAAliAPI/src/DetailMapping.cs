/*
 * Converts a detail-module query response into a list of ProductDetailModuleInfo entities, one per
 * entry in Result.AeopDetailModuleList. A null response, a null result or an empty module list
 * gives an empty list, never null. Id, status and type are converted with fallback values: 0 for
 * the id, approved for the status and ProductContent for the type.
 */
using System.Collections.Generic;
using System.Linq;
using QimenCloud.Api.scene6h9hgk3463.Response;

namespace JSON.GTA.Ali.API
{
	public static class DetailMapping
	{
		public static List<Entity.ProductDetailModuleInfo> Mapping(this AliexpressPostproductFinddetailmodulelistbyqureyResponse reponse)
		{
			var list = new List<Entity.ProductDetailModuleInfo>();
			if (reponse != null)
			{
				if (reponse.Result != null && reponse.Result.AeopDetailModuleList != null &&
				    reponse.Result.AeopDetailModuleList.Any())
				{
					foreach (AliexpressPostproductFinddetailmodulelistbyqureyResponse.AeopdetailmodulelistDomain item in reponse.Result.AeopDetailModuleList)
					{
						var domain = new Entity.ProductDetailModuleInfo
						{
                                Id = item.Id.ToInt64(0),
                                ModuleContents = item.ModuleContents,
                                Name = item.Name,
                                Status = item.Status.ToEmun<Entity.DetailModuleState>(Entity.DetailModuleState.approved),
                                Type = item.Type.ToEmun<Entity.ModuleType>(Entity.ModuleType.ProductContent)
                            };
						list.Add(domain);
					}
				}
			}
			return list;
		}

	}
}
