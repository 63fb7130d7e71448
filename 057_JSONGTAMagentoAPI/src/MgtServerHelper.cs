/*
 * Builds a WCF client for the Magento SOAP service of one associated shop. It finds the shop by
 * identity in AppContext.AssociatedShops, reads the API address from the shop's settings, and
 * turns on transport security only when that address uses HTTPS.
 */
using System;
using System.Linq;
using System.ServiceModel;
using JSON.GTA.Entity;
using JSON.GTA.Magento.API.MagentoService;

namespace JSON.GTA.Magento.API
{
    /// <summary>
    /// 创建Magento SOAP服务的客户端
    /// </summary>
    internal static class MgtServerHelper
    {
        /// <summary>
        /// 按店铺标识找到已关联的店铺，用店铺设置中的API地址（Setting.ApiUrl）创建客户端
        /// </summary>
        public static Mage_Api_Model_Server_Wsi_HandlerPortTypeClient GetClient(string shopIdentity)
        {
            OnlineShop shop = AppContext.AssociatedShops.FirstOrDefault(s => s.ShopIdentity == shopIdentity);
            Uri apiUri = new Uri((string)shop.Setting.ApiUrl);
            BasicHttpBinding binding = new BasicHttpBinding(apiUri.Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
            // Raising the receive limit to int.MaxValue stops large SOAP replies from being
            // rejected by the binding's much smaller default size cap.
            binding.MaxReceivedMessageSize = int.MaxValue;
            return new Mage_Api_Model_Server_Wsi_HandlerPortTypeClient(binding, new EndpointAddress(apiUri));
        }
    }
}
