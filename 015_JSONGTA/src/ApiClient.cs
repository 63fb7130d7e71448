/*
 * Builds WCF client channels to the software server's services; each getter makes a fresh factory
 * and channel over BasicHttpBinding, addressed by the API base plus the service name.
 */
using System.ServiceModel;
using JSON.GTA.API.Contract;
using JSON.GTA.Utilities;

namespace JSON.GTA
{
    /// <summary>
    /// 软件服务器接口的客户端。每次调用创建一个通道，服务地址为 WebUtility.GetApiUri() 下的“服务名.svc”。
    /// </summary>
    public static class ApiClient
    {
        private static T CreateChannel<T>(string serviceName)
        {
            // Raises the received-message limit from its 65536-byte default so large replies are
            // not rejected.
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            // The name is appended directly, so the base returned by GetApiUri must end with its
            // own separator.
            var factory = new ChannelFactory<T>(binding, new EndpointAddress(WebUtility.GetApiUri() + serviceName + ".svc"));
            return factory.CreateChannel();
        }

        public static IMemberService GetMemberClient()
        {
            return CreateChannel<IMemberService>("MemberService");
        }

        public static IInventoryService GetInventoryClient()
        {
            return CreateChannel<IInventoryService>("InventoryService");
        }

        public static IShopService GetShopClient()
        {
            return CreateChannel<IShopService>("ShopService");
        }

        public static IProductService GetProductClient()
        {
            return CreateChannel<IProductService>("ProductService");
        }

        public static ILogisticsService GetLogisticsClient()
        {
            return CreateChannel<ILogisticsService>("LogisticsService");
        }

        /// <summary>
        /// 已登录的会员（登录时从软件服务器取得）
        /// </summary>
        public static MemberInfo GetMemberInfo()
        {
            // Reads the cached account; no server call is made.
            return AppContext.OnlineAccount;
        }
    }
}
