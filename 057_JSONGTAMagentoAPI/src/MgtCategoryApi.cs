/*
 * Reads the shop's category tree from the Magento SOAP client and copies it into nested
 * MgtCategory objects. GetTree fetches the whole tree in one call, using the shop's identity and
 * access token, and GetChildren then walks the returned child arrays recursively. Service failures
 * become the library's exceptions: one for an unreachable endpoint, one for an expired session,
 * and one for any other fault.
 */
using System;
using JSON.GTA.Magento.Entity;
using JSON.GTA.Exceptions;
using JSON.GTA.Entity;
using JSON.GTA.Magento.API.MagentoService;
using JSON.GTA.Security.AutoLogin;

namespace JSON.GTA.Magento.API
{
    /// <summary>
    /// 分类管理类
    /// </summary>
    [Authorize]
    public class MgtCategoryApi : ContextBoundObject
    {
        public MgtCategoryApi()
        {

        }

        /// <summary>
        /// CurrentShop must be set, here or through the property, before GetTree runs, because the
        /// shop's identity and token drive the request.
        /// </summary>
        public MgtCategoryApi(OnlineShop currentShop)
        {
            CurrentShop = currentShop;
        }

        public OnlineShop CurrentShop { get; set; }

        #region Getter and Setter
        /// <summary>
        /// 获取栏目树
        /// </summary>
        /// <returns>栏目树对象</returns>
        [AutoLogin("CurrentShop")]
        public MgtCategory GetTree()
        {
            try
            {
                var client = MgtServerHelper.GetClient(CurrentShop.ShopIdentity);
                var categoryTreeData = client.catalogCategoryTree(CurrentShop.AccessToken, null, null);
                var mgtCategoryTree = new MgtCategory(){CategoryId = categoryTreeData.category_id};
                mgtCategoryTree.Children = GetChildren(mgtCategoryTree, categoryTreeData.children);
                // The root is marked active whatever the service reports; only the children read
                // is_active.
                mgtCategoryTree.IsActive = true;
                mgtCategoryTree.Level = categoryTreeData.level;
                mgtCategoryTree.Name = categoryTreeData.name;
                mgtCategoryTree.Postion = categoryTreeData.position;
                return mgtCategoryTree;
            }
            catch (System.ServiceModel.EndpointNotFoundException)
            {
                throw new RequestWebException(null);
            }
            catch (System.ServiceModel.FaultException ex)
            {
                // A case-sensitive prefix match on the fault text separates an expired session
                // from other faults. Other faults keep their message and carry the original
                // exception as the inner exception.
                if (ex.Message.StartsWith("Session expired"))
                {
                    throw new UnauthorizedException(null);
                }
                else
                {
                    throw new ApiException(ex.Message, ex);
                }
            }
        }
        #endregion

        private static MgtCategory[] GetChildren(MgtCategory parent, catalogCategoryEntity[] children)
        {

            // A null child array yields null instead of an empty array, so callers must check
            // Children for null on leaf nodes; an empty array stays empty.
            if (children != null)
            {
                var subChildren = new MgtCategory[children.Length];
                for (var i = 0; i < children.Length; i++)
                {
                    subChildren[i] = new MgtCategory();
                    subChildren[i].CategoryId = children[i].category_id;
                    // is_active is numeric: 1 means active, and any other value means inactive.
                    subChildren[i].IsActive = children[i].is_active == 1;
                    subChildren[i].Children = GetChildren(subChildren[i], children[i].children);
                    subChildren[i].Level = children[i].level;
                    subChildren[i].Name = children[i].name;
                    subChildren[i].Postion = children[i].position;
                }
                return subChildren;
            }
            return null;
        }
    }
}
